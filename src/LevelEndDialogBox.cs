/*
 * Builds the end-of-level results dialog and saves its totals. For play modes 1 to 3, Update runs
 * the scoring steps in a fixed order: setBonuses fills levelScore through addToLevelScore,
 * setLevelMultiplier scales it, and only then do setAndSaveScore and saveBestScore store it, so
 * both saved values hold the multiplied score. Other modes hide the star and score widgets
 * instead. In every mode the finish time from GlobalData.LEVEL_FINISH_TIME is shown and added to
 * the stored total play time, and isCalculated stops any of this from repeating on later frames.
 */
using UnityEngine;
using System.Collections.Generic;
 
[System.Serializable]
public class LevelEndDialogBox : MonoBehaviour {
 // In Unity editor
 public UILabel lblResult;
 public UILabel lblStarBonus;
 public UILabel lblTimeBonus;
 public UILabel lblRankBonus;
 public UILabel lblLevelMultipler;
 public UILabel lblLevelScore;
 public UILabel lblTime;
 public UILabel lblGrandTotalScore;
 public GameObject star1;
 public GameObject star2;
 public GameObject star3;
 public GameObject starHolders;
 public Transform legendInfo;
 
 private int levelScore = 0;
 /// <summary>
 /// Once true, Update skips all work, so the totals are added to storage only once until Awake or
 /// Start clears it again.
 /// </summary>
 private bool isCalculated = false;
 private string tagStarBonus = "Star Bonus: ";
 private string tagTimeBonus = "Time Bonus: ";
 private string tagRankBonus = "Legend Level Bonus: ";
 private string tagLevelMultiplier = "Level Multiplier: x";
 private string tagTime = "Time: ";
 private string tagLevelScore = "Score: ";
 private string tagGTScore = "GT Score: ";
 /// <summary>
 /// Grows with each call to calculateStarsCollected, since nothing in this class resets it.
 /// </summary>
 private int numberOfStars = 0;
 
 /// <summary>
 /// Awake and Start apply the same reset, so the dialog begins with no stars lit and a zero score
 /// both when it wakes and again just before its first Update.
 /// </summary>
 public virtual void  Awake ()
 {
  levelScore = 0;
  
  star1.gameObject.SetActive(false); // Deactivate star
  star2.gameObject.SetActive(false); // Deactivate star
  star3.gameObject.SetActive(false); // Deactivate star
  
  isCalculated = false;
 }
 
 public virtual void Start () {
  levelScore = 0;
  
  star1.gameObject.SetActive(false); // Deactivate star
  star2.gameObject.SetActive(false); // Deactivate star
  star3.gameObject.SetActive(false); // Deactivate star
  
  isCalculated = false;
 }
 
 public virtual void  Update ()
 {
  // Work starts on the first frame in which CURRENT_GAME_STATUS reads 0, and the isCalculated
  // guard keeps it from running on the frames after.
  if(GlobalData.CURRENT_GAME_STATUS == 0 && !isCalculated)
  {
   
   if(GlobalData.CURRENT_PLAY_MODE == 1 ||
     GlobalData.CURRENT_PLAY_MODE == 2 ||
     GlobalData.CURRENT_PLAY_MODE == 3)
   {
    setBonuses();
    setLevelMultiplier();
    setAndSaveScore();
    
    setLegendInfo();
    
    // Runs after setLevelMultiplier, so the best-score comparison uses the multiplied level score.
    saveBestScore();
    
    isCalculated = true;
   }
   else
   {
    setPlayMode();
    isCalculated = true;
   }
   // These two calls run in every play mode, including modes whose labels setPlayMode has just
   // hidden.
   setTime();
   
   saveGamePlayTime();
  }
 }
 
 public virtual void  unlockAchivements ()
 {
 }
 
 public virtual void  calculateStarsCollected ()
 {
  string pathName = "AllLevelsData.txt?tag=myList";
  
  // Read from file
  Dictionary<int,int> levelStars = ES2.LoadDictionary<int,int>(pathName);
  
  // Count stars
  foreach (var key in levelStars.Keys)
  {
   // Adds each entry's value to the running count; an empty dictionary leaves numberOfStars
   // unchanged.
   numberOfStars += levelStars[key];
  }
 }
 
 public virtual void  setPlayMode ()
 {
  star1.gameObject.SetActive(false); // Deactivate star
  star2.gameObject.SetActive(false); // Deactivate star
  star3.gameObject.SetActive(false); // Deactivate star
  
  // Hides the star holders as well as each star and every result label below, so modes outside 1
  // to 3 show no score breakdown.
  starHolders.gameObject.SetActive(false); // For MAD RUN
  
  lblResult.gameObject.SetActive(false);
  lblStarBonus.gameObject.SetActive(false);
  lblTimeBonus.gameObject.SetActive(false);
  lblRankBonus.gameObject.SetActive(false);
  lblLevelMultipler.gameObject.SetActive(false);
  lblLevelScore.gameObject.SetActive(false);
  lblTime.gameObject.SetActive(false);
  lblGrandTotalScore.gameObject.SetActive(false);
 }
 
 public virtual void  setLegendInfo ()
 {
  // The legend panel appears only on multiples of 15: levels 15 and 30 show it and level 16 does
  // not, and level 0 would also show it.
  if((GlobalData.CURRENT_LEVEL % 15) == 0)
   legendInfo.gameObject.SetActive(true);
  else
   legendInfo.gameObject.SetActive(false);
 }
 
 /// <summary>
 /// Adds three bonuses to levelScore. For example, 2 stars give 100, a finish time of 45.0 falls in
 /// the tier up to 50 for 150, and rank 3 gives 60, so levelScore reaches 310 before the
 /// multiplier.
 /// </summary>
 public virtual void  setBonuses ()
 {
  // Set bonuses and lablels text (*10)
  if(GlobalData.COLLECTED_STARS == 1)
  {
   lblStarBonus.text = tagStarBonus + "50";
   addToLevelScore(50);
   star1.gameObject.SetActive(true); // Active star1
   star2.gameObject.SetActive(false); // Deactivate star2
   star3.gameObject.SetActive(false); // Deactivate star3
  }
  // A star count other than 1, 2 or 3 matches no branch, so no star bonus is added, the label
  // keeps its text and all three stars stay hidden.
  if(GlobalData.COLLECTED_STARS == 2)
  {
   lblStarBonus.text = tagStarBonus + "100";
   addToLevelScore(100);
   star1.gameObject.SetActive(true); // Active star1
   star2.gameObject.SetActive(true); // Active star2
   star3.gameObject.SetActive(false); // Deactivate star3
  }
  if(GlobalData.COLLECTED_STARS == 3)
  {
   lblStarBonus.text = tagStarBonus + "150";
   addToLevelScore(150);
   star1.gameObject.SetActive(true); // Active star1
   star2.gameObject.SetActive(true); // Active star2
   star3.gameObject.SetActive(true); // Active star3
  }
  // Tiers are checked in ascending order and the first match wins. Bounds are inclusive, so 30.0
  // earns 200 while 30.05 earns 175, and any time over 90 still earns 10.
  if(GlobalData.LEVEL_FINISH_TIME <= 30)
  {
   lblTimeBonus.text = tagTimeBonus + "200";
   addToLevelScore(200);
  }
  else if(GlobalData.LEVEL_FINISH_TIME <= 40)
  {
   lblTimeBonus.text = tagTimeBonus + "175";
   addToLevelScore(175);
  }
  else if(GlobalData.LEVEL_FINISH_TIME <= 50)
  {
   lblTimeBonus.text = tagTimeBonus + "150";
   addToLevelScore(150);
  }
  else if(GlobalData.LEVEL_FINISH_TIME <= 60)
  {
   lblTimeBonus.text = tagTimeBonus + "125";
   addToLevelScore(125);
  }
  else if(GlobalData.LEVEL_FINISH_TIME <= 70)
  {
   lblTimeBonus.text = tagTimeBonus + "100";
   addToLevelScore(100);
  }
  else if(GlobalData.LEVEL_FINISH_TIME <= 75)
  {
   lblTimeBonus.text = tagTimeBonus + "75";
   addToLevelScore(75);
  }
  else if(GlobalData.LEVEL_FINISH_TIME <= 80)
  {
   lblTimeBonus.text = tagTimeBonus + "50";
   addToLevelScore(50);
  }
  else if(GlobalData.LEVEL_FINISH_TIME <= 85)
  {
   lblTimeBonus.text = tagTimeBonus + "25";
   addToLevelScore(25);
  }
  else if(GlobalData.LEVEL_FINISH_TIME <= 90)
  {
   lblTimeBonus.text = tagTimeBonus + "15";
   addToLevelScore(15);
  }
  else
  {
   lblTimeBonus.text = tagTimeBonus + "10";
   addToLevelScore(10);
  }
  
  // Twenty points per rank; rank 0 adds nothing but still sets the label.
  var rankBonus = GlobalData.LAST_REACHED_LEVEL_MAD_RANK*20;
  lblRankBonus.text = tagRankBonus + rankBonus;
  addToLevelScore(rankBonus);
 }
 
 public virtual void  setLevelMultiplier ()
 {
  // Multiplies the whole bonus sum by the level number, so 310 at level 12 becomes 3720.
  levelScore *= GlobalData.CURRENT_LEVEL;
  lblLevelMultipler.text = tagLevelMultiplier + GlobalData.CURRENT_LEVEL;
 }
 
 public virtual void  setTime ()
 {
  // F1 rounds to one decimal place, so 45.67 seconds shows as 45.7.
  lblTime.text = tagTime + GlobalData.LEVEL_FINISH_TIME.ToString("F1");
 }
 
 /// <summary>
 /// Reloads the stored total before adding, so the saved grand total grows by this level's
 /// multiplied score each time the dialog computes.
 /// </summary>
 public virtual void  setAndSaveScore ()
 {
  // Set level score
  lblLevelScore.text = tagLevelScore + levelScore;
  
  // Save grand total score
  GlobalData.GRAND_TOTAL_SCORE = ES2.Load<int>(GlobalData.KEY_GRAND_TOTAL_SCORE);
  GlobalData.GRAND_TOTAL_SCORE += levelScore;
  ES2.Save(GlobalData.GRAND_TOTAL_SCORE, GlobalData.KEY_GRAND_TOTAL_SCORE);
  Debug.Log("Saved grand total score: "+ GlobalData.GRAND_TOTAL_SCORE);
  
  // Set grand total score
  lblGrandTotalScore.text = tagGTScore + GlobalData.GRAND_TOTAL_SCORE;
 }
 
 public virtual void  addToLevelScore (int amount)
 {
  levelScore += amount;
 }
 
 public virtual void  saveBestScore ()
 {
  var bestScore = ES2.Load<int>(GlobalData.KEY_BEST_SCORE);
  // Only a strictly higher score replaces the stored best. A tie keeps the old value and leaves
  // GlobalData.BEST_SCORE untouched.
  if(levelScore > bestScore)
  {
   GlobalData.BEST_SCORE = levelScore;
   ES2.Save(GlobalData.BEST_SCORE, GlobalData.KEY_BEST_SCORE);
   Debug.Log("Saved new best score: "+ GlobalData.BEST_SCORE);
  }
 }
 
 public virtual void  saveGamePlayTime ()
 {
  // Save game play time
  GlobalData.TOTAL_GAME_PLAY_TIME = ES2.Load<int>(GlobalData.KEY_TOTAL_GAME_PLAY_TIME);
  // Adding the float finish time and casting back to int drops the fraction, so a stored 100 plus
  // 45.7 saves as 145.
  GlobalData.TOTAL_GAME_PLAY_TIME = (int)(GlobalData.TOTAL_GAME_PLAY_TIME + GlobalData.LEVEL_FINISH_TIME);
  ES2.Save(GlobalData.TOTAL_GAME_PLAY_TIME, GlobalData.KEY_TOTAL_GAME_PLAY_TIME);
  Debug.Log("Saved total gameplay time: "+ GlobalData.TOTAL_GAME_PLAY_TIME);
 }
}
