using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.ParasolidFoundation
{
  // The modeler's face group, not the document's OblaLio.IFaceGroup (124), which the enclosing namespace would find first.
  using IFaceGroup = OblaLio.Modeler.IFaceGroup;

  /// <summary>
  /// Holds a set of faces and the edges that bound them. Both collections are stored as given, not
  /// copied.
  /// </summary>
  public class FaceGroup:IFaceGroup
  {
    private ICollection<IFace> faces;
    private ICollection<IEdge> boundaryEdges;

    public FaceGroup(ICollection<IFace> faces, ICollection<IEdge> boundaryEdges)
    {
      this.faces = faces;
      this.boundaryEdges = boundaryEdges;
    }

    #region IFaceGroup Members
    ICollection<IFace> IFaceGroup.Faces
    {
      get { return faces; }
    }

    ICollection<IEdge> IFaceGroup.BoundaryEdges
    {
      get { return boundaryEdges; }
    }
    #endregion
  }
}
