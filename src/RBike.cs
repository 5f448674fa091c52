using UnityEngine;

/// <summary>
/// The player's bike.
/// </summary>
public class RBike : RBike_Upgrade
{
    public static RBike obj;
    public Vector3 SafePointPos_MultiPlayer;

    public void ShowStunt(int n)
    {
        print("Stunt " + n);
        GameController.StuntDone++;
    }

    /// <summary>
    /// The bike is blown up: it disappears and the resume page opens.
    /// </summary>
    public void Exploid()
    {
        gameObject.SetActive(false);
        InGameUIManager.Obj.ShowResumePage();
    }
}
