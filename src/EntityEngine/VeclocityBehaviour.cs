/*
 * Adds velocity to position each update; with decay, pulls each component toward zero without
 * crossing it, twice as fast on x.
 */
using System.Collections.Generic;

namespace EntityEngine {
public class VeclocityBehaviour : Behaviour {
	/// <summary>
	/// E.g. xv 0.05 becomes 0.03, then 0.01, then is clamped to 0.
	/// </summary>
	float slowDown = 0.01f;
	bool decay = true;
		
	public VeclocityBehaviour(bool decay) {
		this.decay = decay;

	}
		
	public void Perform(Entity e, World w,List<Behaviour> lbr, List<Entity> ler) {
		e.x += e.xv; 
		e.y += e.yv; 
		if( decay ) {
			if( e.xv > 0)  {
				e.xv -= slowDown*2;
				if( e.xv < 0 ) e.xv = 0;
			} else if( e.xv < 0 ) {
				e.xv += slowDown*2;
				if( e.xv > 0 ) e.xv = 0;
			}

			if( e.yv > 0)  {				
				e.yv -= slowDown;
				if( e.yv < 0 ) e.yv = 0;
			} else if( e.yv < 0 ) {
				e.yv += slowDown;
				if( e.yv > 0 ) e.yv = 0;
			}
		}
	}

}
}
