/*
 * Counts scaled time since Start, shows it on a label to one decimal (12.34 shows as "Time:
 * 12.3"), and copies it into GlobalData.LEVEL_FINISH_TIME every frame.
 */
using UnityEngine;
using System;

[Serializable]
public class TimeScript : MonoBehaviour 
{
	public UILabel uiLabelText;
	float timeCounter;
	
	public virtual void Start () 
	{
		timeCounter = 0;
	}
	
	public virtual void Update () 
	{
		timeCounter += Time.deltaTime;
		uiLabelText.text = "Time: " + timeCounter.ToString("F1");
		GlobalData.LEVEL_FINISH_TIME = timeCounter;
	}
}
