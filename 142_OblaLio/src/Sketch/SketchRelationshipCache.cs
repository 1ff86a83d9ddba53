/*
 * Answers which sketch curves touch, cross or coincide with a given curve or curve point, by
 * querying a relationship table built over every curve in the sketch. Single-curve lookups are
 * cached per curve and then filtered on each call, and the results are wrapped with the shared
 * ignore list. Most other queries build on those lookups: they keep only tangent relationships,
 * relationships at one point, the points on the other curve, or groups of coincident curves. The
 * cache lasts until ClearCache is called; ClearAllTemporaryInformation clears the ignore list and
 * the table's added relationships but leaves the cache.
 */
using System;
using System.Collections.Generic;

using OblaLio.Collections;

namespace OblaLio.Sketch
{
	public class SketchRelationshipCache
    {
        private readonly IList<ISketchCurve> allCurves;
        private readonly Set<ISketchCurve> ignoreList = new Set<ISketchCurve>();
        /// <summary>
        /// Holds the unfiltered relationships per curve, filled on first request. Filters are
        /// applied afterwards, so a single entry serves every predicate.
        /// </summary>
        private readonly Dictionary<IEvaluation, ICollection<ICurveRelationship>> cachedRelationships = new Dictionary<IEvaluation, ICollection<ICurveRelationship>>();
        /// <summary>
        /// Wraps the base table so that added relationships can be cleared without rebuilding it
        /// over all curves.
        /// </summary>
        internal CurveRelationshipTableWithAddedRelationships RelationshipTable;
        public SketchRelationshipCache(IList<ISketchCurve> allCurves)
        {
            this.allCurves = allCurves;
            RelationshipTable = new CurveRelationshipTableWithAddedRelationships(new CurveRelationshipTable(allCurves));
        }

        public void ClearCache()
        {
            cachedRelationships.Clear();
        }

        public virtual void ClearAllTemporaryInformation()
        {
            ignoreList.Clear();
            RelationshipTable.Clear();
        }

        internal Set<ISketchCurve> IgnoreList { get { return ignoreList; } }

        public ICollection<ISketchCurve> AllCurves
        {
            get { return allCurves; }
        }

        /// <summary>
        /// Queries the table directly for a group of curves, with the test passed into the table
        /// query; these results are neither cached nor wrapped with the ignore list.
        /// </summary>
        public ICollection<ICurveRelationship> GetRelationships(ICollection<ISketchCurve> curves, Predicate<ICurveRelationship> test)
        {
            ICollection<ICurveRelationship> rels;
            if (test != null)
                rels = RelationshipTable.InferSketchRelationshipsWithTest(curves, test);
            else
                rels = RelationshipTable.InferSketchRelationships(curves);
            MultiValueDictionary<ISketchCurve, ICurveRelationship> relSet = new MultiValueDictionary<ISketchCurve, ICurveRelationship>();
            foreach (ICurveRelationship rel in rels)
            {
                relSet.Add(rel.FirstCurve, rel);
                relSet.Add(rel.SecondCurve, rel.Reverse);
            }

            return rels;
        }
        public ICollection<ICurveRelationship> GetRelationships(ISketchCurve curve)
        {
            return GetRelationships(curve, null);
        }

        /// <summary>
        /// The filter is applied to the cached collection each time, and the result is wrapped with
        /// the ignore list as it stands when the call is made.
        /// </summary>
        public ICollection<ICurveRelationship> GetRelationships(ISketchCurve curve, Predicate<ICurveRelationship> filter)
        {
            if (!cachedRelationships.ContainsKey(curve))
                cachedRelationships[curve] = RelationshipTable.InferSketchRelationships(CollectionHelper.Create(curve));
            if (filter != null)
            {
                LazyList<ICurveRelationship> filteredRels = new LazyList<ICurveRelationship>(
                    Walk.Filter(cachedRelationships[curve], filter)
                    );
                return new IgnorableRelationshipCollectionWrapper(IgnoreList, filteredRels.List);
            }
            else
            {
                return new IgnorableRelationshipCollectionWrapper(IgnoreList, cachedRelationships[curve]);
            }
        }

        public ICollection<ICurveRelationship> GetTangentRelationships(ISketchCurve curve)
        {
            return GetTangentRelationships(curve, null);
        }

        public ICollection<ICurveRelationship> GetTangentRelationships(ISketchCurve curve, Predicate<ICurveRelationship> filter)
        {
            // Coincident relationships are excluded even when tangent, and the caller's filter can
            // only narrow the result further.
            return GetRelationships(curve, delegate (ICurveRelationship r)
            {
                return !r.Coincident && r.IsTangent && (filter == null || filter(r));
            });
        }

        public ICollection<ICurveRelationship> GetRelationships(ICurvePoint curvePoint)
        {
            // Looks up the point's parent curve and keeps relationships whose first curve point is
            // this exact object; interface operands of == compare references.
            return GetRelationships(curvePoint.Parent, delegate (ICurveRelationship r) { return r.FirstCurvePoint == curvePoint; });
        }

        public ICollection<ICurvePoint> GetCurvePointConnections(ISketchCurve curve)
        {
            return GetCurvePointConnections<OblaLio.Geometry.ITrimmedCurveEvaluation>(curve);
        }

        /// <summary>
        /// Returns the matching point on the other curve for each relationship. Relationships with
        /// no point on that side, or whose evaluation is not of type TEval, are dropped; the
        /// overloads without TEval accept any trimmed-curve evaluation.
        /// </summary>
        public ICollection<ICurvePoint> GetCurvePointConnections<TEval>(ISketchCurve curve) where TEval : OblaLio.Geometry.ITrimmedCurveEvaluation
        {
            List<ICurvePoint> connection = new List<ICurvePoint>();
            foreach (ICurveRelationship rel in GetRelationships(curve))
            {
                if (rel.SecondCurvePoint != null && rel.SecondCurveEvaluation is TEval)
                    connection.Add(rel.SecondCurvePoint);
            }
            return connection;
        }

        public ICollection<ICurvePoint> GetCurvePointConnections(ICurvePoint curvePoint)
        {
            return GetCurvePointConnections<OblaLio.Geometry.ITrimmedCurveEvaluation>(curvePoint);
        }

        public ICollection<ICurvePoint> GetCurvePointConnections<TEval>(ICurvePoint curvePoint) where TEval : OblaLio.Geometry.ITrimmedCurveEvaluation
        {
            List<ICurvePoint> connection = new List<ICurvePoint>();
            foreach (ICurveRelationship rel in GetRelationships(curvePoint))
            {
                // Unlike the per-curve overload, relationships with deleted curves are skipped
                // here.
                if (rel.SecondCurve.IsDeleted) continue;
                if (rel.SecondCurvePoint != null && rel.SecondCurveEvaluation is TEval)
                    connection.Add(rel.SecondCurvePoint);
            }
            return connection;
        }

        /// <summary>
        /// Collects the dragged curve with everything coincident with it, plus the relationships
        /// from that group to outside curves. A section curve first pulls in its siblings on the
        /// same face and segment, and their intervals are merged into one curve when there are at
        /// least two.
        /// </summary>
        public void GetCoincidentCurvesAndRelationships(ISketchCurve curve, out IList<ISketchCurve> coincidentCurves, out ICollection<ICurveRelationship> relationships, out OblaLio.Geometry.ITrimmedCurve mergedSectionCurve)
        {
            mergedSectionCurve = null;
            List<ISketchCurve> curves = new List<ISketchCurve>();
            relationships = new List<ICurveRelationship>();
            curves.Add(curve);
            ISectionCurve section = curve as ISectionCurve;
            if (section != null)
            {
                List<OblaLio.Geometry.Interval> intervals = new List<OblaLio.Geometry.Interval>() { section.TrimmedCurve.Interval };
                foreach (ISectionCurve other in section.Parent.GetSectionCurves(section.Face))
                {
                    if (other != section && other.SegmentIndex == section.SegmentIndex)
                    {
                        curves.Add(other);
                        intervals.Add(other.TrimmedCurve.Interval);
                    }
                }
                if (intervals.Count > 1)
                    mergedSectionCurve = OblaLio.Geometry.TrimmedCurve.MergeCurves(curve.TrimmedCurve.Curve, intervals);
            }
            Dictionary<ISketchCurve, List<OblaLio.Geometry.Point3D>> ignoreVertices = null;
            // The bound is read on each pass, so curves appended by coincident relationships are
            // walked too; the group grows transitively until no new coincident curve appears.
            for (int i = 0; i < curves.Count; i++)
            {
                ICollection<ICurveRelationship> curveRels = GetRelationships(curves[i]);
                foreach (ICurveRelationship rel in curveRels)
                {
                    if (rel.Coincident)
                    {
                        if (curves.IndexOf(rel.SecondCurve) == -1)
                        {
                            curves.Add(rel.SecondCurve);
                        }
                    }
                }
                foreach (ICurveRelationship rel in curveRels)
                {
                    if (!rel.Coincident)
                    {
                        // With more than one curve in the group, an outside vertex reached from
                        // several members is recorded once. Example: A is coincident with B, and C
                        // touches both at point P; A's relationship to C at P is kept, and B's is
                        // skipped because P is already listed for C.
                        if (curves.Count > 1)
                        {
                            // Relationships to group members are not external connections.
                            if (curves.IndexOf(rel.SecondCurve) != -1) continue;
                            if (ignoreVertices == null)
                            {
                                ignoreVertices = new Dictionary<ISketchCurve, List<OblaLio.Geometry.Point3D>>();
                                ignoreVertices[rel.SecondCurve] = new List<OblaLio.Geometry.Point3D>() { rel.SecondCurveEvaluation.Point };
                            }
                            else
                            {
                                List<OblaLio.Geometry.Point3D> vertices;
                                if (!ignoreVertices.TryGetValue(rel.SecondCurve, out vertices))
                                {
                                    ignoreVertices[rel.SecondCurve] = new List<OblaLio.Geometry.Point3D>() { rel.SecondCurveEvaluation.Point };
                                }
                                else if (vertices.Contains(rel.SecondCurveEvaluation.Point))
                                {
                                    continue;
                                }
                                else
                                {
                                    vertices.Add(rel.SecondCurveEvaluation.Point);
                                }
                            }
                        }
                        relationships.Add(rel);
                    }
                }
            }
            // Removes relationships whose other curve joined the group only after they were
            // collected.
            CollectionHelper.RemoveItems(relationships, delegate (ICurveRelationship r)
            {
                return curves.Contains(r.SecondCurve);
            });
            coincidentCurves = curves.ToArray();
        }

        /// <summary>
        /// Deferred: relationships are fetched when enumeration starts, and a curve appears once
        /// for each relationship it has at the point.
        /// </summary>
        public IEnumerable<ISketchCurve> GetSketchCurveConnections(ICurvePoint curvePoint)
        {
            foreach (ICurveRelationship rel in GetRelationships(curvePoint))
            {
                yield return rel.SecondCurve;
            }
        }

        public IEnumerable<ISketchCurve> GetIntersectingSketchCurveConnections(ISketchCurve curve)
        {
            foreach (ICurveRelationship rel in GetRelationships(curve))
            {
                // Keeps only contacts where both evaluations lie on the actual curves, so neither
                // curve has to be extended to reach the contact.
                if (rel.FirstCurveEvaluation.IsOnCurve && rel.SecondCurveEvaluation.IsOnCurve)
                {
                    yield return rel.SecondCurve;
                }
            }
        }
    }
}
