// Small replacement for the NGUI slider widget: only its value, from 0 to 1.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public float sliderValue;
}
