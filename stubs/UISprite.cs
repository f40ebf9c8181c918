// Small replacement for the NGUI sprite widget: nothing is drawn.
using UnityEngine;

public class UISprite : MonoBehaviour
{
}
