/*
 * Handles the two buttons of the exit dialog. A button set to YES quits the application, and NO
 * (the default) hides the dialog. Any other mode only logs a message.
 */
using UnityEngine;

[System.Serializable]
public class btnDialogYesNo : MonoBehaviour
{
	public ButtonDialogModes buttonMode;
	public GameObject dialogBox;
	
	public btnDialogYesNo()
	{
		buttonMode = ButtonDialogModes.NO;
	}
	
	public virtual void OnClick ()
	{
		switch(buttonMode)
		{
			case ButtonDialogModes.YES:
				Debug.Log("Exit App");
				
				Application.Quit();
				break;
				
			case ButtonDialogModes.NO:
				Debug.Log("Cancel Dialog");
				
				dialogBox.SetActive(false);
				break;
				
			default:
				Debug.Log("No Action!");
				break;
		}
	}
}
