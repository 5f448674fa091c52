using UnityEngine;

/// <summary>
/// The multiplayer choice made in the menu.
/// </summary>
public class Menu_BikeMaster : MonoBehaviour
{
    public static bool IsMultiPlayer;
    public static bool Is_Ai;
}
