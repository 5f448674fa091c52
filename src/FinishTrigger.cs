/*
 * Opens the level-complete page when an object tagged Player, other than the one named AI_Player,
 * collides with this object.
 */
using UnityEngine;

public class FinishTrigger : MonoBehaviour
{
    void Start()
    {

    }
    void Update()
    {




    }
    void OnCollisionEnter(Collision col)
    {
        Debug.LogError(col.gameObject.tag);

        if (col.gameObject.tag == "Player" && col.gameObject.name!="AI_Player")
        {
            InGameUIManager.Obj.ShowLevelCompletePage();
        }
    }
}
