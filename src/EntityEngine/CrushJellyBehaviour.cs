/*
 * Kills every non-player, non-obstructing guy whose box overlaps this entity's box, adding 350
 * points each. Guys that are invincible or already immobile are skipped.
 */
using System.Collections.Generic;

namespace EntityEngine
{
	public class CrushJellyBehaviour : Behaviour
	{
		/// <summary>
		/// Positions are tile*64 plus offset; boxes count as 60 wide, so they overlap unless
		/// separated on one axis.
		/// </summary>
		public bool inter(Entity e, Entity e2)
		{
			int w1 = 60;
			int w2 = 60;
			float x1 = e.x * 64 + e.ox;
			float y1 = e.y * 64 + e.oy;
			float x2 = e2.x * 64 + e2.ox;
			float y2 = e2.y * 64 + e2.oy;
			
			return !(x1 > x2 + w1 
				|| x1 + w1 < x2 
				|| y1 > y2 + w2 
				|| y1 + w2 < y2);
		}
	
		public void Perform(Entity e, World w, List<Behaviour> lbr, List<Entity> ler)
		{
			
			foreach (Entity e2 in w.guys)
			{
				if (e2 == w.player || e2.obstructs)
				{
					continue;
				}
			
				if (e2.invincible == 0 && !e2.immobile
					&& inter(e2, e))
				{				
					e2.immobile = true;
					e2.addBehaviour(new DyingBehaviour(DyingBehaviour.Jelly));
					w.addScore(350);
				}
			}
		}
	}
}
