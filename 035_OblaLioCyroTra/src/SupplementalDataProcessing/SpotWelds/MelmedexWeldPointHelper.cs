using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio.CyroTra.SupplementalDataProcessing.SpotWelds
{
    /// <summary>
    /// Reads the weld points of a spot weld: each weld pair of its geometry is one location, a
    /// point on the base face followed by its points on the mating faces.
    /// </summary>
    public static class MelmedexWeldPointHelper
    {
        public static List<MelmedexWeldPointLocation> GetSpotWeldPointPairEvaluations(ISpotWeld spotWeld)
        {
            var locations = new List<MelmedexWeldPointLocation>();
            ISpotWeldGeometry geometry = spotWeld.Geometry;
            if (geometry == null || geometry.WeldPairs == null)
            {
                return locations;
            }

            foreach (var weldPair in geometry.WeldPairs)
            {
                var evaluations = new List<MelmedexWeldPointEvaluation>();
                evaluations.Add(Evaluate(weldPair.First, spotWeld.Context));
                if (weldPair.Second != null)
                {
                    foreach (SpotWeldPoint matePoint in weldPair.Second)
                    {
                        evaluations.Add(Evaluate(matePoint, spotWeld.Context));
                    }
                }
                locations.Add(new MelmedexWeldPointLocation(evaluations));
            }
            return locations;
        }

        /// <summary>
        /// A location welds when it joins at least two faces and every one of its points lies on
        /// a face.
        /// </summary>
        public static bool HasValidSpotWeldEvaluation(List<MelmedexWeldPointEvaluation> evaluations)
        {
            return evaluations != null && evaluations.Count > 1 && evaluations.All(evaluation => evaluation.NominalFace != null && evaluation.SurfaceEvaluation != null);
        }

        /// <summary>
        /// Points of different welds at the same place on the same face become one point, which
        /// carries the location ids of all of them; the first such point is kept.
        /// </summary>
        public static IList<MelmedexWeldPoint> MergeDuplicateWeldPointLocations(IList<MelmedexWeldPoint> weldPoints)
        {
            var merged = new List<MelmedexWeldPoint>();
            foreach (MelmedexWeldPoint weldPoint in weldPoints)
            {
                MelmedexWeldPoint same = merged.FirstOrDefault(kept => kept.Evaluation.NominalFace == weldPoint.Evaluation.NominalFace
                    && Accuracy.LengthIsZero((kept.Evaluation.SurfaceEvaluation.Point - weldPoint.Evaluation.SurfaceEvaluation.Point).Magnitude));
                if (same == null)
                {
                    merged.Add(new MelmedexWeldPoint(weldPoint.SpotWeld, weldPoint.Evaluation, new List<uint>(weldPoint.LocationIds)));
                    continue;
                }
                foreach (uint locationId in weldPoint.LocationIds)
                {
                    if (!same.LocationIds.Contains(locationId))
                    {
                        same.LocationIds.Add(locationId);
                    }
                }
            }
            return merged;
        }

        private static MelmedexWeldPointEvaluation Evaluate(SpotWeldPoint point, IEvalContext context)
        {
            INominalFace nominalFace = point.GetNominalFace(context);
            ISurfaceEvaluation surfaceEvaluation = nominalFace == null ? null : nominalFace.ModelerFace.Evaluate(point.UV);
            return new MelmedexWeldPointEvaluation(nominalFace, surfaceEvaluation);
        }
    }
}
