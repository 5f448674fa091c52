using UnityEngine;

/// <summary>
/// The stunt rider; it is dressed like the rider.
/// </summary>
public class StuntController : MonoBehaviour
{
    static StuntController Instance;

    public Renderer helmet;
    public Renderer jacket;
    public Renderer pant;

    void Awake()
    {
        Instance = this;
    }

    public static void SetHelmetTexture(Texture tex)
    {
        Instance.helmet.material.mainTexture = tex;
    }

    public static void SetCharJacketTexture(Texture tex)
    {
        Instance.jacket.material.mainTexture = tex;
    }

    public static void SetCharPantTexture(Texture tex)
    {
        Instance.pant.material.mainTexture = tex;
    }
}
