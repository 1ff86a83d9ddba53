/*
 * Face that lists its vertices and has a settable hole flag.
 */
namespace OblaLio.Modeler
{
  using System.Collections.Generic;

  using OblaLio.Geometry;

  public interface ISubDivFace : IFace
  {

    ICollection<IVertex> Vertices { get; }
    
    bool IsHole { get; set; }
	}
}
