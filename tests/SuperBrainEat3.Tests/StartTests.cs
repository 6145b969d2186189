using System.Collections.Generic;
using Xunit;

namespace SuperBrainEat3.Tests
{
	public class StartTests
	{
		[Fact]
		public void SplashTitleChooserAndMusic()
		{
			List<string> output = Game.Run(Game.Wait(72) + Game.Press("Start", "Left", "Right", "Select", "Select"));
			Assert.Equal(new[] { "jalsanex logo.png", "logo.png \"PRESS START\"", "logo.png", "logo.png \"PRESS START\"",
				"\"CLASSIC LEVELS\" \"HIGH SCORE: 0\"", "\"PUZZLE LEVELS\" \"HIGH SCORE: 0\"" }, Game.Frames(output));
			Assert.Equal(new[] { "music bg.mp3 playing", "music bg.mp3 stopped", "music bg.mp3 playing" },
				output.FindAll(l => l.StartsWith("music")));
		}
	}
}
