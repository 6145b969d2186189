/*
 * Contract for drawing one entity against the world state.
 */
namespace EntityEngine
{
	public interface Renderer
	{
		void draw(Entity e, World w);
	}
}
