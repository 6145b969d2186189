/*
 * A named, positioned and sized group that holds MapObject items as an ordered collection.
 */
using System.Collections.ObjectModel;

namespace TiledMax
{
  public class ObjectGroup : Collection<MapObject>
  {
    public string Name;
    public int X;
    public int Y;
    public int Width;
    public int Height;

    public ObjectGroup()
    {
    }

  }
}
