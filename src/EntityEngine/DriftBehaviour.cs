/*
 * Jiggles an entity by up to one unit per axis and adds a sway of up to five units, driven by its
 * foffset phase and the world's floater.
 */
using System;
using System.Collections.Generic;

namespace EntityEngine
{
	
	/* DriftBehviour */
	public class DriftBehaviour : Behaviour
	{
		private static Random r=new Random();
		
		public DriftBehaviour ()
		{
		}
		
		public void Perform(Entity e, World w, List<Behaviour> lbr, List<Entity> ler)
		{
			/* drift */
			e.x+=r.Next(3)-1;
			e.y+=r.Next(3 )-1;
			        
			e.x+=(int)(Math.Sin(e.foffset + w.floater / 5f) * 5);
			e.y+=(int)(Math.Cos(e.foffset + w.floater / 5f) * 5);
			
		}
	}
}
