/*
 * Fields only, no behaviour: a level name string and an Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class prevDonloaded : MonoBehaviour
{
    public string levelName;
    public Image myLvlGui;
}
