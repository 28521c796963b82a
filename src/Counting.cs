/*
 * Holds judd, a counter that Feedback.Click increments on the selected button or an ancestor.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class Counting : MonoBehaviour
{
    public int judd = 0;
}
