/*
 * Drives the promotion alert singleton in the HomeScreen scene: it is shown with a sample
 * promotion, its texts and colours are checked, and then it is dismissed either by its Yes action
 * or by Close. Timing matters in both tests. A Yes action taken before the 1.6 second wait records
 * no page visit. The alert hides itself only about a second after it is dismissed.
 */
using PRIDALIN.Promotion;
using UnityEngine;
using Xunit;

/// <summary>The promotion alert the promotion service shows.</summary>
public class StartAlertTests : WorldTest
{
	[Fact]
	public void YesClosesTheAlertAndOpensTheGamesPage()
	{
		Start("HomeScreen");
		PRIDALINStartAlert alert = PRIDALINStartAlert.Instance;
		Assert.False(alert.gameObject.activeSelf);
		alert.Show(StartAlertExample.Sample("Fly today. It is free."));
		Assert.True(alert.gameObject.activeSelf);
		Assert.Equal("Airport Adventures", alert.Title.text);
		// Each sentence of the sample message ends up on its own line, with a newline after each
		// one.
		Assert.Equal("Fly today.\n It is free.\n", alert.Message.text);
		Assert.Equal(new Color(1, 1, 0), alert.Title.color);
		Assert.Equal(new Color(0, 0, 0), alert.Yes.color);
		Assert.Equal(new Color(0, 1, 0), alert.ButtonRenderer.sharedMaterial.color);
		Assert.Equal(new Color(0.2f, 0.2f, 0.2f), alert.Message.color);

		// This first Yes comes before the opening motion has settled, so no page visit is recorded
		// and the alert stays up.
		alert.Action();
		Assert.DoesNotContain("url https://example.com/airport-adventures", Lines);
		Run("wait 1.6");
		// After 1.6 seconds the common parent has come down to about y 0, and from then on Yes is
		// acted on.
		Assert.True(alert.CommonParent.localPosition.y < 0.1f);
		alert.Action();
		Assert.Contains("url https://example.com/airport-adventures", Lines);
		Run("wait 1.1");
		Assert.False(alert.gameObject.activeSelf);
	}

	[Fact]
	public void AShortMessageGetsTheDefaultTextAndSetTextWrapsAtTheWidth()
	{
		Start("HomeScreen");
		PRIDALINStartAlert alert = PRIDALINStartAlert.Instance;
		alert.Show(StartAlertExample.Sample("Hi!"));
		// The message "Hi!" is replaced by the default two-line text rather than shown as given.
		Assert.Equal("FREE for Limited Time!!\nDownload Now?", alert.Message.text);

		alert.Message.text = "one two three four five six";
		// With width 1 the six words wrap to at most two words a line, each wrapped line keeping
		// its trailing space.
		alert.SetText(alert.Message, 1);
		Assert.Equal("one two \nthree four \nfive \nsix", alert.Message.text);
		Run("wait 1.6");
		alert.Close();
		Run("wait 1.1");
		Assert.False(alert.gameObject.activeSelf);
		// Closing the alert leaves promotional input switched off in the promotion service.
		Assert.True(PRIDALINPromotion.Instance.IsPromotionalInputDisabled);
	}
}
