using OblaLio.Geometry;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// Helper method for finding beams in a part.
    /// </summary>
    public static class BeamReferenceHelper
    {
        /// <summary>
        /// Simple helper method for walking the beams inside a part.
        /// </summary>
        /// <param name="partMaster"></param>
        /// <param name="walkSubComponent"></param>
        /// <returns></returns>
        public static IEnumerable<IBeam> WalkBeamsInPart(IPart partMaster, bool walkSubComponent)
        {

            // Returns nothing at once when no beam has been defined in the session, so the part's
            // children are never walked in that case.
            if (BeamDef.AnyInSessionEver == false)
            {
                yield break;
            }
            
            // A null part yields an empty sequence instead of throwing, because iterator code only
            // runs when the caller enumerates.
            if (partMaster == null)
            {
                yield break;
            }

            // The part's own beams come first, before any beams from sub-parts.
            var beams = partMaster.GetChildren<IBeam>();
            foreach (var beam in beams)
            {
                yield return beam;
            }

            if (walkSubComponent)
            {
                var subParts = partMaster.WalkParts;
                foreach (var part in subParts)
                {
                    // The walk over parts can include the part itself, whose beams were already
                    // yielded above; skipping it keeps them from being returned twice.
                    if (partMaster == part)
                    {
                        continue;
                    }

                    var beamsInSubparts = part.GetChildren<IBeam>();
                    foreach (var beam in beamsInSubparts)
                    {
                        yield return beam;
                    }
                }
            }
        }

        /// <summary>
        /// Creates a string key to associate beams and segments for caching.
        /// This new key prevents conflicts between branches.
        /// </summary>
        /// <param name="partMaster"></param>
        /// <param name="segment"></param>
        /// <returns>A string key with the document runtime replacing the namespace</returns>
        public static string GetBeamKey(IPart partMaster, ISegment segment)
        {
            // The document runtime key goes in front of the two monikers, so the same part and
            // segment monikers in two different documents give different keys. A segment with no
            // document gets an empty prefix.
            var doc = segment.Definition?.Document;
            return (doc == null ? "" : doc.RuntimeKey.ToString()) + partMaster.Moniker + segment.Moniker;
        }

        /// <summary>
        /// Gets a beam based on the segment it is built from
        /// This operation is expensive, so the AutosaveCache is used
        /// </summary>
        /// <param name="partMaster"></param>
        /// <param name="segment"></param>
        /// <returns></returns>
        public static IBeam GetBeam(IPart partMaster, ISegment segment)
        {
            if (partMaster == null || segment == null)
            {
                return null;
            }

            try
            {
                //check the cache for an existing beam
                var beamKey = GetBeamKey(partMaster, segment);
                // A cache hit holding a deleted or null beam returns null and skips the search, so
                // a stale entry stops the lookup until it is replaced or removed.
                if (Autosave.Instance.BeamCache.GetBeam(beamKey, out var cachedBeam))
                {
                    var existingBeam = (IBeam)cachedBeam;
                    if (existingBeam == null || existingBeam.IsDeleted)
                    {
                        return null;
                    }

                    return existingBeam;
                }

                //previous operation based on segment was incorrectly using the occurrence
                var segmentMaster = Occurrence.GetMaster<ISegment>(segment);

                //expensive operation to find the beam from the segment
                foreach (var beam in WalkBeamsInPart(partMaster, false))
                {
                    // Only beams whose path is a CurveOfSegment can be built on a segment, so all
                    // other beams are passed over.
                    var pathSource = beam.PathSource;
                    if (pathSource is CurveOfSegment curveOfSegment)
                    {
                        // A beam already cached under some key is taken to belong to another
                        // segment and is skipped. This keeps one beam from being handed out for
                        // two segments.
                        if (Autosave.Instance.BeamCache.Contains(beam))
                        {
                            continue; //beam already in cache (linked to different segment)
                        }
                        // The dependency test uses the segment master, since the beam's path
                        // depends on the master and not on an occurrence.
                        if (pathSource.IsDependentOn(segmentMaster))
                        {
                            // The cache is filled only when a match is found; a failed search
                            // leaves nothing cached, so the next call searches again.
                            Autosave.Instance.BeamCache.Add(beamKey, beam);
                            return beam;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // Reached when there is no match or when any exception was swallowed above; callers
            // cannot tell the two apart.
            return null;
        }

        /// <summary>
        /// Retrieves beams corresponding to a collection of segments.
        /// The segments are masters, occurrences, or masters with other occurrence context.
        /// The resulting beams are masters with the context of the part.
        /// </summary>
        /// <param name="partMaster"></param>
        /// <param name="segments"></param>
        /// <returns></returns>
        public static Dictionary<ISegment, IBeam> GetBeams(IPart partMaster, ICollection<ISegment> segments)
        {
            Dictionary<ISegment, IBeam> results = new Dictionary<ISegment, IBeam>();
            if (partMaster == null || segments == null)
            {
                return results;
            }

            //beam lookup dictionary for segments without cache
            Dictionary<ISegment, IBeam> dict = null;
            //treat the master as the segment for dictionary comparison
            foreach (var segment in segments)
            {
                IBeam beam = null;
                string beamKey = GetBeamKey(partMaster, segment);

                // A cached entry whose beam is null or deleted still counts as a hit. The result
                // is null and the lookup table is not built.
                if (Autosave.Instance.BeamCache.GetBeam(beamKey, out var cachedBeam))
                {
                    beam = (IBeam)cachedBeam;
                    if (beam == null || beam.IsDeleted)
                    {
                        beam = null;
                    }
                }
                else
                {
                    //beam not in cache; check dictionary, populate if null
                    if (dict == null)
                    {
                        // The lookup table is built lazily, only once, and only if at least one
                        // segment misses the cache. This costs a single walk over the beams for
                        // the whole batch instead of one walk per segment.
                        dict = new Dictionary<ISegment, IBeam>();
                        foreach (var b in WalkBeamsInPart(partMaster, false))
                        {
                            var pathSource = b.PathSource;
                            if (pathSource is CurveOfSegment curveOfSegment)
                            {
                                ISegment curveSegment = null;
                                var det = curveOfSegment.Determinants(partMaster.Context);
                                // Only paths that depend on exactly one determinant are mapped; a
                                // path with zero or several determinants gets no entry.
                                if (det.Count == 1)
                                {
                                    foreach (var d in det)
                                    {
                                        curveSegment = Occurrence.GetMaster<ISegment>(d as ISegment);
                                    }
                                }
                                if (curveSegment != null)
                                {
                                    // If two beams resolve to the same master segment, the one
                                    // walked later replaces the earlier.
                                    dict[curveSegment] = b;
                                }
                            }
                        }
                    }
                    // Lookup is by the master segment, so occurrence segments find beams mapped by
                    // their master. A miss leaves beam null.
                    dict.TryGetValue(Occurrence.GetMaster<ISegment>(segment), out beam);
                    // A null beam is rejected by the cache's Add, so segments without a beam stay
                    // uncached and are looked up again next time.
                    Autosave.Instance.BeamCache.Add(beamKey, beam);
                }

                //results keyed to the instance segment provided
                results.Add(segment, beam);
            }

            return results;
        }

        /// <summary>
        /// Helper to determine if the evaluation in a beam's path is a segment.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="derivedGeometry"></param>
        /// <param name="segment"></param>
        /// <returns></returns>
        public static bool TryGetSegmentFromBeamPathSource(IEvalContext context, IDerivedTrimmedCurveGeometry derivedGeometry, out ISegment segment)
        {
            segment = null;
            if (context == null)
            {
                return false;
            }

            var pathSource = derivedGeometry as CurveOfSegment;
            if (pathSource == null)
            {
                return false;
            }

            var det = pathSource.Determinants(context);
            // Only a single determinant gives a segment; otherwise segment stays null and the
            // method returns false.
            if (det.Count == 1)
            {
                foreach (var d in det)
                {
                    segment = d as ISegment;
                }
            }

            return (segment != null);
        }

        /// <summary>
        /// Get the pathsource point from a beam point in the context of the beam instance.
        /// </summary>
        /// <param name="beam"></param>
        /// <param name="point"></param>
        /// <param name="pointGeom"></param>
        /// <returns></returns>
        public static bool TryGetUnderlyingDerivedPointFromBeamPoint(IBeam beam, IBeamPoint point, out IDerivedPointGeometry pointGeom)
        {
            pointGeom = null;
            if (point == null || beam == null
                || beam.IsDeleted || point.IsDeleted)
            {
                return false;
            }

            var derivedGeometry = beam.PathSource;
            var beamMaster = Occurrence.GetMaster(beam);
            // The beam point lives in occurrence space, so the inverse of this transform brings it
            // back into the master's coordinates before the path is queried.
            var transform = TransformOcc.GetTransformFromMaster(beam);

            IDerivedLineSegment lineSegment;
                // Only straight line-segment paths are handled; any other path makes the method
                // return false.
                lineSegment = derivedGeometry as IDerivedLineSegment; //parameter conversion if not a linesegment is not straightforward; ignore for now
            if (lineSegment == null)
            {
                return false;
            }
            if (lineSegment.TryGetPoint(transform.Inverse * point.Point, beam.Context, true, out pointGeom))
            {
                IDerivedObject derivedObject;
                // Remaps the point geometry from the master context to the beam's context. For an
                // occurrence beam, each input evaluation is swapped for its equivalent occurrence;
                // for a master it passes through unchanged.
                if (!pointGeom.TryCreateRemappedCopy(beamMaster.Context, beam.Context, delegate (IEvaluation input)
                {
                    if (input == null)
                    {
                        return null;
                    }
                    var beamOcc = beam as IBeamOcc;
                    if (beamOcc != null)
                    {
                        return beamOcc.GetEquivalentOccurrence(input);
                    }
                    return input;
                }, out derivedObject))
                {
                    return false;
                }
                pointGeom = (derivedObject as IDerivedPointGeometry);
            }

            return (pointGeom != null);
        }

        /// <summary>
        /// Attempts to get the segment from a beam.
        /// </summary>
        /// <param name="beam"></param>
        /// <param name="segment"></param>
        /// <returns></returns>
        public static bool TryGetSegmentFromBeam(IBeam beam, out ISegment segment)
        {
            segment = null;
            if (beam == null)
            {
                return false;
            }

            // The segment is resolved in the beam's own context, so for an occurrence it may still
            // be a master-level segment and is then mapped onto the matching occurrence.
            if (TryGetSegmentFromBeamPathSource(beam.Context, beam.PathSource, out segment))
            {
                var beamOcc = beam as IBeamOcc;
                if (beamOcc != null)
                {
                    segment = beamOcc.GetEquivalentOccurrence(segment);
                }
                return segment != null;
            }

            return false;
        }

        /// <summary>
        /// Gets all occurrence beams with the same pathsource.  Useful for
        /// finding all beam instances that correspond to a single definition.
        ///
        /// Note that the evals in the collection are never occurrences; they
        /// represent beams in the master assembly/part.
        /// </summary>
        /// <param name="partMaster"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public static ICollection<IBeam> GetBeamsByPath(IPart partMaster, ITrimmedCurve path)
        {
            List<IBeam> matchingBeams = new List<IBeam>();
            // A null filter is passed, so every beam under the part is visited, not just its
            // direct children.
            foreach (var occ in partMaster.WalkChildren<IBeam>(null))
            {
                ITrimmedCurve definitionPath;
                var definition = Occurrence.GetMaster(occ);
                // Beams are compared by their master's path, so every occurrence of one master
                // beam matches or fails together.
                if (definition.TryGetPath(out definitionPath) && TrimmedCurve.AreCoincident(definitionPath, path))
                {
                    matchingBeams.Add(occ);
                }
            }

            return matchingBeams;
        }

        /// <summary>
        /// Gets one of the beams parented to this segment - it's possibly ambiguous, so
        /// we'll just return the first one that we find.
        /// </summary>
        /// <param name="segment"></param>
        /// <returns></returns>
        public static IBeam GetBeamForSegment(this ISegment segment)
        {
            // A deleted segment gives null without touching the cache.
            if (segment != null && !segment.IsDeleted)
            {
                var part = segment.GetParent<IPart>();
                if (part != null)
                {
                    // Uses the segment's own parent part, so the cache key is made from that
                    // part's moniker.
                    return GetBeam(part, segment);
                }
            }
            return null;
        }

        /// <summary>
        /// Utility method to get the beams corresponding to a group of evaluations.
        /// </summary>
        /// <param name="evals"></param>
        /// <returns></returns>
        public static IList<IBeam> GetBeamsFromEvals(ICollection<IEvaluation> evals)
        {
            List<IBeam> beams = new List<IBeam>();
            foreach (var eval in evals)
            {
                IBeam beam = GetBeamFromEval(eval);
                if (beam != null)
                {
                    beams.Add(beam);
                }
            }
            return beams;
        }

        /// <summary>
        /// Gets the beam for the eval - if the eval is a segment, it returns the beam built from that segment
        /// </summary>
        /// <param name="eval"></param>
        /// <returns></returns>
        public static IBeam GetBeamFromEval(this IEvaluation eval)
        {
            // A beam is returned as it is; a segment is mapped to its beam; anything else gives
            // null.
            var beam = eval as IBeam;
            if (beam != null)
            {
                return beam;
            }
            var segment = eval as ISegment;
            if (segment != null)
            {
                return GetBeamForSegment(segment);
            }
            return null;
        }
    }
}
