/*
 * Drives the selection screen for user-created levels. Start reads how many editor levels are
 * unlocked, picks a button count, loads level records from LevelServer into three parallel lists
 * and builds numbered level buttons. ShowLevelsList switches tabs, rebuilding tiles from the tab's
 * starting index. OpenLevel and refreshpage fill levelBoard from the lists, and
 * StartCreatedlevelGame hands the chosen code to LevelParser.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class SliderControlVertical : MonoBehaviour 
{
	public static SliderControlVertical mee;
	private bool 						mousedown;
	private float 						inix;
	private float 						finx;
	private float 						diff;
	private Vector3 					sliderpos;
	private float 						outspeed;
	private string 						clickedon					=	string.Empty;
	bool 								directclick;
	public GameObject 					sliderpage;
	public GameObject 					loadingAnim;
	public GameObject					newusersliderPage;

	public 	Text headTxt;
	/// <summary>
	/// Replaced in Start by a count from 101 to 601 chosen from EditorLevelsUnlocked.
	/// </summary>
	private int 						totalButtons				=	2;
	public float 						minXLimit;
	public int 							rows						=	1;
	private float 						yDeff						=	2f;
	private float 						TileVerticalCreationStart	=	0.67f;
	private float 						maxXLimit					=	0.4f;

	public	static 	bool[] locks		=	{false,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true};

	private GameObject[] 				iconArray;
	private GameObject[] 				levelsArray;
	public GameObject refObj;
	public GameObject levelObj;
	public GameObject levelobj_parent;


	public Scrollbar _scroller;
	public Scrollbar _scrollerNew;


	public Text dataErrorText;

	/// <summary>
	/// Index of the first level requested from LevelServer; createTiles sets it.
	/// </summary>
	int NUM;

	/// <summary>
	/// levelsloaded becomes true once any record is stored, and levelboardopened once a board is
	/// shown; CreateNewUserLevels waits while either blocks it.
	/// </summary>
	public static 	bool 				levelsloaded				=	false;
	public static 	bool 				levelboardopened			=	false;


	/// <summary>
	/// Parallel lists filled by CreatedLevelsData: entry k holds the code, creator name and play
	/// count of one level, and OpenLevel reads them at level-1.
	/// </summary>
	public	List<string>				levelsCode;
	public	List<string>				CreatedPlayerName;
	public	List<string>				totalPlayes;


	int dummylevelnum =0;
	int SerialNum=0;
	int dummyserialnum;
	int levelnumber;
	public static 	int 				EditorLevelsUnlocked		=	1;
	public GameObject levelBoard;

	public static int currentlevel_editor=0;
	public Button[] allBtns;
	public GameObject sortListObject;
	public Button[] TopBtns;
	public static int currentSlectedTab=0;

	/// <summary>
	/// Starting level index for each tab, indexed by the serial number passed to ShowLevelsList;
	/// tab 2 starts at 101.
	/// </summary>
	int[] tabSeries = {0,51,101,151,201,251,301,351,401,451,
		501,551,601,651,701,751,801,851,901,951};




	void Start()
	{
		mee=this;
		levelboardopened=levelsloaded=false;
		EditorLevelsUnlocked=PlayerPrefManager.getIntVal(PlayerPrefManager.Editor_levelsplayed, 1);
		// Rounds up to a fixed bucket, so 120 unlocked gives 151 buttons; above 600 the field
		// keeps its initial 2.
		if(EditorLevelsUnlocked<=100){
			totalButtons=101;
		}else if(EditorLevelsUnlocked<=150){
			totalButtons=151;
		}else if(EditorLevelsUnlocked<=200){
			totalButtons=201;
		}else if(EditorLevelsUnlocked<=300){
			totalButtons=301;
		}else if(EditorLevelsUnlocked<=400){
			totalButtons=401;
		}else if(EditorLevelsUnlocked<=600){
			totalButtons=601;
		}
		print(totalButtons+"totalButtons");
		iconArray=new GameObject[totalButtons];
		levelsArray=new GameObject[totalButtons];
		currentSlectedTab=0;
		checkDataReadyForTiles();
		dataErrorText.text=string.Empty;
		print("NetworkReachability is reachable ?? : "+Application.internetReachability);
		if(Application.internetReachability==NetworkReachability.NotReachable)
		{
			dataErrorText.text="Network Error..Pls check Internet..";
		}
		currentlevel_editor=0;
		CreateDummyLevels();
		loadingAnim.SetActive(false);
	}


	void OnEnable()
	{
	}

	void OnDisable()
	{
	}

	/// <summary>
	/// Appends every record LevelServer returns for NUM without clearing the lists, which is why
	/// createTiles calls clearTiles first.
	/// </summary>
	public	void	checkDataReadyForTiles(){
		List<LVO> levels=LevelServer.LevelsFrom(NUM);
		for(int i=0;i<levels.Count;i++){
			CreatedLevelsData(levels[i],NUM+i);
		}
	}

	public void createTiles(int num)
	{
		NUM=num;
		print("createTiles.. "+num);
		clearTiles();
		Create();
		checkDataReadyForTiles();
	}

	/// <summary>
	/// With rows at 1 it clones refObj totalButtons-1 times, so tile i sits at y = 2 + 2i and shows
	/// i+1. Otherwise it only clears the error text and resets the scrollbars later.
	/// </summary>
	void Create()
	{
		Debug.Log(" tbuttons "+totalButtons);
		if(rows==1)
		{
			for(int i=0;i<totalButtons-1;i++)
			{
				iconArray[i] = Instantiate(refObj);
				iconArray[i].SetActive(true);
				iconArray[i].transform.position = new Vector3 (0.3f, (2f+i*yDeff), 0.1f);
				iconArray[i].transform.parent = sliderpage.transform;
				iconArray[i].name = "Button"+i;
				iconArray[i].GetComponent<Tile>().srNoTxt.text=(i+1).ToString();
			}
		}
		else
		{
			for(int i=0;i<totalButtons;i++)
			{
				dataErrorText.text=string.Empty;
			}
			Invoke("SetScrolValToZero",0.5f);
		}
	}

	/// <summary>
	/// Shows the level grid, hides the new-user list and clones levelObj once per button. Child 0
	/// holds the Button, child 1 the number Text, and child 2 an object shown only for locked
	/// levels.
	/// </summary>
	void CreateDummyLevels()
	{
		levelObj.transform.parent.parent.gameObject.SetActive(true);
		refObj.transform.parent.parent.gameObject.SetActive(false);
		for(int i=0;i<totalButtons;i++)
		{
			levelsArray[i] = Instantiate(levelObj);
			levelsArray[i].SetActive(true);
			levelsArray[i].name = "Level"+(i+1);
			levelsArray[i].transform.GetChild(0).name = "Level"+(i+1);

			levelsArray[i].transform.SetParent(sliderpage.transform);
			levelsArray[i].transform.GetChild(1).GetComponent<Text>().text=(i+1).ToString();
			levelsArray[i].transform.localScale = Vector3.one;
			levelsArray[i].transform.localRotation = Quaternion.identity;
			levelsArray[i].transform.GetChild(2).gameObject.SetActive(false);
			// Index i is level i+1, so with 3 unlocked, indices 3 and up are disabled.
			if(i+1>EditorLevelsUnlocked){
				levelsArray[i].transform.GetChild(0).gameObject.GetComponent<Button>().interactable=false;
				levelsArray[i].transform.GetChild(2).gameObject.SetActive(true);
				levelsArray[i].transform.GetChild(1).gameObject.SetActive(false);
			}
			if(i%2==1){
				levelsArray[i].transform.GetChild(0).localPosition += new Vector3(0,-40,0);
				levelsArray[i].transform.GetChild(1).localPosition += new Vector3(0,-40,0);
				levelsArray[i].transform.GetChild(2).localPosition += new Vector3(0,-40,0);
			}
		}
		Invoke("SetScrolValToZero",0.5f);
	}

	void ShowCreatedlevels(){
		loadingAnim.SetActive(false);
		dataErrorText.text=string.Empty;
		levelObj.transform.parent.parent.gameObject.SetActive(true);
		refObj.transform.parent.parent.gameObject.SetActive(false);
	}
	/// <summary>
	/// Relabels the clones CreateDummyLevels made for page SerialNum, with page 0 treated as 1.
	/// Index i becomes level 50*(page-1)+i+1, so page 3 starts at 101. Levels above
	/// EditorLevelsUnlocked are dimmed to alpha 0.2 and disabled.
	/// </summary>
	void CreateExtraLevels(){
		levelObj.transform.parent.parent.gameObject.SetActive(true);
		refObj.transform.parent.parent.gameObject.SetActive(false);
		dummyserialnum=SerialNum;
		if(SerialNum==0){
			dummyserialnum=1;
		}
		Debug.Log(SerialNum+" sera : "+(50*(dummyserialnum-1)+1)+" : "+EditorLevelsUnlocked);
		for(int i=0;i<totalButtons;i++)
		{
			levelsArray[i].SetActive(true);
			levelnumber=(50*(dummyserialnum-1)+(i+1));
			levelsArray[i].name = "Level"+levelnumber;
			levelsArray[i].transform.GetChild(0).name = "Level"+(i+1);
			levelsArray[i].transform.SetParent(sliderpage.transform);
			levelsArray[i].transform.GetChild(0).GetComponent<Text>().text=levelnumber+string.Empty;
			levelsArray[i].transform.localScale = Vector3.one;
			levelsArray[i].transform.localRotation = Quaternion.identity;
			dataErrorText.text=string.Empty;
			if(levelnumber>EditorLevelsUnlocked){
				levelsArray[i].GetComponent<Image>().color=new Color(1,1,1,0.2f);
				levelsArray[i].GetComponent<Button>().interactable=false;
			}
			else{
				Debug.Log(levelnumber+" unlocked");
				levelsArray[i].GetComponent<Image>().color=new Color(1,1,1,1);
				levelsArray[i].GetComponent<Button>().interactable=true;
			}
		}
	}
	void CreatedLevelsData(LVO level,int number=-1){
		Debug.Log(number+" all levels data loaded "+level.levelname);
		levelsCode.Add(level.levelname);
		CreatedPlayerName.Add(level.uname);
		totalPlayes.Add(level.played);
		levelsloaded=true;
	}
	/// <summary>
	/// Reads the lists at currentlevel_editor-1, so currentlevel_editor must be between 1 and the
	/// list count.
	/// </summary>
	void refreshpage(){
		Debug.Log(currentlevel_editor);
		levelBoard.transform.GetChild(1).GetComponent<Text>().text=string.Empty+levelsCode[currentlevel_editor-1];
		levelBoard.transform.GetChild(2).GetComponent<Text>().text=string.Empty+CreatedPlayerName[currentlevel_editor-1];
		levelBoard.transform.GetChild(3).GetComponent<Text>().text="plays "+	totalPlayes[currentlevel_editor-1];
		levelBoard.transform.GetChild(4).GetComponent<Text>().text="Level "+currentlevel_editor;
	}

	public void OpenLevel(GameObject butn)
	{
		// Takes the number after the five characters of "Level" in the object's name, so "Level12"
		// gives 12.
		int level=int.Parse(butn.name.Substring(5, (butn.name.Length-5)));
		// Locked levels do nothing. Unlocked ones open the board, whose text is filled only when
		// that level's record is loaded; otherwise the error shows unless the loading animation is
		// up.
		if(level<=EditorLevelsUnlocked){
			levelBoard.SetActive(true);
			Debug.Log(level+" , "+butn.name);
			levelboardopened=true;
			levelBoard.transform.GetChild(4).GetComponent<Text>().text="Level "+level;
			currentlevel_editor=level;
			if(levelsloaded&&level<=levelsCode.Count){
				Debug.Log(level+" , "+butn.name+", "+levelsCode[level-1]);
				levelBoard.transform.GetChild(1).GetComponent<Text>().text=string.Empty+levelsCode[level-1];
				levelBoard.transform.GetChild(2).GetComponent<Text>().text=string.Empty+CreatedPlayerName[level-1];
				levelBoard.transform.GetChild(3).GetComponent<Text>().text="plays "+totalPlayes[level-1];
				currentlevel_editor=level;
			}else{
				if(loadingAnim.activeSelf==false)
					dataErrorText.text="Data not available...pls check the internet...";
			}
		}
	}
	/// <summary>
	/// Passes the text of codeText's Text component as the level code, only once level data is
	/// loaded.
	/// </summary>
	public void StartCreatedlevelGame(GameObject codeText){
		if(levelsloaded){
			LevelParser.mee.getLevelDataAt(codeText.GetComponent<Text>().text,false);
		}
	}

	void SetScrolValToZero(){
		_scroller.value = 0;
		_scrollerNew.value = 0;
	}

	/// <summary>
	/// Empties the three data lists and destroys each tile in iconArray, leaving destroyed
	/// references in the array until it is refilled.
	/// </summary>
	public void clearTiles()
	{
		Debug.Log("total tiles created"+totalButtons+" "+iconArray.Length);
		levelsCode.Clear();
		CreatedPlayerName.Clear();
		totalPlayes.Clear();
		for(int i=0;i<iconArray.Length;i++){
			Destroy(iconArray[i]);
		}
	}

	void posDelay()
	{
		transform.position = new Vector3(0,minXLimit,10);
	}

	/// <summary>
	/// serialNo indexes tabSeries, so it must be below 20.
	/// </summary>
	public	void	ShowLevelsList(int serialNo){
		Debug.Log("serialNo "+serialNo);
		currentSlectedTab=tabSeries[serialNo];
		createTiles(currentSlectedTab);

		Debug.Log("--- "+sortListObject.transform.childCount);
		allBtns=sortListObject.transform.GetComponentsInChildren<Button>();
		for(int i=0;i<allBtns.Length;i++)
		{
			allBtns[i].interactable=true;
		}
		TopBtns[0].interactable=true;
		TopBtns[1].interactable=true;
		SerialNum=serialNo;
		Debug.Log("serialNo -- "+serialNo);
		// Disables the sort button for the chosen tab: tab 0 uses index 0, tab 1 disables none,
		// and tab k above 1 uses index k-1.
		if(serialNo==0)
			allBtns[serialNo].interactable=false;
		else if(serialNo!=1)
		allBtns[(serialNo-1)].interactable=false;
			// This check runs for every serialNo. Tab 1 shows new-user levels, and every other tab
			// shows the top levels and cancels any pending CreateNewUserLevels retry.
			if(serialNo==1){
				headTxt.text="New user created levels";
				TopBtns[1].interactable=false;
				CreateNewUserLevels();
			}else{
				headTxt.text="Top user created levels";
				TopBtns[0].interactable=false;
				ShowCreatedlevels();
				CancelInvoke("CreateNewUserLevels");
			}
	}


	/// <summary>
	/// While nothing is loaded or the board is open, it shows the loading animation and calls
	/// itself again one second later.
	/// </summary>
	public	void	CreateNewUserLevels(){
		if(levelsloaded&&!levelboardopened)
		{
			Debug.Log("new user levels "+totalButtons);
			_scrollerNew.value = 0;
			levelObj.transform.parent.parent.gameObject.SetActive(false);
			refObj.transform.parent.parent.gameObject.SetActive(true);


			// Recreates one refObj clone per slot under newusersliderPage after destroying the old
			// one; allBtns from ShowLevelsList must have at least two entries.
			for(int i=0;i<totalButtons;i++)
			{
				allBtns[1].interactable=false;
				Destroy(iconArray[i]);
				iconArray[i] = Instantiate(refObj);
				iconArray[i].SetActive(true);

				iconArray[i].transform.SetParent(newusersliderPage.transform);

				iconArray[i].transform.localScale = Vector3.one;
				iconArray[i].transform.localRotation = Quaternion.identity;

				dataErrorText.text=string.Empty;

			}
		}else{
			loadingAnim.SetActive(true);
			Invoke("CreateNewUserLevels",1);
		}
	}
}
