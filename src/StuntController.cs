/*
 * Static setters forward to the StuntController whose Awake ran last and dress that rider.
 */
using UnityEngine;

/// <summary>
/// The stunt rider; it is dressed like the rider.
/// </summary>
public class StuntController : RBike_Upgrade
{
    static StuntController Instance;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// The cast reaches the inherited instance method, which this static one hides.
    /// </summary>
    public new static void SetHelmetTexture(Texture tex)
    {
        ((RBike_Upgrade)Instance).SetHelmetTexture(tex);
    }

    public new static void SetCharJacketTexture(Texture tex)
    {
        ((RBike_Upgrade)Instance).SetCharJacketTexture(tex);
    }

    public new static void SetCharPantTexture(Texture tex)
    {
        ((RBike_Upgrade)Instance).SetCharPantTexture(tex);
    }
}
