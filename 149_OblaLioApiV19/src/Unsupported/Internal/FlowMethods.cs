/*
 * Exposes a set of flow-related geometry and modeling operations as public static methods. Each
 * one passes its arguments unchanged to a single FlowMethodsStatic instance, which is created on
 * first use and then reused. The using aliases bind names such as Point, Plane, Body and
 * ITrimmedCurve to the V19 API types. Because of this, every signature here takes and returns API
 * wrapper types even though the OblaLio.Geometry and OblaLio.Modeler namespaces are also imported.
 */
using System.Collections.Generic;
using OblaLio.Api.V19.Geometry;
using OblaLio.Geometry;
using OblaLio.Modeler;
using ITrimmedCurve=OblaLio.Api.V19.Geometry.ITrimmedCurve;
using Profile=OblaLio.Api.V19.Geometry.Profile;
using Box=OblaLio.Api.V19.Geometry.Box;
using Matrix=OblaLio.Api.V19.Geometry.Matrix;
using Point=OblaLio.Api.V19.Geometry.Point;
using Vector=OblaLio.Api.V19.Geometry.Vector;
using BoxUV=OblaLio.Api.V19.Geometry.BoxUV;
using Direction=OblaLio.Api.V19.Geometry.Direction;
using Surface=OblaLio.Api.V19.Geometry.Surface;
using TrimmedCurve=OblaLio.Api.V19.Geometry.TrimmedCurve;

using Body = OblaLio.Api.V19.Modeler.Body;
using Command = OblaLio.Api.V19.Command;
using DesignCurve = OblaLio.Api.V19.DesignCurve;
using DesignBody = OblaLio.Api.V19.DesignBody;
using Plane=OblaLio.Api.V19.Geometry.Plane;

namespace OblaLio.Api.V19.Unsupported.Internal
{
    using Face = OblaLio.Api.V19.Modeler.Face;

    public class FlowMethods
    {
        /// <summary>
        /// Holds the shared instance behind Static. It stays null until the first forwarded call
        /// creates it.
        /// </summary>
        static FlowMethodsStatic factory;
        static FlowMethodsStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<FlowMethodsStatic>()); }
        }

        /// <summary>
        /// The collection types are fully qualified, so each signature names the generic collection
        /// interfaces explicitly.
        /// </summary>
        public static System.Collections.Generic.ICollection<ITrimmedCurve> GetSilhouetteEdges(DesignFace desFace, Plane plane)
        {
            return Static.GetSilhouetteEdges(desFace, plane);
        }

        public static Body ExtrudeProfileForFlow(Profile profile, double distance)
        {
            return Static.ExtrudeProfileForFlow(profile, distance);
        }

        public static Body ExtrudeSurfaceForFlow(Body surface, Plane plane, double distance)
        {
            return Static.ExtrudeSurfaceForFlow(surface, plane, distance);
        }

        public static Body CreatePlanarBodyForFlow(Body originalBody, Plane plane, System.Collections.Generic.ICollection<ITrimmedCurve> profile)
        {
            return Static.CreatePlanarBodyForFlow(originalBody, plane, profile);
        }

        public static System.Collections.Generic.ICollection<Body> ExtrudeCurves(System.Collections.Generic.ICollection<ITrimmedCurve> curves, Direction dir, double distance)
        {
            return Static.ExtrudeCurves(curves, dir, distance);
        }

        public static ITrimmedCurve GetUParamCurve(Surface surface, double v)
        {
            return Static.GetUParamCurve(surface, v);
        }

        public static ITrimmedCurve GetVParamCurve(Surface surface, double u)
        {
            return Static.GetVParamCurve(surface, u);
        }

        /// <summary>
        /// The public name differs from the method it calls: the result is the Plane that
        /// GetPlaneFromCurves returns for the given curves.
        /// </summary>
        public static Plane IsPlanarSet(System.Collections.Generic.ICollection<ITrimmedCurve> trimmedCurves)
        {
            return Static.GetPlaneFromCurves(trimmedCurves);
        }

        /// <summary>
        /// Takes the same curves, tolerance and plane as RepairSketchCurves below. It returns a
        /// collection of points, while the repair call returns only a bool.
        /// </summary>
        public static System.Collections.Generic.ICollection<Point> GetRepairableSketchPoints(System.Collections.Generic.ICollection<DesignCurve> desCurves, double tolerance, Plane plane)
        {
            return Static.GetRepairableSketchPoints(desCurves, tolerance, plane);
        }

        public static bool RepairSketchCurves(System.Collections.Generic.ICollection<DesignCurve> desCurves, double tolerance, Plane plane)
        {
            return Static.RepairSketchCurves(desCurves, tolerance, plane);
        }

        /// <summary>
        /// The outer list is ordered, one entry for each profile. Each inner collection holds that
        /// profile's curves. The periodic and ruled flags are passed on unchanged.
        /// </summary>
        public static Surface CreateLoft(System.Collections.Generic.IList<System.Collections.Generic.ICollection<ITrimmedCurve>> profileCurves, bool periodic, bool ruled)
        {
            return Static.CreateLoft(profileCurves, periodic, ruled);
        }

        /// <summary>
        /// The extreme point comes back through the out parameter, alongside the bool result of the
        /// forwarded call.
        /// </summary>
        public static bool MarchToExtremity(Face face, Point origin, Direction toExtreme, Direction tangent, out Point extremePoint)
        {
            return Static.MarchToExtremity(face, origin, toExtreme, tangent, out extremePoint);
        }

        public static bool ReplaceEdge(DesignFace face, DesignEdge edge, DesignEdge target)
        {
            return Static.ReplaceEdge(face, edge, target);
        }

        /// <summary>
        /// The bounds and the linear-extension flag are passed straight through; the surface
        /// returned is the one the forwarded call produces.
        /// </summary>
        public static Surface ExtendModelerSurface(Surface surface, BoxUV bounds, bool extendLinearly)
        {
            return Static.ExtendModelerSurface(surface, bounds, extendLinearly);
        }

        /// <summary>
        /// The transform and the tight flag go to the forwarded call unchanged, and the box it
        /// returns is passed back.
        /// </summary>
        public static Box GetTessellationBoundingBox(DesignBody desBody, Matrix trans, bool tight)
        {
            return Static.GetTessellationBoundingBox(desBody, trans, tight);
        }
    }
}
