/*
 * Fields only, no behaviour: two strings, two Texts, an Image and four GameObjects for other code.
 */
using UnityEngine;
using UnityEngine.UI;

public class prevCreated : MonoBehaviour
{
    public string levelName;
    public Text totalPlays;
    public string NameStringUname;
    public Image createlvlGui;
    public GameObject editlvl;
    public GameObject published;
    public GameObject playBtn;
    public GameObject sharebtn;
    public Text createdlvlcode;
}
