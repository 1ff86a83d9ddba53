using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// defines data required for fillet input
    /// </summary>
    public class NominalFilletPoint : IFilletPoint
    {
        private NomEdgePoint nomEdgePoint;

        /// <summary>
        /// values &lt; 0.0 will indicate that fillet rounds external angles around the vertex
        /// values &gt; 0.0 will indicate that fillet rounds internal angles around the vertex (such as the end of a cylinder
        /// that is to be filleted)
        /// </summary>
        private double signedRadius;


        /// <summary>
        /// create an nominal fillet
        /// </summary>
        /// <param name="filletEdge">Edge that should be filleted</param>
        /// <param name="proportion">Proportion along that edge</param>
        /// <param name="signedRadius">Radius of the fillet at that proportion of the edge</param>
        public NominalFilletPoint(INominalEdge filletEdge, double proportion, double signedRadius)
        {
            nomEdgePoint = new NomEdgePoint(filletEdge, proportion);
            this.signedRadius = signedRadius;
        }

        /// <summary>
        /// INTERNAL only
        /// </summary>
        public static bool MakeFromOthers(INominalEdge nomEdge, ICollection<IFilletPoint> filletPoints, out ICollection<NominalFilletPoint> nominalFilletPointsOut)
        {
            nominalFilletPointsOut = new List<NominalFilletPoint>();
            // On a null or deleted edge the output is an empty list and the result is false.
            if (nomEdge == null || nomEdge.IsDeleted)
            {
                return false;
            }

            var fPts = new List<IFilletPoint>(filletPoints);
            // The linear-edge branch relies on this ascending order, taking the first and last
            // entries as the ends of the span.
            fPts.Sort((pnt1, pnt2) => pnt1.Proportion.CompareTo(pnt2.Proportion));

            var modelerEdge = nomEdge.ModelerEdge;

            // Equal start and end points mark a closed edge, where a stored proportion is
            // ambiguous, so each point is re-projected onto the curve instead.
            if (modelerEdge.StartPoint == modelerEdge.EndPoint)
            {
                //closed edge (circle), ignore the proportion that was specified.
                foreach (var fPt in fPts)
                {
                    var hasCurve = nomEdge.ModelerEdge as IHasCurve;
                    // Parameter offset from the interval start divided by the full span, e.g.
                    // param 3 with start 1 and span 8 gives 0.25.
                    double proj = (hasCurve.ProjectPoint(fPt.RefPoint).Param - modelerEdge.Interval.Start) / hasCurve.Parameterization.Range.Span;
                    var nfPt = new NominalFilletPoint(nomEdge, proj, fPt.SignedRadius);
                    nominalFilletPointsOut.Add(nfPt);
                }

                return true;
            }
            else if (CurveSimplifyHelper.SimplifyCurveToLineSegment(modelerEdge) == null || fPts.Count < 2)
            {
                //if we've got non-linear edge and querypt b/w 0..1, recalculate proportion
                //with existing refpt if the edge has been modified since we obtained the first
                //proportion (like a measurement direction).

                //also: having <2 fillet points means we cannot use the algorithm used
                //for multiple rad calcs on linear edges, then being sloppy and calc on nonlin edges

                foreach (var fPt in filletPoints)
                {
                    double prop = fPt.Proportion;
                    var pnt1 = modelerEdge.EvalProportion(prop).Point;
                    var pnt2 = modelerEdge.EvalProportion(1.0 - prop).Point;

                    // Keep whichever of prop and 1 - prop lands closer to the stored 3D point,
                    // which absorbs an edge that flipped since the proportion was recorded.
                    if ((pnt1 - fPt.RefPoint).MagnitudeSquared > (pnt2 - fPt.RefPoint).MagnitudeSquared)
                    {
                        prop = 1.0 - prop;
                    }

                    nominalFilletPointsOut.Add(new NominalFilletPoint(nomEdge, prop, fPt.SignedRadius));
                }

                return true;
            }


            //else have a linear edge, ensure our proportions are as accurate
            //as possible (e.g. after a backoff).

            //need to maintain order of each fillet pnt w.r.t. fPt[first] and [last].

            //interpret each query pnt's proportion relative to fPt[first] and [last].
            //then add each of these points in order and fRad relative to fPt[first] and [last].
            //the 3rd and later points must maintain the interpretation of 0 and 1, otherwise
            //the query pnts may be completely off.

            bool fPtsAreReversedWRTNomDesEdge = false;

            // Compares the stored first-to-last direction with the same span evaluated on the edge
            // now; a negative dot product means every proportion must be mirrored together so
            // their order is kept.
            var proportionWRTNomDesEdge_ptNearest = fPts[fPts.Count-1].RefPoint - fPts[0].RefPoint;
            var proportionWRTNomDesEdge_firstPnt = fPts[0].Proportion;
            var proportionWRTNomDesEdge_lastPnt = fPts[fPts.Count-1].Proportion;

            var nomEdgeFirstPoint = nomEdge.ModelerEdge.EvalProportion(proportionWRTNomDesEdge_firstPnt).Point;
            var edgeVector_firstNom_nextNom =
                nomEdge.ModelerEdge.EvalProportion(proportionWRTNomDesEdge_lastPnt).Point - nomEdgeFirstPoint;

            if (Vector.Dot(proportionWRTNomDesEdge_ptNearest, edgeVector_firstNom_nextNom) < 0)
            {
                fPtsAreReversedWRTNomDesEdge = true;
            }

            foreach (var fPt in fPts)
            {
                var prop = fPt.Proportion;
                if (fPtsAreReversedWRTNomDesEdge)
                {
                    prop = 1.0 - prop;
                }

                nominalFilletPointsOut.Add(new NominalFilletPoint(nomEdge, prop, fPt.SignedRadius));
            }

            return true;
        }

        /// <summary>
        /// Gets the 3d location for this fillet point
        /// </summary>
        public Point3D RefPoint
        {
            get
            {
                return nomEdgePoint.Point;
            }
            set
            {
                nomEdgePoint.RefPoint = value;
            }
        }

        /// <summary>
        /// radius of the fillet at this fillet point, always positive
        /// even if a sharp angle or inner corner is requested
        /// </summary>
        public double Radius
        {
            get
            {
                // Magnitude only; the side to round is carried by SignedRadius.
                return System.Math.Abs(signedRadius);
            }
        }


        /// <summary>
        /// Radius of the fillet.
        /// </summary>
        /// <remarks>
        /// Positive radius means round the internal angle about the point, negative radius is the opposite.
        /// </remarks>
        public double SignedRadius {
            get { return signedRadius; }
            set { signedRadius = value; }
        }


        /// <summary>
        /// Gets the proportion of the fillet point along the range of the edge
        /// </summary>
        public double Proportion
        {
            get
            {
                return nomEdgePoint.Proportion;
            }
            set
            {
                nomEdgePoint.Proportion = value;
            }
        }

        /// <summary>
        /// To string
        /// </summary>
        public override string ToString()
        {
            return string.Format("Radius {0}, {1}", SignedRadius, nomEdgePoint.Point.ToString());
        }
    }
}
