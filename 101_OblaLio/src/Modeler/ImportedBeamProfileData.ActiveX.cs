/*
 * Carries one imported beam profile's id, name, type, numbers, related topology and loop points.
 * The constructor sets only the id and an empty topology list; name, type and LoopNodes stay null
 * and IsFullyDefined stays false.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
  public class ImportedBeamProfileData
  {   
        
    public int ProfileId;
    public string ProfileName;
    public string ProfileType;
    /// <summary>
    /// Always allocated with ten zero entries, before the constructor runs.
    /// </summary>
    public double[] ProfileData = new double[10];
    public IList<ITopology> AssociatedTopology;
    public IList<IList<Point3D>> LoopNodes;
    public bool IsFullyDefined;
    

    public ImportedBeamProfileData(int profileId)
    {
      ProfileId = profileId;
      AssociatedTopology = new List<ITopology>();      
      IsFullyDefined = false;
    }    
  }
}
