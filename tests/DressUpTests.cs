/*
 * Drives DressUpScript's category buttons and sub-options and checks the chosen materials and the
 * saved progress. It also checks that the setting button is disabled for half a second after each
 * press while the settings panel slides between y 6 and 4.11.
 */
using UnityEngine;
using Xunit;

/// <summary>Dress-up (DressUpScript).</summary>
public class DressUpTests : WorldTest
{
	[Fact]
	public void OpeningAllFiveCategoriesAndPickingFinishesTheLevel()
	{
		Start("DressUp", ("LevelPlayed", 3));
		Run("click capbutton", "click ForthSuboption");
		Assert.Equal("capmaterial3", Engine.FindAny("cappos").GetComponent<Renderer>().sharedMaterial.name);
		// These three categories are opened without a pick in between; only the last one opened,
		// shoes, gets FifthSubOption. LevelPlayed stays at 3 until the skirt pick, after which it
		// reads 11.
		foreach (string category in new[] { "topbutton", "tiebutton", "shoesbutton" }) Run("click " + category);
		Run("click FifthSubOption");
		Assert.Equal(3, PlayerPrefs.GetInt("LevelPlayed"));
		Run("click skirtbutton", "click SecondSubOption");
		Assert.Equal("skirtmaterial1", Engine.FindAny("skirtpos").GetComponent<Renderer>().sharedMaterial.name);
		Assert.Equal(11, PlayerPrefs.GetInt("LevelPlayed"));
	}

	[Fact]
	public void TheSettingButtonRestsHalfASecondAfterEachPress()
	{
		Start("DressUp");
		Collider setting = Engine.FindAny("SettingBtn").GetComponent<Collider>();
		Run("click SettingBtn");
		Assert.False(setting.enabled);
		// The second click arrives while the collider is still disabled; the collider is enabled
		// again 0.5 s later.
		Run("click SettingBtn", "wait 0.5");
		Assert.True(setting.enabled);
		Run("wait 0.7");
		Assert.Equal(4.11f, Position("settingPanel2").y);
		Run("click SettingBtn");
		Assert.False(setting.enabled);
		Run("wait 1.2");
		Assert.Equal(6, Position("settingPanel2").y);
	}
}
