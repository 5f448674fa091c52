/*
 * Holds one Text reference, srNoTxt, and no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tile : MonoBehaviour
{
    public Text srNoTxt;
}
