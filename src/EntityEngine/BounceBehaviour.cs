/*
 * Moves an entity by its velocity each step. It reverses x or y velocity when the next tile in
 * layer 2 is non-zero, and runs a hop on z that falls and rebounds at zero.
 */
using System.Collections.Generic;

namespace EntityEngine
{
	/* BounceBehaviour */
	
	public class BounceBehaviour : Behaviour
	{
		private bool decay=true;
		private bool onGround=true;
		
		public BounceBehaviour (bool decay)
		{
			this.decay=decay;
		}
		
		public BounceBehaviour ()
		{
			decay=true;
		}
		
		private bool isSolid(float x, float y, World w)
		{
			// Pixel coordinates are divided by 64 to get tile indices, and any non-zero tile id on
			// layer 2 counts as solid.
			return (w.level.getTileId((int)x/64,(int)y/64,2) != 0);
		}
		
		public void Perform(Entity e, World w, List<Behaviour> lbr, List<Entity> ler)
		{
			float bounce=0.9f;
			if (isSolid (e.x,e.y+e.yv,w))
			{
				if (decay) e.yv *= bounce;
				e.yv *=-1;
			} else if (e.xv<0)
			{ 
				if (isSolid (e.x+e.xv,e.y,w))
				{
					if (decay) e.xv *= bounce;
					e.xv *=-1;
				}
			} else if (e.xv>0)
			{ 
				if (isSolid (e.x+e.xv,e.y,w))
				{
					if (decay) e.xv *= bounce;
					e.xv *=-1;
				}
			} else
			{
				if (isSolid (e.x,e.y+e.yv,w))
				{
					if (decay) e.yv *= bounce;
					e.yv *=-1;
				}
			}
			
			e.x+=e.xv;
			e.y+=e.yv;
			e.z+=e.zv;
			
			if (e.zv!=0)
			{
				onGround=false;
			}
			
			if (!onGround)
			{
				if (e.zv < 14)
				{
					// The 0.9 bounce factor also serves as gravity on zv. At z<=0, zv flips sign
					// and, with decay, keeps 80%.
					e.zv-=bounce;
					if (e.z<=0)
					{
						if (decay) e.zv*=0.8f;
						e.zv*=-1;
						e.z=0;
					}
				}
			}
		}
	}
}
