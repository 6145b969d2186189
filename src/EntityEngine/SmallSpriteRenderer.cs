/*
 * Draws an entity as a w-by-h tile centred on its position and lifted by z. It can shrink by one
 * pixel per call and blinks while the entity flashes.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace EntityEngine
{
	public class SmallSpriteRenderer: Renderer
	{
		private int count;
		
		private int w;
		private int h;
		
		public bool shrink=true;
		
		public SmallSpriteRenderer (int w, int h)
		{
			this.w=w;
			this.h=h;
		}
		
		public void draw (Entity e, World w)
		{
			// With shrink on, each side drops one pixel per call until it reaches zero; an 8-by-8
			// tile reaches 0 after 8 calls.
			if (shrink)
			{
				if (this.w>0)
					this.w--;
				if (h>0)
					h--;
			}
			
			// While flashing, count goes 1, 2 and back to 0, so every second call skips drawing.
			if (e.flash && ++count>1)
			{
				if (count==2)
					count=0;
			} else
			{
				
				int rxp = (int)e.x - this.w/2 - w.xoffset;
				int ryp = (int)e.y - h/2 - w.yoffset;
				
				ryp-= (int)e.z;
				
				RawSpriteTile rst=new RawSpriteTile(new TRS(new Bounds2(new Vector2(rxp,384-ryp-h),new Vector2(rxp+this.w,384-ryp))),
				                                    new Vector2i(e.tilex+(e.frame/5),15 - e.tiley),
				                                    false,false);
				
				if (e.flipx==true)
					rst.FlipU=true;
				
				e.frame++;
				if (e.frame==e.frameMax*5)
					e.frame=0;
				
				w.spriteList.Sprites.Add(rst);
				
			}
			
		}
	}
}
