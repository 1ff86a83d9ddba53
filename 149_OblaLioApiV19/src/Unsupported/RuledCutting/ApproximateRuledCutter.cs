/*
 * Builds a cutter for a non-planar face by lofting a substitute surface between the face's two
 * rails and cutting straight across that loft. TryCreate turns each rail's fins into an ordered
 * list of trimmed curves, dropping tiny end pieces, or uses a single point curve when a rail is
 * empty. The two lists feed ApproximateToRuledSurface, and the resulting loft becomes the surface
 * of the NonPlanarCutter base. GetLineSegments then reads the start and end top parameters that
 * the base constructor computed on that loft.
 */
namespace OblaLio.Api.V19.Unsupported.RuledCutting
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using JetBrains.Annotations;
    using Geometry;
    using Modeler;
    using Internal;

    internal class ApproximateRuledCutter : NonPlanarCutter
    {
        public ApproximateRuledCutter(Bounds<CutLine> cutBounds, Face face, Surface surface) :
            base(cutBounds, face, surface)
        {
        }

        [SuppressMessage("ReSharper", "UseMethodAnyInstead")]
        public static bool TryCreate(Bounds<CutLine> cutBounds, Face face, Surface surface,
        [NotNull, ValidatedNotNull] out ApproximateRuledCutter approxCutter)
        {
            approxCutter = null;
            Bounds<IList<Fin>> rails = CutPathHelper.GetRails(cutBounds, face);
            List<ITrimmedCurve> topRailApprox;
            // An empty rail still yields one section, a curve on the single point Start.Top (or
            // End.Bottom below), so the loft always receives two sections.
            if (rails.Start.Any())
                topRailApprox = GetRailCurves(rails.Start, true);
            else
                topRailApprox = new List<ITrimmedCurve> { CurveSegment.Create(PointCurve.Create(cutBounds.Start.Top)) };

            List<ITrimmedCurve> bottomRailApprox;
            if (rails.End.Any())
                bottomRailApprox = GetRailCurves(rails.End, false);
            else
                bottomRailApprox = new List<ITrimmedCurve> { CurveSegment.Create(PointCurve.Create(cutBounds.End.Bottom)) };

            // If the loft comes back null, approxCutter stays null and GetCutter falls back to a
            // NonPlanarCutter on the original surface.
            Surface approxSurface = ApproximateToRuledSurface(topRailApprox, bottomRailApprox, face, surface);
            if (approxSurface == null)
                return false;

            approxCutter = new ApproximateRuledCutter(cutBounds, face, approxSurface);
            return true;
        }

        /// <summary>
        /// Unlike Cutter.GetLineSegments, this does not imprint on the face: it returns one segment
        /// from the swept point at this proportion to the opposite parameter bound in the ruled
        /// direction.
        /// </summary>
        public override ICollection<LineSegment> GetLineSegments(double proportion)
        {
            UV<bool> ruled = surface.IsRuled;
            VectorUV vecUV = enTop - stTop;
            PointUV mid = stTop + proportion * vecUV;
            UV<Parameterization> param = surface.Parameterization;
            double minU = param.U.Bounds.Start.Value;
            double maxU = param.U.Bounds.End.Value;
            double minV = param.V.Bounds.Start.Value;
            double maxV = param.V.Bounds.End.Value;
            // Finds the bound nearer stTop so that midOpposite can take the other one. With U
            // bounds [0, 1] and stTop.U = 0.9, 0.9 > 0.1, so closerToMaxU is true and midOpposite
            // takes U = 0.
            bool closerToMaxU = System.Math.Abs(stTop.U - minU) > System.Math.Abs(stTop.U - maxU);
            bool closerToMaxV = System.Math.Abs(stTop.V - minV) > System.Math.Abs(stTop.V - maxV);

            PointUV midOpposite = ruled.U
                ? PointUV.Create(closerToMaxU ? minU : maxU, mid.V)
                : PointUV.Create(mid.U, closerToMaxV ? minV : maxV);

            Point start = surface.Evaluate(mid).Point;
            Point end = surface.Evaluate(midOpposite).Point;
            // The point with the lower Z comes first, the same ordering the base class applies.
            if (start.Z > end.Z)
                VariablesHelper.Swap(ref start, ref end);

            return new[] { new LineSegment(start, end) };
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "PossibleMultipleEnumeration")]
        private static List<ITrimmedCurve> RemoveTinyCurves(List<ITrimmedCurve> trCurves)
        {
            // Works on a copy and tests only the first and last curves, removing each only while
            // more than one curve remains. For lengths [1e-6, 0.5, 1e-6] both ends go and [0.5] is
            // returned; for [1e-6, 1e-6] only the first goes.
            var curves = new List<ITrimmedCurve>(trCurves);
            if (curves.Count > 1)
            {
                if (curves[0].Length < FitTolerance)
                    curves.RemoveAt(0);

                if (curves.Count > 1 && curves[curves.Count - 1].Length < FitTolerance)
                    curves.RemoveAt(curves.Count - 1);
            }

            return curves;
        }

        private static List<ITrimmedCurve> GetRailCurves(IEnumerable<Fin> rail, bool reverse)
        {
            var trCurves = new List<ITrimmedCurve>();
            foreach (var fin in rail)
            {
                Edge edge = fin.Edge;
                var trCurve = CurveSegment.Create(edge.Geometry, edge.Bounds);

                // A curve is reversed when exactly one of reverse and fin.IsReversed is true, so
                // curves follow the fin's sense unless reverse asks for the opposite.
                if (reverse != fin.IsReversed)
                    trCurve = trCurve.CreateReversedCopy();

                trCurves.Add(trCurve);
            }

            // Reversing the list as well keeps the reversed curves in chain order.
            if (reverse)
                trCurves.Reverse();
            return RemoveTinyCurves(trCurves);
        }

        [NotNull]
        public static Surface ApproximateToRuledSurface([NotNull] IList<ITrimmedCurve> topRail,
            [NotNull] IList<ITrimmedCurve> bottomRail, [NotNull] Face face, [NotNull] Surface surface)
        {
            return FlowMethods.CreateLoft(new List<ICollection<ITrimmedCurve>> { topRail, bottomRail }, false, true);
        }
    }
}
