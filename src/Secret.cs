/*
 * Shows the secret code that InitialSetUp created or loaded on its label.
 */
using UnityEngine;

[System.Serializable]
public class Secret : MonoBehaviour
{
	public UILabel lblSecret;
	
	public virtual void Start ()
	{
		lblSecret.text = "" + GlobalData.SECRET_CODE;
	}
}
