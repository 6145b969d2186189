/*
 * Checks TiledMax.Map on maps written as TMX text. Make saves the XML to a temporary file, opens
 * it with Map.Open and deletes the file, since the map keeps its tiles in memory. Stage builds its
 * played stages through Make as well. Small is a 3 by 2 map: layer 0 counts from 1 to 6, and layer
 * 1 holds hearts (18), a trap in each state (100, 116) and a brain (17).
 */
using System.Globalization;
using System.IO;
using System.Xml;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using TiledMax;
using Xunit;

namespace SuperBrainEat3.Tests
{
	public class MapTests
	{
		/// <summary>Writes a Tiled map of the given size whose layers hold the given CSV rows.</summary>
		public static Map Make(int width, int height, params string[] layers)
		{
			string xml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<map version=\"1.0\" orientation=\"orthogonal\" width=\"" + width
				+ "\" height=\"" + height + "\" tilewidth=\"64\" tileheight=\"64\">\n";
			foreach (string layer in layers)
				xml += " <layer name=\"l\" width=\"" + width + "\" height=\"" + height + "\">\n  <data encoding=\"csv\">\n" + layer + "\n</data>\n </layer>\n";
			string file = Path.GetTempFileName();
			File.WriteAllText(file, xml + "</map>\n");
			Map map = Map.Open(file);
			File.Delete(file);
			return map;
		}

		private static Map Small()
		{
			// Open splits on commas and whitespace and drops empty entries, so the comma before
			// each line break yields no empty gid.
			return Make(3, 2, "1,2,3,\n4,5,6", "18,100,0,\n116,18,17");
		}

		[Fact]
		public void OpenReadsSizeAndLayersInOrder()
		{
			Map map = Small();
			Assert.Equal(3, map.Width);
			Assert.Equal(2, map.Height);
			// Arguments go x, y, layer, while the grid is stored [y, x]: (2, 1) is the last tile
			// of row 1, which is 6.
			Assert.Equal(6, map.getTileId(2, 1, 0));
			Assert.Equal(100, map.getTileId(1, 0, 1));
			// A coordinate one past any edge gives 0 rather than an index error.
			Assert.Equal(0, map.getTileId(-1, 0, 0));
			Assert.Equal(0, map.getTileId(3, 0, 0));
			Assert.Equal(0, map.getTileId(0, 2, 0));
			// setTileId touches only the named layer: layer 0 at (2, 0) still holds 3.
			map.setTileId(2, 0, 1, 47);
			Assert.Equal(47, map.getTileId(2, 0, 1));
			Assert.Equal(3, map.getTileId(2, 0, 0));
		}

		[Fact]
		public void ReadDoubleReadsAPointDecimalUnderACommaLocale()
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml("<layer opacity=\"0.5\"/>");
			CultureInfo culture = CultureInfo.CurrentCulture;
			// de-DE writes decimals with a comma, so 0.5 comes back only if ReadDouble ignores the
			// current culture; the finally restores the culture for the tests after this one.
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				Assert.Equal(0.5, doc.DocumentElement.ReadDouble("opacity"));
			}
			finally
			{
				CultureInfo.CurrentCulture = culture;
			}
		}

		[Fact]
		public void UpdateGridSwapsTrapsBothWaysAndCountsHearts()
		{
			Map map = Small();
			Assert.Equal(2, map.updateGrid(1));
			Assert.Equal(C.TRAP2, map.getTileId(1, 0, 1));
			Assert.Equal(C.TRAP, map.getTileId(0, 1, 1));
			Assert.Equal(C.BRAIN, map.getTileId(2, 1, 1));
			// With one heart cleared the count drops to 1, and the second call swaps the trap
			// back.
			map.setTileId(0, 0, 1, 0);
			Assert.Equal(1, map.updateGrid(1));
			Assert.Equal(C.TRAP, map.getTileId(1, 0, 1));
		}

		[Fact]
		public void RawdrawAddsOnlyTilesInsideTheMapAndWindow()
		{
			Map map = Small();
			var list = new RawSpriteTileList(null);
			// The window x -1..5, y 1..4 is clipped to x 0..2 and y 1, so only row 1 is drawn.
			map.rawdraw(-10, 5, 1, list, -1, 1, 5, 4);
			// Row 1 of layer 1 is 116, 18, 17: all inside, none zero.
			Assert.Equal(3, list.Sprites.Count);
			// The heart sits at (1, 1): px = 64 - 10 = 54 and py = 64 + 5 = 69; gid 18 gives the
			// cell (17 % 16, 15 - 17 / 16) = (1, 14).
			RawSpriteTile heart = list.Sprites[1];
			Assert.Equal(54, heart.Quad.Bounds.Min.X);
			Assert.Equal(118, heart.Quad.Bounds.Max.X);
			Assert.Equal(384 - 69 - 64, heart.Quad.Bounds.Min.Y);
			Assert.Equal(384 - 69, heart.Quad.Bounds.Max.Y);
			Assert.Equal(1, heart.TileIndex2D.X);
			Assert.Equal(14, heart.TileIndex2D.Y);

			list.Sprites.Clear();
			map.rawdraw(0, 0, 1, list, 1, 0, 3, 1);
			// Row 0 from x 1: the trap, then an empty tile that adds nothing.
			Assert.Single(list.Sprites);
			// Gid 100 gives the cell (99 % 16, 15 - 99 / 16) = (3, 9).
			Assert.Equal(3, list.Sprites[0].TileIndex2D.X);
			Assert.Equal(9, list.Sprites[0].TileIndex2D.Y);
		}
	}
}
