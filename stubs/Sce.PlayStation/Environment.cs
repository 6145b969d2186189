// Stand-in for the PlayStation Mobile SDK (Sce.PlayStation.Core.Environment): each CheckEvents call
// reads one line of standard input naming the buttons held this frame; the end of input closes the
// program with exit code 0, as closing the app does on the device.
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Sce.PlayStation.Core.Environment
{
	public static class SystemEvents
	{
		public static void CheckEvents()
		{
			string line = System.Console.In.ReadLine();
			if (line == null)
				global::System.Environment.Exit(0);
			Input2.GamePad0.Hold(line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries));
		}
	}
}
