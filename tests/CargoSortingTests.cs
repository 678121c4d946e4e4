/*
 * Sorts cargo boxes by dragging the game's selected items onto two plane drop points, checking the
 * tick count, the sounds and the saved progress. Two rounds of six drops finish the level. Another
 * test checks that a box that was not selected, or a selected box dropped on the wrong spot,
 * returns to its own BoxItemPos marker.
 */
using UnityEngine;
using Xunit;

/// <summary>Cargo sorting (CargoSortingScript with PRIDALINDrag2D).</summary>
public class CargoSortingTests : WorldTest
{
	/// <summary>
	/// Drop points written as x,y for drag steps; the first three selected boxes belong on the left
	/// plane and the last three on the right.
	/// </summary>
	const string LeftPlane = "-5.75,-0.75", RightPlane = "0.6,-0.75";

	static CargoSortingScript Cargo { get { return Object.FindObjectOfType<CargoSortingScript>(); } }

	/// <summary>
	/// Item ids start at zero but object names start at one, so id 0 maps to _BoxItem1.
	/// </summary>
	static string Box(int id)
	{
		return "_BoxItem" + (id + 1);
	}

	[Theory]
	[InlineData(2, 3)]
	[InlineData(5, 5)]
	public void TwoRoundsOfSixBoxesFinishTheLevel(int saved, int after)
	{
		Start("CargoSorting", ("LevelPlayed", saved));
		for (int round = 0; round < 2; round++)
		{
			Run("wait 7.5");
			for (int k = 0; k < 6; k++) Run("drag " + Box(Cargo.CargoSelectedItem[k]) + " " + (k < 3 ? LeftPlane : RightPlane));
			Assert.Equal(6, Cargo.tickCount);
			Run("wait 8");
		}
		Assert.Equal(2, Lines.FindAll(l => l == "sound Extra_AudioSource planeGoingSound").Count);
		Assert.Equal(after, PlayerPrefs.GetInt("LevelPlayed"));
		Run("wait 3");
		Assert.Equal("LevelSelection", Engine.CurrentScene);
	}

	[Fact]
	public void AWrongBoxOrAShortDropBouncesBack()
	{
		Start("CargoSorting");
		Run("wait 7.5");
		int wrong = 0;
		while (System.Array.IndexOf(Cargo.CargoSelectedItem, wrong) >= 0) wrong++;
		Run("drag " + Box(wrong) + " " + LeftPlane);
		Assert.Contains(Lines, l => l.StartsWith("sound Vocal_AudioSource wrongOnes"));
		Assert.True(Position(Box(wrong)) == Position("BoxItemPos" + wrong));

		// Index 3 is the first selected item that belongs on the right plane, so the left plane
		// and the off-plane point at -1,-1.5 both send it back without a tick.
		int right = Cargo.CargoSelectedItem[3];
		Run("drag " + Box(right) + " " + LeftPlane, "drag " + Box(right) + " -1,-1.5");
		Assert.True(Position(Box(right)) == Position("BoxItemPos" + right));
		Assert.Equal(0, Cargo.tickCount);
		Run("drag " + Box(right) + " " + RightPlane);
		Assert.Equal(1, Cargo.tickCount);
	}
}
