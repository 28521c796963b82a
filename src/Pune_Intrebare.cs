/*
 * Runs when a region's start button is clicked. It locks that region and turns off every map
 * button, resetting its sprite unless marked wrong. It then reopens neighbours that are still
 * interactable and hides the map and button set. Finally it opens the question panel named after
 * the region plus "_q". Active objects named "harta", "BUTTONS", "Cod" and "Intrebari" must exist.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Pune_Intrebare : MonoBehaviour
{

    public Button[] vecini;

    private Sprite Sprite;
    public void Click()
    {
        GameObject harta = GameObject.Find("harta");
        Button buton = transform.parent.gameObject.GetComponent<Button>();
        GameObject butoane = GameObject.Find("BUTTONS");
        Button[] copii = butoane.GetComponentsInChildren<Button>(true);

        // Making the region non-interactable makes later neighbour passes skip it, since those
        // passes only reopen interactable buttons.
        buton.interactable = false;
        enabled = false;

        GameObject.Find("Cod").SetActive(false);

        for (int i = 0; i < copii.Length; i++)
        {
            copii[i].enabled = false;

            string name = copii[i].name;
            Sprite = Resources.Load<Sprite>(name);

            string imageName = copii[i].gameObject.GetComponent<Image>().sprite.name;
            // A nine-character name ending " - Copy", such as "AB - Copy", marks a wrong answer
            // and is kept. Shorter names are replaced and longer ones are left alone.
            if (imageName.Length < 9)
            {
                copii[i].gameObject.GetComponent<Image>().sprite = Sprite;
            }
            else if (imageName.Length == 9)
            {
                if (imageName.Substring(2, 7) != " - Copy")
                {
                    copii[i].gameObject.GetComponent<Image>().sprite = Sprite;
                }
            }
        }

        for (int i = 0; i < vecini.Length; i++)
        {
            if (vecini[i].interactable == true)
            {
                vecini[i].enabled = true;
                vecini[i].transform.Find("Start").GetComponent<Button>().enabled = true;
                vecini[i].interactable = true;

                vecini[i].gameObject.SetActive(true);

                // Neighbours get the "<name>_BUTTON" sprite, for example "AB_BUTTON", under the
                // same nine-character rule.
                string name = vecini[i].name + "_BUTTON";

                Sprite = Resources.Load<Sprite>(name);

                string imageName = vecini[i].gameObject.GetComponent<Image>().sprite.name;
                if (imageName.Length < 9)
                {
                    vecini[i].gameObject.GetComponent<Image>().sprite = Sprite;
                }
                else if (imageName.Length == 9)
                {
                    if (imageName.Substring(2, 7) != " - Copy")
                    {
                        vecini[i].gameObject.GetComponent<Image>().sprite = Sprite;
                    }
                }

            }
        }
        butoane.SetActive(false);
        harta.SetActive(false);

        string nume = transform.parent.gameObject.name;
        nume += "_q";

        // Only the first descendant named as the region plus "_q" is activated; the return ends
        // the search there.
        Transform[] child = GameObject.Find("Intrebari").GetComponentsInChildren<Transform>(true);

        for (int i = 0; i < child.Length; i++)
        {
            if (child[i].name == nume)
            {
                child[i].gameObject.SetActive(true);
                return;
            }
        }
    }
}
