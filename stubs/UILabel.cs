// Small replacement for the NGUI label widget: only its text.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}
