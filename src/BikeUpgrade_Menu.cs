/*
 * Shows a bike in the upgrade menu and dresses its rider. UpdateBike activates the bike at a
 * zero-based index and applies the helmet, jacket and pant textures from the same index. Awake
 * shows index 0.
 */
using UnityEngine;

public class BikeUpgrade_Menu : MonoBehaviour {

    public static BikeUpgrade_Menu Instance;

	GameObject Bike;
	public int current_bikeMenu = 1;

	public int current_jacketMenu = 1;
	public int current_pantMenu = 1;
	public int current_helmetMenu = 1;
	
	public GameObject[] bikes= new GameObject[7];
	public Texture[] helmets = new Texture[10];
	public Texture[] jackets = new Texture[10];
	public Texture[] pants = new Texture[10];
	
	
	void Start () {
        Instance = this;
	}
	
	void Awake () {

		UpdateBike();
	}

	public void UpdateBike(int index =0)
	{
	ShowBike(index);
	ShowChar(index);
	}

	/// <summary>
	/// Only the matching entry is activated and the others are left as they are; with an
	/// out-of-range index, Bike keeps its previous value.
	/// </summary>
	void ShowBike(int index =0)
	{
		for(int i=0; i< bikes.Length; i++)
		{
			if(i == index)
			{
				bikes[i].SetActive(true);
				Bike = bikes[i];
			}
		}

	}
	void ShowChar(int index)
	{
		var bikeX = Bike.GetComponent<RBike_Upgrade>() ;
		bikeX.SetHelmetTexture(helmets[index]);
		bikeX.SetCharJacketTexture(jackets[index]);
		bikeX.SetCharPantTexture(pants[index]);

	}
	
}
