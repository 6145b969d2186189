using System.IO;
using System.Linq;
using EntityEngine;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.HighLevel.GameEngine2D;

namespace SuperBrainEat3.Tests
{
	/// <summary>
	/// A stage that a test draws as rows of characters, played in-process the way AppMain joins the
	/// world: spawnJelly builds the entities, each frame reads a line of buttons and updates the world.
	/// </summary>
	public class Stage
	{
		// Layer 1 gids of C.cs; '#' is a wall on layer 2.
		private const string Chars = ".PhbMgltTdBckLu^<>ve";
		private static readonly int[] Gids = { 0, 71, 18, 17, 55, 87, 103, 100, 116, 101, 25, 27, 12, 13, 10, 43, 44, 45, 46, 47 };

		public readonly World w = new World();
		public Entity player;

		static Stage()
		{
			string dir = "/Application/resources/sounds/";
			AppMain.bounce = new Sound(dir + "bounce.wav").CreatePlayer();
			AppMain.die = new Sound(dir + "die.wav").CreatePlayer();
			AppMain.spit = new Sound(dir + "spit.wav").CreatePlayer();
			AppMain.teleport = new Sound(dir + "teleport.wav").CreatePlayer();
			AppMain.tick = new Sound(dir + "tick.wav").CreatePlayer();
		}

		/// <summary>Builds the stage as play starts (three lives, three shots) and waits out the player's glow.</summary>
		public Stage(params string[] rows)
		{
			string items = string.Join(",\n", rows.Select(r => string.Join(",", r.Select(c => c == '#' ? 0 : Gids[Chars.IndexOf(c)]))));
			string walls = string.Join(",\n", rows.Select(r => string.Join(",", r.Select(c => c == '#' ? 66 : 0))));
			w.level = MapTests.Make(rows[0].Length, rows.Length, walls, items, walls);
			w.menu = false;
			w.lives = 3;
			w.shots = 3;
			player = AppMain.spawnJelly(w, false);
			Frames(20);
		}

		public void Frame(string buttons = "")
		{
			System.Console.SetIn(new StringReader(buttons + "\n"));
			SystemEvents.CheckEvents();
			w.update();
		}

		public void Frames(int n, string buttons = "")
		{
			for (int i = 0; i < n; i++)
				Frame(buttons);
		}

		/// <summary>
		/// Holds a direction for as many tiles as given, 8 frames a tile, then lets go for the frame in
		/// which the player arrives.
		/// </summary>
		public void Walk(string direction, int tiles = 1)
		{
			Frames(8 * tiles, direction);
			Frame();
		}

		public int Tile(int x, int y)
		{
			return w.level.getTileId(x, y, 1);
		}

		/// <summary>The monster spawned from pad 55 (there is one in these stages).</summary>
		public Entity Monster
		{
			get { return w.guys.First(e => e != player && !e.obstructs && e.frameMax == 8); }
		}
	}
}
