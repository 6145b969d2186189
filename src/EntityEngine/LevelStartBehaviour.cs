/*
 * Holds the entity for a 20-call teleport-in effect, then frees it and drops itself.
 */
using System.Collections.Generic;

namespace EntityEngine
{
	public class LevelStartBehaviour : Behaviour
	{
		private int wait = 20;
	
		public LevelStartBehaviour ()
		{
		}

		public void Perform (Entity e, World w, List<Behaviour> lbr, List<Entity> ler)
		{
			if (--wait == 0)
			{
				e.immobile = false;
				lbr.Add (this);
			}
			else
			{
				// First call leaves 19, so the sound plays once; 19 frames emit 14 particles each.
				if (wait == 19) SuperBrainEat3.AppMain.play_teleport();
				w.lilaUp(e);
				w.lilaUp(e);
				w.lilaUp(e);
				w.lilaUp(e);
				
				w.lilaUp(e);
				w.lilaUp(e);
				w.lilaUp(e);
				w.lilaUp(e);
				
				w.lilaUp(e);
				w.lilaUp(e);
				w.lilaUp(e);
				w.lilaUp(e);
				
				w.lilaUp(e);
				w.lilaUp(e);
			}
		}
	}
}
