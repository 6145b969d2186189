/*
 * A tile that holds only a private property set, created empty.
 */
namespace TiledMax
{
  public class Tile
  {
    Properties Properties;

    public Tile()
    {
      this.Properties = new Properties();
    }
  }
}
