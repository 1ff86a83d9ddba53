using System.Collections.Generic;
using System.Drawing;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// The handler that VisualDebug forwards its calls to: adds points, curves and meshes to the
    /// custom debug scene, clears and shows it.
    /// </summary>
    public interface IVisualDebug
    {
        void Clear();

        void AddLine(Point3D p0, Point3D p1, Color color);

        void AddLine(Point3D p0, Point3D p1, Color color, float width);

        void AddPolyline(IList<Point3D> poly, Color color);

        void AddPolyline(IList<Point3D> poly, Color color, float width);

        void AddCurve(ITrimmedCurve curve, Color color);

        void AddCurve(ITrimmedCurve curve, Color color, float width);

        /// <summary>
        /// With a radius above zero the point is shown bigger, with the direction as a vector.
        /// </summary>
        void AddPoint(Point3D point, double radius, Direction dir, Color color);

        void AddPoints(Vector4f[] points, double radius, Color color);

        void AddFacets(Vector3f[] vertices, Vector3f[] normals, int[] indices, Color facetColor, Color edgeColor);

        void AddFacets(object connectedMesh, Color facetColor, Color edgeColor);

        void Show();
    }
}
