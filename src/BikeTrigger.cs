/*
 * Handles 2D trigger contacts for three kinds of object: a bomb that blows up when a wheel touches
 * it, save points that record a respawn position and light up, and stars that are removed and
 * counted. The branch is chosen first by this GameObject's name, then by the other collider's
 * name, then by Type. Save point positions go into shared state: RBike.obj in multiplayer,
 * RBikeOpponent.Instance for an AI opponent, and GameController.savepoint in single player.
 */
using UnityEngine;

public class BikeTrigger : MonoBehaviour {

    //Trigger Type to identiy if a Trigger is a save point or star
    public enum triggerType{ isSavePoint, isStar};
    public triggerType Type;
    public Renderer savePointLight;
    public Light savePointLight2;

    void Start() {
    }

    /// <summary>
    /// Behaviour depends on exact GameObject names, so renaming these objects in a prefab changes
    /// which branch runs.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col) {
        if (gameObject.name == "BombShape")
        {
            // Only the two wheel colliders set off the bomb; the bike body does not.
            if (col.gameObject.name == "coll_front_wheel" || col.gameObject.name == "coll_rear_wheel") {
                RBike.obj.Exploid();
                GameObject boom = Instantiate(Resources.Load("FireExplosion")) as GameObject;
                // The explosion is placed at the parent's position before that parent, which also
                // carries this trigger, is destroyed.
                boom.transform.position = transform.parent.position;
                Destroy(transform.parent.gameObject);
                if (SoundManager.obj )
                    SoundManager.obj.PlaySource2Clip(7, 0f);
            }
        }
        else
        {
            if (col.gameObject.name == "BikeCollisionBody") {
                print("bike collision...");
                if (Type == triggerType.isSavePoint)
                {
                    // In multiplayer, a touch by anything not tagged Opponent turns the light
                    // white, stores the local respawn point and returns early, so the green light
                    // and the sound below are skipped.
                    if ((savePointLight != null) &&(Menu_BikeMaster.IsMultiPlayer)&& (col.tag != "Opponent"))
                    {
                        savePointLight.material.color = Color.white;
                        RBike.obj.SafePointPos_MultiPlayer = transform.position;
                        return;
                    }
                    else if (Menu_BikeMaster.IsMultiPlayer )
                    {
                        if(Menu_BikeMaster.Is_Ai && col.tag == "Opponent")
                        {
                            // The opponent's respawn keeps this trigger's x and y but uses a fixed
                            // z.
                            RBikeOpponent.Instance.Safepoint_op = new Vector3(transform.position.x,transform.position.y,-.03364044f);
                        }
                        
                    }

                    if(!Menu_BikeMaster.IsMultiPlayer)
                    {
                         GameController.savepoint = transform.position;
                   
                    }
                    // Once savePointLight2 has turned green, later touches skip this block, so the
                    // light change and the sound happen only on the first touch.
                    if ((savePointLight != null && savePointLight2 != null)
                        && (savePointLight2.color != Color.green))
                    {
                        savePointLight.material.color = Color.white;
                        if(!Menu_BikeMaster.IsMultiPlayer)
                        {
                            if (SoundManager.obj )
                                SoundManager.obj.PlaySource2Clip(6, 0f);
                        }
                        
                    }
                    if (savePointLight2 != null)
                    {
                        savePointLight2.color = Color.green;
                    }
                }
                else if (Type == triggerType.isStar)
                {
                    
                    // The star's parent is destroyed and the shared counter goes up by one.
                    Destroy(transform.parent.gameObject);
                    GameController.starsCollected++;
                }
            }
        }
    }
}
