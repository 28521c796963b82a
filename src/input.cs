/*
 * Compares the sibling "Codex" input, in lower case, with a fixed code. A match loads "End";
 * otherwise the sibling "Feedback" object is shown. The field is cleared either way.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class input : MonoBehaviour
{
    public void Click()
    {
        InputField verificare = gameObject.transform.parent.Find("Codex").gameObject.GetComponent<InputField>();
        if (verificare.text.ToLower() == "succes_la_bac_doua_mii_doua_zeci_si_doi")
        {
            SceneManager.LoadScene("End");
            Debug.Log(verificare.text.ToLower());
        }
        else
            gameObject.transform.parent.Find("Feedback").gameObject.SetActive(true);
        verificare.text="";
    }
        
}
