/*
 * Turns the display scene graph of a custom object into modeler geometry for measuring. Both paths
 * walk the graphics tree depth-first from the root and skip any graphic not shown always, together
 * with all its children. They collect primitives into lists passed down the recursion. The solid
 * path prefers a solid built from mesh facet points and falls back to a sketch made from line
 * segments; the curve path gathers curve, point and line-list primitives as trimmed curves. Each
 * path applies only the root graphic's transform at the end, and a null rendering yields null.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Display;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;


namespace OblaLio
{
    /// <summary>
    /// Helper functions for measuring custom objects
    /// </summary>
    public class MeasureCustomObjectHelper
    {
        #region Extract curves and solids from rendering

        /// <summary>
        /// Returns a body created from a facetted custom object's rendering.
        /// </summary>
        /// <param name="customObj">custom object.</param>
        public static OblaLio.Modeler.ISolidBody CreateSolidFromRendering(ICustomObject customObj)
        {
            // A missing rendering gives null rather than an empty body, so callers must check the
            // result.
            if (customObj.Rendering == null)
                return null;

            return CreateSolidFromSceneGraph(customObj.Rendering);
        }

        /// <summary>
        /// Returns a body created from a facetted implicit custom object's rendering.
        /// </summary>
        /// <param name="customObj">implicit custom object.</param>
        public static OblaLio.Modeler.ISolidBody CreateSolidFromRendering(IImplicitCustomObject customObj)
        {
            if (customObj.Rendering == null)
                return null;

            return CreateSolidFromSceneGraph(customObj.Rendering);
        }

        /// <summary>
        /// Mesh points win over line segments. A scene with one mesh and three line segments builds
        /// the solid from the mesh points only and ignores the segments; the segments become a
        /// sketch body only when no mesh point was collected. With neither, null is returned.
        /// </summary>
        static OblaLio.Modeler.ISolidBody CreateSolidFromSceneGraph(SceneGraph sceneGraph)
        {
            List<Point3D> allVertices = new List<Point3D>();
            List<ITrimmedCurve> allTrimmedCurves = new List<ITrimmedCurve>();

            foreach (Graphic graphic in sceneGraph.Root.Graphics)
            {
                CreateSolidFromGraphicRecurse(graphic, allVertices, allTrimmedCurves);
            }

            OblaLio.Modeler.ISolidBody solid = null;

            if (allVertices.Any()) {
                OblaLio.Modeler.IBodyRendering[] faces;
                // The modeler may return several disjoint bodies from one point list, or none,
                // which gives null.
                ISolidBody[] bodies = DefaultModeler.Modeler.CreateSolidFromFacets(allVertices.ToArray(), 1.0, false, null, out faces);
                if (bodies == null || bodies.Length == 0)
                    return null;

                // Any extra bodies are merged into the first one, so three returned bodies come
                // back as bodies[0] holding all three as disjoint pieces.
                solid = bodies[0];
                if (bodies.Length > 1)
                    solid.CombineDisjoint(bodies.Skip(1).ToList(), true);
            }
            else if (allTrimmedCurves.Any())
                solid = DefaultModeler.Modeler.CreateModel().CreateSketch(allTrimmedCurves, Accuracy.FitTolerance, true, null);

            // Transform solid such that is in same place as in document
            if(solid != null && !sceneGraph.Root.Transform.IsIdentity)
                solid.Transform(sceneGraph.Root.Transform);

            // Only the root transform is applied, after all geometry was built from the points and
            // segments as stored in the graphics.
            return solid;
        }

        /// <summary>
        /// The visibility check runs before the children loop, so a hidden graphic removes its
        /// whole subtree. The mesh and line-list tests both run for each primitive, so a primitive
        /// that matches both feeds both lists.
        /// </summary>
        static void CreateSolidFromGraphicRecurse(Graphic graphic, List<Point3D> allVertices, List<ITrimmedCurve> allTrimmedCurves)
        {
            //Skip invisible graphics
            if (graphic.Style.ShowWhen != ShowWhenCondition.Always)
                return;

            foreach (Primitive primitive in graphic.Primitives)
            {
                var meshPrimitive = primitive as MeshPrimitive;
                if (meshPrimitive != null)
                    allVertices.AddRange(meshPrimitive.GetFacetPoints());

                var ilineListPrimitive = primitive as ILineList;
                if (ilineListPrimitive != null)
                {
                    // A zero-length segment cannot form a line, so one whose Start equals End, say
                    // (1,2,3) to (1,2,3), becomes a point curve instead.
                    var allTrimmedCurveCollection = from Display.LineSegment segment in ilineListPrimitive.Segments
                                                    select
                                                        (segment.Start != segment.End) ? (ITrimmedCurve)(new Geometry.LineSegment(segment.Start, segment.End)) :
                                                                    TrimmedCurve.Create(new PointGeometryCurve(segment.Start));
                    allTrimmedCurves.AddRange(allTrimmedCurveCollection.Cast<ITrimmedCurve>());
                }
            }

            foreach (Graphic child in graphic.Graphics)
            {
                CreateSolidFromGraphicRecurse(child, allVertices, allTrimmedCurves);
            }
        }
        #endregion Extract curves and solids from rendering

        #region Extract trimmed curves from rendering

        /// <summary>
        /// Gets the set of trimmed curves from a custom object.
        /// Only used for non-implicit custom objects.
        /// </summary>
        public static ICollection<ITrimmedCurve> GetCurvesFromRendering(ICustomObject customObj)
        {
            if (customObj.Rendering == null)
                return null;

            return GetCurvesFromSceneGraph(customObj.Rendering);
        }

        /// <summary>
        /// Gets the set of trimmed curves from an implicit custom object.
        /// Only used for implicit custom objects.
        /// </summary>
        public static ICollection<ITrimmedCurve> GetCurvesFromRendering(IImplicitCustomObject customObj)
        {
            if (customObj.Rendering == null)
                return null;

            return GetCurvesFromSceneGraph(customObj.Rendering);
        }

        /// <summary>
        /// Same walk as the solid path, but every collected item stays a separate trimmed curve and
        /// no body is built.
        /// </summary>
        static ICollection<ITrimmedCurve> GetCurvesFromSceneGraph(SceneGraph sceneGraph)
        {
            List<ITrimmedCurve> allTrimmedCurves = new List<ITrimmedCurve>();
            foreach (Graphic graphic in sceneGraph.Root.Graphics)
            {
                GetCurvesFromSceneGraphRecurse(graphic, allTrimmedCurves);
            }

            // Transform curves such that they are in same place as in document
            if (!sceneGraph.Root.Transform.IsIdentity)
                allTrimmedCurves = allTrimmedCurves.Select(curve => TrimmedCurve.Create(curve, sceneGraph.Root.Transform)).ToList();
            // When the root transform is not identity, the list holds transformed copies made from
            // the collected curves rather than the curves themselves.
            return allTrimmedCurves;
        }

        /// <summary>
        /// Each primitive is tested as a curve, then a point, then a line list, and the continue
        /// statements stop a primitive from being added twice. Mesh primitives are not read here,
        /// so facet data adds no curves.
        /// </summary>
        static void GetCurvesFromSceneGraphRecurse(Graphic graphic, List<ITrimmedCurve> allTrimmedCurves)
        {
            //Skip invisible graphics
            if (graphic.Style.ShowWhen != ShowWhenCondition.Always)
                return;

            foreach (Primitive primitive in graphic.Primitives)
            {
                var curvePrimitive = primitive as CurvePrimitive;
                if (curvePrimitive != null)
                {
                    allTrimmedCurves.Add(curvePrimitive.Curve);
                    continue;
                }

                var pointPrimitive = primitive as PointPrimitive;
                if (pointPrimitive != null)
                {
                    allTrimmedCurves.Add(TrimmedCurve.Create(new PointGeometryCurve(pointPrimitive.point)));
                    continue;
                }

                var ilineListPrimitive = primitive as ILineList;
                if (ilineListPrimitive != null)
                {
                    var allTrimmedCurveCollection = from Display.LineSegment segment in ilineListPrimitive.Segments
                                                    select
                                                        (segment.Start != segment.End) ? (ITrimmedCurve)(new Geometry.LineSegment(segment.Start, segment.End)) :
                                                                    TrimmedCurve.Create(new PointGeometryCurve(segment.Start));

                    allTrimmedCurves.AddRange(allTrimmedCurveCollection);
                }
            }

            // Children are visited after the parent's own primitives, so the curves come out in
            // depth-first order.
            foreach (Graphic child in graphic.Graphics)
            {
                GetCurvesFromSceneGraphRecurse(child, allTrimmedCurves);
            }
        }
        #endregion Extract trimmed curves from rendering
    }
}
