/*
 * Holds an entity's position, velocity, animation and flags, plus the behaviours and renderers
 * that act on it. updateAll runs every entity's behaviours. Entities queued for removal leave the
 * list only after that loop, because the list cannot change while it is being iterated. Behaviours
 * added with addBehaviourLater join after the current pass.
 */
using System;
using System.Collections.Generic;

namespace EntityEngine
{
	public class Entity
	{
		private static Random r = new Random ();
		
		public int tilex;
		public int tiley;
		public int frame;
		public int frameMax;
		
		public int ioffset;
		public float foffset;
		
		public int start_x;
		public int start_y;
		
		public float rot;
		public float xv;
		public float yv;
		public float zv;
		public float x;
		public float y;
		public float z;
		public float tx;
		public float ty;
		public float ox;
		public float oy;
		
		public int dir;
		
		public bool immobile=false;
		public int invincible=0;
		public bool obstructs=false;
		public bool flipx=false;
		public bool flash=false;
		
		private List<Behaviour> mind;
		private List<Behaviour> addToMind;
		private List<Renderer> eyes;
		
		public Entity ()
		{
			mind=new List<Behaviour>();
			addToMind=new List<Behaviour>();
			eyes= new List<Renderer>();
			
			// A random phase in [0, 2π) gives each entity its own offset for sine-based motion
			// such as drift.
			foffset=(float)(r.NextDouble()*Math.PI*2.0);
			
			// The starting frame is 0 to 3, which staggers animation between entities.
			frame=r.Next(4);
			
			this.tx=1.0f;
			this.ty=1.0f;
		}
		
		public void addBehaviour(Behaviour b)
		{
			mind.Add(b);	
		}
		
		public void addBehaviourLater(Behaviour b)
		{
			addToMind.Add(b);
		}
		
		public void addRenderer(Renderer r)
		{
			eyes.Add(r);
		}
		
		public static void updateAll(List<Entity> el, World w)
		{
			List<Entity> removeEntity=new List<Entity>();
			
			foreach (Entity e in el)
			{
				e.behave(w,removeEntity);
			}
			
			foreach(Entity e in removeEntity)
			{
				el.Remove(e);
			} 
		}
		
		public void behave(World w, List<Entity> removeEntity)
		{
			List<Behaviour> removeThem=new List<Behaviour>();
			// Behaviours list removals in removeThem instead of editing mind, since changing a
			// List inside foreach throws.
			foreach (Behaviour b in mind)
			{
				b.Perform (this, w, removeThem,removeEntity);
			}
			foreach (Behaviour b in removeThem)
			{
				mind.Remove(b);
			}
			
			mind.AddRange(addToMind);
			addToMind.Clear();
			
		}
		
		public static void drawAll(List<Entity> el ,World w)
		{
			foreach (Entity e in el)
			{
				e.draw(w);
			}
		}
		
		public void draw(World w)
		{
			foreach (Renderer r in eyes)
			{
				r.draw (this,w);
			}
		}
		
	}
}
