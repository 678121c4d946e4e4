/*
 * Serves each passenger the dish they wish for by dragging serving plates onto table spots, then
 * feeds them by holding each plate's food at the passenger's mouth. Two rounds finish the level
 * with LevelPlayed at 10. A second test checks that a wrong dish is refused and that food released
 * short of the mouth returns to its plate.
 */
using UnityEngine;
using Xunit;

/// <summary>In-flight food (_FoodViewScript with PRIDALINDrag2D).</summary>
public class FoodViewTests : WorldTest
{
	/// <summary>
	/// Passenger-indexed drop points: Tables[p] is where passenger p's dish goes and Mouths[p] is
	/// where their food is fed.
	/// </summary>
	static readonly string[] Tables = { "-6,-1.9", "-2.5,-1.9", "0.8,-1.9" }, Mouths = { "-5.75,0.2", "-2.75,0.2", "0.75,0.2" };

	static _FoodViewScript Food { get { return Object.FindObjectOfType<_FoodViewScript>(); } }

	/// <summary>
	/// Finds the tray slot holding the dish that passenger wishes for and names its plate
	/// one-based; if that dish sits at index 2 in FoodOnTrayId, the result is _ServingPlate3.
	/// </summary>
	static string DishFor(int passenger)
	{
		return "_ServingPlate" + (System.Array.IndexOf(Food.FoodOnTrayId, Food.WishId[passenger]) + 1);
	}

	/// <summary>The passengers are served 2, 0, 1 and the last served is fed first: the pick-up effect left on its food takes no press.</summary>
	[Fact]
	public void TwoRoundsOfServingAndFeedingFinishTheLevel()
	{
		Start("FoodView", ("LevelPlayed", 4));
		for (int round = 0; round < 2; round++)
		{
			Run(round == 0 ? "wait 2.5" : "wait 5");
			foreach (int p in new[] { 2, 0, 1 }) Run("drag " + DishFor(p) + " " + Tables[p]);
			Run("wait 0.1");
			// Feeding is allowed only after all three dishes have been served.
			Assert.True(Food.canEat);
			foreach (int p in new[] { 1, 0, 2 })
			{
				// The food is held at the mouth for 1.2 s before release, and it is this hold that
				// feeds the passenger and hides the plate food.
				Run("press PlateFood" + (p + 1), "move " + Mouths[p], "wait 1.2", "release");
				Assert.False(Engine.FindAny("PlateFood" + (p + 1)).activeSelf);
			}
		}
		Assert.Equal(10, PlayerPrefs.GetInt("LevelPlayed"));
		Run("wait 2");
		Assert.Equal("LevelSelection", Engine.CurrentScene);
	}

	[Fact]
	public void AWrongDishIsRefusedAndFoodShortOfTheMouthGoesBackToThePlate()
	{
		Start("FoodView");
		Run("wait 2.5");
		string right = DishFor(0), wrong = DishFor(1);
		Run("drag " + wrong + " " + Tables[0]);
		Assert.True(Engine.FindAny("WishCloud1").activeSelf);
		// The refused dish returns to y -3.5 and passenger one's wish cloud stays visible.
		Assert.Equal(-3.5f, Position(wrong).y);
		Run("drag " + right + " " + Tables[0]);
		Assert.False(Engine.FindAny("WishCloud1").activeSelf);
		Assert.False(Engine.FindAny(right).activeSelf);

		Run("drag " + DishFor(1) + " " + Tables[1], "drag " + DishFor(2) + " " + Tables[2], "wait 0.1");
		// -0.5 falls short of the mouth at y 0.2, so the food goes back to PlateFoodPos1 at scale
		// 1.4 instead of being eaten.
		Run("press PlateFood1", "move -5.75,-0.5", "wait 1.2", "release", "wait 0.1");
		Assert.True(Engine.FindAny("PlateFood1").activeSelf);
		Assert.Equal(1.4f, Engine.FindAny("PlateFood1").transform.localScale.x);
		Assert.True(Position("PlateFood1") == Position("PlateFoodPos1"));
	}
}
