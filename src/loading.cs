/*
 * Instance holds the last awoken overlay; HandleActive shows or hides its whole object.
 */
using UnityEngine;

/// <summary>
/// The connecting overlay.
/// </summary>
public class loading : MonoBehaviour
{
    public static loading Instance;

    void Awake()
    {
        Instance = this;
    }

    public void HandleActive(bool active)
    {
        gameObject.SetActive(active);
    }
}
