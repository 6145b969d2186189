/*
 * Each update, tests whether this entity overlaps the player. It then kills the player or, if the
 * player is invincible, dies itself for 350 points.
 */
using System;
using System.Collections.Generic;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.Core;

namespace EntityEngine {
public class KillPlayerBehaviour : Behaviour {

	public KillPlayerBehaviour() {
	}
	
	public void Perform(Entity e, World w,List<Behaviour> lbr, List<Entity> ler) {
		// Does nothing outside active play.
		if( e.invincible > 0 || e.immobile || w.compeltedGame || w.gameOver || w.menu ) return;
		if( !w.player.immobile ) {
			// Overlap means pixel positions within 32 on both axes, e.g. player 3,0 gives 192,
			// entity 2,40 gives 168; a difference of 24 is a hit.
			if( Math.Abs(w.player.x*64 + w.player.ox - (e.x*64 + e.ox)) < 32 ) {
				if( Math.Abs(w.player.y*64 + w.player.oy - (e.y*64 + e.oy)) < 32 ) {
					if( w.player.invincible == 0 ) {					
						w.player.immobile = true;
						w.player.addBehaviour(new DyingBehaviour(DyingBehaviour.Monster));
					} else {
						w.addScore(350);
						
						e.immobile = true;
						e.addBehaviourLater(new DyingBehaviour(DyingBehaviour.Jelly));

					}
				}
			}
		}
	}
}
}
