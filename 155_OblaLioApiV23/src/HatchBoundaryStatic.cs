using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using Curve = OblaLio.Api.V23.Geometry.Curve;

namespace OblaLio.Api.V23
{
    using OblaLio.Api.V23.Modeler;

    /// <summary>
    /// Argument checks for the public HatchBoundary factories. The shared instance is created
    /// lazily without locking.
    /// </summary>
    internal class HatchBoundaryStatic : RemoteStatic
    {
        private static HatchBoundaryStatic instance;
        public static HatchBoundaryStatic Instance
        {
            get { return instance ?? (instance = SingleCall.Create<HatchBoundaryStatic>()); }
        }

        public HatchBoundary Create(ICollection<Face> planarFaces, PolylineOptions options)
        {
            Argument.ObjectIsNotNull("planarFaces", planarFaces);
            // The faces and profiles constructors read the first element, so an empty collection
            // is rejected before they run.
            Argument.CollectionIsNotEmpty("planarFaces", planarFaces);
            Argument.ObjectIsNotNull("options", options);
            return new HatchBoundary(planarFaces, options);
        }

        public HatchBoundary Create(ICollection<Profile> profiles, PolylineOptions options)
        {
            Argument.ObjectIsNotNull("profiles", profiles);
            Argument.CollectionIsNotEmpty("profiles", profiles);
            Argument.ObjectIsNotNull("options", options);
            return new HatchBoundary(profiles, options);
        }

        public HatchBoundary Create(IHasText text, double curveDeviation, double angleDeviation)
        {
            Argument.ObjectIsNotNull("text", text);
            Argument.ValueIsNotNegative("curveDeviation", curveDeviation);
            // Clamping right after validation means a negative deviation reaching the constructor
            // becomes 0 rather than a negative tolerance, whatever the validator does on failure.
            if (curveDeviation < 0)
                curveDeviation = 0;
            Argument.ValueIsNotNegative("angleDeviation", angleDeviation);
            if (angleDeviation < 0)
                angleDeviation = 0;
            return new HatchBoundary(text, curveDeviation, angleDeviation);
        }
    }
}
