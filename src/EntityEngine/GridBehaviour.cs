/*
 * Moves an entity tile by tile on the level grid, either from the world's direction inputs or,
 * when autonomous, by wandering the corridors. Perform handles invincibility and deadly tiles,
 * then slides the pixel offset toward the target tile tx,ty. Only when the entity sits exactly on
 * its target does Perform pick a new target. isSolid decides what blocks movement and lets the
 * player push obstructing entities, and munch applies the tile the player has arrived on. The
 * wander direction persists in going between calls.
 */
using System;
using System.Collections.Generic;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.Core;
using SuperBrainEat3;

namespace EntityEngine {
public class GridBehaviour : Behaviour {
	
	bool autonomous = false;
	/// <summary>
	/// Direction codes used by badGo and choose: 0 is y-1, 1 is x+1, 2 is y+1, 3 is x-1.
	/// </summary>
	int going = 0;
	
	public GridBehaviour(bool auto) {
		autonomous = auto;
	}

	public GridBehaviour() {		
	}
	
	bool isSolid(float x, float y, World w) {
		return isSolid(x, y, w, true);
	}

	/// <summary>
	/// For the player, an obstructing entity on the target cell is pushed to the cell mirrored from
	/// the player, e.g. block at 5 and player at 4 gives 6. That check passes push false, so a
	/// block is never pushed into another block and pushes don't chain; a successful push reports
	/// the cell as free.
	/// </summary>
	bool isSolid(float x, float y, World w, bool push) {
		
		foreach(Entity e in w.guys ) {
			if( e.obstructs) {
				if( e.tx == x && e.ty == y ) {
					if( !autonomous ) { 
						float nx = e.x - (w.player.x - e.x);
						float ny = e.y - (w.player.y - e.y);
						if( push && ! isSolid( nx,ny, w, false)) {
							e.tx = nx;
							e.ty = ny;
							return false;
						}
					}
					return true;
				}
			}
		}

		// Coals are solid when pushing is allowed, so the player and wandering monsters, which use
		// push true, stop at them, while the push-target check lets a block onto them.
		if (w.level.getTileId((int)x,(int)y,1) == C.COALS) {
			return push;
		}
		
		// A lock stays solid to monsters and to a player without the key; a player holding the key
		// walks in, and munch then clears it.
		if (w.level.getTileId((int)x,(int)y,1) == C.LOCK && !( w.hasKey && !autonomous)) {
			return true;
		}
		
		// Any nonzero tile on layer 2 blocks movement.
		return w.level.getTileId((int)x,(int)y,2) != 0;
		
	}
	
	static bool isDeadly(float x, float y, World w) {
		return w.level.getTileId((int)x,(int)y,1) == C.TRAP2;
	}
	
	static bool isDeadlyForMonster(float x, float y, World w) {
		return w.level.getTileId((int)x,(int)y,1) == C.DANGER;
	}
		
	/// <summary>
	/// Called only for the player, on arrival at a tile; most pickups clear or replace their tile
	/// so they trigger once.
	/// </summary>
	static void munch(float x, float y, Entity e, World w) {
		int tileId =  w.level.getTileId((int)x,(int)y,1);
		if (tileId == C.BRAIN || tileId == C.HEART) {
			AppMain.play_die();
			w.level.setTileId((int)x,(int)y,1, 0);
			w.eat(e);
			w.eat(e);
			w.eat(e);
			w.eat(e);
			w.eat(e);	
			if (tileId == C.HEART)
				w.addScore(8);
			if (tileId == C.BRAIN)	
				w.addScore(50);
		}
		if (tileId == C.BRAIN) {	
			w.blood(e);
			w.blood(e);
			w.blood(e);
			w.blood(e);
			w.blood(e);
			w.blood(e);
			w.blood(e);
			w.blood(e);
			w.blood(e);
			w.blood(e);
		}
		
		// This tile is replaced with id 40 rather than cleared, and adds one shot.
		if (tileId == C.GELB) {
			AppMain.play_tick();
			w.level.setTileId((int)x,(int)y,1, 40);
			w.shots++;
			w.gelb(e);
			w.gelb(e);
			w.gelb(e);
			w.gelb(e);
			w.gelb(e);
			w.gelb(e);
		}
		if (tileId == C.LILA) {
			AppMain.play_tick();
			w.level.setTileId((int)x,(int)y,1, 120);
			// Perform counts this down by one per call.
			e.invincible = 300;
			w.lila(e);
			w.lila(e);
			w.lila(e);
			w.lila(e);
			w.lila(e);
			w.lila(e);
			w.lila(e);
		}
		if (tileId == C.KEY) {
			AppMain.play_tick();
			w.hasKey = true;
			w.level.setTileId((int)x,(int)y,1,0);
			for( int i = 0; i < 10; i ++ ) {
				w.gold(e);
			}
		}
		if (tileId == C.LOCK) {
			AppMain.play_tick();
			w.level.setTileId((int)x,(int)y,1,0);
			for( int i = 0; i < 20; i ++ ) {
				w.gold(e);
			}
		}
		if (tileId == C.BUTTON) {
			AppMain.play_tick();
			w.level.setTileId((int)x,(int)y,1,C.BUTTON_D);
			w.resetBlocks();
		}
		// Each jump pad scans up to 20 tiles in its direction for a destination tile and moves
		// both position and target there, so the entity jumps instead of sliding; if none is
		// found, nothing happens.
		if (tileId == C.JUMP_PAD_UP) {
			for( int i = 0; i < 20; i++ ) {
				if( w.level.getTileId((int)x, (int)y - i,1) == C.JUMP_DEST) {
					e.y = e.y - i;
					e.ty = e.y;
					for( int j = 0; j < 30; j ++ ) {
						w.lilaUp(e);
					}
					AppMain.teleport.Play();
					return;
				}
			}
		}
		if (tileId == C.JUMP_PAD_LEFT) {
			for( int i = 0; i < 20; i++ ) {
				if( w.level.getTileId((int)x - i, (int)y,1) == C.JUMP_DEST) {
					e.x = e.x - i;
					e.tx = e.x;
					for( int j = 0; j < 30; j ++ ) {
						w.lilaUp(e);
					}
					AppMain.teleport.Play();
					return;
				}
			}
		}
		if (tileId == C.JUMP_PAD_RIGHT) {
			for( int i = 0; i < 20; i++ ) {
				if( w.level.getTileId((int)x + i, (int)y,1) == C.JUMP_DEST) {
					e.x = e.x + i;
					e.tx = e.x;
					for( int j = 0; j < 30; j ++ ) {
						w.lilaUp(e);
					}
					AppMain.teleport.Play();
					return;
				}
			}
		}
		if (tileId == C.JUMP_PAD_DOWN) {
			for( int i = 0; i < 20; i++ ) {
				if( w.level.getTileId((int)x, (int)y + i,1) == C.JUMP_DEST) {
					e.y = e.y + i;
					e.ty = e.y;
					for( int j = 0; j < 30; j ++ ) {
						w.lilaUp(e);
					}
					AppMain.teleport.Play();
					return;
				}
			}
		}
	}

	static Random r = new Random();
	public void Perform(Entity e, World w,List<Behaviour> lbr, List<Entity> ler) {
		// Immobile entities do nothing; while invincible, deadly tiles are ignored.
		if( e.immobile ) return;
		if( e.invincible > 0 ) {
			e.invincible--;
		} else {
			if( isDeadly(e.x,e.y,w)) {
				e.immobile = true;
				// This tile kills both kinds, while the next check kills only autonomous entities.
				if( autonomous ) e.addBehaviourLater(new DyingBehaviour(DyingBehaviour.Jelly)); else e.addBehaviourLater(new DyingBehaviour(DyingBehaviour.Monster));
			} else if( isDeadlyForMonster(e.x,e.y,w)) {
					if( autonomous ) {
					e.immobile = true;
					e.addBehaviourLater(new DyingBehaviour(DyingBehaviour.Monster));
				}
			}
		}
		// The player moves 8 pixels per call, 8 calls per tile; autonomous entities move 4, 16
		// calls per tile. Horizontal movement takes priority over vertical.
		int step = 8;
		if( autonomous ) step/=2;
		if( e.tx > e.x ) {
			e.ox+=step;
			if( e.ox > 63 ) {
				e.ox = 0;
				e.x ++;
			}
			e.dir = 2;
			e.flipx = true;
		} else if( e.tx < e.x || e.ox !=0 ) {
			e.ox-=step;
			if( e.ox < 0 ) {
				e.ox = 64 + e.ox;
				e.x --;
			}
			e.dir = 2;
			e.flipx = false;
		}  else if( e.ty > e.y ) {
			e.oy+=step;
			if( e.oy > 63 ) {
				e.oy = 0;
				e.y ++;
			}
			e.dir = 0;
			e.flipx = false;
		} else if( e.ty < e.y || e.oy !=0 ) {
			e.oy-=step;
			if( e.oy < 0 ) {
				e.oy = 64 + e.oy;
				e.y --;
			}
			e.dir = 1;
			e.flipx = false;
		}
		// Shooting needs shots left; fire shares the Cross press with jump.
		if( !autonomous && w.shots > 0 && w.fire )w.whizzy(e);
		if( !autonomous && w.shots > 0 && w.fire2 )w.whizzyDiag(e);
		// New targets are chosen only when exactly on the target tile with zero offsets.
		if( e.x == e.tx && e.y == e.ty && e.ox == 0 && e.oy == 0 ) { 
			if( autonomous ) {
				// Counts open neighbours; more than two means a junction, where a random direction
				// is taken that excludes the reverse of going.
				int num = ( 
					( isSolid(e.x - 1, e.y,w)?0:1 )+
					( isSolid(e.x+1, e.y,w)?0:1 )+
					( isSolid(e.x, e.y-1,w)?0:1 )+
				  	( isSolid(e.x, e.y+1,w)?0:1 ));
				  
				if(num>2) {
					switch(going) {
					case 0: choose(2,e,w);break;
					case 1: choose(3,e,w);break;
					case 2: choose(0,e,w);break;
					case 3: choose(1,e,w);break;
					}
				}						  		
				// Steps forward if possible; if blocked, only going is re-chosen and the entity
				// moves on the next call.
				switch(going) {
				case 0: if( isSolid(e.x, e.y-1,w)) choose(2,e,w); else e.ty--; break;
				case 1: if( isSolid(e.x+1, e.y,w)) choose(3,e,w); else e.tx++; break;
				case 2: if( isSolid(e.x, e.y+1, w)) choose(0,e,w); else e.ty++; break;
				case 3: if( isSolid(e.x-1, e.y, w)) choose(1,e,w); else e.tx--; break;
				}
			} else {				
				// The tile effect is applied before reading input; input priority is left, right,
				// up, down.
				munch(e.x, e.y, e, w);
				
				if( w.left && !isSolid(e.x-1, e.y, w) ) {
					e.tx--;
				} else if( w.right && !isSolid(e.x+1, e.y, w) ) {
					e.tx++;
				} else if( w.up && !isSolid(e.x, e.y-1, w) ) {
					e.ty--;
				} else if( w.down && !isSolid(e.x, e.y+1, w) ) {
					e.ty++;
				}
			}
		}
 	}

	public bool badGo(int going, Entity e, World w) {
		switch(going) {
		case 0: return isSolid(e.x, e.y-1,w);
		case 1: return isSolid(e.x+1, e.y,w);
		case 2: return isSolid(e.x, e.y+1, w);
		case 3: return isSolid(e.x-1, e.y, w);
		default: return true;
		}	
	}
	
	/// <summary>
	/// Starts at a random direction and rotates 0→1→2→3, skipping noway and blocked ones; after six
	/// rotations it gives up, leaving going on the last one tried.
	/// </summary>
	public void choose(int noway, Entity e, World w) {
		going = r.Next(0,4);
		int retries = 0;
		while( going == noway || badGo(going,e,w)) {
			going = ( going + 1 ) %4;
			if(retries++ > 4 ) {
				return;
			}
		}
	}
}
}
