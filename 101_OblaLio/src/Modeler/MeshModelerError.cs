/*
 * Records one mesh-modeling error as its type plus a list of locations, each a body paired with an
 * optional point.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Modeler
{
  public class MeshModelerError : IMeshModelerError
  {
    public MeshModelerErrorType Type { get; set; }
    public LazyList<Pair<IMeshBody, Point3D?>> Locations { get; set; }

    public MeshModelerError(MeshModelerErrorType errorType)
    {
      this.Type = errorType;
      this.Locations = new LazyList<Pair<IMeshBody, Point3D?>>();
    }

    /// <summary>
    /// Appends one pair; a null point is stored as given.
    /// </summary>
    public void AddLocation(IMeshBody body, Point3D? point)
    {
      this.Locations.Add( new Pair<IMeshBody, Point3D?>( body, point ) );
    }
  }
}
