/*
 * Runs the built game as a process and checks what it prints. The first test covers the splash,
 * the blinking title, the set chooser and the music lines. The second plays teleport stage 1
 * through to stage 2 and then pauses and resumes it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace SuperBrainEat3.Tests
{
	public class StartTests
	{
		[Fact]
		public void SplashTitleChooserAndMusic()
		{
			File.Delete("/Documents/score.txt");
			// The 72 idle frames cover the splash and the title blinking. Left on the first set
			// prints nothing new, Right shows the second set, and exactly one stop and one restart
			// of bg.mp3 may appear.
			List<string> output = Game.Run(Game.Wait(72) + Game.Press("Start", "Left", "Right", "Select", "Select"));
			Assert.Equal(new[] { "jalsanex logo.png", "logo.png \"PRESS START\"", "logo.png", "logo.png \"PRESS START\"",
				"\"CLASSIC LEVELS\" \"HIGH SCORE: 0\"", "\"PUZZLE LEVELS\" \"HIGH SCORE: 0\"" }, Game.Frames(output));
			Assert.Equal(new[] { "music bg.mp3 playing", "music bg.mp3 stopped", "music bg.mp3 playing" },
				output.FindAll(l => l.StartsWith("music")));
		}
	

		[Fact]
		public void FinishingStageOneOfASetLoadsStageTwoAndStartPauses()
		{
			File.Delete("/Documents/score.txt");
			// Teleport stage 1: three hearts, two of them reached through pads, then back to the player's pad.
			string[] moves = { "Left", "Up", "Left", "Left", "Left", "Down", "Down", "Up", "Right", "Right", "Down", "Right", "Right", "Up" };
			// The bare Start begins the chosen teleport set, and each move is held 8 frames for
			// one tile. The 170 idle frames let stage 2 load before Start pauses it, and three
			// frames later Start resumes.
			string buttons = Game.Press("Start", "Start", "Right", "Right") + "Start\n" + Game.Wait(25)
				+ string.Concat(moves.Select(m => string.Concat(Enumerable.Repeat(m + "\n", 8)))) + Game.Wait(170) + Game.Press("Start") + Game.Wait(3) + Game.Press("Start");
			List<string> frames = Game.Frames(Game.Run(buttons));
			Assert.Contains("\"TELEPORT LEVELS\" \"HIGH SCORE: 0\"", frames);
			int lv1 = frames.IndexOf("\"0\" \"LV1\"");
			int lv2 = frames.IndexOf("\"24\" \"LV2\"");
			Assert.True(lv1 >= 0 && lv2 > lv1, string.Join("\n", frames));
			// Once LV2 shows with score 24, only the paused frame and the resumed frame follow.
			Assert.Equal(new[] { "\"24\" \"LV2\" \"PAUSED\"", "\"24\" \"LV2\"" }, frames.Skip(lv2 + 1));
		}
	}
}
