// Stand-in for the PlayStation Mobile SDK (Sce.PlayStation.Core.Input): the game pad's buttons, set
// once a frame from the names of the buttons held.
using System;

namespace Sce.PlayStation.Core.Input
{
	public class GamePadButton
	{
		/// <summary>Held this frame.</summary>
		public bool Down { get; private set; }
		/// <summary>Held now and not in the frame before.</summary>
		public bool Press { get; private set; }
		/// <summary>Held in the frame before and not now.</summary>
		public bool Release { get; private set; }

		internal void Set(bool held)
		{
			Press = held && !Down;
			Release = !held && Down;
			Down = held;
		}
	}

	public class GamePad
	{
		public readonly GamePadButton Left = new GamePadButton();
		public readonly GamePadButton Right = new GamePadButton();
		public readonly GamePadButton Up = new GamePadButton();
		public readonly GamePadButton Down = new GamePadButton();
		public readonly GamePadButton Cross = new GamePadButton();
		public readonly GamePadButton Square = new GamePadButton();
		public readonly GamePadButton Start = new GamePadButton();
		public readonly GamePadButton Select = new GamePadButton();

		internal void Hold(string[] names)
		{
			Left.Set(Array.IndexOf(names, "Left") >= 0);
			Right.Set(Array.IndexOf(names, "Right") >= 0);
			Up.Set(Array.IndexOf(names, "Up") >= 0);
			Down.Set(Array.IndexOf(names, "Down") >= 0);
			Cross.Set(Array.IndexOf(names, "Cross") >= 0);
			Square.Set(Array.IndexOf(names, "Square") >= 0);
			Start.Set(Array.IndexOf(names, "Start") >= 0);
			Select.Set(Array.IndexOf(names, "Select") >= 0);
		}
	}
}
