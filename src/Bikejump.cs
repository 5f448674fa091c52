/*
 * Pushes whatever collides with this object upward for 3 seconds, and Right Ctrl launches this
 * object upward.
 */
using UnityEngine;
using System.Collections;

public class Bikejump : MonoBehaviour {

GameObject obj;
bool isjump;
		// Use this for initialization
		void Start () {
			
		}
		
		// Update is called once per frame
		void Update () {

		if(isjump && obj.GetComponent<Rigidbody>())
		{
		obj.GetComponent<Rigidbody>().AddForce(Vector3.up*2000);
}
		if(Input.GetKeyDown(KeyCode.RightControl))
		{
		GetComponent<Rigidbody>().AddForce(Vector3.up*10000);
		}
}
void OnCollisionEnter(Collision col)
{
print ("force");
obj = col.gameObject;
		// Restarting the coroutine resets the 3-second window on each new collision.
		StopAllCoroutines();
		StartCoroutine(waitforforce());
}

	IEnumerator waitforforce()
{
		isjump= true;
		yield return new WaitForSeconds(3);
		isjump= false;
}
}
