/*
 * Plays the block game through StartGame, drags, waits and frames. It checks the board, the cube
 * pool, the shadows, the HUD and BlockInstantiation.positionArray. Cells yields the current
 * piece's cells as (x, y, z) tuples, and At gives the screen point to drag from or to. Fixed cubes
 * are placed with Settle before a drop.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
	[Fact]
	public void AGameStartsWithTheBoardSizedThePoolMadeAndTheFirstPieceAtTheTop()
	{
		StartGame(4);

		// On a 4-grid the plane scales to 4 and centres at 1.5 on x and z, halfway across cells 0
		// to 3.
		Assert.Equal(4, GameObject.FindWithTag("Plane").transform.localScale.x, 3);
		Assert.Equal(45, Camera.mainCamera.fieldOfView);
		Assert.Equal(new Vector3(1.5f, -0.55f, 1.5f), GameObject.FindWithTag("Plane").transform.position);
		var pool = BlockInstantiation.mainCube.transform.Cast<Transform>().ToList();
		// The pool holds 160 inactive cubes, ten for each of the 16 columns, and shadowMain has
		// one child per column.
		Assert.Equal(160, pool.Count);
		Assert.All(pool, c => Assert.False(c.gameObject.active));
		Assert.Equal(16, GameObject.Find("shadowMain").transform.GetChildCount());
		Assert.All(Cells(), c => Assert.InRange(c.y, 9, 12));
		Assert.NotNull(GameObject.Find("New Block").guiTexture.texture);
		Assert.EndsWith("Image", GameObject.Find("New Block").guiTexture.texture.name);
		// After one second the countdown reads about 19, so it started from 20 at level 1.
		Engine.Wait(1);
		Assert.InRange(BlockInstantiation.seconds, 18.8f, 19.2f);
	}

	[Fact]
	public void TheHudShowsScoreLevelTimerAndFpsLaidOutForTheScreen()
	{
		Screen.width = 960;
		Screen.height = 1600;
		StartGame(3);
		// At 960 by 1600 the score background sits at x 60, y 1480 with size 300 by 100, and the
		// score text at (240, 1540).
		Assert.Equal(new Rect(60, 1480, 300, 100).ToString(), GameObject.Find("ScoreBG").guiTexture.pixelInset.ToString());
		Assert.Equal(new Vector2(240, 1540), GameObject.Find("Score").guiText.pixelOffset);
		var timer = GameObject.Find("TimerRoll").guiTexture;
		float full = timer.pixelInset.height;
		// Ten of the 20 countdown seconds leave the timer bar at about half its full height.
		Engine.Wait(10);
		Assert.InRange(timer.pixelInset.height, full * 0.45f, full * 0.55f);
		Assert.Equal("0", GameObject.Find("Score").guiText.text);
		Assert.Equal("1", GameObject.Find("Level").guiText.text);
		Assert.Equal("FPS = 30.00", GameObject.Find("FPS").guiText.text);
	}

	[Fact]
	public void ADragFromThePieceOrTheGridMovesItToTheCellInsideTheGridWithItsShadowButOneFromASettledCubeDoesNot()
	{
		StartGame(3);
		// The drag stops where the two-wide piece still fits the 3-grid, so its cells end at x 1
		// and 2.
		Engine.Drag(At("Plane"), At("2,10,2"));
		Assert.Equal(new[] { (1, 10, 2), (2, 11, 2) }, Cells());

		Engine.Drag(At("1,10,2"), At("0,10,1"));
		var cells = Cells();
		Assert.Equal(new[] { (0, 10, 1), (1, 11, 1) }, cells);
		// Active shadows must match the piece's distinct (x, z) columns, one shadow per column.
		var shadows = GameObject.Find("shadowMain").transform.Cast<Transform>().Where(t => t.gameObject.active)
			.Select(t => ((int)Mathf.Round(t.position.x), (int)Mathf.Round(t.position.z))).ToList();
		Assert.Equal(cells.Select(c => (c.x, c.z)).Distinct().OrderBy(c => c), shadows.OrderBy(c => c));
		Assert.True(Logged("sound blockRotationClip"));

		// A drag that starts on a settled cube leaves the piece in place and logs the plane
		// collision.
		Settle(2, 0, 2);
		Engine.Drag(At("2,0,2"), At("2,10,2"));
		Assert.Equal(cells, Cells());
		Assert.True(Logged("collide to plane"));

		// A target far outside the grid clamps to the nearest inside position, x 0 and z 0.
		Engine.Drag(At("0,10,1"), At("-6,10,-6"));
		Assert.Equal(new[] { (0, 10, 0), (1, 11, 0) }, Cells());
	}

	[Fact]
	public void TheArrowsTurnThePieceAboutTheirAxesInsideTheGrid()
	{
		StartGame(3);
		var piece = Game.currentShape.transform;
		var right = GameObject.FindWithTag("Right Arrow").transform;

		// Each arrow is dragged 60 pixels and given eight frames for its quarter turn; the checks
		// follow where the piece's local x axis ends up.
		Engine.Drag(At("Right_Arrow"), At("Right_Arrow") - new Vector2(60, 0));
		Engine.RunFrames(8);
		Assert.Equal(new Vector3(0, 0, -1), piece.rotation * new Vector3(1, 0, 0));
		Assert.True(Game.CheckBoundary());
		Assert.True(Logged("sound blockRotationClip"));
		// The right arrow tracks the piece, sitting two units past its highest x cell.
		Assert.Equal(Cells().Max(c => c.x) + 2, right.position.x, 3);

		Engine.Drag(At("Top_Arrow"), At("Top_Arrow") + new Vector2(60, 0));
		Engine.RunFrames(8);
		Assert.Equal(new Vector3(0, -1, 0), piece.rotation * new Vector3(1, 0, 0));

		Engine.Drag(At("Left_Arrow"), At("Left_Arrow") + new Vector2(0, 60));
		Engine.RunFrames(8);
		Assert.Equal(new Vector3(-1, 0, 0), piece.rotation * new Vector3(1, 0, 0));
		Assert.True(Game.CheckBoundary());
	}

	[Fact]
	public void TheBottomArrowTurnsTheBoardAndALaterPieceSettlesWhereSetArrayMapsIt()
	{
		StartGame(3);
		var board = GameObject.Find("Board").transform;
		// Dragging the bottom arrow left turns the board, not the piece, by 90 degrees and counts
		// one rotation.
		Engine.Drag(At("Bottom_Arrow"), At("Bottom_Arrow") - new Vector2(80, 0));
		Engine.RunFrames(8);
		Assert.Equal(1, BlockInstantiation.rotationCount);
		Assert.Equal(90, board.eulerAngles.y, 2);
		Assert.True(Logged("sound gridRotationClip"));

		var cells = Cells();
		int low = cells.Min(c => c.y);
		DropNow();
		foreach (var (x, y, z) in cells)
		{
			// After one quarter turn, a world cell (x, y, z) is stored at [layer, 2 - z, x]. A
			// cell at x 0, z 2 lands at [layer, 0, 0], and the pool cube with that index in its
			// name shows at the world position.
			Assert.Equal(1, BlockInstantiation.positionArray[y - low, 2 - z, x]);
			var cube = BlockInstantiation.mainCube.transform.FindChild("Cube" + "x" + (2 - z) + "y" + (y - low) + "z" + x);
			Assert.True(cube.gameObject.active);
			Assert.Equal(new Vector3(x, y - low, z), cube.position);
		}

		// Dragging right turns the board back, returning the count and angle to 0.
		Engine.Drag(At("Bottom_Arrow"), At("Bottom_Arrow") + new Vector2(80, 0));
		Engine.RunFrames(8);
		Assert.Equal(0, BlockInstantiation.rotationCount);
		Assert.Equal(0, board.eulerAngles.y, 2);
	}

	[Fact]
	public void ThePieceDropsWhenTheCountdownEndsAndSettlesOnTheCubesBelow()
	{
		StartGame(3);
		var first = Game.currentShape;
		var cells = Cells();
		int low = cells.Min(c => c.y);
		// A cube under each column stops the piece one layer up, hence 1 + y - low; with no board
		// turn, the index order is [layer, x, z].
		foreach (var (x, y, z) in cells) Settle(x, 0, z);
		// Waiting past the 20-second countdown starts the drop, and 50 frames let the piece fall
		// and settle.
		Engine.Wait(20.5f);
		Engine.RunFrames(50);

		// The settled piece's object is destroyed, a new piece spawns at layer 9 or above, and the
		// countdown restarts.
		Assert.False(first);
		foreach (var (x, y, z) in cells) Assert.Equal(1, BlockInstantiation.positionArray[1 + y - low, x, z]);
		Assert.True(Logged("sound blockHitClip"));
		Assert.NotEqual(first, Game.currentShape);
		Assert.All(Cells(), c => Assert.True(c.y >= 9));
		Assert.InRange(BlockInstantiation.seconds, 18, 20);
	}

	[Fact]
	public void AFullLayerClearsScoresAndTheLayersAboveComeDown()
	{
		StartGame(3);
		var cells = Cells();
		int low = cells.Min(c => c.y);
		// Fills layer 0 everywhere the piece's lowest layer will not land, so the drop completes
		// the layer.
		for (int x = 0; x < 3; x++)
			for (int z = 0; z < 3; z++)
				if (!cells.Any(c => c.x == x && c.z == z && c.y == low)) Settle(x, 0, z);
		// spare is a column the piece does not cover; its cube at layer 1 must come down to layer
		// 0 after the clear.
		var spare = Enumerable.Range(0, 9).Select(i => (x: i / 3, z: i % 3)).First(p => !cells.Any(c => c.x == p.x && c.z == p.z));
		Settle(spare.x, 1, spare.z);
		// The clear must add 9 to this score, and the test expects level 2 along with it.
		BlockInstantiation.score = 45;

		DropNow();

		Assert.Equal(54, BlockInstantiation.score);
		Assert.Equal(1, BlockInstantiation.positionArray[0, spare.x, spare.z]);
		Assert.Equal(0, BlockInstantiation.positionArray[1, spare.x, spare.z]);
		// The pool cube for the spare column's old layer-1 slot is hidden once its cube moves
		// down.
		Assert.False(BlockInstantiation.mainCube.transform.FindChild("Cube" + "x" + spare.x + "y1z" + spare.z).gameObject.active);
		Assert.True(Logged("particles play at (0, 0,"));
		Assert.True(Logged("sound rowDestructionClip"));
		Assert.True(Logged("vibrate"));
		Assert.Equal(2, BlockInstantiation.gameLevel);
		Assert.True(Logged("sound levelUpClip"));
		Engine.Frame();
		Assert.Equal("54", GameObject.Find("Score").guiText.text);
		// At level 2 the countdown restarts lower, reading 14 to 15 seconds right after the drop.
		Assert.InRange(BlockInstantiation.seconds, 14, 15);
	}

	[Fact]
	public void SettingsReachTheGame()
	{
		// Level 3 starts the countdown near 10 seconds instead of 20.
		UserPrefs.level = 3;
		UserPrefs.isSound = SoundsStatus.off;
		UserPrefs.isMusic = MusicStatus.off;
		UserPrefs.isVibrate = VibrationStatus.off;
		StartGame(3);
		Assert.InRange(BlockInstantiation.seconds, 9.8f, 10);
		Assert.True(GameObject.FindWithTag("BgMusic").audio.mute);
		// Cleared so that only lines from the drop are checked for sound.
		Engine.lines.Clear();
		DropNow();
		Assert.DoesNotContain(Engine.lines, l => l.StartsWith("sound"));
	}
}
