/*
 * Treats this entity's x and y as a pixel point and kills the first eligible guy whose 64-pixel
 * tile box strictly contains it.
 */
using System.Collections.Generic;

namespace EntityEngine
{
	public class KillJellyBehaviour : Behaviour
	{
		public KillJellyBehaviour ()
		{
		}
	
		public void Perform(Entity e, World w, List<Behaviour> lbr, List<Entity> ler)
		{
			// remove this entity
			
			foreach (Entity e2 in w.guys)
			{
				if (e2 == w.player || e2.obstructs)
				{
					continue;
				}
				
				// Box edges are exclusive, so a point on a tile border hits nobody.
				if (e2.invincible == 0 && !e2.immobile && e2.x*64+e2.ox < e.x && e2.y*64+e2.oy < e.y
					&& e2.x*64+64+e2.ox > e.x && e2.y*64+64+e2.oy > e.y)
				{				
					e2.immobile = true;
					e2.addBehaviour(new DyingBehaviour(DyingBehaviour.Jelly));
					ler.Add (e);
					w.addScore(350);
				}
			}
		}
		
	}
}
