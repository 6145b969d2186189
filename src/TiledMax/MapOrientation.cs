/*
 * Grid layout of a map: orthogonal or isometric.
 */
using System.Xml.Serialization;

namespace TiledMax
{
	public enum MapOrientation
	{
		Orthogonal,
		Isometric,
	}
}
