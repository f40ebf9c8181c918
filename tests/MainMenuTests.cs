using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
	[Fact]
	public void FirstStartSavesTheDefaultsAndASecondStartLoadsThem()
	{
		Load("MainMenuScene");
		foreach (string key in new[] { GlobalData.KEY_LAST_REACHED_LEVEL, GlobalData.KEY_LAST_REACHED_LEVEL_KIDS, GlobalData.KEY_LAST_REACHED_LEVEL_MAD_RANK,
			GlobalData.KEY_SETTINGS_MUSIC, GlobalData.KEY_SETTINGS_SOUNDFX, GlobalData.KEY_SETTINGS_QUALITY_GALAXY, GlobalData.KEY_SETTINGS_QUALITY_FENCE, GlobalData.KEY_TUTORIAL })
			Assert.Equal(1, ES2.Load<int>(key));
		foreach (string key in new[] { GlobalData.KEY_GRAND_TOTAL_SCORE, GlobalData.KEY_NUMBER_OF_FAILURES, GlobalData.KEY_TOTAL_GAME_PLAY_TIME, GlobalData.KEY_BEST_SCORE, GlobalData.KEY_BEST_CHALLENGE_NUMBER })
			Assert.Equal(0, ES2.Load<int>(key));
		string code = ES2.Load<string>(GlobalData.KEY_SECRET_CODE);
		Assert.Matches("^1[0-9]{2}9[0-9]{2}5[0-9]{2}$", code);
		Assert.Equal("Grand Total Score: 0", Text("lblGrandTotalScore"));
		Assert.Null(GameObject.Find("btnSecret"));

		ES2.Save(300, GlobalData.KEY_LAST_REACHED_LEVEL);
		ES2.Save(5, GlobalData.KEY_GRAND_TOTAL_SCORE);
		Load("MainMenuScene");
		Assert.Equal("Grand Total Score: 5", Text("lblGrandTotalScore"));
		Assert.NotNull(GameObject.Find("btnSecret"));
		Assert.Equal(code, GlobalData.SECRET_CODE);
	}
}
