using UnityEngine;
using System.Runtime;

[System.Serializable]
public class btnExit : MonoBehaviour
{
	public GameObject dialogBox;
	
	public virtual void OnClick ()
	{
		dialogBox.SetActive(true);
	}
}
