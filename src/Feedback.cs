/*
 * Handles a click on a feedback panel's button. It bumps the Counting counter above that button
 * and changes score by the button's name. It then hides this panel and shows the map, the button
 * set and the code object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class Feedback : MonoBehaviour
{
    public GameObject button;
    public GameObject harta;
    public GameObject Buttons;
    public GameObject code;
    GameObject btn;
    public int score = 0;
    public int judd = 0;
    public void Click()
    {
        if(EventSystem.current.currentSelectedGameObject == button)
        {
            // This throws if no Counting exists on the button or its ancestors.
            EventSystem.current.currentSelectedGameObject.GetComponentInParent<Counting>().judd++;
            if(EventSystem.current.currentSelectedGameObject.name == "Corect")
            {
                score++;
            }
            else if(EventSystem.current.currentSelectedGameObject.name == "Gresit")
            {
                score--;
            }
            gameObject.SetActive(false);
            harta.SetActive(true);
            Buttons.SetActive(true);
            code.SetActive(true);
        }
    }
}
