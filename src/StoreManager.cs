using UnityEngine;

public class StoreManager : MonoBehaviour
{
    // PlayerPrefs key of the count of unlocked levels.
    public const string LEVELS_UNLOCK = "LEVELS_UNLOCK";
}
