/*
 * Finds the points of geometric objects that lie farthest along a main direction, with optional
 * second and third directions used to choose between candidates that tie on the main one.
 * Single-object queries go through a cache held in one static field, which is shared by every
 * caller and is active only between StartExtremePointsCaching and StopExtremePointsCaching.
 * Collection queries ask each item for its own extreme point and keep the best one by comparing
 * projections with a tolerance. Transformed queries map the directions into the object's own
 * coordinates, query there, and map the resulting point back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public static class BoundedSpatialHelper
    {
        /// <summary>
        /// Yields the extreme points along +X, −X, +Y, −Y, +Z and −Z, in that order, up to six in
        /// all. A direction whose query fails is skipped, so fewer than six points can come back.
        /// One point can appear several times: a single-point object yields that same point once
        /// for each direction. Because this is an iterator, each query runs only when the
        /// enumerator advances, so the cache state at enumeration time is the one that applies.
        /// </summary>
        public static IEnumerable<Point3D> WalkExtremePoints(IHasExtremePoints bounded, Direction dirX,
            Direction dirY, Direction dirZ)
        {
            if (TryGetExtremePoint(bounded, dirX, Direction.Zero, Direction.Zero, out var pt))
            {
                yield return pt;
            }

            if (TryGetExtremePoint(bounded, -dirX, Direction.Zero, Direction.Zero, out pt))
            {
                yield return pt;
            }

            if (TryGetExtremePoint(bounded, dirY, Direction.Zero, Direction.Zero, out pt))
            {
                yield return pt;
            }

            if (TryGetExtremePoint(bounded, -dirY, Direction.Zero, Direction.Zero, out pt))
            {
                yield return pt;
            }

            if (TryGetExtremePoint(bounded, dirZ, Direction.Zero, Direction.Zero, out pt))
            {
                yield return pt;
            }

            if (TryGetExtremePoint(bounded, -dirZ, Direction.Zero, Direction.Zero, out pt))
            {
                yield return pt;
            }
        }



        public static bool TryGetExtremePoint(IHasExtremePoints boundedSpatial, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            // Overloads without a behavior argument use ModelerBehavior.Release5.
            return TryGetExtremePoint(boundedSpatial, dir1, dir2, dir3, ModelerBehavior.Release5, out extremePoint);
        }

        /// <summary>
        /// A null value means caching is off; otherwise every single-object query in this class
        /// goes through this one shared instance.
        /// </summary>
        private static ExtremePointsCache extremePointsCache = null;

        /// <summary>
        /// Replaces any existing cache with an empty one, so calling this twice in a row discards
        /// everything cached so far.
        /// </summary>
        public static void StartExtremePointsCaching()
        {
            extremePointsCache = new ExtremePointsCache();
        }

        /// <summary>
        /// Drops the cache and all its entries; later queries go straight to the objects.
        /// </summary>
        public static void StopExtremePointsCaching()
        {
            extremePointsCache = null;
        }

        /// <summary>
        /// A null object fails before the cache is consulted, so null is never used as a dictionary
        /// key.
        /// </summary>
        public static bool TryGetExtremePoint(IHasExtremePoints boundedSpatial, Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            if (boundedSpatial == null)
            {
                return TryGetHelper.Failed(out extremePoint);
            }

            if (extremePointsCache != null)
            {
                return extremePointsCache.TryGetExtremePoint(boundedSpatial, dir1, dir2, dir3, modelerBehavior, out extremePoint);
            }

            return boundedSpatial.TryGetExtremePoint(dir1, dir2, dir3, modelerBehavior, out extremePoint);
        }

        /// <summary>
        /// Queries a single direction, with zero tie-break directions.
        /// </summary>
        public static bool TryGetExtremePoint(IHasExtremePoints boundedSpatial, Direction dir, out Point3D extremePoint)
        {
            var zero1 = Direction.Zero;
            var zero2 = Direction.Zero;
            return TryGetExtremePoint(boundedSpatial, dir, zero1, zero2, out extremePoint);
        }

        /// <summary>
        /// Behaviors older than Release5 complete the frame to up to three directions; Release5 and
        /// later only move the nonzero directions to the front. The caller uses the returned count
        /// to reject input whose directions are all zero.
        /// </summary>
        private static int GetFrameForExtrema(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Direction useDir1, out Direction useDir2, out Direction useDir3)
        {
            if (modelerBehavior < ModelerBehavior.Release5)
            {
                return GetCompleteFrameForExtrema(dir1, dir2, dir3, out useDir1, out useDir2, out useDir3);
            }

            return GetNonzeroFrameForExtrema(dir1, dir2, dir3, out useDir1, out useDir2, out useDir3);
        }

        /// <summary>
        /// Moves the nonzero directions to the front in their original order; slots at and beyond
        /// the count keep the array's default value. For example, (0, d, 0) gives useDir1 = d and a
        /// count of 1.
        /// </summary>
        private static int GetNonzeroFrameForExtrema(Direction dir1, Direction dir2, Direction dir3, out Direction useDir1, out Direction useDir2, out Direction useDir3)
        {
            var directionArray = new Direction[3];
            int count = 0;
            foreach (var item in Walk.Over<Direction>(dir1, dir2, dir3))
            {
                if (!item.IsZero)
                {
                    directionArray[count++] = item;
                }
            }
            useDir1 = directionArray[0];
            useDir2 = directionArray[1];
            useDir3 = directionArray[2];
            return count;
        }

        /// <summary>
        /// One nonzero direction d becomes d, an arbitrary perpendicular P, and d × P, with a count
        /// of 3. Two directions gain their cross product, which is counted only if it is nonzero,
        /// that is, only when the two directions are not parallel. For example, X and X give a zero
        /// cross product and a count of 2.
        /// </summary>
        public static int GetCompleteFrameForExtrema(Direction dir1, Direction dir2, Direction dir3, out Direction useDir1, out Direction useDir2, out Direction useDir3)
        {
            var directionArray = new Direction[3];
            var count = 0;
            foreach (var item in Walk.Over<Direction>(dir1, dir2, dir3))
            {
                if (!item.IsZero)
                {
                    directionArray[count++] = item;
                }
            }

            if (count < 1)
            {
                // All three directions are zero, so the outputs are reset and 0 is returned.
                TryGetHelper.Failed<Direction, Direction, Direction>(out useDir1, out useDir2, out useDir3);
                return count;
            }

            if (count == 1)
            {
                directionArray[1] = directionArray[0].ArbitraryPerpendicular;
                ++count;
            }

            if (count == 2)
            {
                // After the count==1 step above, this also runs for the single-direction case,
                // which is how one input direction grows into a full frame of three.
                directionArray[2] = Direction.Cross(directionArray[0], directionArray[1]);
                if (!directionArray[2].IsZero)
                {
                    ++count;
                }
            }

            useDir1 = directionArray[0];
            useDir2 = directionArray[1];
            useDir3 = directionArray[2];
            return count;
        }

        /// <summary>
        /// Returns false for an empty collection, for an all-zero frame, or when every item's query
        /// fails; a null item fails its query and is skipped.
        /// </summary>
        public static bool TryGetExtremePoint<THasExtremePoints>(IEnumerable<THasExtremePoints> items, Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint) where THasExtremePoints : class, IHasExtremePoints
        {
            // mask holds the best candidate's projections onto dir1..dir3, and nullable holds its
            // point; the two are always set together.
            Vector? mask;
            mask = new Vector?();
            Point3D? nullable = new Point3D?();
            Direction useDir1;
            Direction useDir2;
            Direction useDir3;
            if (GetFrameForExtrema(dir1, dir2, dir3, modelerBehavior, out useDir1, out useDir2, out useDir3) < 1)
            {
                return TryGetHelper.Failed(out extremePoint);
            }

            foreach (var extremes in items)
            {
                if (TryGetExtremePoint(extremes, dir1, dir2, dir3, modelerBehavior, out var extremeCandidate))
                {
                    // The candidate's position vector is projected onto each input direction to
                    // build a three-part key for comparison.
                    Vector mskCandidate = new Vector(
                        (extremeCandidate - Point3D.Origin).GetProjection(dir1),
                        (extremeCandidate - Point3D.Origin).GetProjection(dir2),
                        (extremeCandidate - Point3D.Origin).GetProjection(dir3));

                    if (!nullable.HasValue)
                    {
                        mask = mskCandidate;
                        nullable = extremeCandidate;
                    }
                    else
                    {
                        // Compares the keys part by part with tolerance LengthAccuracy. The first
                        // part that is larger by more than the tolerance replaces the best, the
                        // first that is smaller keeps it, and parts within tolerance pass on to
                        // the next. Example: best (5, 2, 0) against candidate (5 + tiny, 3, 0)
                        // gives a tie on the first part and a win on the second, so the candidate
                        // replaces the best. If all three parts tie, the earlier item stays.
                        for (int index = 0; index < 3; ++index)
                        {
                            if (mskCandidate[index] > mask.Value[index] + Accuracy.LengthAccuracy)
                            {
                                mask = mskCandidate;
                                nullable = extremeCandidate;
                                break;
                            }

                            if (mskCandidate[index] < mask.Value[index] - Accuracy.LengthAccuracy)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            if (!nullable.HasValue)
            {
                return TryGetHelper.Failed(out extremePoint);
            }
            extremePoint = nullable.Value;
            return true;
        }

        public static bool TryGetExtremePoint<THasExtremePoints>(IEnumerable<THasExtremePoints> items, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint) where THasExtremePoints : class, IHasExtremePoints
        {
            return TryGetExtremePoint<THasExtremePoints>(items, dir1, dir2, dir3, ModelerBehavior.Release5, out extremePoint);
        }

        public static bool TryGetExtremePoint(IEnumerable<IBoundedSpatial> items, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            return TryGetExtremePoint<IBoundedSpatial>(items, dir1, dir2, dir3, ModelerBehavior.Release5, out extremePoint);
        }

        public static bool TryGetExtremePoint(IEnumerable<IBoundedSpatial> items, Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            return TryGetExtremePoint<IBoundedSpatial>(items, dir1, dir2, dir3, modelerBehavior, out extremePoint);
        }

        /// <summary>
        /// start is the extreme point along −dir and end the extreme point along +dir, queried in
        /// that order; if either query fails, both outputs are reset and false is returned.
        /// </summary>
        public static bool TryGetExtremesAlongLine(IHasExtremePoints boundedSpatial, Direction dir, out Point3D start, out Point3D end)
        {
            if (boundedSpatial == null)
            {
                return TryGetHelper.Failed(out start, out end);
            }

            var zero1 = Direction.Zero;
            var zero2 = Direction.Zero;
            if (!TryGetExtremePoint(boundedSpatial, -dir, zero1, zero2, out start))
            {
                return TryGetHelper.Failed(out start, out end);
            }

            return TryGetExtremePoint(boundedSpatial, dir, zero1, zero2, out end) || TryGetHelper.Failed(out start, out end);
        }

        public static bool TryGetExtremesAlongLine(IHasExtremePoints boundedSpatial, ILine line, out Point3D start, out Point3D end)
        {
            if (line == null)
            {
                return TryGetHelper.Failed(out start, out end);
            }

            // Throws InvalidCastException if the line does not also implement IHasDirection.
            var dir = ((IHasDirection)line).Direction;
            return TryGetExtremesAlongLine(boundedSpatial, dir, out start, out end);
        }

        public static bool TryGetExtremesAlongLine(this IHasExtremePoints boundedSpatial, ILine line, out Interval interval)
        {
            if (!TryGetExtremesAlongLine(boundedSpatial, line, out var start, out var end))
            {
                return TryGetHelper.Failed(out interval);
            }

            // Both extreme points are projected onto the line, and their curve parameters bound
            // the interval.
            interval = Interval.CreatePositive(((IHasCurve)line).ProjectPoint(start).Param, ((IHasCurve)line).ProjectPoint(end).Param);
            return true;
        }

        /// <summary>
        /// Fails for a null object or a null matrix. The inverse is computed on every call; the
        /// internal overload accepts one computed in advance, for callers that reuse the same
        /// matrix.
        /// </summary>
        public static bool TryGetTransformedExtremePoint(IHasExtremePoints original, Matrix trans, Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            if (original == null || trans == null)
            {
                return TryGetHelper.Failed(out extremePoint);
            }

            return TryGetTransformedExtremePoint(original, trans, trans.Inverse, dir1, dir2, dir3, modelerBehavior, out extremePoint);
        }

        /// <summary>
        /// Trickery: precomputed inverse can save quite a bit.
        /// </summary>
        internal static bool TryGetTransformedExtremePoint(IHasExtremePoints original, Matrix trans, Matrix inverseTrans, Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            if (original == null|| trans == null)
            {
                return TryGetHelper.Failed(out extremePoint);
            }

            // The directions are mapped by the inverse so the query runs in the original object's
            // own coordinates. The point found there is then mapped into the transformed space by
            // trans.
            var dir1trans = inverseTrans * dir1;
            var dir2trans = inverseTrans * dir2;
            var dir3trans = inverseTrans * dir3;
            if (!TryGetExtremePoint(original, dir1trans, dir2trans, dir3trans, modelerBehavior, out var extremeOrig))
            {
                return TryGetHelper.Failed(out extremePoint);
            }

            extremePoint = trans * extremeOrig;
            return true;
        }

        /// <summary>
        /// Maps each object to a list of earlier query results, which is searched linearly; keys
        /// use the dictionary's default equality for the object.
        /// </summary>
        private class ExtremePointsCache
        {
            private Dictionary<IHasExtremePoints, List<CachedExtremePoint>> extremePoints;

            /// <summary>
            /// Counts the misses since the last sweep; a sweep starts on the 65th miss.
            /// </summary>
            private int nMisses = 0;

            internal ExtremePointsCache()
            {
                extremePoints = new Dictionary<IHasExtremePoints, List<CachedExtremePoint>>();
            }

            /// <summary>
            /// Objects of the four listed types are never cached and are always queried directly.
            /// </summary>
            internal bool TryGetExtremePoint(IHasExtremePoints boundedSpatial, Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
            {
                // TransformedFace, TransformedEdge, TrimmedCurve and BoundedSpatialCollection are not cached
                if (boundedSpatial is TransformedFace || boundedSpatial is TransformedEdge ||
                    boundedSpatial is TrimmedCurve || boundedSpatial is BoundedSpatialCollection)
                {
                    return boundedSpatial.TryGetExtremePoint(dir1, dir2, dir3, modelerBehavior, out extremePoint);
                }

                if (!extremePoints.TryGetValue(boundedSpatial, out var algorithmCache))
                {
                    // The list is created before the query runs, so an object whose query fails
                    // stays in the dictionary with an empty list; failed results are never stored.
                    algorithmCache = extremePoints[boundedSpatial] = new List<CachedExtremePoint>();
                }
                foreach (var extrema in algorithmCache)
                {
                    // Matching uses exact equality on all three directions and on the behavior, so
                    // directions that differ only by rounding count as a miss.
                    if (extrema.Matched(modelerBehavior, dir1, dir2, dir3))
                    {
                        extremePoint = extrema.ExtremePoint;
                        return true;
                    }
                }
                if (!boundedSpatial.TryGetExtremePoint(dir1, dir2, dir3, modelerBehavior, out extremePoint))
                {
                    return false;
                }

                algorithmCache.Add(new CachedExtremePoint(modelerBehavior, dir1, dir2, dir3, extremePoint));

                // this is how we ensure that the cache doesn't grow without bound
                if (++nMisses > 64)
                {
                    nMisses = 0;
                    // collect the items cached but never used
                    List<Tuple<IHasExtremePoints, CachedExtremePoint>> toRemove = new List<Tuple<IHasExtremePoints, CachedExtremePoint>>();
                    foreach (var kvp in extremePoints)
                    {
                        foreach (var entry in kvp.Value)
                        {
                            if (entry.Hits == 0)
                            {
                                toRemove.Add(new Tuple<IHasExtremePoints, CachedExtremePoint>(kvp.Key, entry));
                            }
                        }
                    }

                    // remove the non-hit entries
                    foreach (var tup in toRemove)
                    {
                        List<CachedExtremePoint> value = extremePoints[tup.Item1];
                        // The count check guards the removal, and the emptiness check afterwards
                        // drops the object's key so lists with nothing left in them do not stay
                        // behind.
                        if (value.Count > 0)
                        {
                            value.Remove(tup.Item2);
                        }

                        if (value.Count == 0)
                        {
                            extremePoints.Remove(tup.Item1);
                        }
                    }
                }
                return true;
            }

            /// <summary>
            /// Stores one query result together with its input key; only Matched changes its state
            /// after construction.
            /// </summary>
            private class CachedExtremePoint
            {
                internal ModelerBehavior ModelerBehavior { get; private set; }

                internal Direction Dir1 { get; private set; }

                internal Direction Dir2 { get; private set; }

                internal Direction Dir3 { get; private set; }

                internal Point3D ExtremePoint { get; private set; }

                /// <summary>
                /// The number of successful matches; zero marks the entry for removal at the next
                /// sweep.
                /// </summary>
                internal int Hits { get; private set; }

                internal CachedExtremePoint(ModelerBehavior modelerBehavior, Direction dir1, Direction dir2, Direction dir3, Point3D extremePoint)
                {
                    ModelerBehavior = modelerBehavior;
                    Dir1 = dir1;
                    Dir2 = dir2;
                    Dir3 = dir3;
                    ExtremePoint = extremePoint;
                    Hits = 0;
                }

                /// <summary>
                /// Has a side effect: each successful match increments Hits, which protects the
                /// entry from later sweeps.
                /// </summary>
                internal bool Matched(ModelerBehavior modelerBehavior, Direction dir1, Direction dir2, Direction dir3)
                {
                    var match = Dir1 == dir1 && Dir2 == dir2 && Dir3 == dir3 && ModelerBehavior == modelerBehavior;
                    if (match)
                    {
                        Hits++;
                    }
                    return match;
                }
            }
        }
    }
}
