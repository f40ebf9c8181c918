/*
 * Opens the confirmation dialog. Its YES and NO buttons either quit the app or close the dialog
 * again.
 */
using UnityEngine;

[System.Serializable]
public class btnExit : MonoBehaviour
{
	public GameObject dialogBox;
	
	public virtual void OnClick ()
	{
		dialogBox.SetActive(true);
	}
}
