/*
 * Ends a level when the front wheel enters this trigger. It sets the shared isfinished flag, moves
 * the Controls object away, plays two timed waves of fireworks and sends Changeclip to the
 * Leveltarget object. It then either loads a completion scene or calls a completion handler.
 * Built-in levels load a scene from waitforblast after about 4.25 seconds, while the LevelEditor
 * and LEVEL_USERS scenes go through lvlcomplete at 3 seconds.
 */
using System.Collections;
using UnityEngine;

public class Finishblast : MonoBehaviour
{
    private GameObject blasteffect;
    public Transform blastobj;
    public Transform blastobj2;
    /// <summary>
    /// Static, so one value is shared by every instance; each Start resets it to false.
    /// </summary>
    public static bool isfinished;
    private GameObject Targetobject;

    /// <summary>
    /// Only the front wheel can finish the level, only if there has been no crash, and only once:
    /// isfinished stays true until the next Start.
    /// </summary>
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Frontwheel" && !Motorcycle_Controller.crash && !isfinished)
        {
            print("TriggerChecking");
            isfinished = true;
            GameObject.Find("Controls").transform.position = new Vector3(10f, 0f, 0f);
            StartCoroutine(waitforblast());
            Targetobject.SendMessage("Changeclip");
            Invoke("lvlcomplete", 3f);
            Invoke("Stoprecording", 2.6f);
        }
    }

    private void Start()
    {
        // Must be found here, before the trigger fires, because OnTriggerEnter sends Changeclip to
        // it.
        Targetobject = GameObject.Find("Leveltarget");
        isfinished = false;
    }

    private void Stoprecording()
    {
    }

    private void checklevelcomplete()
    {
        // Level 13 loads the Gamewin scene; any other level number loads NewLevelComplete.
        if (Menu.Levelnumber != 13)
        {
            Application.LoadLevel("NewLevelComplete");
        }
        else
        {
            Application.LoadLevel("Gamewin");
        }
    }

    private void lvlcomplete()
    {
        print(Menu.Isdialymode + " finish blast is dailymode");
        if (Application.loadedLevelName == "LevelEditor")
        {
            BodyTriggerCs.mee.Levelcomplete();
        }
        if (Application.loadedLevelName == "LEVEL_USERS")
        {
            if (Menu.Isdialymode)
            {
                BodyTriggerCs.mee.Dailymodecompleted();
            }
            else
            {
                BodyTriggerCs.mee.Downloadedlevel();
            }
        }
    }

    private IEnumerator waitforblast()
    {
        yield return new WaitForSeconds(0.5f);
        foreach (Transform point in blastobj)
        {
            GameObject fireworks = Instantiate(Resources.Load("FireworksEffect") as GameObject, point.position, point.rotation);
            Destroy(fireworks, 2f);
        }
        yield return new WaitForSeconds(0.75f);
        foreach (Transform point in blastobj2)
        {
            GameObject fireworks = Instantiate(Resources.Load("FireworksEffect") as GameObject, point.position, point.rotation);
            Destroy(fireworks, 2f);
        }
        yield return new WaitForSeconds(3f);
        // Timeline: the first wave at 0.5 s, the second at 1.25 s, then this check at 4.25 s;
        // editor and user levels are skipped here because lvlcomplete handles them.
        if (Application.loadedLevelName != "LEVEL_USERS" && Application.loadedLevelName != "LevelEditor")
        {
            checklevelcomplete();
        }
    }
}
