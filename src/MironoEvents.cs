/*
 * Any code can call tellIamMoving to pass a moving GameObject to every subscriber of
 * onSomeBodyMoving; with no subscribers, nothing happens.
 */
using UnityEngine;


public class MironoCustomEvent : MonoBehaviour {

	#region EVENT INIT DECLARATION
	public delegate void CustomEvent(GameObject  movingObject);
	public static event CustomEvent onSomeBodyMoving;
	#endregion

	public static void tellIamMoving(GameObject movingObject)
	{
		if (onSomeBodyMoving != null) 
		{
			onSomeBodyMoving(movingObject);

		}
	}



}
//Base
public class BaseObj {
    public int xx;
    public int yy;
    public int zz;
    public string name = string.Empty;
}
