using UnityEngine;

/// <summary>
/// The rider's body in the editor and user-level scenes; completing a level shows the scene's
/// level complete page.
/// </summary>
public class BodyTriggerCs : MonoBehaviour
{
    public static BodyTriggerCs mee;
    public GameObject levelCompletePage;

    void Awake()
    {
        mee = this;
    }

    public void Levelcomplete()
    {
        levelCompletePage.SetActive(true);
    }

    public void Dailymodecompleted()
    {
        levelCompletePage.SetActive(true);
    }

    /// <summary>
    /// Beating the highest unlocked editor level unlocks the next one.
    /// </summary>
    public void Downloadedlevel()
    {
        if (SliderControlVertical.currentlevel_editor >= PlayerPrefManager.getIntVal(PlayerPrefManager.Editor_levelsplayed, 1))
        {
            PlayerPrefs.SetInt(PlayerPrefManager.Editor_levelsplayed, SliderControlVertical.currentlevel_editor + 1);
        }
        levelCompletePage.SetActive(true);
    }
}
