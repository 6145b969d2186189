/*
 * A string-keyed dictionary of arbitrary values, holding map object and tile properties.
 */
using System.Collections.Generic;

namespace TiledMax
{
  public class Properties : Dictionary<string, object>
  {
    public Properties ()
    {
    }
  }
}
