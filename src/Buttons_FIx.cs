/*
 * Makes the attached Image ignore clicks on pixels whose alpha is below 0.1.
 */
using UnityEngine;
using UnityEngine.UI;


public class Buttons_FIx : MonoBehaviour
{
    private void Start()
    {
        GetComponent<Image>().alphaHitTestMinimumThreshold=0.1f;
    }
}
