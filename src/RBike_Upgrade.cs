using UnityEngine;

/// <summary>
/// The rider on a bike: its helmet, jacket and pant take the chosen textures.
/// </summary>
public class RBike_Upgrade : MonoBehaviour
{
    public Renderer helmet;
    public Renderer jacket;
    public Renderer pant;

    public void SetHelmetTexture(Texture tex)
    {
        helmet.material.mainTexture = tex;
    }

    public void SetCharJacketTexture(Texture tex)
    {
        jacket.material.mainTexture = tex;
    }

    public void SetCharPantTexture(Texture tex)
    {
        pant.material.mainTexture = tex;
    }
}
