/*
 * Offers parallel-direction snaps for a tangent line being drawn from a point on a curve. Snap
 * gathers the section plane's X and Y directions and each distinct direction of the line snap
 * candidates, grouping candidate curves by direction. For every direction where TangencyHelper
 * finds a tangent position, it yields a snap along a line through handler.ticket.ResultPoint. Snap
 * is an iterator, so this work runs only as its results are enumerated.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface.Snap;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    class TangentLineSnapToParallelProvider : ISnapProvider
    {
        private readonly TangentLineHandler handler;

        public TangentLineSnapToParallelProvider(TangentLineHandler handler)
        {
            this.handler = handler;
        }

        public IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo)
        {
            // Requires an associated point at index 0, at least two vertices and a curve on
            // ticket; otherwise nothing is yielded.
            if (handler.GetAssociatedParamPoint(0) != null && handler.Vertices.Count >= 2 && handler.ticket.curve!=null)
            {
                // Maps each index in directions to the candidate curves sharing that direction.
                MultiValueDictionary<int, ITrimmedCurve> dictionary = new MultiValueDictionary<int, ITrimmedCurve>();


                List<Direction> directions = new List<Direction>();

                if (handler.SectionPlane != null)
                {
                    // Section X and Y come first, at indices 0 and 1, even if no candidate runs
                    // along them.
                    directions.Add(handler.SectionPlane.DirX);
                    directions.Add(handler.SectionPlane.DirY);
                }


                foreach (SnapCandidate candidate in CurrentContext.SnapManager.SnapCandidates)
                {
                    var hasGeometry = candidate.Eval.GetHasGeometry<ILine>();

                    if (hasGeometry != null)
                    {
                        var line = hasGeometry.GetGeometry<ILine>();
                        if (line != null)
                        {
                            bool found = false;
                            Direction direction = line.Direction;

                            int index = -1;
                            // A candidate joins the first stored direction it is parallel to. A
                            // new direction is appended only when none matches, so appended
                            // entries are never parallel to earlier ones.
                            for (int i = 0; i < directions.Count; i++)
                            {
                                Direction dir = directions[i];

                                if (dir.IsParallelTo(direction))
                                {
                                    found = true;
                                    index = i;
                                    break;
                                }
                            }
                            if (!found)
                            {

                                directions.Add(direction);
                                index = directions.Count - 1;


                            }
                            // Only candidates whose geometry holder is itself a trimmed curve are
                            // grouped; the others still contribute a direction.
                            ITrimmedCurve curve = hasGeometry as ITrimmedCurve;
                            if(curve!=null)
                            {
                                dictionary.Add(index, curve);
                            }
                        }

                    }

                }




                for (int i = 0; i < directions.Count; i++)
                {
                    Direction direction = directions[i];
                    double param;

                    // The computed param is not used. Only whether a tangent position exists for
                    // this direction at the ticket point decides if a snap is offered.
                    if (TangencyHelper.GetTangentPosition(direction, new ParamPoint(handler.ticket.curve, handler.ticket.Param), out param))
                    {
                        // The snap line runs through the ticket's result point, and the cursor is
                        // projected onto it.
                        Line line = new Line(handler.ticket.ResultPoint,
                                          direction);
                        Point3D snapPoint = line.ProjectPoint(cursorPoint).Point;
                        yield return new SimilarCurveSnapInstance(snapPoint,
                                                          TrimmedCurve.Create(line),
                                                          CurrentContext.CurrentLayer.Color, dictionary.GetValues(i), true,
                                                          Properties.Resources.SnapParallelToLine, Category, DCMSnapConstraint.Parallel);


                    }


                }
            }

        }


        public bool NeedsCurve
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets the SnapCategory for this provider.
        /// </summary>
        public SnapCategory Category
        {
            get
            {
                return SnapCategory.SnapCurveParallel;
            }
        }

        /// <summary>
        /// Reset the provider, so that it will recalculate its snap instances.
        /// </summary>
        public void Reset()
        {
        }

        /// <summary>
        /// The context, and with it the snap candidates and the layer color, comes from the
        /// handler.
        /// </summary>
        public IInteractionContext CurrentContext => handler.CurrentContext;
    }
}
