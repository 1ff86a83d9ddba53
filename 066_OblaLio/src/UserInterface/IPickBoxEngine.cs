using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Box selection over a scene graph: the view it selects in (Graphics), whether touching the box is enough
    /// (Partial) or an item must lie inside it, and the tests of curves and of mesh vertices, each in the
    /// transform given.
    /// </summary>
    public interface IPickBoxEngine
    {
        IGraphics Graphics { get; }

        bool Partial { get; }

        bool TrySelectCurves(IEnumerable<ITrimmedCurve> trimmedCurves, Matrix trans);

        bool TrySelectMesh(IList<Point3D> vertices, Matrix trans);
    }
}
