/*
 * Builds a trimmed sheet from a surface and trim curves, retrying once with another modeler
 * overload, and checks such a sheet on a plane to judge whether the curves form a valid clipping
 * profile.
 */
namespace OblaLio
{
    using System.Collections.Generic;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.Modeler;

    public static class ClippingHelper
    {
        public static ISolidBody CreateTrimmedSheet(ISurface surface, ICollection<ITrimmedCurve> trimCurves)
        {
            IModel model = DefaultModeler.Modeler.CreateModel();
            ISolidBody result = model.CreateTrimmedSheet(surface, trimCurves, Accuracy.LengthAccuracy);
            // A null, deleted or empty first result is disposed if still live, then replaced by
            // the retry, whose result is returned even if null.
            if (result == null || result.IsDeleted || result.IsEmpty)
            {
                if (result != null && !result.IsDeleted)
                    result.Dispose();
                result = model.CreateTrimmedSheet(surface, Accuracy.LengthAccuracy, ListHelper.Create(trimCurves), true);
            }
            return result;
        }

        public static bool IsValidClippingProfile(IPlane plane, ICollection<ITrimmedCurve> trimCurves)
        {
            // The test sheet is built in the Body partition and disposed after the full check.
            using (new SetPartition(Partition.Body))
            using (var result = CreateTrimmedSheet(plane, trimCurves))
                return result != null && result.Check(ModelerCheckLevel.All, false, null);
        }

        /// <summary>
        /// Defaults to the XY plane.
        /// </summary>
        public static bool IsValidClippingProfile(ICollection<ITrimmedCurve> trimCurves)
            => IsValidClippingProfile(Plane.PlaneXY, trimCurves);
    }
}
