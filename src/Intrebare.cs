/*
 * Watches the UI selection each frame while a question panel is active. Selecting Raspuns_Corect
 * hides the map button named by the first two characters of the answer's parent, then shows the
 * Feedback "Corect" child. Selecting any other descendant gives that button its wrong-answer
 * sprite and shows "Gresit". Both paths deactivate this panel, so Update stops after one answer.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Intrebare : MonoBehaviour
{
    public GameObject Raspuns_Corect;
    public GameObject Buttons;
    public GameObject harta;

    private Sprite Sprite;

    void Update()
    {
        if (EventSystem.current.currentSelectedGameObject == Raspuns_Corect)
        {
            // Example: a parent named "AB_q" yields "AB", which must name a direct child of
            // Buttons. A name shorter than two characters throws.
            string name = EventSystem.current.currentSelectedGameObject.transform.parent.name.Substring(0, 2);

            Buttons.transform.Find(name).gameObject.SetActive(false);

            // GameObject.Find only locates an active "Feedback" object; its children are then
            // searched including inactive ones.
            Transform[] children = GameObject.Find("Feedback").GetComponentsInChildren<Transform>(true);
            for (int i = 0; i < children.Length; i++)
            {
                if (children[i].name == "Corect")
                {
                    gameObject.SetActive(false);
                    children[i].gameObject.SetActive(true);
                }
            }
        }
        else
        {
            Transform[] array = GetComponentsInChildren<Transform>(true);
            // Starts at 1 to skip index 0, this panel's own transform, so only descendants count
            // as answers.
            for (int i = 1; i < array.Length; i++)
            {
                if (EventSystem.current.currentSelectedGameObject == array[i].gameObject)
                {

                    Transform[] children = GameObject.Find("Feedback").GetComponentsInChildren<Transform>(true);
                    string name = EventSystem.current.currentSelectedGameObject.transform.parent.name.Substring(0, 2);

                    GameObject buton = Buttons.transform.Find(name).gameObject;

                    // A wrong answer loads the "XX - Copy" sprite, which marks the region and
                    // later stops Pune_Intrebare from resetting it.
                    // If the resource is missing, the sprite becomes null.
                    Sprite = Resources.Load<Sprite>(name + " - Copy");
                    buton.GetComponent<Image>().sprite = Sprite;

                    for (int j = 0; j < children.Length; j++)
                    {

                        if (children[j].name == "Gresit")
                        {
                            gameObject.SetActive(false);
                            children[j].gameObject.SetActive(true);
                        }

                    }
                }
            }
        }
    }
}
