/*
 * Pairs a name with a list of topology entities and an optional uint tag; the two-argument
 * constructor leaves Tag null, the three-argument one stores the given tag.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
  public class NamedSelectionData
  {   
        
    public string Name;     
    public IList<ITopology> EntityList;
    public uint? Tag;

    public NamedSelectionData(string name, IList<ITopology> entityList)
    {
      Name = name;      
      EntityList = entityList;  
      Tag = null;
    }
    public NamedSelectionData(string name, IList<ITopology> entityList, uint? tag)
    {
      Name = name;
      EntityList = entityList;
      Tag = tag;
    }   
  }
}
