/*
 * Emits sparkle particles around the entity on every call, indefinitely.
 */
using System.Collections.Generic;

namespace EntityEngine
{
	public class SparkleBehaviour : Behaviour
	{
		public SparkleBehaviour ()
		{
		}
		
		public void Perform(Entity e, World w, List<Behaviour> lbr, List<Entity> ler)
		{
			w.sparkle (e);
		}
	}
}
