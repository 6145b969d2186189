/*
 * Contract for a per-frame entity action that queues removals into the two lists passed in.
 */
using System.Collections.Generic;

namespace EntityEngine
{
	public interface Behaviour
	{
		void Perform(Entity e, World w, List<Behaviour> removeBehaviour, List<Entity> removeEntity);
	}
}
