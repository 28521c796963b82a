/*
 * On click, disables this Button component and activates sur.
 */
using UnityEngine;
using UnityEngine.UI;


public class sure : MonoBehaviour
{
    public GameObject sur;
    public void click()
    {
        gameObject.GetComponent<Button>().enabled=false;
        sur.SetActive(true);
    }
}
