/*
 * Slides a pushed block toward its target tile (tx, ty) eight pixels per call, finishing the
 * horizontal move before the vertical one. Once it rests on coals it fills the hole and queues
 * itself for removal.
 */
using System.Collections.Generic;

namespace EntityEngine
{
	public class BlockBehaviour : Behaviour
	{
		public void Perform(Entity e, World w, List<Behaviour> lbr, List<Entity> ler)
		{
			// With 64-pixel tiles, 8 steps cross one tile; moving left from ox 0 gives -8, wrapped
			// to 56 with x decremented.
			float sx = 8;
			
			if (e.tx > e.x)
			{
				e.ox += sx;
				if (e.ox > 63)
				{
					e.ox = 0;
					e.x++;
				}
				e.flipx = true;
			}
			else if (e.tx < e.x || e.ox != 0)
			{
				e.ox -= sx;
				if (e.ox < 0)
				{
					e.ox = 64+e.ox;
					e.x--;
				}
				e.flipx = false;
			}
			else if (e.ty > e.y)
			{
				e.oy += sx;
				if (e.oy > 63)
				{
					e.oy = 0;
					e.y++;
				}
				e.flipx = false;
			}
			else if (e.ty < e.y || e.oy != 0)
			{
				e.oy -= sx;
				if (e.oy < 0)
				{
					e.oy = 64+e.oy;
					e.y--;
				}
				e.flipx = false;
			}
	
			// Only checked once fully aligned, so coals under a passing block stay untouched.
			if (e.x == e.tx && e.y == e.ty && e.ox == 0 && e.oy == 0)
			{
				if (w.level.getTileId((int)e.x, (int)e.y, 1) == SuperBrainEat3.C.COALS)
				{
					w.level.setTileId((int)e.x, (int)e.y, 1, SuperBrainEat3.C.FILLED_HOLE);
					ler.Add (e);
				}
			}
		}
	}
}
