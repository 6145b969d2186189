/*
 * Draws an entity as a 64-pixel tile and picks the sheet column from its base tile, frame and
 * direction. Each drawn call advances the frame counter.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace EntityEngine
{
	public class AnimatedSpriteRenderer : Renderer
	{
		private int tick=0;
	
		public AnimatedSpriteRenderer ()
		{
		}
		
		public void draw (Entity e, World w)
		{
			// While the entity is invincible, every second call resets tick and skips drawing, so
			// the sprite blinks.
			if (e.invincible>0)
			{
				if (tick != 1)
				{
					tick++;
				} else
				{
					tick=0;
					return;
				}
			}
			
			if (e.immobile)
				return;
			
			
			int rxp = (int)((e.x*64) + e.ox - w.xoffset);
			int ryp = (int)((e.y*64) + e.oy - w.yoffset);
			
			// The column moves up by 4 every 5 frames; for example, tilex 0, frame 12 and dir 1
			// give 0+(12/5)*4+1 = 9.
			RawSpriteTile rst=new RawSpriteTile(new TRS(new Bounds2(new Vector2(rxp,320-ryp),new Vector2(rxp+64,384-ryp))),
			                            new Vector2i(e.tilex+(e.frame/5)*4+e.dir,15 - e.tiley),
			                            false,false);
			
			if (e.flipx==true)
				rst.FlipU=true;
						
			w.spriteList.Sprites.Add(rst);
			
			e.frame++;
			if (e.frame==e.frameMax*5)
				e.frame=0;
		}
		
		
	}
}
