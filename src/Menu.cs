/*
 * Static level number and Isdialymode flag, which LevelParser.getLevelDataAt sets.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
    public static int Levelnumber;
    public static bool Isdialymode;
}
