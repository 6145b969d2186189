/*
 * Counts down each step and queues the entity for removal when the counter hits zero. It sets
 * flash once less than a quarter of the start remains.
 */
using System.Collections.Generic;

namespace EntityEngine
{
	public class TimeOutBehvaiour : Behaviour
	{
		private int timeout=0;
		
		private int flashFrom=0;
		
		public TimeOutBehvaiour (int to)
		{
			this.timeout=to;
			this.flashFrom=to/4;
		}
		
		public void Perform(Entity e, World w, List<Behaviour> lbr, List<Entity> ler)
		{
			if (timeout--==0)
			{
				ler.Add(e);
			}
			
			if (timeout < flashFrom)
			{
				e.flash=true;
			}
		}
	}
	
}
