/*
 * Integer tile ids, matched against values from the level's getTileId and written back with
 * setTileId.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace SuperBrainEat3
{
	public class C
	{
		public const int BRAIN = 17;
		public const int HEART = 18;
		public const int GELB = 87;
		public const int LILA = 103;
		public const int TRAP = 100;
		public const int TRAP2 = 116;
		public const int DANGER = 101;
		public const int PAD_B = 55;
		public const int PAD_R = 71;
		public const int LOCK = 13;
		public const int KEY = 12;
		public const int MARKER = 25;
		public const int BLOCK = 26;
		/// <summary>
		/// BlockBehaviour replaces this id on layer 1 with FILLED_HOLE when a block settles on it.
		/// </summary>
		public const int COALS = 27;
		public const int FILLED_HOLE = 28;
		public const int BUTTON = 10;
		public const int BUTTON_D = 11;
		public const int JUMP_PAD_UP = 43;
		public const int JUMP_PAD_LEFT = 44;
		public const int JUMP_PAD_RIGHT = 45;
		public const int JUMP_PAD_DOWN = 46;
		public const int JUMP_DEST = 47;
	}
}
