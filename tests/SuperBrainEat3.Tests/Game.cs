using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

// AppMain's state is static and the game's files are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SuperBrainEat3.Tests
{
	/// <summary>
	/// Runs the built game as the README starts it (the tests themselves run under stubs/host.sh),
	/// with one line of buttons per frame on standard input.
	/// </summary>
	public static class Game
	{
		public static string Root
		{
			get
			{
				string dir = AppContext.BaseDirectory;
				while (!File.Exists(Path.Combine(dir, "stubs", "host.sh")))
					dir = Path.GetDirectoryName(dir);
				return dir;
			}
		}

		/// <summary>Button lines: n frames with nothing held.</summary>
		public static string Wait(int n)
		{
			return string.Concat(Enumerable.Repeat("\n", n));
		}

		/// <summary>Presses each button for one frame, then lets it go for one.</summary>
		public static string Press(params string[] buttons)
		{
			return string.Concat(buttons.Select(b => b + "\n\n"));
		}

		/// <summary>Returns what the game printed, less the game's own per-frame trace letters.</summary>
		public static List<string> Run(string buttons)
		{
			var info = new ProcessStartInfo("dotnet", "run --no-build --project " + Path.Combine(Root, "src", "SuperBrainEat3"))
			{
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
			};
			using (Process p = Process.Start(info))
			{
				var output = p.StandardOutput.ReadToEndAsync();
				p.StandardInput.Write(buttons);
				p.StandardInput.Close();
				Assert.True(p.WaitForExit(600000), "the game did not end at the end of its input");
				Assert.Equal(0, p.ExitCode);
				return output.Result.Split('\n').Where(l => l.Length > 1).ToList();
			}
		}

		/// <summary>The content of each printed frame, in order, without its number.</summary>
		public static List<string> Frames(List<string> output)
		{
			return output.Where(l => l.StartsWith("frame ")).Select(l => l.Substring(l.IndexOf(':') + 1).Trim()).ToList();
		}
	}
}
