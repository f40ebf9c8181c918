/*
 * Fills the statistics screen labels from the GlobalData values loaded at launch. It also sums
 * per-level stars from the saved level dictionary and formats the total play time.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Stats : MonoBehaviour
{
	public UILabel lbl_00_00;
	public UILabel lbl_00_01;
	public UILabel lbl_01;
	public UILabel lbl_02;
	public UILabel lbl_03;
	public UILabel lbl_04;
	public UILabel lbl_05;
	public UILabel lbl_06;
	
	public virtual void Start ()
	{
		// The last reached level counts the next level to play, so one is subtracted; a stored
		// value of 1 shows 0/300.
		lbl_00_00.text = "Levels Completed:  " + (GlobalData.LAST_REACHED_LEVEL-1)      + "/300";
		lbl_00_01.text = "Legend Levels Completed:  " + (GlobalData.LAST_REACHED_LEVEL_MAD_RANK-1) + "/20";
		lbl_01.text    = "Grand Total Score:  " + GlobalData.GRAND_TOTAL_SCORE;
		lbl_02.text    = "Best Score:  " + GlobalData.BEST_SCORE;
		lbl_03.text    = "Best Challenge:  " + GlobalData.BEST_CHALLENGE_NUMBER;
		lbl_05.text    = "Number of Failures:  " + GlobalData.NUMBER_OF_FAILURES;
		
		calculateStarsCollected();
		calculateTime();
	}

	public virtual void calculateStarsCollected ()
	{
		string dictFile = "AllLevelsData.txt?tag=myList";
		int totalStars = 0;
			
		// Reads the dictionary that InitialSetUp saves on first launch and adds up every level's
		// value.
		Dictionary<int, int> levelStars = ES2.LoadDictionary<int, int>(dictFile);
			
		foreach(int key in levelStars.Keys)
		{
			totalStars = totalStars + levelStars[key];
		}
		
		lbl_04.text = "Stars Collected:  " + totalStars + "/900";
	}
	
	public virtual void calculateTime()
	{
		// Totals above 60 are split into hours, minutes and seconds, each padded to two digits;
		// 3725 gives 1, 2 and 5, shown as "01:02:05". A total of exactly 60 or less is shown as
		// plain seconds.
		if (GlobalData.TOTAL_GAME_PLAY_TIME > 60)
		{
			int time         = GlobalData.TOTAL_GAME_PLAY_TIME;
			int hours        = time/3600;
			int minutes      = (time%3600)/60;
			int seconds      = time%60;
			
			string hourText  = string.Empty;
			string minText   = string.Empty;
			string secText   = string.Empty;
			
			if (hours < 10)
				hourText = "0" + hours;
			else
				hourText = "" + hours;
			
			if (minutes < 10)
				minText = "0" + minutes;
			else
				minText = "" + minutes;
			
			if (seconds < 10)
				secText = "0" + seconds;
			else
				secText = "" + seconds;
			
			lbl_06.text      = "Game Play Time:  " + hourText + ":" + minText + ":" + secText + "  (hh/mm/ss)";
		}
		else
		{
			lbl_06.text = "Game Play Time:  " + GlobalData.TOTAL_GAME_PLAY_TIME + " seconds";
		}
	}
}
