/*
 * Data holder for a named, typed map object with position, size, a Gid value and a property bag.
 * The constructor creates an empty Properties, so entries can be added at once.
 */
using System;

namespace TiledMax
{
	public class MapObject
	{
		private string _Name;
		private string _Type;
		private int    _X;
		private int    _Y;
		private int    _Width;
		private int    _Height;
		private int    _Gid;
		/// <summary>
		/// The setter replaces the whole bag and accepts null.
		/// </summary>
		private Properties _Properties;
		
		public string Name
		{
			get { return this._Name; }
			set { this._Name = value; }
		}
		
		public string Type
		{
			get { return this._Type; }
			set { this._Type = value; }
		}
		
		public int X
		{
			get { return this._X; }
			set { this._X = value; }
		}
		
		public int Y
		{
			get { return this._Y; }
			set { this._Y = value; }
		}
		
		public int Width
		{
			get { return this._Width; }
			set { this._Width = value; }
		}
		
		public int Height
		{
			get { return this._Height; }
			set { this._Height = value; }
		}
		
		public int Gid
		{
			get { return this._Gid; }
			set { this._Gid = value; }
		}

		public Properties Properties
		{
			get { return this._Properties; }
			set { this._Properties = value; }
		}

		public MapObject ()
		{
			this.Properties = new Properties ();
		}

	}
}
