/*
 * Draws roads cell by cell on the path puzzle's grid and checks level unlocking, saved progress,
 * sounds and particles in the PlaneControl scene, and the move from level one to level two in the
 * FreeFlow scene. Other tests check that a train still running when its level is left finishes
 * nothing when the level is reopened, and how roads handle refused moves, cutting back over
 * themselves, and another train's cell.
 */
using UnityEngine;
using Xunit;

/// <summary>The path puzzle: the PlaneControl scene's 20 levels and the FreeFlow scene's two.</summary>
public class PlaneControlTests : WorldTest
{
	/// <summary>
	/// Cell names contain a space and parentheses, so they are quoted; the drag presses on the
	/// first cell, moves through the rest and releases.
	/// </summary>
	static void Draw(params string[] cells)
	{
		Run("press \"Grid (" + cells[0] + ")\"");
		for (int i = 1; i < cells.Length; i++) Run("move \"Grid (" + cells[i] + ")\"");
		Run("release");
	}

	static FreeFlow_Grid Cell(int x, int y)
	{
		return FreeFlow_GridManager.Instance.Find(x, y);
	}

	[Fact]
	public void AFinishedLevelUnlocksTheNextSavesProgressAndReturnsToTheSelection()
	{
		Start("PlaneControl", ("LevelPlayed", 5));
		Run("click Level_2");
		// Level_2 is still locked here, so the camera stays on the selection view at x -50;
		// Level_1 moves it to the origin.
		Assert.True(Camera.main.transform.position == new Vector3(-50, 0, -10));

		Run("click Level_1");
		Assert.True(Camera.main.transform.position == Vector3.zero);
		Draw("2,0", "2,4");
		Run("wait 1");
		Assert.Contains("sound Vocal_AudioSource correctPath", Lines);
		Run("wait 3");
		Assert.Contains("particles particleCompletion1", Lines);
		// PlaneControlLevels goes from 1 to 2, LevelPlayed goes from 5 to 8, and Level_2's
		// collider becomes clickable.
		Assert.Equal(2, PlayerPrefs.GetInt("PlaneControlLevels"));
		Assert.Equal(8, PlayerPrefs.GetInt("LevelPlayed"));
		Assert.True(Engine.FindAny("Level_2").GetComponent<Collider>().enabled);
		Run("wait 2");
		Assert.True(Camera.main.transform.position == new Vector3(-50, 0, -10));

		Run("click Level_1");
		Draw("2,0", "2,4");
		Run("wait 6");
		// Replaying an already finished level leaves PlaneControlLevels at 2.
		Assert.Equal(2, PlayerPrefs.GetInt("PlaneControlLevels"));
		Run("key Escape");
		Assert.Equal("LevelSelection", Engine.CurrentScene);
		Assert.Equal(7, LevelScreenScript.ScrollId);
	}

	[Fact]
	public void ATrainLeftRunningFinishesNothingInTheReopenedLevel()
	{
		Start("PlaneControl");
		Run("click Level_1");
		Draw("2,0", "2,4");
		// Escape comes 0.3 s into the train's run; after reopening and waiting six seconds, that
		// old run has finished nothing and the count is still 1.
		Run("wait 0.3", "key Escape", "wait 0.5", "click Level_1", "wait 6");
		Assert.Equal(1, PlayerPrefs.GetInt("PlaneControlLevels"));
		Draw("2,0", "2,4");
		Run("wait 4");
		Assert.Equal(2, PlayerPrefs.GetInt("PlaneControlLevels"));
	}

	[Fact]
	public void TheLastLevelFinishedStillBringsInEveryTrain()
	{
		Start("PlaneControl", ("PlaneControlLevels", 20));
		Run("click Level_20", "wait 0.1");
		// Five roads are drawn; each finished train adds one particleCompletion0 line, and
		// PlaneControlLevels goes from 20 to 21.
		Draw("0,0", "1,0", "2,0", "3,0", "4,0", "4,1", "5,1", "5,2", "5,3", "5,4", "4,4", "4,5");
		Draw("0,5", "1,5", "2,5", "2,4", "2,3", "3,3");
		Draw("1,4", "1,3", "1,2", "2,2");
		Draw("4,3", "4,2", "3,2", "3,1", "2,1", "1,1", "0,1", "0,2", "0,3", "0,4");
		Draw("5,5", "6,5", "6,4", "6,3", "6,2", "6,1", "6,0", "5,0");
		Run("wait 12");
		Assert.Equal(21, PlayerPrefs.GetInt("PlaneControlLevels"));
		Assert.Equal(5, Lines.FindAll(l => l == "particles particleCompletion0").Count);
	}

	[Fact]
	public void FreeFlowPlaysLevelOneThenLevelTwo()
	{
		Start("FreeFlow");
		Run("wait 0.1");
		Draw("0,1", "1,1", "1,0", "2,0", "3,0", "3,1", "4,1");
		Draw("0,2", "1,2", "1,3", "2,3", "3,3", "3,2", "4,2");
		Run("wait 5");
		// Each road finished in FreeFlow level one logs one line starting with "Particles At", and
		// the manager object then carries FreeFlow_Level_2.
		Assert.Equal(2, Lines.FindAll(l => l.StartsWith("Particles At")).Count);
		Assert.NotNull(Engine.FindAny("FreeFlowLevelMgr").GetComponent<FreeFlow_Level_2>());
		Draw("0,1", "1,1", "1,0", "2,0", "3,0", "3,1", "4,1");
		Draw("0,3", "1,3", "2,3", "3,3", "3,2", "4,2");
		Run("wait 5");
		// After level two, the last log line is " Load Level 3 ", spaces included.
		Assert.Equal(" Load Level 3 ", Lines[Lines.Count - 1]);
	}

	[Fact]
	public void RoadsRefuseBadMovesCutBackOverThemselvesAndAnOpenRoadKeepsTheLevelGoing()
	{
		Start("PlaneControl", ("PlaneControlLevels", 2));
		Run("click Level_2", "wait 0.1");
		FreeFlow_TrainData first = FreeFlow_Train.Instance.trainsData[0], second = FreeFlow_Train.Instance.trainsData[1];
		// The first train's road starts at (0,1), where only the neighbouring cell (1,1) is
		// accepted; (0,2) is where the second road starts in the next step.
		Assert.True(first.lastGrid.isEqualTo(Cell(0, 1)));
		Assert.False(first.IsValidMove(Cell(1, 2)));
		Assert.False(first.IsValidMove(Cell(0, 3)));
		Assert.False(first.IsValidMove(Cell(0, 2)));
		Assert.True(first.IsValidMove(Cell(1, 1)));

		Draw("0,2", "1,2");
		// The first road's moves that are refused are skipped and it ends at (2,0), while (1,2)
		// stays owned by the second train.
		Draw("0,1", "1,1", "1,2", "2,1", "1,0", "2,0");
		Assert.True(first.lastGrid.isEqualTo(Cell(2, 0)));
		Assert.Equal(second.GetHashID(), Cell(1, 2).GetUserID());
		Assert.False(first.IsValidMove(Cell(2, 1)));

		// Drawing again from the start back to (1,1) cuts the road there: (1,1) has no Next and
		// (2,0) is released to user id -1.
		Draw("0,1", "1,1");
		Assert.True(first.lastGrid.isEqualTo(Cell(1, 1)));
		Assert.Null(Cell(1, 1).Next);
		Assert.Equal(-1, Cell(2, 0).GetUserID());

		// The first road is now connected, but with the second road still open the level stays
		// active and no correctPath vocal plays.
		Draw("1,1", "1,0", "2,0", "3,0", "3,1", "4,1");
		Assert.True(first.IsPathConnected());
		Run("wait 2");
		Assert.True(FreeFlow_LevelDesign.Instance.IsGameActive());
		Assert.DoesNotContain("sound Vocal_AudioSource correctPath", Lines);
	}
}
