// Stand-in for the PlayStation Mobile SDK (Sce.PlayStation.HighLevel.GameEngine2D.Base): quads,
// tiles, colours, the graphics holder and the game pad that SystemEvents fills each frame.
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;

namespace Sce.PlayStation.HighLevel.GameEngine2D.Base
{
	public struct Bounds2
	{
		public Vector2 Min;
		public Vector2 Max;

		public Bounds2(Vector2 min, Vector2 max)
		{
			Min = min;
			Max = max;
		}
	}

	public struct TRS
	{
		public Bounds2 Bounds;

		public TRS(Bounds2 bounds)
		{
			Bounds = bounds;
		}
	}

	public class RawSpriteTile
	{
		public TRS Quad;
		public Vector2i TileIndex2D;
		public bool FlipU;
		public bool FlipV;

		public RawSpriteTile(TRS quad, Vector2i tileIndex, bool flipU, bool flipV)
		{
			Quad = quad;
			TileIndex2D = tileIndex;
			FlipU = flipU;
			FlipV = flipV;
		}
	}

	public static class Colors
	{
		public static readonly Vector4 Black = new Vector4(0, 0, 0, 1);
	}

	public class GL
	{
		public GraphicsContext Context { get; } = new GraphicsContext();
	}

	public static class Input2
	{
		public static readonly GamePad GamePad0 = new GamePad();
	}
}
