/*
 * Holds the shared state of a level: score, lives, menu flags, input flags, scroll offsets, the
 * tile map and the entity lists guys and inert. update advances timers, reads the gamepad, updates
 * every entity and then appends entities queued in toBeAddedToGuys and toBeAddedToInert. Anything
 * spawned during an update therefore joins the lists only after both passes finish. The spawn
 * methods create effect or projectile entities in pixel coordinates, from a source entity's tile
 * times 64 plus offset. Each gets a motion behaviour, a sprite renderer and a timeout.
 */
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using SuperBrainEat3;

namespace EntityEngine {
public class World {
	public int levelMax = 20;	
	public int stageNumber;
	/// <summary>
	/// Private, so every gain goes through addScore and its extra-life check.
	/// </summary>
	private int score = 0;
	public Entity player;
	public int lives;
	
	public int playerStart_x;
	public int playerStart_y;
	
	public bool menu = true;
	public bool story = false;
	public bool compeltedGame = false;
	public bool gameOver = false;
	
	public TextureInfo sprites;
	public TiledMax.Map level;
	public RawSpriteTileList spriteList;
	public RawSpriteTileList tiles;

	public bool left;
	public bool right;
	public bool up;
	public bool down;
	public bool jump;
	public bool jumpRelease;
	public bool fire;
	public bool fire2;
	public bool start;	
	public bool hasKey;
	
	public int xoffset;
	public int yoffset;
	
	private int ticks;
	
	public bool levelComplete = false;
	
	public int shots = 0;
		
	public Random r = new Random();
	
	public float floater = 0.0f;
	
	public List<Entity> toBeAddedToGuys = new List<Entity>();
	public List<Entity> guys = new List<Entity>();
	public List<Entity> toBeAddedToInert = new List<Entity>();
	public List<Entity> inert = new List<Entity>();

	public int heartsLeft = 1;
		
	public void clearScore() {
		score = 0;
	}
	
	public void addScore(int addThis) {
		// One life per 3000-point boundary crossed, e.g. 2950 plus 100 gives 3050, 0 to 1, one
		// life; a gain crossing two boundaries still gives one.
		int com = score / 3000;
		score += addThis;
		if( score / 3000 > com ) lives++;
	}
	public int getScore() {
		return score;
	}
	
	public void update() {
		floater+= 0.2f;
		ticks++;
		// heartsLeft is recomputed every 35 ticks; it starts at 1, so completion can't register
		// before the first recount.
		if( ticks % 35 == 0 ) {
			heartsLeft = level.updateGrid(1);
		}
		
		// The level ends only when no hearts remain and the player stands exactly on the start
		// tile with zero offsets.
		if( player != null && heartsLeft == 0) {
			if( player.x == player.start_x && player.ox == 0) { 
				if( player.y == player.start_y && player.oy == 0) {
					if( !player.immobile ) player.addBehaviour(new LevelUpBehaviour());
				}
			}
		}
		// gameOver guards this block, so the score is persisted once.
		if( !gameOver && lives <= 0 ) {
			AppMain.persistScore(score);
			gameOver = true;
			menu = true;
		}
		
		// Menu input uses Press so one push moves one step, while play uses Down so holding keeps
		// moving; up, down and the fire flags aren't refreshed in the menu.
		if( menu ) {
			start = Input2.GamePad0.Start.Press;
			left = Input2.GamePad0.Left.Press;
			right = Input2.GamePad0.Right.Press;
		} else {
			
			start = Input2.GamePad0.Start.Press;
			left = Input2.GamePad0.Left.Down;
			right = Input2.GamePad0.Right.Down;
			up = Input2.GamePad0.Up.Down;
			down = Input2.GamePad0.Down.Down;
			jump = Input2.GamePad0.Cross.Press;
			jumpRelease = Input2.GamePad0.Cross.Release;
			fire = Input2.GamePad0.Cross.Press;
			fire2 = Input2.GamePad0.Square.Press;
		}
		
		// guys update before inert; queued spawns are appended only after both passes.
		Entity.updateAll(guys,this);
		Entity.updateAll(inert,this);
		guys.AddRange(toBeAddedToGuys);
		toBeAddedToGuys.Clear();
		inert.AddRange(toBeAddedToInert);
		toBeAddedToInert.Clear();		
	}

	/// <summary>
	/// Obstructing entities return to their start cell; target and offsets are reset too so they
	/// don't slide back.
	/// </summary>
	public void resetBlocks() {
		foreach( Entity e in guys ) {
			if( e.obstructs ) {
				e.x = e.start_x;
				e.y = e.start_y;
				e.tx = e.x;
				e.ty = e.y;
				e.ox = 0;
				e.oy = 0;
			}
		}
	}

	
	/// <summary>
	/// Starts at the centre of the source's tile in pixels; each velocity is a difference of two
	/// values in 0..12, so it falls between -12 and 12 and clusters near 0. zv starts upward, up to
	/// 12.
	/// </summary>
	public void blood(Entity player) {
		Entity e = new Entity();

		e.x = player.x*64 + player.ox + 32;
		e.y = player.y*64 + player.oy + 32;

		e.xv = (float)(r.NextDouble() * 12.0f - r.NextDouble() * 12.0f);
		e.yv = (float)(r.NextDouble() * 12.0f - r.NextDouble() * 12.0f);
		e.zv = -(float)(12*r.NextDouble());
		e.tiley = 1;
		e.tilex = 2 + r.Next(1);
		e.frameMax = 2;
		e.addBehaviour(new BounceBehaviour());
		// Random size 44 to 63 pixels.
		e.addRenderer(new SmallSpriteRenderer(44 + r.Next(20), 44 + r.Next(20)));
		e.addBehaviour(new TimeOutBehvaiour(100));
		toBeAddedToInert.Add(e);
	}
	
	public void gelb(Entity player) {
		Entity e = new Entity();
		
		e.x = player.x*64 + player.ox + 32;
		e.y = player.y*64 + player.oy + 32;

		e.xv = (float)(r.NextDouble() * 12.0f - r.NextDouble() * 12.0f);
		e.yv = (float)(r.NextDouble() * 12.0f - r.NextDouble() * 12.0f);
		e.zv = -(float)(12*r.NextDouble());
		e.tiley = 2;
		e.tilex = 3;
		e.frameMax = 1;
		e.addBehaviour(new BounceBehaviour());
		int size = 20 + r.Next(30);
		e.addRenderer(new SmallSpriteRenderer(size, size));
		e.addBehaviour(new TimeOutBehvaiour(50));
		toBeAddedToInert.Add(e);
	}
	
	public void lila(Entity player) {
		Entity e = new Entity();
		
		e.x = player.x*64 + player.ox + 32;
		e.y = player.y*64 + player.oy + 32;

		e.xv = (float)(r.NextDouble() * 12.0f - r.NextDouble() * 12.0f);
		e.yv = (float)(r.NextDouble() * 12.0f - r.NextDouble() * 12.0f);
		e.zv = -(float)(12*r.NextDouble());
		e.tiley = 7;
		e.tilex = 4;
		e.frameMax = 1;
		e.addBehaviour(new BounceBehaviour());
		int size = 20 + r.Next(30);
		e.addRenderer(new SmallSpriteRenderer(size, size));
		e.addBehaviour(new TimeOutBehvaiour(50));
		toBeAddedToInert.Add(e);
	}
	
	public void gold(Entity player) {
		Entity e = new Entity();
		
		e.x = player.x*64 + player.ox + 32;
		e.y = player.y*64 + player.oy + 32;

		e.xv = (float)(r.NextDouble() * 12.0f - r.NextDouble() * 12.0f);
		e.yv = (float)(r.NextDouble() * 12.0f - r.NextDouble() * 12.0f);
		e.zv = -(float)(12*r.NextDouble());
		e.tiley = 0;
		e.tilex = 13;
		e.frameMax = 1;
		e.addBehaviour(new BounceBehaviour());
		int size = 20 + r.Next(30);
		e.addRenderer(new SmallSpriteRenderer(size, size));
		e.addBehaviour(new TimeOutBehvaiour(50));
		toBeAddedToInert.Add(e);
	}
	
	/// <summary>
	/// Starts at a random point inside the source tile and rises at up to 6 pixels per update, with
	/// no decay and no bounce.
	/// </summary>
	public void lilaUp(Entity player) {
		Entity e = new Entity();

		e.x = player.x*64 + player.ox + (float)(r.NextDouble() * 64f);
		e.y = player.y*64 + player.oy + (float)(r.NextDouble() * 64f);

		e.xv = 0;
		e.yv = -6 + (float)(6*r.NextDouble());
		e.tiley = 7;
		e.tilex = 4;
		e.frameMax = 1;
		e.addBehaviour(new VeclocityBehaviour(false));
		int size = 10 + r.Next(10);
		e.addRenderer(new SmallSpriteRenderer(size, size));
		e.addBehaviour(new TimeOutBehvaiour(50));
		toBeAddedToInert.Add(e);
	}
	
	public void glob(Entity player) {
		Entity e = new Entity();
		
		e.x = player.x*64 + player.ox + 32;
		e.y = player.y*64 + player.oy + 32;

		e.xv = (float)(r.NextDouble() * 12.0f - r.NextDouble() * 12.0f);
		e.yv = (float)(r.NextDouble() * 12.0f - r.NextDouble() * 12.0f);
		e.zv = -(float)(12*r.NextDouble());
		e.tiley = 6;
		e.tilex = 5;
		e.frameMax = 1;
		e.addBehaviour(new BounceBehaviour());
		int size = 20 + r.Next(30);
		e.addRenderer(new SmallSpriteRenderer(size, size));
		e.addBehaviour(new TimeOutBehvaiour(50));
		toBeAddedToInert.Add(e);
	}
	
	public void eyeball(Entity player) {
		Entity e = new Entity();
		
		e.x = player.x*64 + player.ox + 32;
		e.y = player.y*64 + player.oy + 32;

		e.xv = (float)(r.NextDouble() * 3.0f - r.NextDouble() * 3.0f);
		e.yv = 0;
		e.zv = -(float)(12*r.NextDouble());
		e.tiley = 7;
		e.tilex = 5;
		e.frameMax = 1;
		e.addBehaviour(new BounceBehaviour());
		int size = 64;
		SmallSpriteRenderer renderer = new SmallSpriteRenderer(size, size);
		renderer.shrink = false;
		e.addRenderer(renderer);
		e.addBehaviour(new TimeOutBehvaiour(80));
		toBeAddedToInert.Add(e);
	}
	
	/// <summary>
	/// Uses the source position unchanged, so the source must already be in pixel coordinates like
	/// the entities spawned here.
	/// </summary>
	public void sparkle(Entity player) {
		Entity e = new Entity();
		
		e.x = player.x;
		e.y = player.y;

		e.xv = (float)(r.NextDouble() * 3.0f - r.NextDouble() * 3.0f);
		e.yv = (float)(r.NextDouble() * 3.0f - r.NextDouble() * 3.0f);
		e.zv = 0;
		e.tiley = 2;
		e.tilex = 3;
		e.frameMax = 1;
		e.addBehaviour(new BounceBehaviour());
		int size = 5 + r.Next(20);
		e.addRenderer(new SmallSpriteRenderer(size, size));
		e.addBehaviour(new TimeOutBehvaiour(50));
		toBeAddedToInert.Add(e);
	}
	
	/// <summary>
	/// Fires 12 pixels per update along the shooter's facing: dir 0 is +y, 1 is -y, 2 is horizontal
	/// with flipx meaning +x. Each call uses a shot, so callers check shots first.
	/// </summary>
	public void whizzy(Entity player) {
		AppMain.play_spit();
			
		Entity e = new Entity();

		e.x = player.x*64 + player.ox + 32;
		e.y = player.y*64 + player.oy + 32;

		switch( player.dir ) {
			case 0 : e.yv = 12; break;
			case 1 : e.yv = -12; break;
			case 2 :	
				if( player.flipx ) e.xv = 12; else e.xv = -12;	
				break;
		}
		
		e.zv = 0;
		e.tiley = 2;
		e.tilex = 3;
		e.frameMax = 1;
		e.addBehaviour(new BounceBehaviour());
		SmallSpriteRenderer r = new SmallSpriteRenderer(35,35);
		r.shrink = false;
		e.addRenderer(r);
		e.addBehaviour(new SparkleBehaviour());
		e.addBehaviour(new KillJellyBehaviour());
		e.addBehaviour(new TimeOutBehvaiour(250));
		toBeAddedToInert.Add(e);
		shots--;
	}
		
	/// <summary>
	/// Diagonal shot: dir 0 goes +y -x, 1 goes -y +x, and 2 goes horizontally by flipx and also -y.
	/// </summary>
	public void whizzyDiag(Entity player) {		
		AppMain.play_spit();
		
		Entity e = new Entity();
		
		e.x = player.x*64 + player.ox + 32;
		e.y = player.y*64 + player.oy + 32;
		
		switch( player.dir ) {
			case 0 : e.yv = 12; e.xv = -12; break;
			case 1 : e.yv = -12; e.xv = 12; break;
			case 2 :	
				if( player.flipx ) e.xv = 12; else e.xv = -12;	
				e.yv = -12;
				break;
		}
		
		e.zv = 0;
		e.tiley = 2;
		e.tilex = 3;
		e.frameMax = 1;
		e.addBehaviour(new BounceBehaviour());
		SmallSpriteRenderer r = new SmallSpriteRenderer(35, 35);
		r.shrink = false;
		e.addRenderer(r);
		e.addBehaviour(new SparkleBehaviour());
		e.addBehaviour(new KillJellyBehaviour());
		e.addBehaviour(new TimeOutBehvaiour(250));
		toBeAddedToInert.Add(e);
		shots--;
	}
	
	/// <summary>
	/// Spawns two particles: a small one into inert and a larger one of 30 to 39 pixels into guys.
	/// </summary>
	public void eat(Entity player) {
		
		Entity e = new Entity();

		e.x = player.x*64 + player.ox + 32;
		e.y = player.y*64 + player.oy + 32;

		e.xv = (float)(r.NextDouble() * 12.0f - r.NextDouble() * 12.0f);
		e.yv = (float)(r.NextDouble() * 12.0f - r.NextDouble() * 12.0f);
		e.zv = -(float)(12*r.NextDouble());
		e.tiley = 1;
		e.tilex = 2 + r.Next(1);
		e.frameMax = 2;
		e.addBehaviour(new BounceBehaviour());
		// r.Next(2) yields 0 or 1, so the size is 8 or 9.
		int size = 8 + r.Next(2);
		e.addRenderer(new SmallSpriteRenderer(size, size));
		e.addBehaviour(new TimeOutBehvaiour(100));
		toBeAddedToInert.Add(e);
		
		Entity p = new Entity();

		p.x = player.x*64 + player.ox + 32;
		p.y = player.y*64 + player.oy + 32;

		p.zv = -(float)(12*r.NextDouble());
		p.xv = (float)(r.NextDouble() * 12.0f - r.NextDouble() * 12.0f);
		p.yv = (float)(r.NextDouble() * 12.0f - r.NextDouble() * 12.0f);
		p.tiley = 1;
		p.tilex = 2 + r.Next(1);
		p.frameMax = 2;
		p.addBehaviour(new BounceBehaviour());
		size = 30 + r.Next(10);
		p.addRenderer(new SmallSpriteRenderer(size, size));
		p.addBehaviour(new TimeOutBehvaiour(100));
		toBeAddedToGuys.Add(p);
	}

}

}
