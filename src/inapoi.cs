/*
 * Re-enables the MainMenu button, found by name, and then hides this object's parent.
 */
using UnityEngine;
using UnityEngine.UI;


public class inapoi : MonoBehaviour
{
    public void click()
    {
        GameObject.Find("MainMenu").GetComponent<Button>().enabled = true;

        gameObject.transform.parent.gameObject.SetActive(false);
    }
}
