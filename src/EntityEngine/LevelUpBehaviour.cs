/*
 * Freezes the entity for 100 calls with a teleport effect, then flags the level complete.
 */
using System.Collections.Generic;

namespace EntityEngine
{
	public class LevelUpBehaviour : Behaviour
	{
		private int wait = 100;
		
		public LevelUpBehaviour ()
		{
		}
		
		public void Perform (Entity e, World w, List<Behaviour> lbr, List<Entity> ler)
		{
			// Reapplied every call so nothing can free the entity mid-sequence.
			e.immobile = true;
			
			if (--wait == 0)
			{
				w.levelComplete = true;
			}
			else
			{
				// Values 99 to 91: nine frames of particles; the remaining calls only wait.
				if (wait > 90)
				{
					if (wait == 99) SuperBrainEat3.AppMain.play_teleport();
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
}
