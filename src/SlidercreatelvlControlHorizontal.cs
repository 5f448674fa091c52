/*
 * Builds the list of levels the player has created. setCreatedItems splits the createulevels
 * PlayerPrefs string on underscores and clones refObj per entry under sliderpager. Each clone's
 * prevCreated is filled from that level's playcount, uname, skyboxnumber and ispublished keys.
 * Awake publishes the instance in mee and clears levelsCreated, so only the first call after it
 * builds buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlidercreatelvlControlHorizontal : MonoBehaviour {
	private bool 						mousedown;
	private float 						inix;
	private float 						finx;
	private float 						diff;
	private Vector3 					sliderpos;
	private float 						outspeed;
	private string 						clickedon					=	string.Empty;
	private bool 						directclick;
	public	GameObject 					sliderpager;
	public	static	bool	createlvledit;
	private int 						totalButtons				=	5;
	private float 						minXLimit					=	-1.2f;
	private float 						maxXLimit;
	public	Sprite[]					aa;
	public static SlidercreatelvlControlHorizontal mee;
	public static bool[] locks 			      = {false,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true};
	private GameObject[] iconArray;
	public GameObject refObj;
	public Scrollbar _scroller;
	string[] allCreatedItes;
	public static bool levelsCreated;

	// Use this for initialization
	void Awake (){
		mee=this;
		levelsCreated = false;
		Invoke("SetScrolValToZero",0.5f);
	}

	void SetScrolValToZero(){
		_scroller.value = 0;
	}

	public	void	setCreatedItems(){
		print("kiro allcreatedlevels="+PlayerPrefs.GetString("createulevels"));

		// Two characters or fewer counts as empty; "a_b_c" yields three entries.
		if(PlayerPrefs.GetString("createulevels").Length>2){
			allCreatedItes=PlayerPrefs.GetString("createulevels").Split('_');
		}else{
			allCreatedItes=new string[0];
		}
		totalButtons = allCreatedItes.Length;
		print(totalButtons+"totalButtons----");
		iconArray = new GameObject[totalButtons];
		print(allCreatedItes.Length+"levels");
		// The limit shrinks with the count: 5 entries give -0.17*5+0.5 = -0.35.
		minXLimit=-0.17f*totalButtons+0.5f;
		// Later calls still reset totalButtons, iconArray and minXLimit but create no buttons.
		if(levelsCreated){
			return;
		}
		levelsCreated = true;
		for(int i=0;i<totalButtons;i++){
			
			iconArray[i]=Instantiate(refObj);
			iconArray[i].transform.parent = sliderpager.transform;
			iconArray[i].name="Button"+i;
			
			iconArray[i].transform.localScale = Vector3.one;
			iconArray[i].transform.localRotation = Quaternion.identity;
			
			iconArray[i].GetComponent<prevCreated>().levelName=allCreatedItes[i];	
			iconArray[i].GetComponent<prevCreated>().totalPlays.text=PlayerPrefs.GetString(allCreatedItes[i]+"playcount");
			iconArray[i].GetComponent<prevCreated>().NameStringUname=PlayerPrefs.GetString(allCreatedItes[i]+"uname");

			print("previous created unames = "+allCreatedItes[i]+"uname ="+PlayerPrefs.GetString(allCreatedItes[i]+"uname"));
			print(PlayerPrefs.GetInt(allCreatedItes[i]+"skyboxnumber")+" ispublished data="+allCreatedItes[i]+"ispublished");
			// skyboxnumber, 0 if unset, indexes aa, so it must be below aa.Length.
			iconArray[i].GetComponent<prevCreated>().createlvlGui.overrideSprite=aa[PlayerPrefs.GetInt(allCreatedItes[i]+"skyboxnumber")];
			
			// Only the exact string "true" counts as published. Published entries show play,
			// share, play count and code and hide edit; the others do the reverse.
			if(PlayerPrefs.GetString(allCreatedItes[i]+"ispublished")=="true"){
				
				print("yes kiro ispublished true..");
				
				// createlvledit is shared by all entries, so after the loop it reflects only the
				// last one.
				createlvledit=false;		
				iconArray[i].GetComponent<prevCreated>().editlvl.SetActive(false);
				iconArray[i].GetComponent<prevCreated>().published.SetActive(true);
				iconArray[i].GetComponent<prevCreated>().playBtn.SetActive(true);
				iconArray[i].GetComponent<prevCreated>().sharebtn.SetActive(true);
				iconArray[i].GetComponent<prevCreated>().totalPlays.gameObject.SetActive(true);
				iconArray[i].GetComponent<prevCreated>().createdlvlcode.gameObject.SetActive(true);
			}
			else
			{
				
				print("no kiro ispublished not true..");
				createlvledit=true;
				iconArray[i].GetComponent<prevCreated>().editlvl.SetActive(true);
				iconArray[i].GetComponent<prevCreated>().published.SetActive(false);
				iconArray[i].GetComponent<prevCreated>().playBtn.SetActive(false);
				iconArray[i].GetComponent<prevCreated>().sharebtn.SetActive(false);
				iconArray[i].GetComponent<prevCreated>().totalPlays.gameObject.SetActive(false);
				iconArray[i].GetComponent<prevCreated>().createdlvlcode.gameObject.SetActive(false);
			}
		}
	}
}
