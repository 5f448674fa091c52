using UnityEngine;


public class MironoCustomEvent : MonoBehaviour {

	#region EVENT INIT DECLARATION
	public delegate void CustomEvent(GameObject  gm);
	public static event CustomEvent onSomeBodyMoving;
	#endregion

	public static void tellIamMoving(GameObject gmm)
	{
		// Raising an event with no subscribers would throw, so it is raised only when a listener
		// exists.
		if (onSomeBodyMoving != null) 
		{
			onSomeBodyMoving(gmm);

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
