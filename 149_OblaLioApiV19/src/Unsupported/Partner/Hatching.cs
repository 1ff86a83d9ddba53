using System.Collections.Generic;
using OblaLio.Api.V19.Extensibility;
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19.Unsupported.Partner
{
    using IDocObject = V19.IDocObject;
    using Point = V19.Geometry.Point;

    /// <summary>
    /// Contains hatching operations.
    /// </summary>
    public class Hatching
    {
        /// <summary>
        /// Created lazily on first use without a lock, so concurrent first calls may each create an
        /// instance and the last one stored wins.
        /// </summary>
        private static HatchingStatic factory;
        static HatchingStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<HatchingStatic>()); }
        }

        /// <summary>
        /// Performs concentric hatching on the supplied objects and returns the hatched loops.
        /// </summary>
        /// <param name="objects">The objects to hatch.</param>
        /// <param name="plane">The plane in which to perform the hatching.</param>
        /// <param name="options">Polyline options used during the hatching.</param>
        /// <param name="curveDeviation">The curve deviation tolerance during the hatching.</param>
        /// <param name="angleDeviation">The angular deviation tolerance during the hatching.</param>
        /// <param name="spacing">The spacing between each concentric loop.</param>
        /// <returns>Returns the hatches.</returns>
        public static ICollection<HatchLoop> HatchConcentric(ICollection<IDocObject> objects, Plane plane,
                                                      PolylineOptions options, double curveDeviation, double angleDeviation, double spacing)
        {
            // Each static method only forwards its arguments unchanged to the shared instance.
            return Static.HatchConcentric(objects, plane, options, curveDeviation, angleDeviation, spacing);
        }

        /// <summary>
        /// Performs parallel hatching on the supplied objects and returns the hatched loops.
        /// </summary>
        /// <param name="objects">The objects to hatch.</param>
        /// <param name="plane">The plane in which to perform the hatching.</param>
        /// <param name="clipRegion">The clip region.</param>
        /// <param name="options">Polyline options used during the hatching.</param>
        /// <param name="curveDeviation">The curve deviation tolerance during the hatching.</param>
        /// <param name="angleDeviation">The angular deviation tolerance during the hatching.</param>
        /// <param name="origin">The origin.</param>
        /// <param name="angle">The angle of the hatch lines.</param>
        /// <param name="spacing">The spacing between the hatch lines.</param>
        /// <returns>Returns the hatches.</returns>
        public static ICollection<IList<HatchLine>> HatchParallel(ICollection<IDocObject> objects, Plane plane, BoxUV clipRegion,
            PolylineOptions options, double curveDeviation, double angleDeviation, PointUV origin, double angle, double spacing)
        {
            return Static.HatchParallel(objects, plane, clipRegion, options, curveDeviation, angleDeviation, origin, angle, spacing);
        }

        /// <summary>
        /// Performs spiral hatching on the supplied objects and returns the hatched loops.
        /// </summary>
        /// <param name="objects">The objects to hatch.</param>
        /// <param name="plane">The plane in which to perform the hatching.</param>
        /// <param name="options">Polyline options used during the hatching.</param>
        /// <param name="curveDeviation">The curve deviation tolerance during the hatching.</param>
        /// <param name="angleDeviation">The angular deviation tolerance during the hatching.</param>
        /// <param name="spacing">The spacing between each spiral loop.</param>
        /// <returns>Returns the hatches.</returns>
        public static ICollection<IList<Point>> HatchSpiral(ICollection<IDocObject> objects, Plane plane, PolylineOptions options,
            double curveDeviation, double angleDeviation, double spacing)
        {
            return Static.HatchSpiral(objects, plane, options, curveDeviation, angleDeviation, spacing);
        }

        /// <summary>
        /// Performs point hatching on the supplied objects and returns the hatched loops.
        /// </summary>
        /// <param name="objects">The objects to hatch.</param>
        /// <param name="plane">The plane in which to perform the hatching.</param>
        /// <param name="clipRegion">The clip region.</param>
        /// <param name="options">Polyline options used during the hatching.</param>
        /// <param name="curveDeviation">The curve deviation tolerance during the hatching.</param>
        /// <param name="angleDeviation">The angular deviation tolerance during the hatching.</param>
        /// <param name="origin">The origin.</param>
        /// <param name="angle">The angle of the hatch lines.</param>
        /// <param name="spacingX">The x spacing between the hatch points.</param>
        /// <param name="spacingY">The y spacing between the hatch points.</param>
        /// <param name="hatchPattern">Pattern used for hatching.</param>
        public static ICollection<IList<Point>> HatchPoints(ICollection<IDocObject> objects, Plane plane, BoxUV clipRegion,
            PolylineOptions options, double curveDeviation, double angleDeviation, PointUV origin, double angle,
            double spacingX, double spacingY, HatchPattern hatchPattern)
        {
            return Static.HatchPoints(objects, plane, clipRegion, options, curveDeviation, angleDeviation, origin,
                                            angle, spacingX, spacingY, hatchPattern);
        }

        /// <summary>
        /// Checks if the supplied IDocObjects are hatchable, if they are planar.
        /// </summary>
        /// <param name="plane">The plane to check</param>
        /// <param name="objects">The objects to check.</param>
        public static bool IsHatchable(Plane plane, ICollection<IDocObject> objects)
        {
            // Passes plane before objects, the reverse of the hatching methods' order.
            return Static.IsHatchable(plane, objects);
        }

    }
}
