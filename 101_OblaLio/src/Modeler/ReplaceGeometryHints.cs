using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Hints for replacing face geometry: the face geometries that are moved by a transform.
    /// </summary>
    public class ReplaceGeometryHints
    {
        public ReplaceGeometryHints(IDictionary<IFaceGeometry, Matrix> moveFacesList)
        {
            MoveFacesList = moveFacesList;
        }

        public IDictionary<IFaceGeometry, Matrix> MoveFacesList { get; }
    }
}
