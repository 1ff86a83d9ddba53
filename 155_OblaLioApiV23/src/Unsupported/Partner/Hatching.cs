using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Unsupported.Partner
{
    using IDocObject = V23.IDocObject;

    /// <summary>
    /// Contains hatching operations (as V19's Partner.Hatching; the member this version's callers use).
    /// </summary>
    public class Hatching
    {
        private static HatchingStatic factory;
        static HatchingStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<HatchingStatic>()); }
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
    }
}
