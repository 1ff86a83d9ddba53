/*
 * Bundles a mesh size, side length, numeric density type and a list of density points; the list is
 * stored by reference, so later changes to it show through Densities.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
  public class LatticeDensityData
  {   
        
    public double MeshSize;     
    public double SideLength;
    public uint DensityType;
    public IList<DensityPoint> Densities;

    public LatticeDensityData(double meshSize, double sideLength, uint densityType, IList<DensityPoint> entityList)
    {
      MeshSize = meshSize;      
      SideLength = sideLength;
      DensityType = densityType;
      Densities = entityList;
    }                
  }
}
