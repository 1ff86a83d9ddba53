/*
 * Finds the curves connected to a sketch curve, and closed loops of curve relationships that pass
 * through it. For connectivity, relationships from a SketchRelationshipCache are indexed under
 * both of their curves. A depth-first walk then merges coincident curves into one group, follows
 * the other relationships that pass a filter, and records every curve it reaches in a shared
 * visited collection. For loops, the walk goes from relationship to relationship through the
 * cache, for at most MaxLoopCount steps, until it returns to the starting curve.
 * GetSectionCurveFaceLoop keeps the loop with the smallest non-degenerate area, measured with
 * cross products projected on a given direction.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using Accuracy = OblaLio.Geometry.Accuracy;

namespace OblaLio.Sketch
{
    /// <summary>
    /// Provides convenient helper methods dealing with sketch loops.
    /// </summary>
    public static class SketchLoopHelper
    {
        #region Tangent

        /// <summary>
        /// Gets the tangent chain containing the specified curve. All curves in the returned list are contained in <paramref name="allCurves"/>.
        /// </summary>
        /// <param name="curve">The curve.</param>
        /// <param name="allCurves">The collection of all other curves under both consideration.</param>
        /// <param name="total">The total number of tangent curves in chain.</param>
        /// <returns>The tangent chain, which will not include the specified curve if the specified curve is not contained in <paramref name="allCurves"/>.</returns>
        public static ICollection<ISketchCurve> GetTangentChain(ISketchCurve curve, IList<ISketchCurve> allCurves, out int total)
        {
            // When the curve is missing from allCurves, the curves searched become allCurves plus
            // every ISketchCurve child of the curve's parent, so the start curve and its siblings
            // can still be related.
            if (!allCurves.Contains(curve))
            {
                allCurves = CollectionHelper.ToList(CompoundList<ISketchCurve>.Create(allCurves, ((IEvaluation)curve.Parent).GetChildren<ISketchCurve>()));
            }

            // The cache is built from the curves being searched, and it is the only source of
            // relationships for the walk below.
            SketchRelationshipCache context = new SketchRelationshipCache(allCurves);

            Set<ISketchCurve> results = new Set<ISketchCurve>();
            // Only tangent relationships to curves with the same IsGeneratedCurve flag as the
            // start curve are followed. Coincident curves are still merged, because the
            // relationship query also keeps coincident pairs. A whole coincident group counts once
            // toward total.
            total = GetConnectedCurves(curve, context, r => r.IsTangent && r.SecondCurve.IsGeneratedCurve == curve.IsGeneratedCurve, results);

            return results;
        }

        #endregion

        #region Curves

        /// <summary>
        /// Gets all connected curves contained in <paramref name="allCurves"/>.
        /// </summary>
        /// <param name="curve">The curve.</param>
        /// <param name="allCurves">The collection of all other curves under both consideration.</param>
        /// <returns>The set of connected curves, which will not include the specified curve if it is not contained in <paramref name="allCurves"/>.</returns>
        public static ICollection<ISketchCurve> GetAllConnectedCurves(ISketchCurve curve, IList<ISketchCurve> allCurves)
        {
            // The curve list is widened with the parent's children, just as GetTangentChain does.
            if (!allCurves.Contains(curve))
            {
                allCurves = CollectionHelper.ToList(CompoundList<ISketchCurve>.Create(allCurves, ((IEvaluation)curve.Parent).GetChildren<ISketchCurve>()));
            }

            SketchRelationshipCache context = new SketchRelationshipCache(allCurves);

            Set<ISketchCurve> results = new Set<ISketchCurve>();
            // The filter accepts every relationship, so the result is the whole connected
            // component, coincident and non-coincident links alike.
            GetConnectedCurves(curve, context, r => true, results);

            return results;
        }

        /// <summary>
        /// Collects the group of curves linked to curve through coincident relationships, together
        /// with the non-coincident relationships that leave that group. The group is grown
        /// breadth-first: the list curves is scanned by index while it is appended to, so each
        /// newly added member's relationships are scanned in turn. rels must hold the relationships
        /// seen from each curve, with SecondCurve as the other end.
        /// </summary>
        private static void GetCoincidentCurvesAndRelationships(ISketchCurve curve, Dictionary<ISketchCurve, List<ICurveRelationship>> rels, out IList<ISketchCurve> coincidentCurves, out ICollection<ICurveRelationship> relationships)
        {
            List<ISketchCurve> curves = new List<ISketchCurve>();
            relationships = new List<ICurveRelationship>();

            // The start curve is the first group member, so a curve with no coincident partners
            // forms a group of one.
            curves.Add(curve);
            Dictionary<ISketchCurve, List<Point3D>> cornerPoints = null;
            // curves.Count is read on each pass, which lets members added during the scan be
            // processed too.
            for (int index = 0; index < curves.Count; index++)
            {
                if (!rels.TryGetValue(curves[index], out var lst))
                {
                    continue;
                }
                foreach (ICurveRelationship relationship in lst)
                {
                    // Coincident partners are added before the second loop runs. This means
                    // curves.Count is already above one when the current curve has a partner.
                    if (relationship.Coincident && curves.IndexOf(relationship.SecondCurve) == -1)
                    {
                        curves.Add(relationship.SecondCurve);
                    }
                }

                foreach (ICurveRelationship relationship in lst)
                {
                    if (!relationship.Coincident)
                    {
                        // Inside a group of two or more curves, the same neighbour can be reached
                        // from several members at one shared point. Relationships into the group
                        // are skipped, and each (neighbour, point) pair is kept once. For a lone
                        // curve, every non-coincident relationship is kept.
                        if (curves.Count > 1)
                        {
                            if (curves.IndexOf(relationship.SecondCurve) != -1)
                            {
                                continue;
                            }
                            // cornerPoints is created lazily and records, for each neighbour
                            // curve, the points at which a relationship to it has already been
                            // kept.
                            if (cornerPoints == null)
                            {
                                cornerPoints = new Dictionary<ISketchCurve, List<Point3D>>();
                                cornerPoints[relationship.SecondCurve] = new List<Point3D> { relationship.SecondCurveEvaluation.Point };
                            }
                            else if (cornerPoints.TryGetValue(relationship.SecondCurve, out var curvePoints))
                            {
                                // Points are compared by Point3D equality, so only an equal point
                                // counts as a duplicate corner.
                                if (curvePoints.Contains(relationship.SecondCurveEvaluation.Point))
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                cornerPoints[relationship.SecondCurve] = new List<Point3D> { relationship.SecondCurveEvaluation.Point };
                            }
                        }
                        relationships.Add(relationship);
                    }
                }

            }

            // A curve that joined the group after one of its relationships was kept is an inner
            // link, not an exit. This pass removes such relationships.
            CollectionHelper.RemoveItems(relationships, r => curves.Contains(r.SecondCurve));

            coincidentCurves = curves.ToArray();
        }

        /// <summary>
        /// Builds an adjacency map from curve to its relationships. Each relationship is stored
        /// under its first curve, and its Reverse is stored under its second curve. Either way,
        /// SecondCurve is always the neighbour of the key.
        /// </summary>
        private static Dictionary<ISketchCurve, List<ICurveRelationship>> GetRelationshipDictionary(ICollection<ISketchCurve> seedCurves, SketchRelationshipCache context,
            Predicate<ICurveRelationship> filter)
        {
            // Coincident pairs with a matching IsGeneratedCurve flag are always kept, so
            // coincident grouping works under any filter. When filter is null, null is passed on
            // to the cache.
            ICollection<ICurveRelationship> relationships = filter != null
                ? context.GetRelationships(seedCurves,
                    r => ((r.Coincident && r.FirstCurve.IsGeneratedCurve == r.SecondCurve.IsGeneratedCurve)) || filter(r))
                : context.GetRelationships(seedCurves, null);

            Dictionary<ISketchCurve, List<ICurveRelationship>> dictRels = new Dictionary<ISketchCurve, List<ICurveRelationship>>();
            foreach (ICurveRelationship r in relationships)
            {
                if (!dictRels.TryGetValue(r.FirstCurve, out var curveRelationships))
                {
                    curveRelationships = new List<ICurveRelationship>();
                    dictRels.Add(r.FirstCurve, curveRelationships);
                }
                curveRelationships.Add(r);

                if (!dictRels.TryGetValue(r.SecondCurve, out curveRelationships))
                {
                    curveRelationships = new List<ICurveRelationship>();
                    dictRels.Add(r.SecondCurve, curveRelationships);
                }
                curveRelationships.Add(r.Reverse);
            }

            return dictRels;
        }

        /// <summary>
        /// Gets the connected curves from a particular context using the optional <paramref name="filter"/> applied to curve relationships.
        /// </summary>
        /// <param name="seedCurves">The seed curves to start with.</param>
        /// <param name="context">The curve context.</param>
        /// <param name="filter">The optional filter to apply to curve relationships.</param>
        /// <returns>The dictionary containing the collection of seed curves whose curve relationships (and subsequently, their children’s relationships) formed a contiguous loop
        /// (even if the loop was broken into subsets by the predicate) mapped to the total number of connected curves contained within that subset loop.</returns>
        public static MultiValueDictionary<ICollection<ISketchCurve>, ISketchCurve> GetConnectedCurves(ICollection<ISketchCurve> seedCurves, SketchRelationshipCache context, Predicate<ICurveRelationship> filter)
        {
            // A single adjacency map is built for all seeds together, so every walk shares the
            // same relationships.
            Dictionary<ISketchCurve, List<ICurveRelationship>> dictRels = GetRelationshipDictionary(seedCurves, context, filter);

            var retvals = new MultiValueDictionary<ICollection<ISketchCurve>, ISketchCurve>();
            foreach (ISketchCurve curve in seedCurves)
            {
                ICollection<ISketchCurve> curves = null;
                // A seed that an earlier walk already reached joins that walk's set instead of
                // starting a new walk. Each key is one connected set of curves, and its values are
                // the seeds found inside it.
                foreach (ICollection<ISketchCurve> chain in retvals.Keys)
                {
                    if (chain.Contains(curve))
                    {
                        curves = chain;
                        break;
                    }
                }

                if (curves != null)
                {
                    retvals.Add(curves, curve);
                }
                else
                {
                    // The new set is both the visited collection of the walk and the dictionary
                    // key. For example, with seeds A and B joined by a tangent, A's walk yields
                    // {A, B}, and B is then added under that same key.
                    Set<ISketchCurve> curveSet = new Set<ISketchCurve>();
                    GetConnectedCurves(curve, dictRels, filter, curveSet);
                    retvals.Add(curveSet, curve);
                }
            }

            return retvals;
        }

        /// <summary>
        /// Gets all curves recursively related to the specified curve through the specified curve relationships, keeping track of the curves already visited to prevent getting caught in infinite loops.
        /// </summary>
        /// <param name="curve">The curve.</param>
        /// <param name="context">The sketch context.</param>
        /// <param name="filter">The curve relationship filter.</param>
        /// <param name="visited">The curves that have already been visited.</param>
        /// <returns>The total number of connected curves.</returns>
        public static int GetConnectedCurves(ISketchCurve curve, SketchRelationshipCache context, Predicate<ICurveRelationship> filter, ICollection<ISketchCurve> visited)
        {
            // The adjacency map is built from this one curve as its only seed.
            return GetConnectedCurves(curve, GetRelationshipDictionary(CollectionHelper.Collection(curve), context, filter), filter, visited);
        }

        /// <summary>
        /// Returns the number of new coincident groups reached from curve. Visited curves are
        /// skipped with 0, which stops cycles. The recursion gets deeper for every step along a
        /// chain.
        /// </summary>
        private static int GetConnectedCurves(ISketchCurve curve, Dictionary<ISketchCurve, List<ICurveRelationship>> rels, Predicate<ICurveRelationship> filter, ICollection<ISketchCurve> visited)
        {
            if (visited.Contains(curve))
            {
                return 0;
            }
            // The count is 1 for the whole coincident group of curve, not 1 per curve. For
            // example, A coincident with B and tangent to C gives 1 + 1 = 2.
            int total = 1;

            GetCoincidentCurvesAndRelationships(curve, rels, out IList<ISketchCurve> coincidentCurves, out ICollection<ICurveRelationship> relationships);

            // Every group member is marked visited before the recursion, so no branch can come
            // back into the group.
            foreach (ISketchCurve c in coincidentCurves)
            {
                visited.Add(c);
            }

            foreach (ICurveRelationship relationship in relationships)
            {
                // The filter is checked again here because the map also holds coincident
                // relationships that the filter may reject.
                if (filter == null || filter(relationship))
                {
                    total += GetConnectedCurves(relationship.SecondCurve, rels, filter, visited);
                }
            }

            return total;
        }

        #endregion
        #region Loops

        /// <summary>
        /// Returns the closed relationship loop through curve that has the smallest area projected
        /// on dirZ. If the curve has no face, or no loop with an area above the accuracy threshold
        /// exists, an empty list is returned.
        /// </summary>
        public static IList<ICurveRelationship> GetSectionCurveFaceLoop(ISketchCurve curve, SketchRelationshipCache dragContext, Direction dirZ)
        {
            INominalFace face = curve.GetFace();
            if (face == null)
            {
                return EmptyList<ICurveRelationship>.Default;
            }

            // The first step must lead to a curve whose face has a different Parent from this
            // curve's face.
            Predicate<ICurveRelationship> filter = relationship =>
            {
                INominalFace otherFace = relationship.SecondCurve.GetFace();
                return otherFace != null && otherFace.Parent != face.Parent;
            };

            // Later steps use IsSectionCurve, and only loops that return to curve are kept.
            ICollection<IList<ICurveRelationship>> lists = BuildLoops(curve, dragContext, filter, IsSectionCurve, true);

            // Despite its name, maxArea holds the smallest accepted area so far. Starting it at
            // infinity lets the first loop with area above LengthAccuracySquared pass. When two
            // areas lie within the accuracy of each other, the later loop replaces the earlier
            // one.
            double maxArea = double.PositiveInfinity;
            IList<ICurveRelationship> loop = null;
            foreach (IList<ICurveRelationship> list in lists)
            {
                double area = ComputeLoopArea(list, dirZ);
                if (area > Accuracy.LengthAccuracySquared && area - maxArea < Accuracy.LengthAccuracySquared)
                {
                    maxArea = area;
                    loop = list;
                }
            }

            if (loop == null)
            {
                return EmptyList<ICurveRelationship>.Default;
            }

            return loop;
        }

        /// <summary>
        /// Applies the shoelace method to the points where each relationship meets its first curve,
        /// treated as a closed polygon. The value is twice the enclosed area. For example, the unit
        /// square (0,0,0), (1,0,0), (1,1,0), (0,1,0) with a Z normal gives 0 + 1 + 1 + 0 = 2. An
        /// empty list gives 0.
        /// </summary>
        static double ComputeLoopArea(IList<ICurveRelationship> list, Direction normal)
        {
            Vector totalCross = Vector.Zero;
            for (int i = 0; i < list.Count; i++)
            {
                Point3D p1 = list[i].FirstCurveEvaluation.Point;
                Point3D p2 = list[(i + 1) % list.Count].FirstCurveEvaluation.Point;
                // The modulo joins the last point back to the first, which closes the polygon.
                totalCross += Vector.Cross(p1 - Point3D.Origin, p2 - Point3D.Origin);
            }
            // we only want the Z component of the total cross product
            return Math.Abs(Vector.Dot(totalCross, normal));
        }


        /// <summary>
        /// Accepts only relationships whose other curve is an ISectionCurve.
        /// </summary>
        private static bool IsSectionCurve(ICurveRelationship r)
        {
            return r.SecondCurve is ISectionCurve;
        }

        /// <summary>
        /// Starts one recursive search for each relationship of curve in which both evaluations lie
        /// on their curves and which passes startFilter. The loops found from all the starts are
        /// gathered into one collection.
        /// </summary>
        private static ICollection<IList<ICurveRelationship>> BuildLoops(ISketchCurve curve, SketchRelationshipCache dragContext, Predicate<ICurveRelationship> startFilter,
            Predicate<ICurveRelationship> filter, bool completeLoopsOnly)
        {
            var loops = new List<IList<ICurveRelationship>>();

            foreach (ICurveRelationship relationship in dragContext.GetRelationships(curve))
            {
                if (relationship.FirstCurveEvaluation.IsOnCurve && relationship.SecondCurveEvaluation.IsOnCurve)
                {
                    if (startFilter == null || startFilter(relationship))
                    {
                        // Both start and current are set to the same relationship. A loop is
                        // complete when a later step reaches start.FirstCurve.
                        BuildLoops(relationship, relationship, dragContext, filter, completeLoopsOnly, MaxLoopCount, out ICollection<IList<ICurveRelationship>> lists);
                        loops.AddRange(lists);
                    }
                }
            }
            return loops;
        }

        /// <summary>
        /// This is the greatest number of relationships in one loop. The first step is called with
        /// 10, and a call that would be an eleventh step fails at zero.
        /// </summary>
        const int MaxLoopCount = 10;
        /// <summary>
        /// Each returned list runs from current to a relationship whose SecondCurve is
        /// start.FirstCurve. For example, with A→B as the start, the walk B→C then C→A unwinds to
        /// [A→B, B→C, C→A].
        /// </summary>
        private static bool BuildLoops(ICurveRelationship start, ICurveRelationship current, SketchRelationshipCache dragContext, Predicate<ICurveRelationship> filter,
            bool completeLoopsOnly, int maxCount, out ICollection<IList<ICurveRelationship>> lists)
        {
            if (maxCount == 0)
            {
                return TryGetHelper.Failed(out lists);
            }

            // traverse to adjacent faces:
            ISketchCurve curve = current.SecondCurve;

            ICollection<ICurveRelationship> relationships;
            // The first call skips these checks, because start.SecondCurve can only differ from
            // its own first curve.
            if (!current.Equals(start))
            {
                // Stepping straight back across the start relationship would form a loop with no
                // area.
                if (current.Equals(start.Reverse))
                {
                    return TryGetHelper.Failed(out lists);
                }

                if (current.SecondCurve == start.FirstCurve)
                {
                    // A loop that closes at the same point where it started is rejected.
                    if (current.FirstCurveEvaluation.Point == start.FirstCurveEvaluation.Point)
                    {
                        return TryGetHelper.Failed(out lists);
                    }
                    var connectedList = new List<ICurveRelationship> { current };
                    lists = new List<IList<ICurveRelationship>>{connectedList};
                    return true;
                }
            }

            lists = new List<IList<ICurveRelationship>>();

            relationships = new List<ICurveRelationship>();
            foreach (ICurveRelationship relationship in dragContext.GetRelationships(curve))
            {
                // The next step must lie on both curves. It must not undo current, and it must
                // leave this curve at a point other than where current arrived.
                if (relationship.FirstCurveEvaluation.IsOnCurve && relationship.SecondCurveEvaluation.IsOnCurve && !relationship.Reverse.Equals(current) &&
                    relationship.FirstCurveEvaluation.Point != current.FirstCurveEvaluation.Point)
                {
                    // The filter is applied to current, the relationship that led to this curve.
                    // If current fails it, no next steps are gathered from here.
                    if (filter == null || filter(current))
                    {
                        relationships.Add(relationship);
                        // shortcut closing the loop:
                        if (relationship.SecondCurve == start.FirstCurve)
                        {
                            // A step that returns to the start curve replaces all other
                            // candidates, so the shortest closing step is taken.
                            relationships = CollectionHelper.Create(relationship);
                            break;
                        }
                    }
                }
            }


            foreach (ICurveRelationship relationship in relationships)
            {
                if (BuildLoops(start, relationship, dragContext, filter, completeLoopsOnly, maxCount - 1, out ICollection<IList<ICurveRelationship>> subLists))
                {
                    foreach (var connectedList in subLists)
                    {
                        // current is placed at the front of each sub-loop, which builds each loop
                        // in walking order as the recursion unwinds.
                        connectedList.Insert(0, current);
                        lists.Add(connectedList);
                    }
                }
            }

            // When completeLoopsOnly is false, a dead end also reports success, with an empty
            // lists.
            return lists.Count > 0 || !completeLoopsOnly;
        }
        #endregion
    }
}
