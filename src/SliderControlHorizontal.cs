/*
 * Builds the list of downloaded levels. setDownloadedItems reads an underscore-separated list from
 * the ulevelss PlayerPrefs key and clones refObj once per entry under sliderpage. Each clone gets
 * its level name and a sprite from aa, picked by that level's stored skyboxnumber. Awake publishes
 * the instance in mee and clears the static levelsDownloaded flag, which later makes repeat calls
 * skip the build.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderControlHorizontal : MonoBehaviour {
	private bool 						mousedown;
	private float 						inix;
	private float 						finx;
	private float 						diff;
	private Vector3 					sliderpos;
	private float 						outspeed;
	private string 						clickedon					=	string.Empty;
	private bool 						directclick;
	public	GameObject 					sliderpage;
	private int 						totalButtons				=	10;
	private float 						minXLimit					=	-1.2f;
	private float 						maxXLimit;
	public	Sprite[]					aa;
	public static SliderControlHorizontal mee;
	public static bool[] locks 			      = {false,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true};
	private GameObject[] iconArray;
	public GameObject refObj;
	public Scrollbar _scroller;
	string[] allDownloadedItes;
	public static bool levelsDownloaded;

	// Use this for initialization
	void Awake (){
		mee=this;
		levelsDownloaded = false;
		Invoke("SetScrolValToZero",0.5f);
	}

	void SetScrolValToZero(){
		_scroller.value = 0;
	}

	public	void	setDownloadedItems(){
		print("setDownloadedItem="+PlayerPrefs.GetString("ulevelss"));
		// A stored string of two characters or fewer counts as no levels; otherwise "a_b" splits
		// into two names.
		if(PlayerPrefs.GetString("ulevelss").Length>2){
			allDownloadedItes=PlayerPrefs.GetString("ulevelss").Split('_');
		}else{
			allDownloadedItes=new string[0];
		}
		print(totalButtons+"fff");
		totalButtons = allDownloadedItes.Length;
		iconArray = new GameObject[totalButtons];
		// Only the first call after Awake creates buttons; later calls only recompute totalButtons
		// and allocate a new iconArray.
		if(levelsDownloaded){
			Debug.Log("levelsDownloaded" +levelsDownloaded);
			return;
		}
		Debug.Log("levelsDownloaded");
		levelsDownloaded = true;
		for(int i=0;i<totalButtons;i++){
			
			iconArray[i]=Instantiate(refObj);
			iconArray[i].SetActive(true);
			iconArray[i].transform.parent = sliderpage.transform;
			
			iconArray[i].transform.localScale = Vector3.one;
			iconArray[i].transform.localRotation = Quaternion.identity;
			
			iconArray[i].name="Button"+i;
			

			iconArray[i].GetComponent<prevDonloaded>().levelName=allDownloadedItes[i];
			print("skybox=="+PlayerPrefs.GetInt(allDownloadedItes[i]+"skyboxnumber"));
			// The stored skyboxnumber, 0 when the key is missing, indexes aa, so it must be below
			// aa.Length.
			iconArray[i].GetComponent<prevDonloaded>().myLvlGui.overrideSprite=aa[PlayerPrefs.GetInt(allDownloadedItes[i]+"skyboxnumber")];
		}
	}
}
