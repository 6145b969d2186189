/*
 * Checks the score file, laid out as MAGIC, three completed flags, three high scores and MAGIC
 * again. Chooser writes such a file and runs the built game with Start, Start, Right, Right. It
 * keeps the chooser frames that name a set, and these show the high scores as they were read at
 * start. The last test sets AppMain's static flags and scores by reflection, then resets them and
 * deletes the file.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Xunit;

namespace SuperBrainEat3.Tests
{
	public class ProgressTests
	{
		private const string ScoreFile = "/Documents/score.txt";

		/// <summary>Starts the game on the given score file and walks the chooser over the three sets.</summary>
		private static List<string> Chooser(params string[] scoreFile)
		{
			File.WriteAllLines(ScoreFile, scoreFile);
			List<string> frames = Game.Frames(Game.Run(Game.Press("Start", "Start", "Right", "Right")));
			return frames.FindAll(f => f.Contains("LEVELS"));
		}

		[Fact]
		public void ScoreFileIsReadAtStartAndABadOneIsDeleted()
		{
			// Good values are read per set (0, 1234 and 7), and the file is kept.
			Assert.Equal(new[] { "\"CLASSIC LEVELS\" \"HIGH SCORE: 0\"", "\"PUZZLE LEVELS\" \"HIGH SCORE: 1234\"", "\"TELEPORT LEVELS\" \"HIGH SCORE: 7\"" },
				Chooser("MAGIC", "False", "True", "False", "0", "1234", "7", "MAGIC"));
			Assert.True(File.Exists(ScoreFile));

			string[] zero = { "\"CLASSIC LEVELS\" \"HIGH SCORE: 0\"", "\"PUZZLE LEVELS\" \"HIGH SCORE: 0\"", "\"TELEPORT LEVELS\" \"HIGH SCORE: 0\"" };
			// A bad value after good ones: nothing of the file is kept, not even for this run.
			Assert.Equal(zero, Chooser("MAGIC", "True", "True", "True", "500", "600", "many", "MAGIC"));
			Assert.False(File.Exists(ScoreFile));
			// A file cut short, with one flag and one score, is also deleted and read as all
			// zeros.
			Assert.Equal(zero, Chooser("MAGIC", "True", "500", "MAGIC"));
			Assert.False(File.Exists(ScoreFile));
		}

		[Fact]
		public void PersistScoreBelowTheHighScoreStillSavesTheCompletedFlag()
		{
			FieldInfo completed = typeof(AppMain).GetField("completed", BindingFlags.NonPublic | BindingFlags.Static);
			FieldInfo highScore = typeof(AppMain).GetField("highScore", BindingFlags.NonPublic | BindingFlags.Static);
			completed.SetValue(null, new[] { true, false, false });
			highScore.SetValue(null, new[] { 900, 0, 0 });
			try
			{
				// 100 is below 900, so the saved score stays 900, yet the first flag is written as
				// True.
				AppMain.persistScore(100);
				Assert.Equal(new[] { "MAGIC", "True", "False", "False", "900", "0", "0", "MAGIC" }, File.ReadAllLines(ScoreFile));
				// 1000 beats 900 and replaces the first high score, at index 4.
				AppMain.persistScore(1000);
				Assert.Equal("1000", File.ReadAllLines(ScoreFile)[4]);
			}
			finally
			{
				completed.SetValue(null, new bool[3]);
				highScore.SetValue(null, new int[3]);
				File.Delete(ScoreFile);
			}
		}
	}
}
