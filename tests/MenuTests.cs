using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void LevelClearUnlocksTheNextLevelAndScoresTwoStarsForSevenSeconds()
	{
		Run("pref NivelActual 3", "pref Time 7", "add Camara1 LevelClear", "frames 20");
		Assert.True(Drew("LEVEL 3 CLEAR!"));
		Assert.True(Drew("TIME LEFT 7 SECONDS"));
		Assert.Equal(1, PlayerPrefs.GetInt("Locked4"));
		Run("frames 200");
		Assert.Equal(2, PlayerPrefs.GetInt("Estrellas3"));
		Assert.True(Loaded("SelectLevel2"));
	}
}
