using UnityEngine;
using UnityEngine.UI;


#if UNITY_5_3_OR_NEWER
using UnityEngine.SceneManagement;
#endif

public class BikeUpgrade : MonoBehaviour
{

    public static BikeUpgrade Instance;

    public GameObject Bike;
    public static int current_bike = 1;

    public static int current_jacket = 1;
    public static int current_pant = 1;
    public static int current_helmet = 1;

    public GameObject[] bikes = new GameObject[7];
    public Texture[] helmets = new Texture[10];
    public Texture[] jackets = new Texture[10];
    public Texture[] pants = new Texture[10];

    public static Vector3 SafePoint;

    int opponentBikeIndex = -1;
    public const int MAX_NO_OF_CHANCES = 3;
    [HideInInspector]
    public bool IsOpponentWin = false;
    public Shader OpponentBikeShader;

    public GameObject Pause;
    //For Multiplayer,Displaying Opponent Pointer
    public GameObject MultiPlayerMap;
    public GameObject PointerSelf;
    public GameObject PointerOpponent;
    public Vector3 StartPosition, FinalPosition;
    public float distance;
    [HideInInspector]
    public float PointerToTravel = 1000f;
    [HideInInspector]
    public Vector3 PointerInitialPosition;

    public static bool IsGamePaused = false;
    public Text StartText;
    public Renderer myPic;

    //For Stunts
    int StuntNo = 1;
    public GameObject StuntImg;
    public Sprite[] StuntIcons;

    void Start()
    {
        if(PointerSelf)
        PointerInitialPosition = PointerSelf.transform.localPosition;
        StuntImg.SetActive(false);

        if(Menu_BikeMaster.IsMultiPlayer)
        {
           InvokeRepeating("SendPlayerInfo",1f,5f);
        }
    }

    void Awake()
    {
        Instance = this;
        if (Menu_BikeMaster.IsMultiPlayer)
        {
            IsGamePaused = true;
            StartText.gameObject.SetActive(true);
            StartText.text = "CONNECTING";
            StartText.alignment = TextAnchor.MiddleLeft;
            InvokeRepeating("waitingAnim", 0, 0.2f);
            if (loading.Instance)
            {
                loading.Instance.HandleActive(false);
            }
            if (Menu_BikeMaster.Is_Ai)
                InvokeRepeating("ShowStart", 0f, 1f);
            
        }
      
        ShowBike();
        ShowChar();
    }

    int count = 0;
    void waitingAnim()
    {
        switch (count)
        {
            case 0:
                StartText.text = "WAITING.";
                break;
            case 1:
                StartText.text = "WAITING..";
                break;
            case 2:
                StartText.text = "WAITING...";
                break;
        }
        count++;
        count = count % 3;
    }

    public void StartGame()
    {
        loading.Instance.HandleActive(false);
        InvokeRepeating("ShowStart", 1f, 1f);
    }

    void ShowBike()
    {
        Bike = Instantiate(bikes[current_bike - 1]);
        Bike.transform.position = gameObject.transform.position;
        Bike.SetActive(true);
        StunctCharTexture();
        if (Menu_BikeMaster.IsMultiPlayer)
        {
            StartPosition = Bike.transform.position;
            distance = Mathf.Abs(StartPosition.x - FinalPosition.x);
        }
    }
    void ShowChar()
    {
        var bikeX = Bike.GetComponent<RBike>();
        bikeX.SetHelmetTexture(helmets[current_helmet - 1]);
        bikeX.SetCharJacketTexture(jackets[current_jacket - 1]);
        bikeX.SetCharPantTexture(pants[current_pant - 1]);
        RBike.obj = bikeX;
    }


    public void StunctCharTexture()
    {
        StuntController.SetHelmetTexture(helmets[current_helmet - 1]);
        StuntController.SetCharJacketTexture(jackets[current_jacket - 1]);
        StuntController.SetCharPantTexture(pants[current_pant - 1]);
    }

    public void ShowStart()
    {
        CancelInvoke("waitingAnim");
        StartText.alignment = TextAnchor.MiddleCenter;
        iTween.ScaleFrom(StartText.gameObject, iTween.Hash("x", 3, "y", 3));


        switch (startVal)
        {
            case 0:
                startVal++;
                StartText.text = startVal.ToString();
                break;
            case 1:
                startVal++;
                StartText.text = startVal.ToString();
                break;
            case 2:
                startVal++;
                StartText.text = startVal.ToString();
                break;
            case 3:
                startVal++;
                StartText.text = "Go";
                break;
            case 4:
                IsGamePaused = false;
                StartText.gameObject.SetActive(false);
                CancelInvoke("ShowStart");
                break;
        }
    }
    int startVal = 0;

    public void SendPlayerInfo()
    {
        
    }

    private void Update()
    {
        if (!Menu_BikeMaster.IsMultiPlayer)
            return;

        PointerSelf.transform.localPosition = MapPointerPosition(Bike);
        PointerOpponent.transform.localPosition = MapPointerPosition(RBikeOpponent.Instance.gameObject);
    }

    // A map pointer travels along x by its bike's share of the distance to the finish.
    Vector3 MapPointerPosition(GameObject bike)
    {
        return PointerInitialPosition + new Vector3(PointerToTravel * Mathf.Abs(bike.transform.position.x - StartPosition.x) / distance, 0, 0);
    }

    public void ShowStuntIcon()
    {
        StuntImg.SetActive(true);
        if (StuntImg.GetComponent<Image>())
            StuntImg.GetComponent<Image>().sprite = StuntIcons[StuntNo -1];
        if (!PlayerPrefs.HasKey("StuntHelp"))
        {
            PlayerPrefs.SetString("StuntHelp","Done");
            GameController.Instance.ShowStuntHelp(true);
        }
    }

    public void HideStuntIcon()
    {
        StuntImg.SetActive(false);
    }

    public void ShowStunt()
    {
        if(Bike.GetComponent<RBike>())
        Bike.GetComponent<RBike>().ShowStunt(StuntNo);
        if(GameController.Instance)
        GameController.Instance.HideStuntPage();
        
        StuntNo++;
        if (StuntNo > 9)
            StuntNo = 1;
    }



}
