/*
 * Styles each of the BodyShop plane's five parts through its category button and then a submenu
 * choice. It checks that progress is saved and the completion particles play only once, and that
 * later restyling still changes textures without logging errors.
 */
using UnityEngine;
using Xunit;

/// <summary>The body shop (BodyShop).</summary>
public class BodyShopTests : WorldTest
{
	/// <summary>
	/// Returns the name of the main texture on the named part's renderer, so a chosen style can be
	/// checked by its name.
	/// </summary>
	static string Texture(string part)
	{
		return Engine.FindAny(part).GetComponent<Renderer>().material.mainTexture.name;
	}

	[Fact]
	public void StylingAllFivePartsFinishesThePlaneOnce()
	{
		Start("BodyShop", ("LevelPlayed", 1));
		Run("wait 1.5");
		string[] parts = { "Eyes", "UperBody", "Window", "LowerBody", "Wheels" };
		for (int i = 0; i < 5; i++)
		{
			Run("click _Button_" + parts[i], "wait 1.7", "click _Button_SubMenu" + (i + 1), "wait 1.1");
			// LevelPlayed stays at 1 after each of the first four parts and becomes 2 only once
			// the fifth part is styled.
			Assert.Equal(i < 4 ? 1 : 2, PlayerPrefs.GetInt("LevelPlayed"));
		}
		Assert.Equal("EyesTexture0", Texture("A_Eyes"));
		Assert.Equal("WheelTexture4", Texture("A_Wheel"));
		Assert.Equal(2, PlayerPrefs.GetInt("LevelPlayed"));
		Assert.Single(Lines.FindAll(l => l == "particles particleCompletion1"));

		// Restyling after completion still swaps the wheel texture, but no second
		// particleCompletion1 line appears.
		Run("click _Button_SubMenu5", "wait 1.1", "click _Button_SubMenu1", "wait 1.1");
		Assert.Equal("WheelTexture0", Texture("A_Wheel"));
		Assert.Single(Lines.FindAll(l => l == "particles particleCompletion1"));

		// A submenu click followed quickly by a switch to another category must not log any line
		// that starts with "error:".
		Run("click _Button_SubMenu3", "wait 0.3", "click _Button_Eyes", "wait 1.9", "click _Button_SubMenu2", "wait 1.1");
		Assert.DoesNotContain(Lines, l => l.StartsWith("error:"));
		Assert.Equal("EyesTexture1", Texture("A_Eyes"));
		Run("key Escape");
		Assert.Equal("LevelSelection", Engine.CurrentScene);
		Assert.Equal(1, LevelScreenScript.ScrollId);
	}
}
