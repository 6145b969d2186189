/*
 * Runs a 100-frame death sequence of sound and particles, then respawns the entity at its start
 * with 90 frames of invincibility.
 */
using System.Collections.Generic;

namespace EntityEngine
{
	public class DyingBehaviour : Behaviour
	{
		/// <summary>
		/// Mode values: Jelly gives globs, any other mode gives blood.
		/// </summary>
		public static int Jelly = 0;
		public static int Monster = 1;		
		
		private int mode;
		
		private int death = 100;

		public DyingBehaviour (int mode)
		{
			this.mode = mode;
		}

		public void Perform (Entity e, World w, List<Behaviour> lbr, List<Entity> ler)
		{
			// The first call leaves 99, so the sequence ends on the hundredth call.
			if (--death == 0)
			{
				if (e == w.player)
				{
					w.lives--;
					// With no lives left the player is not reset and stays immobile; only this
					// behaviour is dropped.
					if (w.lives == 0)
					{
						lbr.Add (this);
						return;
					}
				}
				
				e.x = e.start_x;
				e.y = e.start_y;
				e.tx = e.start_x;
				e.ty = e.start_y;
				e.ox = 0;
				e.oy = 0;
				e.immobile = false;
				e.invincible = 90;
				lbr.Add (this);
			}
			else
			{
				// Values 99 down to 91: the sound is requested on nine frames.
				if (death > 90)
				{
					SuperBrainEat3.AppMain.play_die ();
				}
				
				if (mode == Jelly)
				{
					if (death == 94) w.eyeball(e);
					
					// Values 99 to 95: five frames of burst particles, then eyeballs at 94.
					if (death > 94)
					{
						w.glob(e);w.glob(e);w.glob(e);
						w.glob(e);w.glob(e);w.glob(e);w.glob(e);
					}
				}
				else
				{
					if (death == 94)
					{
						w.eyeball(e);w.eyeball(e);
					}
				
					if (death > 94)
					{
						w.blood(e);w.blood(e);w.blood(e);w.blood(e);
						w.blood(e);w.blood(e);
						w.eat(e);w.eat(e);w.eat(e);w.eat(e);
						w.eat(e);w.eat(e);
					}
				}				
			}
		}
	}
}
