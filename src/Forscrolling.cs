/*
 * Scrolls this renderer's main texture sideways each frame, with the offset growing as Time.time
 * times speed.
 */
using UnityEngine;

public class Forscrolling : MonoBehaviour
{
    public float speed;
    

    private void Start()
    {
    }

    private void Update()
    {
       
        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(Time.time * speed, 0f);
    }
}
