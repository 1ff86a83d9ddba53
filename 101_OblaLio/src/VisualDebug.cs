using System.Collections.Generic;
using OblaLio.Geometry;
using System.Drawing;

namespace OblaLio
{
    /// <summary>
    /// This class is used in the debugger to show points, curves and surfaces in the graphics.
    /// The debugger calls the static methods to add the objects to the graphics.
    /// If you called SetVisualDebug() the debugger calls you back instead.
    /// </summary>
    public static class VisualDebug
    {
        /// <summary>
        /// Stays null until SetVisualDebug is called; every method below then does nothing.
        /// </summary>
        private static IVisualDebug visualDebug;

        /// <summary>
        /// call this function to ignore the OblaLio debugger and forward visual debug calls to your implementation of IVisualDebug
        /// use with caution this option is only for advanced users!
        /// </summary>
        /// <param name="handler"></param>
        public static void SetVisualDebug(IVisualDebug handler)
        {
            // Replaces any earlier handler; passing null turns all calls back into no-ops.
            visualDebug = handler;
        }

        /// <summary>
        /// Remove all custom objects from the current view
        /// </summary>
        public static void Clear()
        {
            // Each call reads the field once for the check and again for the call, so a handler
            // cleared from another thread between the two can give a null reference.
            if (visualDebug != null) visualDebug.Clear();
        }

        /// <summary>
        /// Add a 2 point line to the custom scene
        /// </summary>
        /// <param name="p0"></param>
        /// <param name="p1"></param>
        /// <param name="color"></param>
        public static void AddLine(Point3D p0, Point3D p1, Color color)
        {
            if (visualDebug != null) visualDebug.AddLine(p0, p1, color);
        }

        /// <summary>
        /// Add a polyline to the custom scene
        /// </summary>
        /// <param name="poly"></param>
        /// <param name="color"></param>
        public static void AddPolyline(Point3D[] poly, Color color)
        {
            if (visualDebug != null) visualDebug.AddPolyline(poly, color);
        }

        /// <summary>
        /// Add a polyline to the custom scene
        /// </summary>
        /// <param name="poly"></param>
        /// <param name="color"></param>
        public static void AddPolyline(IList<Point3D> poly, Color color)
        {
            if (visualDebug != null) visualDebug.AddPolyline(poly, color);
        }

        /// <summary>
        /// Add a curve the custom scene
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="color"></param>
        public static void AddCurve(ITrimmedCurve curve, Color color)
        {
            if (visualDebug != null) visualDebug.AddCurve(curve , color);
        }



        /// <summary>
        /// Add a 2 point line to the custom scene
        /// </summary>
        /// <param name="p0"></param>
        /// <param name="p1"></param>
        /// <param name="color"></param>
        /// <param name="width"></param>
        public static void AddLine(Point3D p0, Point3D p1, Color color, float width)
        {
            if (visualDebug != null) visualDebug.AddLine(p0, p1, color , width);
        }

        /// <summary>
        /// Add a polyline to the custom scene
        /// </summary>
        /// <param name="poly"></param>
        /// <param name="color"></param>
        /// <param name="width"></param>
        public static void AddPolyline(Point3D[] poly, Color color, float width)
        {
            if (visualDebug != null) visualDebug.AddPolyline(poly, color, width);
        }

        /// <summary>
        /// Add a polyline to the custom scene
        /// </summary>
        /// <param name="poly"></param>
        /// <param name="color"></param>
        /// <param name="width"></param>
        public static void AddPolyline(IList<Point3D> poly, Color color, float width)
        {
            if (visualDebug != null) visualDebug.AddPolyline(poly, color, width);
        }

        /// <summary>
        /// Add a curve to the custom scene
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="color"></param>
        /// <param name="width"></param>
        public static void AddCurve(ITrimmedCurve curve, Color color, float width)
        {
            if (visualDebug != null) visualDebug.AddCurve(curve, color, width);
        }

       
        /// <summary>
        /// Add a point to the custom scene
        /// </summary>
        /// <param name="point"></param>
        /// <param name="color"></param>
        public static void AddPoint(Point3D point, Color color)
        {
            // Zero radius with Direction.Zero draws a plain point with no vector, matching the
            // rule given for the four-argument overload.
            if (visualDebug != null) visualDebug.AddPoint(point, 0, Direction.Zero, color);
        }

        /// <summary>
        /// Add a point to the custom scene
        /// </summary>
        /// <param name="point"></param>
        /// <param name="radius">if you chose a larger radius then zero the point is shown bigger and you can choose a direction to show a vector</param>
        /// <param name="dir">vector direction, only visible if the radius is bigger then zero</param>
        /// <param name="color"></param>
        public static void AddPoint(Point3D point, double radius, Direction dir, Color color)
        {
            // The direction is only shown when radius is above zero.
            if (visualDebug != null) visualDebug.AddPoint(point, radius, dir, color);
        }

        /// <summary>
        /// Add a list of points to the custom scene
        /// </summary>
        /// <param name="points"></param>
        /// <param name="radius"></param>
        /// <param name="color"></param>
        public static void AddPoints(Vector4f[] points, double radius, Color color)
        {
            // Radius and colour apply to every point in the array.
            if (visualDebug != null) visualDebug.AddPoints(points, radius, color);
        }
      
        /// <summary>
        /// Add a mesh to the custom scene
        /// </summary>
        /// <param name="vertices"></param>
        /// <param name="normals"></param>
        /// <param name="indices"></param>
        /// <param name="facetColor"></param>
        /// <param name="edgeColor"></param>
        public static void AddFacets(Vector3f[] vertices, Vector3f[] normals, int[] indices, Color facetColor, Color edgeColor)
        {
            // Arrays go to the handler unchecked; how indices and normals pair with vertices is up
            // to the handler.
            if (visualDebug != null) visualDebug.AddFacets(vertices, normals, indices, facetColor, edgeColor);
        }

        /// <summary>
        /// Add a mesh to the custom scene
        /// </summary>
        /// <param name="connectedMesh"></param>
        /// <param name="facetColor"></param>
        /// <param name="edgeColor"></param>
        public static void AddFacets(object connectedMesh, Color facetColor, Color edgeColor)
        {
            // The mesh is passed as object, so its type is checked, if at all, only by the
            // handler.
            if (visualDebug != null) visualDebug.AddFacets(connectedMesh, facetColor, edgeColor);
        }

        /// <summary>
        /// Show the 'custom' scene and hide all the background geometry
        /// </summary>
        public static void ShowGraphics()
        {
            // Hands showing the custom scene to the handler; without one nothing is shown or
            // hidden.
            if (visualDebug != null) visualDebug.Show();
        }


    }
}
