/*
 * Click hides the object this component is attached to.
 */
using UnityEngine;
using UnityEngine.UI;


public class code_check : MonoBehaviour
{
    public void Click()
    {
        gameObject.SetActive(false);
    }
}
