using UnityEngine;

/// <summary>
/// The bike of the AI or remote opponent.
/// </summary>
public class RBikeOpponent : MonoBehaviour
{
    public static RBikeOpponent Instance;
    public Vector3 Safepoint_op;

    void Awake()
    {
        Instance = this;
    }
}
