/*
 * Draws an entity as one 64-pixel animated tile each call and makes it blink while invincible.
 * When the entity is off screen, it also adds a marker tile held at the screen edge. Screen
 * positions are the tile coordinate times 64, plus the pixel offset, minus the world scroll.
 */
using System;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace EntityEngine {
public class AnimatedLongSpriteRenderer : Renderer {
	int count = 0;
	
	public AnimatedLongSpriteRenderer ()
	{
	}

	public void draw(Entity e, World w) {
		
		// While invincible, the shared count runs 1, 2→0, 1, 2→0, so every second call returns
		// before drawing and the sprite blinks; when not invincible, the short-circuit leaves
		// count untouched.
		if( e.invincible > 0 && ++count > 1 ) {
			if( count == 2 ) count = 0;
			return;
		}
		
		// Each animation frame lasts five draw calls, e.g. frame 12 selects column tilex + 2.
		int tilex = e.tilex + e.frame / 5;
		int tiley = e.tiley;
		
		if( e.immobile ) {
			tilex = 6;
			tiley = 7;
		}
		
		int x_screen = (int)(e.x*64 + e.ox - w.xoffset);
		int y_screen = (int)(e.y*64 + e.oy - w.yoffset);

		RawSpriteTile tile = new RawSpriteTile(new TRS(new Bounds2(new Vector2(x_screen,320 - y_screen), new Vector2(x_screen + 64, 384 - y_screen))) ,
			new Vector2i(tilex, 15 - tiley),
			false,
			false);
		if( e.flipx ) tile.FlipU = true;
		w.spriteList.Sprites.Add(tile);

		e.frame ++;
		if( e.frame == e.frameMax*5 ) e.frame = 0;	
		
		// Moves the marker's centre onto the screen, e.g. x_screen -200 becomes -168, is clamped
		// to 0 and ends at -32, so half the marker stays visible.
		if( x_screen < 0 || x_screen > 640 || y_screen < 0 || y_screen > 384 ) {
			x_screen += 32;
			y_screen += 32;
			x_screen = Math.Min(640, x_screen);
			x_screen = Math.Max(0, x_screen);
			y_screen = Math.Min(384, y_screen);
			y_screen = Math.Max(0, y_screen);
			x_screen -= 32;
			y_screen -= 32;
			tile = new RawSpriteTile(new TRS(new Bounds2(new Vector2(x_screen,320 - y_screen), new Vector2(x_screen + 64, 384 - y_screen))) ,
				new Vector2i(5, 9),
				false,
				false);
			w.spriteList.Sprites.Add(tile);
			
		}

	}
}
}
