/*
 * Toggles five panels as a group: if any one is active in the hierarchy, all are hidden; otherwise
 * all are shown.
 */
using UnityEngine;

public class addImage : MonoBehaviour
{
    public GameObject judet;
    public GameObject judet_name;
    public GameObject start;
    public GameObject back;
    public GameObject diff;
    public void whenButtonClicked()
    {
        // activeInHierarchy is false for an object whose parent is inactive, so such a panel
        // counts as hidden even when its own flag is set.
        if (judet.activeInHierarchy == true || judet_name.activeInHierarchy == true
            || start.activeInHierarchy == true || back.activeInHierarchy == true || diff.activeInHierarchy == true)
        {
            judet.SetActive(false);
            back.SetActive(false);
            diff.SetActive(false);
            judet_name.SetActive(false);
            start.SetActive(false);
            
        }
        else
        {
            judet.SetActive(true);
            back.SetActive(true);
            diff.SetActive(true);
            judet_name.SetActive(true);
            start.SetActive(true);
        }
    }
}
