/*
 * Freezes game time while the pause panel is open and restores it on close; Retry closes the panel
 * and opens the level-fail page instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PausePage : MonoBehaviour {
	void Start () {
	
	}
    public void Open()
    {
        gameObject.SetActive(true);
        Time.timeScale = 0;

    }

    public void Close()
    {
        gameObject.SetActive(false);
        Time.timeScale = 1;
    }
    public void Retry()
    {
        Close();
        InGameUIManager.Obj.ShowLevelFailPage();
    }
    public void ContinueTheGame()
    {
        Close();
    }
    void Update () {
	    
	}
}
