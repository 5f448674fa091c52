/*
 * Opening shows the page's object; UIManager.ClosePages hides it directly.
 */
using UnityEngine;

public class LoadingPage : MonoBehaviour
{
    public void Open()
    {
        gameObject.SetActive(true);
    }
}
