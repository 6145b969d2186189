using System;
using System.Globalization;
using System.Xml;

namespace TiledMax
{

	public static class Xml
	{
		/// <summary>
		/// Returns the attribute text, or default_value when the node has no attributes or lacks
		/// this one.
		/// </summary>
		public static string ReadTag (this XmlNode node, string tag_name, string default_value="")
		{
			if (node.Attributes != null)
				return node.Attributes[tag_name] != null ? node.Attributes[tag_name].Value : default_value;
			return default_value;
		}
		
		/// <summary>
		/// A present but non-numeric value makes Int32.Parse throw instead of using the default.
		/// </summary>
		public static int ReadInt (this XmlNode node, string tag_name, int default_value=0)
		{
			if (node.Attributes != null)
				return node.Attributes[tag_name] != null ? Int32.Parse (node.Attributes[tag_name].Value) : default_value;
			return default_value;
		}
		
		/// <summary>
		/// Default is 1.0, unlike ReadInt's 0. The value is read with a '.' decimal point, as Tiled
		/// writes it, whatever the machine's locale.
		/// </summary>
		public static double ReadDouble (this XmlNode node, string tag_name, double default_value=1.0)
		{
			if (node.Attributes != null)
				return node.Attributes[tag_name] != null ? Double.Parse (node.Attributes[tag_name].Value, CultureInfo.InvariantCulture) : default_value;
			return default_value;
		}
		

	}
}
