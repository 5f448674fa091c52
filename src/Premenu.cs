/*
 * Splash step that plays its audio, keeps the screen awake, fades in Title, then loads the Menu
 * scene after 4 s unless runWithOutStop is false.
 */
using UnityEngine;

public class Premenu : MonoBehaviour {

	public static	bool	runWithOutStop	=	true;

	// Use this for initialization
	void Start () {
		GetComponent<AudioSource>().Play();
		Screen.sleepTimeout	=	SleepTimeout.NeverSleep;
		iTween.FadeTo(GameObject.Find("Title"),iTween.Hash("alpha",1,"time",0.5,"delay",1.5,"easetype","easeInExpo"));
		Invoke("Menu",4f);
	}


	void	Menu(){
		if	(runWithOutStop){
			Application.LoadLevel("Menu");
		}
	}
}
