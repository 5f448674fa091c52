/*
 * Leapfrogs two scenery objects as the main camera moves along x. Each frame it measures how far
 * scenario1Trigger lies ahead of the camera, then places one scenario 91 units in front of or
 * behind the other. Start records both start positions and publishes the instance in me, so
 * ResetScenarios can put them back.
 */
using UnityEngine;

public class ScenarioCamTrigger : MonoBehaviour {

	public GameObject 	scenario1;
	public GameObject 	scenario2;
	public GameObject 	scenario1Trigger;
	public GameObject 	scenario2Trigger;
	private 	float 	defference1;
	private 	float 	defference2;
	public static ScenarioCamTrigger me;
	public Vector3 scen1StartPos;
	public Vector3 scen2StartPos;

	// Use this for initialization
	void Start () {
		me=this;
		scen1StartPos = scenario1.transform.position;
		scen2StartPos = scenario2.transform.position; 
		print ("scen1StartPos"+scen1StartPos);
		print ("scen2StartPos"+scen2StartPos);

	}
	
	// Update is called once per frame
	void Update () {
		defference1	=	scenario1Trigger.transform.position.x	-	Camera.main.transform.position.x;
		defference2	=	scenario2Trigger.transform.position.x	-	Camera.main.transform.position.x;
		// The thresholds overlap: a difference of 110 trips both of the first two checks, so
		// scenario2 moves to s1.x-91 and then scenario1 lands at s1.x-182, behind it.
		if(defference1 > 30f){
			scenario2.transform.position	=	new Vector3(scenario1.transform.position.x	-	91f,scenario2	.transform.position.y, scenario2.transform.position.z);
		}
		if(defference1 > 100f){
			// scenario1 takes its y and z from scenario2 here and in the last branch.
			scenario1.transform.position	=	new Vector3(scenario2.transform.position.x	-	91f,scenario2	.transform.position.y, scenario2.transform.position.z);
		}
		if(defference1 < 20f){
			scenario2.transform.position	=	new Vector3(scenario1.transform.position.x	+	91f,scenario2	.transform.position.y, scenario2.transform.position.z);
		}
		if(defference1 < -60f){
			scenario1.transform.position	=	new Vector3(scenario2.transform.position.x	+	91f,scenario2	.transform.position.y, scenario2.transform.position.z);
		}
	}

	public void ResetScenarios(){
		scenario1.transform.position	=	scen1StartPos;
		scenario2.transform.position	=	scen2StartPos; 
	}
}
