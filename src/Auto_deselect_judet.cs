/*
 * Each frame, shows the five linked panels while ButtonGameObject is the selected UI object, and
 * hides them when some other object is selected, except one named "Start".
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Auto_deselect_judet : MonoBehaviour
{
    public GameObject ButtonGameObject;
    public GameObject back;
    public GameObject judet;
    public GameObject diff;
    public GameObject judet_name;
    public GameObject start;
    public void Update()
    {
        if(EventSystem.current.currentSelectedGameObject == ButtonGameObject)
        {
            judet.SetActive(true);
            back.SetActive(true);
            diff.SetActive(true);
            judet_name.SetActive(true);
            start.SetActive(true);
        }
        else if (EventSystem.current.currentSelectedGameObject && EventSystem.current.currentSelectedGameObject.name != "Start")
        {
            // Reached only when something other than ButtonGameObject is selected and its name is
            // not "Start"; with nothing selected, the panels are left as they are.
            judet.SetActive(false);
            back.SetActive(false);
            diff.SetActive(false);
            judet_name.SetActive(false);
            start.SetActive(false);
        }
            
    }
}
