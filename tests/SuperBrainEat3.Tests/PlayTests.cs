/*
 * Plays stages drawn as text through Stage, one simulated frame at a time, and checks the world's
 * fields and the layer 1 tiles. One Walk moves one tile: 8 held frames plus one released frame.
 * The tests that reach game over or finish a set delete /Documents/score.txt before and after. The
 * last test also puts AppMain's static high scores back to zeros by reflection, because the tests
 * share one process.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using EntityEngine;
using Xunit;

namespace SuperBrainEat3.Tests
{
	public class PlayTests
	{
		[Fact]
		public void PlayerMovesTileByTileAndWallsStopHim()
		{
			var s = new Stage("#####", "#P..#", "#.###", "#####");
			// Midway through a step, x still names the tile he left and ox holds the offset. The
			// four idle frames that follow show that a started step ends on the next tile even
			// with nothing held.
			s.Frames(5, "Right");
			Assert.Equal(1, s.player.x);
			Assert.Equal(32, s.player.ox);
			s.Frames(4);
			Assert.Equal((2f, 0f), (s.player.x, s.player.ox));
			s.Walk("Right", 3);
			Assert.Equal((3f, 0f), (s.player.x, s.player.ox));
			// At x 3, rows 0 and 2 both hold '#', so neither Up nor Down moves him from (3, 1).
			s.Walk("Up");
			s.Walk("Down");
			Assert.Equal((3f, 1f), (s.player.x, s.player.y));
		}

		[Fact]
		public void EatingHeartsBrainsGelbAndLila()
		{
			var s = new Stage("#######", "#Phbgl#", "#######");
			// The heart adds 8 and the brain 50, for 58. The gelb tile adds one shot to the three
			// Stage gives and becomes 40. The lila tile makes him invincible and becomes 120.
			s.Walk("Right");
			Assert.Equal(8, s.w.getScore());
			Assert.Equal(0, s.Tile(2, 1));
			s.Walk("Right");
			Assert.Equal(58, s.w.getScore());
			s.Walk("Right");
			Assert.Equal(4, s.w.shots);
			Assert.Equal(40, s.Tile(4, 1));
			Assert.Equal(0, s.player.invincible);
			s.Walk("Right");
			Assert.True(s.player.invincible > 0);
			Assert.Equal(120, s.Tile(5, 1));
		}

		[Fact]
		public void KeyOpensLocks()
		{
			var s = new Stage("#######", "#kPL.h#", "#######");
			// The lock at x 3 blocks him until the key at x 1 is taken, and then it is cleared as
			// he walks onto it.
			s.Walk("Right");
			Assert.Equal(2, s.player.x);
			s.Walk("Left");
			Assert.True(s.w.hasKey);
			s.Walk("Right", 2);
			Assert.Equal(3, s.player.x);
			Assert.Equal(0, s.Tile(3, 1));
		}

		[Fact]
		public void BlocksArePushedOnlyOntoFreeTilesAndTheButtonPutsThemBack()
		{
			var s = new Stage("#######", "#P.B.##", "#u...h#", "#######");
			Entity block = s.w.guys.First(e => e.obstructs);
			// The block starts at x 3. The second step pushes it to x 4, and the third moves
			// nothing because x 5 is a wall. Stepping onto the button at (1, 2) returns the block
			// to x 3 and turns the button into BUTTON_D.
			s.Walk("Right");
			Assert.Equal((2f, 3f), (s.player.x, block.x));
			s.Walk("Right");
			Assert.Equal((3f, 4f), (s.player.x, block.x));
			s.Walk("Right");
			Assert.Equal((3f, 4f), (s.player.x, block.x));
			s.Walk("Left", 2);
			s.Walk("Down");
			Assert.Equal((3f, 3f), (block.x, block.tx));
			Assert.Equal(C.BUTTON_D, s.Tile(1, 2));
		}

		[Fact]
		public void ABlockAtRestOnCoalsFillsTheHoleAndIsGone()
		{
			var s = new Stage("#######", "#PB.c.#", "#######");
			// The first step pushes the block only to x 3, so the coals at x 4 stay. The second
			// step pushes it onto them, and afterwards the player can cross x 4 to reach x 5.
			s.Walk("Right");
			Assert.Equal(C.COALS, s.Tile(4, 1));
			s.Walk("Right");
			Assert.Equal(C.FILLED_HOLE, s.Tile(4, 1));
			Assert.DoesNotContain(s.w.guys, e => e.obstructs);
			s.Walk("Right", 2);
			Assert.Equal(5, s.player.x);
		}

		[Fact]
		public void PadsCarryThePlayerToTheirExit()
		{
			var s = new Stage("#######", "#P>..e#", "#######");
			// One step onto the pad at x 2 ends on the exit at x 5, with the target tx and ty set
			// there as well. In the second stage the up pad at (1, 3) lifts him two rows to (1,
			// 1).
			s.Walk("Right");
			Assert.Equal((5f, 1f), (s.player.x, s.player.y));
			Assert.Equal((5f, 1f), (s.player.tx, s.player.ty));
			s = new Stage("####", "#e.#", "#..#", "#^P#", "####");
			s.Walk("Left");
			Assert.Equal((1f, 1f), (s.player.x, s.player.y));
		}

		[Fact]
		public void ShotsCostOneAndKillAMonsterFor350()
		{
			// Coals keep the monster in its place; shots fly over them.
			var s = new Stage("##########", "#P....cM##", "##########");
			s.Walk("Right");
			s.Frame("Cross");
			s.Frame("Square");
			// Cross and Square each fire one shot, so three shots become one.
			Assert.Equal(1, s.w.shots);
			s.Frames(40);
			Assert.True(s.Monster.immobile);
			Assert.Equal(350, s.w.getScore());
			// With no shots left, Cross fires nothing: the count stays at 0 and nothing is queued
			// in toBeAddedToInert.
			s.w.shots = 0;
			s.Frame("Cross");
			Assert.Equal(0, s.w.shots);
			Assert.Empty(s.w.toBeAddedToInert);
		}

		[Fact]
		public void AMovingBlockCrushesAMonsterFor350()
		{
			var s = new Stage("######", "#PBM##", "#h####", "######");
			// Walls and the block hem the monster in, so 40 frames leave it alive until the push
			// drives the block into it.
			s.Frames(40);
			Assert.False(s.Monster.immobile);
			s.Walk("Right");
			Assert.True(s.Monster.immobile);
			Assert.Equal(350, s.w.getScore());
		}

		[Fact]
		public void AMonsterKillsThePlayerWhoComesBackOnHisPad()
		{
			var s = new Stage("#######", "#P...M#", "#######");
			s.Walk("Right");
			s.Frames(60);
			Assert.True(s.player.immobile);
			// After the hit, the player stays immobile until a life is taken, for at most 100
			// frames. He then comes back on his pad at (1, 1), mobile and invincible.
			for (int i = 0; i < 100 && s.w.lives == 3; i++)
				s.Frame();
			Assert.Equal(2, s.w.lives);
			Assert.Equal((1f, 1f), (s.player.x, s.player.y));
			Assert.False(s.player.immobile);
			Assert.True(s.player.invincible > 0);
		}

		[Fact]
		public void AnInvinciblePlayerKillsAMonsterFor350()
		{
			var s = new Stage("#######", "#Pl..M#", "#######");
			s.Walk("Right");
			s.Frames(60);
			Assert.False(s.player.immobile);
			Assert.True(s.Monster.immobile);
			Assert.Equal(350, s.w.getScore());
		}

		[Fact]
		public void AtNoLivesLeftTheGameIsOverAndTheScoreSaved()
		{
			File.Delete("/Documents/score.txt");
			var s = new Stage("#######", "#P...M#", "#h#####", "#######");
			// With one life left, the monster reaching him within 200 frames ends the game, and
			// the saved file starts with MAGIC.
			s.w.lives = 1;
			s.Frames(200);
			Assert.Equal(0, s.w.lives);
			Assert.True(s.w.gameOver);
			Assert.True(s.w.menu);
			Assert.Equal("MAGIC", File.ReadAllLines("/Documents/score.txt")[0]);
			File.Delete("/Documents/score.txt");
		}

		[Fact]
		public void Every3000PointsGiveALife()
		{
			var s = new Stage("#####", "#Ph.#", "#####");
			// 2995 plus the heart's 8 gives 3003, which passes 3000 and adds a fourth life.
			s.w.addScore(2995);
			Assert.Equal(3, s.w.lives);
			s.Walk("Right");
			Assert.Equal(4, s.w.lives);
		}

		[Fact]
		public void DeadlyTiles()
		{
			// 116 kills the player; 101 kills monsters but not him.
			var s = new Stage("######", "#Pd.h#", "######", "#dM###", "######");
			s.Walk("Right");
			s.Frames(30);
			Assert.False(s.player.immobile);
			Assert.True(s.Monster.immobile);
			s = new Stage("######", "#PT.h#", "######");
			s.Walk("Right");
			s.Frame();
			Assert.True(s.player.immobile);
		}

		[Fact]
		public void TrapsOpenAndCloseEvery35Ticks()
		{
			var s = new Stage("#####", "#PtT#", "#####");
			// Stage's constructor has already run 20 frames, so the first swap comes on frame 35
			// and the next one 35 frames later.
			s.Frames(14);
			Assert.Equal((C.TRAP, C.TRAP2), (s.Tile(2, 1), s.Tile(3, 1)));
			s.Frame();
			Assert.Equal((C.TRAP2, C.TRAP), (s.Tile(2, 1), s.Tile(3, 1)));
			s.Frames(34);
			Assert.Equal((C.TRAP2, C.TRAP), (s.Tile(2, 1), s.Tile(3, 1)));
			s.Frame();
			Assert.Equal((C.TRAP, C.TRAP2), (s.Tile(2, 1), s.Tile(3, 1)));
		}

		[Fact]
		public void NoHeartsLeftAndThePlayerOnHisPadLoadsTheNextStage()
		{
			var s = new Stage("#####", "#P.h#", "#####");
			s.w.stageNumber = 1;
			// 200 frames with the heart still on the stage do not finish it. After the heart at x
			// 3 is eaten and he walks back to his pad at x 1, it finishes within 140 frames.
			s.Frames(200);
			Assert.False(s.w.levelComplete);
			s.Walk("Right", 2);
			s.Walk("Left", 2);
			for (int i = 0; i < 140 && !s.w.levelComplete; i++)
				s.Frame();
			Assert.True(s.w.levelComplete);
			// loadNextNevel moves to stage 2, clears levelComplete, returns the new player and
			// loads a map whose width differs from this 5-wide stage.
			Entity next = AppMain.loadNextNevel(s.w);
			Assert.Equal(2, s.w.stageNumber);
			Assert.False(s.w.levelComplete);
			Assert.Same(next, s.w.player);
			Assert.NotEqual(5, s.w.level.Width);
		}

		[Fact]
		public void AfterTheLastStageTheSetIsCompleted()
		{
			File.Delete("/Documents/score.txt");
			var s = new Stage("#####", "#P.h#", "#####");
			s.w.stageNumber = s.w.levelMax;
			s.w.addScore(700);
			AppMain.loadNextNevel(s.w);
			Assert.True(s.w.compeltedGame);
			Assert.True(s.w.menu);
			Assert.Equal(20, s.w.stageNumber);
			// Index 4 is the first of the three high scores, which now holds the 700 scored.
			Assert.Equal("700", File.ReadAllLines("/Documents/score.txt")[4]);
			AppMain.loadNextNevel(s.w);
			Assert.True((bool)typeof(AppMain).GetField("gotHigh", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
			// The high scores are static, so they are zeroed here for the tests that follow in the
			// same process.
			typeof(AppMain).GetField("highScore", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new int[3]);
			File.Delete("/Documents/score.txt");
		}
	}
}
