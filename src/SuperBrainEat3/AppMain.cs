/*
 * Runs the whole game from one static class. Main loads saved progress, sounds and textures,
 * builds a World from the first map, then loops once per frame: it handles events and input,
 * updates the world unless paused, and steps through the splash, title, level-select, play,
 * level-complete, game-over and game-won states. It then places a camera around the followed
 * entity and redraws the map, entities and UI from scratch into a fresh sprite list, renders, and
 * waits until at least 30 ms have passed. persistScore writes the shared completed, highScore and
 * gotHigh fields, which the menu screens read. spawnJelly and loadNextNevel rebuild the entity
 * list whenever a map is opened.
 */
using System;
using System.Linq;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using EntityEngine;
using System.IO;

namespace SuperBrainEat3
{
    /// <summary>
    /// All members are static, so the helpers below read and change the same fields that Main's
    /// loop uses.
    /// </summary>
    public class AppMain
    {
        //global sound players
        public static SoundPlayer bounce = null;
        /// <summary>
        /// These players start null and are created in Main before the loop, so the play_ wrappers
        /// may only be called after that point.
        /// </summary>
        public static SoundPlayer die = null;
        public static SoundPlayer spit = null;
        public static SoundPlayer teleport = null;
        public static SoundPlayer tick = null;

        /// <summary>
        /// Created in Main, set to loop, and started or stopped with the Select button during the
        /// loop.
        /// </summary>
        private static BgmPlayer bgmPlayer = null;
        private static Bgm bgm = null;

        /// <summary>
        /// Size in offscreen pixels of one map tile; tile_w * tile_s = 640 and tile_h * tile_s =
        /// 384, which matches the offscreen canvas.
        /// </summary>
        public const int tile_s = 64;
        public const int tile_w = 10; // 640/64, width in tiles
        public const int tile_h = 6;
        /// <summary>
        /// Logical canvas that all drawing uses; Main scales the scene from it to the real
        /// viewport, so a 960x544 viewport gives a scale of (1.5, 1.4167).
        /// </summary>
        public const int offscreenWidth = 640;
        public const int offscreenHeight = 384; // 64*6

        //stuff needed to display
        public static TextureInfo tiles;
        /// <summary>
        /// Sheet split into a 16 by 16 grid; drawTile counts rows from the top and flips them
        /// against 15 to fit this grid.
        /// </summary>
        public static TextureInfo sprites;
        public static TextureInfo jalsanex_logo;
        public static TextureInfo title_logo;
        public static TextureInfo game_over;
        public static TextureInfo game_won;

        /// <summary>
        /// Real viewport size, read once after Director.Initialize and used to compute the scene
        /// scale.
        /// </summary>
        private static int width;
        private static int height;

        //0 for classic, 1 for puzzle, 2 for teleport
        private static int levelSet = 0;

        /// <summary>
        /// Keeps the score as the current level set's high score when it beats it, then saves the
        /// completed flags and high scores either way. Sets gotHigh so the end screen knows whether
        /// to show the high score line.
        /// </summary>
        public static void persistScore(int score)
        {
            // The comparison is strict, so equalling the stored high score leaves gotHigh false.
            if (score > highScore[levelSet])
            {
                highScore[levelSet] = score;
                gotHigh = true;
            }
            else
            {
                gotHigh = false;
            }
            // Exactly 8 lines, framed by MAGIC, which is the shape Main checks on load; the bools
            // are written as True or False, and bool.Parse reads those back.
            string[] lines =
                    {
                        "MAGIC",
                        completed[0] + "",
                        completed[1] + "",
                        completed[2] + "",
                        highScore[0] + "",
                        highScore[1] + "",
                        highScore[2] + "",
                        "MAGIC"};
            // Replaces the whole file on each call.
            File.WriteAllLines(filePath, lines);
        }

        /// <summary>
        /// Each play_ wrapper plays the shared player created in Main, so a sound can't overlap
        /// itself.
        /// </summary>
        public static void play_die()
        {
            die.Play();
        }
        public static void play_spit()
        {
            spit.Play();
        }
        public static void play_bounce()
        {
            bounce.Play();
        }
        public static void play_teleport()
        {
            teleport.Play();
        }
        public static void play_tick()
        {
            tick.Play();
        }

        /// <summary>
        /// Main's loop runs while this is true, and Director.Terminate runs only after the loop
        /// ends.
        /// </summary>
        private static bool running = true;
        private static float mf = 0;
        /// <summary>
        /// Set by persistScore and read by the game-over and game-won screens to decide whether to
        /// show the high score line.
        /// </summary>
        private static bool gotHigh = false;

        private static string filePath = "/Documents/score.txt";
        private static bool[] completed = new bool[3];
        private static int[] highScore = new int[3];

        /// <summary>
        /// Folder under resources that holds the stage files; Main sets it from levelSet when the
        /// level-select screen is left.
        /// </summary>
        private static string pack = "puzzle";

        private static System.Random r = new System.Random();

        public static void Main(string[] args)
        {
            Director.Initialize(500, 400);
            Director.Instance.GL.Context.SetClearColor(Colors.Black);

            // Dimensions of the screen.
            width = Director.Instance.GL.Context.GetViewport().Width;
            // The viewport is only known after Director.Initialize, so these reads must come after
            // it.
            height = Director.Instance.GL.Context.GetViewport().Height;

            // A missing file leaves all three sets not completed and with zero high scores. A file
            // without 8 lines or without MAGIC at both ends is deleted, so the next persistScore
            // writes a fresh one.
            if (File.Exists(filePath))
            {
                var res = File.ReadAllLines(filePath);
                if ((res.Length == 8) && (res[0].Equals("MAGIC")) && (res[7].Equals("MAGIC")))
                {
                    try
                    {
                        // A bad value here jumps to the catch, which resets even the fields that
                        // already parsed.
                        completed[0] = bool.Parse(res[1]);
                        completed[1] = bool.Parse(res[2]);
                        completed[2] = bool.Parse(res[3]);
                        highScore[0] = int.Parse(res[4]);
                        highScore[1] = int.Parse(res[5]);
                        highScore[2] = int.Parse(res[6]);
                    }
                    catch
                    {
                        // Any value that fails to parse throws away the whole file, and the game
                        // starts with no progress.
                        completed = new bool[3];
                        highScore = new int[3];
                        File.Delete(filePath);
                    }
                }
                else
                {
                    File.Delete(filePath);
                }
            }
            bounce = new Sound("/Application/resources/sounds/bounce.wav").CreatePlayer();
            die = new Sound("/Application/resources/sounds/die.wav").CreatePlayer();
            spit = new Sound("/Application/resources/sounds/spit.wav").CreatePlayer();
            teleport = new Sound("/Application/resources/sounds/teleport.wav").CreatePlayer();
            tick = new Sound("/Application/resources/sounds/tick.wav").CreatePlayer();

            // All effects play at half volume, while the music stays at full volume.
            bounce.Volume = 0.5f;
            die.Volume = 0.5f;
            spit.Volume = 0.5f;
            teleport.Volume = 0.5f;
            tick.Volume = 0.5f;

            bgm = new Bgm("/Application/resources/sounds/bg.mp3");
            bgmPlayer = bgm.CreatePlayer();
            bgmPlayer.Volume = 1;
            bgmPlayer.Loop = true;

            Scene curr_scene = new Scene();

            // The camera is set to the viewport here, and the scale set further down stretches the
            // 640x384 canvas to fill it.
            curr_scene.Camera.SetViewFromViewport();

            jalsanex_logo = new TextureInfo(new Texture2D("/Application/resources/jalsanex logo.png", false), new Vector2i(tile_w, 20));
            // Turning filtering off samples the nearest texel, so scaled-up pixel art keeps hard
            // edges.
            jalsanex_logo.Texture.SetFilter(TextureFilterMode.Disabled);

            title_logo = new TextureInfo(new Texture2D("/Application/resources/logo.png", false), new Vector2i(tile_w, 20));
            title_logo.Texture.SetFilter(TextureFilterMode.Disabled);

            game_over = new TextureInfo(new Texture2D("/Application/resources/gameover.png", false), new Vector2i(tile_w, 20));
            game_over.Texture.SetFilter(TextureFilterMode.Disabled);

            game_won = new TextureInfo(new Texture2D("/Application/resources/gamewon.png", false), new Vector2i(tile_w, 20));
            game_won.Texture.SetFilter(TextureFilterMode.Disabled);

            // Every in-game sprite, and the map itself, is drawn from this sheet through drawTile
            // and rawdraw.
            sprites = new TextureInfo(new Texture2D("/Application/resources/sprites.png", false), new Vector2i(16, 16));
            sprites.Texture.SetFilter(TextureFilterMode.Disabled);

            // The true argument leaves the frame loop to Main, which calls Update, Render,
            // SwapBuffers and PostSwap itself.
            Director.Instance.RunWithScene(curr_scene, true);

            curr_scene.Scale = new Vector2((float)width / offscreenWidth, (float)height / offscreenHeight);
            
            EntityEngine.World w = new EntityEngine.World();

            // The first map serves as the background for the title screens. With auto true,
            // spawnJelly returns the entity it marks as control, and the camera follows that
            // entity. If the map has no such tile the result is null, and the camera step below
            // can't run.
            w.level = TiledMax.Map.Open("/Application/resources/level01.tmx");
            w.sprites = sprites;

            // Shows the level-select screen: the first menu Start sets it, and the next one
            // launches the chosen set and clears it.
            bool pressed = false;

            EntityEngine.Entity player = spawnJelly(w, true);

            System.Console.WriteLine("A");
            w.lives = 3;
            w.heartsLeft = 1;
			TextHandler th = new TextHandler();
            int frameStart;

            // Frame counter used for blinking: (sliceCount / 5) % 2 is 0 for frames 0–4, 10–14 and
            // so on. At the 30 ms floor that is about 150 ms on and 150 ms off.
            int sliceCount = 0;
            // The splash screen stays for 60 frames, which is at least 1.8 s at 30 ms a frame;
            // Start cuts it short.
            int startDelay = 60;

            // The Player update loop.
            bgmPlayer.Play();

            bool paused = false;

            System.Console.WriteLine("A");

            while (running)
            {
                sliceCount++;
                frameStart = System.Environment.TickCount;
                // Dispatch events and perform regular processing.
                SystemEvents.CheckEvents();

                System.Console.WriteLine("B");

                // Only the Stopped and Playing states are toggled; any other status ignores
                // Select.
                if (Input2.GamePad0.Select.Press)
                {
                    if (bgmPlayer.Status == BgmStatus.Stopped)
                    {
                        bgmPlayer.Play();
                    }
                    else if (bgmPlayer.Status == BgmStatus.Playing)
                    {
                        bgmPlayer.Stop();
                    }
                }

                System.Console.WriteLine("c");

                // The scene is emptied and the sprite lists are made again every frame, so nothing
                // drawn in an earlier frame stays on screen.
                curr_scene.RemoveAllChildren(true);
                //draw the tiles how we would normally do it

                RawSpriteTileList l = new RawSpriteTileList(tiles);
                RawSpriteTileList l2 = new RawSpriteTileList(sprites);
                // Giving the world these lists lets entity drawing and drawTile add to the same
                // list that is rendered this frame.
                w.spriteList = l2;
                w.tiles = l;
                System.Console.WriteLine("d");

                mf += 0.2f;
                // The world updates before the state checks, so flags such as menu, start,
                // gameOver and levelComplete reflect this frame.
                if (paused == false)
                    w.update();

                // Only one branch of this chain runs per frame, and during the splash delay Start
                // only skips the splash.
                if (startDelay > 0)
                {
                    startDelay--;
                    if (Input2.GamePad0.Start.Press)
                        startDelay = 0;
                }
                else if(w.menu && w.start)
                {
                    // Leaving the game-over screen keeps the score and resets lives. menu stays
                    // true and pressed is cleared, so the title screen shows next.
                    if (w.gameOver)
                    {
                        pressed = false;
                        w.gameOver = false;
                        w.lives = 3;
                        persistScore(w.getScore());
                        w.clearScore();
                    }
                    else if (w.compeltedGame)
                    {
                        // Marks the chosen set as completed and reopens the first map with its
                        // control entity, so the title screen has a background again.
                        completed[levelSet] = true;
                        w.compeltedGame = false;
                        pressed = false;
                        w.stageNumber = 0;
                        persistScore(w.getScore());
                        w.clearScore();

						w.levelComplete = false;
                        w.level = TiledMax.Map.Open("/Application/resources/level01.tmx");
						player = spawnJelly(w, true);
                    }
					else
					{
						if (pressed == true)
						{
							// levelSet picks the folder name; stageNumber is 0 here, so
							// loadNextNevel moves it to 1 and opens level1.tmx from that folder.
							if (levelSet == 0)
								pack = "classic";
							else if (levelSet == 1)
								pack = "puzzle";
							else if (levelSet == 2)
								pack = "teleport";
							w.menu = false;
							w.stageNumber = 0;
                            w.shots = 3;
                            w.lives = 3;
						    player = loadNextNevel(w);
						    paused = false;
							pressed = false;
						}
						else
						{
						    pressed = true;
						}
                    }
                }
                else if (w.levelComplete)
                {
                    // Runs only outside the menu-start case, so a finished stage loads the next
                    // one on the following frame.
                    player = loadNextNevel(w);
                }
                else if (Input2.GamePad0.Start.Press)
                {
                    // Start toggles pause only during play, after the splash and when the
                    // menu-start branch is not taken.
                    paused = !paused;
                }

                if (pressed)
                {
                    // Left and right step through the three sets and stop at the ends, so at
                    // levelSet 2 a right press does nothing.
                    if (w.left && levelSet > 0)
                    {
                        levelSet--;
                    }
                    else if (w.right && levelSet < 2)
                    {
                        levelSet++;
                    }
                }

                System.Console.WriteLine("e");

                if (startDelay > 0)
                {
                    drawFullScreen(curr_scene, jalsanex_logo);
                }
                else
                {

                    //tiledmap draw, not optimal, but illustrates how tile coords, map xy, and screenpxcoords work
                    //Determine mapx and mapy
                    int mapx = (int)Math.Min(Math.Max(player.x - 5, 0), w.level.Width - tile_w);
                    int mapy = (int)Math.Min(Math.Max(player.y - 3, 0), w.level.Height - tile_h);


                    //Calculate pixel offset
                    w.xoffset = mapx * tile_s + ((player.x > 4 && player.x < w.level.Width - 5) ? (int)player.ox : 0);
                    w.yoffset = mapy * tile_s + ((player.y > 2 && player.y < w.level.Height - 3) ? (int)player.oy : 0);

                    // Layers 0 and 1 go into the sprite list l2, and the range reaches one tile
                    // past the view so a partly scrolled row or column is still filled.
                    w.level.rawdraw(-w.xoffset, -w.yoffset, 0, l2, mapx, mapy, mapx + tile_w + 1, mapy + tile_h + 1); // the last +1 for partial tiles 
                    w.level.rawdraw(-w.xoffset, -w.yoffset, 1, l2, mapx, mapy, mapx + tile_w + 1, mapy + tile_h + 1);

                    EntityEngine.Entity.drawAll(w.guys, w);
                    EntityEngine.Entity.drawAll(w.inert, w);

                    // The lives, shots, score and level counter appear only during play.
                    if (w.menu == false)
                        drawUI(w, curr_scene, th);

                    // The list is attached now, but drawTile calls made later in this frame still
                    // show, because the list is only drawn at Render.
                    curr_scene.AddChild(l2);
                    if (w.menu)
                    {
                        if (w.gameOver)
                        {
                            drawLogo(curr_scene, game_over);
                            // The prompt blinks using the sliceCount rhythm; the high score line
                            // shows only when persistScore set gotHigh.
                            if ((sliceCount / 5) % 2 == 0)
                                th.drawCenter("PRESS START", 320, 352, Vector4.One, curr_scene);
                            if (gotHigh)
                            {
                                th.drawCenter("HIGH SCORE: " + highScore[levelSet], 320, 376, Vector4.One, curr_scene);
                            }
                        }
                        else if (w.compeltedGame)
                        {
                            drawLogo(curr_scene, game_won);
                            if ((sliceCount / 5) % 2 == 0)
                                th.drawCenter("PRESS START", 320, 352, Vector4.One, curr_scene);
                            if (gotHigh)
                            {
                                th.drawCenter("HIGH SCORE: " + highScore[levelSet], 320, 376, Vector4.One, curr_scene);
                            }
                        }
						else if (pressed)
						{
                            // Background panel 576 by 320 pixels at (32, 32), which leaves a
                            // 32-pixel margin on every side of the 640x384 canvas.
                            drawTile(32, 32, 576, 320, 8, 0, w.spriteList);
							if (levelSet == 0)
							{
								th.drawCenter("CLASSIC LEVELS", 320, 240, Vector4.One, curr_scene);
								// A marker at the right edge for set 0, at both edges for set 1,
								// and at the left edge for set 2, matching the sets that left and
								// right can reach.
								drawTile(31 * tile_s / 4, 3 * tile_s, tile_s, tile_s, 8, 2, w.spriteList);
                                // Three sample sprites at 3.5, 4.5 and 5.5 tiles across, which is
                                // x 224, 288 and 352.
                                drawTile((int)(tile_s * 3.5), 2 * tile_s, tile_s, tile_s, 0, 0, w.spriteList);
								drawTile((int)(tile_s * 4.5), 2 * tile_s, tile_s, tile_s, 0, 1, w.spriteList);
								drawTile((int)(tile_s * 5.5), 2 * tile_s, tile_s, tile_s, 0, 2, w.spriteList);
                                th.drawCenter("HIGH SCORE: " + highScore[0], 320, 312, Vector4.One, curr_scene);
                                // Drawn above the sample sprites only once this set has been
                                // finished.
                                if (completed[0])
                                    drawTile((int)(tile_s * 4.5), tile_s, tile_s, tile_s, 14, 0, w.spriteList);
							}
							else if (levelSet == 1)
							{
								drawTile(5 * tile_s / 4, 3 * tile_s, tile_s, tile_s, 9, 2, w.spriteList);
								drawTile(31 * tile_s / 4, 3 * tile_s, tile_s, tile_s, 8, 2, w.spriteList);

								th.drawCenter("PUZZLE LEVELS", 320, 240, Vector4.One, curr_scene);
								drawTile((int)(tile_s * 3.5), 2 * tile_s, tile_s, tile_s, 9, 0, w.spriteList);
								drawTile((int)(tile_s * 4.5), 2 * tile_s, tile_s, tile_s, 11, 0, w.spriteList);
								drawTile((int)(tile_s * 5.5), 2 * tile_s, tile_s, tile_s, 12, 0, w.spriteList);
								th.drawCenter("HIGH SCORE: " + highScore[1], 320, 312, Vector4.One, curr_scene);
                                if (completed[1])
                                    drawTile((int)(tile_s * 4.5), tile_s, tile_s, tile_s, 14, 0, w.spriteList);
							}
							else if (levelSet == 2)
							{
								drawTile(5 * tile_s / 4, 3 * tile_s, tile_s, tile_s, 9, 2, w.spriteList);
								th.drawCenter("TELEPORT LEVELS", 320, 240, Vector4.One, curr_scene);
								drawTile((int)(tile_s * 3.5), 2 * tile_s, tile_s, tile_s, 10, 2, w.spriteList);
								drawTile((int)(tile_s * 4.5), 2 * tile_s, tile_s, tile_s, 12, 2, w.spriteList);
								drawTile((int)(tile_s * 5.5), 2 * tile_s, tile_s, tile_s, 14, 2, w.spriteList);
                                th.drawCenter("HIGH SCORE: " + highScore[2], 320, 312, Vector4.One, curr_scene);
                                if (completed[2])
                                    drawTile((int)(tile_s * 4.5), tile_s, tile_s, tile_s, 14, 0, w.spriteList);
							}
						}
						else
						{
							drawLogo(curr_scene, title_logo);
							if ((sliceCount / 5) % 2 == 0)
								th.drawCenter("PRESS START", 320, 352, Vector4.One, curr_scene);
						}
                    }
                    else if (paused)
                    {
                        th.drawCenter("PAUSED", 352, 192, Vector4.One, curr_scene);
                    }
                }
                System.Console.WriteLine("f");
                // Update, Render, SwapBuffers and PostSwap must run in this order every frame,
                // because the director does not run its own loop.
                Director.Instance.Update();
                // Render the current scene.
                Director.Instance.Render();
                System.Console.WriteLine("g");
                // Post-swap clean up after rendering.
                Director.Instance.GL.Context.SwapBuffers();
                Director.Instance.PostSwap();
                System.Console.WriteLine("h");

                //frame limiter, at least 30 ms per frame
                int minf = 30;
                // Waits in 1 ms sleeps until 30 ms have passed since frameStart, which caps the
                // loop at about 33 frames a second; a frame that already took longer is not
                // shortened.
                int frLen = System.Environment.TickCount - frameStart;
                while (frLen < minf)
                {
                    System.Threading.Thread.Sleep(1);
                    frLen = System.Environment.TickCount - frameStart;
                }
                System.Console.WriteLine("i");
            }

            // Called only once the loop stops.
            Director.Terminate();
            System.Console.WriteLine("PROTO OUT!");
        }

        /// <summary>
        /// Reaching levelMax ends the set instead of loading a file, so stage files must exist for
        /// 1 through levelMax. In that case it keeps the score like a game over does, so the
        /// game-won screen knows about a new high score, and returns the current player without
        /// respawning anyone.
        /// </summary>
        public static EntityEngine.Entity loadNextNevel(EntityEngine.World world)
        {
            // The test is for equality, so stageNumber must climb one at a time from 0 for this
            // end-of-set check to trigger.
            if (world.stageNumber == world.levelMax)
            {
                // Main calls this every frame until Start leaves the game-won screen, so the
                // score is kept only on the first call, or gotHigh would be cleared again.
                if (!world.compeltedGame)
                    persistScore(world.getScore());
                world.compeltedGame = true;
                world.menu = true;
                return world.player;
            }
            // Resets the per-stage state before the next map opens, so a key or heart count does
            // not carry over.
            world.hasKey = false;
            world.stageNumber++;
            world.levelComplete = false;
            world.heartsLeft = 1;

            // With pack "classic" and stage 3 the path is
            // /Application/resources/classic/level3.tmx.
            world.level = TiledMax.Map.Open("/Application/resources/" + pack + "/level" + world.stageNumber + ".tmx");

            // With auto false, spawnJelly returns the entity it stores in world.player, so the
            // camera follows that entity.
            return spawnJelly(world, false);
        }

        /// <summary>
        /// x, y, w and h are offscreen pixels measured from the top left, and tilex and tiley index
        /// the 16 by 16 sheet from its top. For example, drawTile(0, 0, 64, 64, 0, 2, l) covers (0,
        /// 320) to (64, 384) and uses sheet row 13.
        /// </summary>
        public static void drawTile(int x, int y, int w, int h, int tilex, int tiley, RawSpriteTileList l)
        {
            //this moves the y axis up and uses right down as the origin of the drawn sprite
            //this is to negate tilemax's awkward y axis where 0,0 is the bottom left of the texture sheet
            //instead we use 0,0 for top left just like we have been in other processing languages
            RawSpriteTile t = new RawSpriteTile(new TRS(new Bounds2(new Vector2(x, offscreenHeight - y - h), new Vector2(x + w, offscreenHeight - y))), new Vector2i(tilex, 15 - tiley), false, false);
            // The sprite is drawn only when this list is attached to the scene and rendered.
            l.Sprites.Add(t);
        }

        /// <summary>
        /// Draws at most 8 life icons from the left and 8 shot icons from the right, 16 pixels
        /// apart, so the 64-pixel icons overlap. With 3 lives the icons start at x 0, 16 and 32,
        /// and the first shot icon starts at x 576.
        /// </summary>
        public static void drawUI(EntityEngine.World w, Scene s, TextHandler th)
        {
            for (int i = 0; i < Math.Min(8, w.lives); i++)
            {
                drawTile(i * 16, 0, tile_s, tile_s, 0, 2, w.spriteList);
            }
            for (int i = 0; i < Math.Min(8, w.shots); i++)
            {
                drawTile(offscreenWidth - i * 16 - tile_s, 0, tile_s, tile_s, 6, 5, w.spriteList);
            }

            // The text y values are in scene coordinates, where offscreenHeight is the top edge,
            // so the score sits at the top centre and the level number at the top left.
            th.drawCenter("" + w.getScore(), 352, offscreenHeight, Vector4.One, s);
            th.drawStringTopLeft("LV" + w.stageNumber, 8, offscreenHeight - th.height, Vector4.One, s);
        }

        /// <summary>
        /// Empties w.guys, then scans every cell of map layer 1 row by row and makes an entity for
        /// each of three tile ids. If a map has several cells with the control or player id, the
        /// last one in scan order is the one returned. With auto true the control entity is
        /// returned, otherwise the player. Either one can be null if its tile is missing. w.player
        /// is set in both modes.
        /// </summary>
        public static EntityEngine.Entity spawnJelly(EntityEngine.World w, bool auto)
        {
            Entity player = null;
            Entity control = null;

            // Only guys is cleared; w.inert is left as it is.
            w.guys.Clear();

            for (int y = 0; y < w.level.Height; y++)
            {
                for (int x = 0; x < w.level.Width; x++)
                {
                    int r = w.level.getTileId(x, y, 1);
                    if (r == C.MARKER)
                    {
                        EntityEngine.Entity e = new EntityEngine.Entity();

                        e.addRenderer(new EntityEngine.AnimatedSpriteRenderer());
                        e.addBehaviour(new EntityEngine.BlockBehaviour());
                        e.addBehaviour(new EntityEngine.CrushJellyBehaviour());
                        // obstructs makes this block occupy its cell for other entities.
                        e.obstructs = true;
                        e.x = x;
                        e.y = y;
                        e.tx = x;
                        e.ty = y;
                        e.start_x = x;
                        e.start_y = y;

                        // Uses a single frame from sheet column 9, row 1.
                        e.tilex = 9;
                        e.tiley = 1;
                        e.frameMax = 1;

                        w.guys.Add(e);
                    }
                    if (r == C.PAD_B)
                    {
                        EntityEngine.Entity e = new EntityEngine.Entity();
                        e.addBehaviour(new EntityEngine.GridBehaviour(true));
                        e.addBehaviour(new EntityEngine.KillPlayerBehaviour());
                        e.addRenderer(new EntityEngine.AnimatedLongSpriteRenderer());

                        e.x = x;
                        e.y = y;
                        e.tx = x;
                        e.ty = y;
                        e.start_x = x;
                        e.start_y = y;

                        e.tilex = 0;
                        e.tiley = 0;
                        // Eight animation frames starting at sheet column 0, row 0.
                        e.frameMax = 8;

                        w.guys.Add(e);
                        control = e;
                    }
                    if (r == C.PAD_R)
                    {
                        EntityEngine.Entity e = new EntityEngine.Entity();
                        e.addBehaviour(new EntityEngine.GridBehaviour());
                        e.addRenderer(new EntityEngine.AnimatedSpriteRenderer());
                        e.addBehaviour(new EntityEngine.LevelStartBehaviour());
                        // immobile is set only on the entity returned as the player.
                        e.immobile = true;

                        e.x = x;
                        e.y = y;
                        e.tx = x;
                        e.ty = y;
                        e.start_x = x;
                        e.start_y = y;

                        e.frameMax = 2;
                        e.tiley = 2;

                        w.guys.Add(e);

                        player = e;
                    }
                }
            }

            // Set even when auto returns the control entity, so the world always has the player
            // entity for this map.
            w.player = player; //so you can see it is over there, when it is off screen

            if (auto)
                return control;

            return player;
        }

        private static void drawLogo(Scene scene, TextureInfo tex)
        {
            // The logo is scaled to 288 pixels high, with its width set by the texture's aspect
            // ratio and centred across 640. A 512x256 texture gives a width of 576 and x 32, and y
            // 48 places it 48 pixels from the bottom of the canvas.
            float finalWidth = ((float)tex.Texture.Width / tex.Texture.Height) * 288;
            float x = (offscreenWidth - finalWidth) / 2;
            float y = 48;
            float width = finalWidth;
            float height = 288;

            SpriteUV sprite = new SpriteUV { TextureInfo = tex };
            sprite.Quad = new TRS(new Bounds2(new Vector2(0, 0), new Vector2(width, height)));
            sprite.Position = new Vector2(x, y);
            scene.AddChild(sprite);
        }

        private static void drawFullScreen(Scene scene, TextureInfo tex)
        {
            // The offsets are 0, so the texture stretches over the full 640x384 canvas whatever
            // its own aspect ratio.
            int x = 0;
            int y = 0;
            int width = offscreenWidth - x * 2;
            int height = offscreenHeight - y * 2;

            SpriteUV sprite = new SpriteUV { TextureInfo = tex };
            sprite.Quad = new TRS(new Bounds2(new Vector2(0, 0), new Vector2(width, height)));
            sprite.Position = new Vector2(x, y);
            scene.AddChild(sprite);
        }
    }
}
