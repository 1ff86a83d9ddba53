/*
 * Produces and caches the section curves of a section sketch, taken from the planar section of the
 * sketch's body by its slicer plane. Each cut on a face is keyed as a FaceAndIndex, and
 * faceToImplicitCurves maps each key to the curve obtained from the sketch plus a flag telling
 * whether the key belongs to the current cut set. Every query goes through the PlanarSection
 * property, which yields null once the sketch is deleted and demands a new section when the plane
 * moves. GetAllSectionCurves reuses the cached entries while the section's update state is
 * unchanged, and otherwise rebuilds the flags from the new cuts.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Section;
using OblaLio.Collections;

namespace OblaLio.Sketch
{
    /// <summary>
    /// Belongs to one section sketch, which it calls back for the body, the slicer plane and each
    /// section curve.
    /// </summary>
    internal class BodySlicer
    {
        private readonly ISectionSketch sketch;
        private PlanarSection section;
        /// <summary>
        /// A true flag means the key was seen among the latest cuts, and entries flagged false are
        /// kept but not returned. An entry whose curve is null is filled in later, or ApplyChanges
        /// removes it.
        /// </summary>
        private readonly WeakDictionaryWithData<FaceAndIndex, ISectionCurve, bool> faceToImplicitCurves = new WeakDictionaryWithData<FaceAndIndex, ISectionCurve, bool>(true);
        /// <summary>
        /// Compared with the state that GetCuts reports, to choose between the cached path and a
        /// rebuild.
        /// </summary>
        private PlanarSectionUpdateState planarSectionUpdateState = PlanarSectionUpdateState.Empty;

        public BodySlicer(ISectionSketch sketch)
        {
            this.sketch = sketch;
        }

        private PlanarSection PlanarSection
        {
            get
            {
                // A deleted sketch yields null here, and each public member then answers null,
                // false or an empty list.
                if (((IDeleteStateProvider)sketch).IsDeleted)
                    return null;

                // The cached section is replaced only when there is none yet or its plane is no
                // longer coincident with the slicer plane, and the body is not compared.
                if (section == null)
                    section = SectionManager.DemandPlanarSection(sketch.Body, sketch.SlicerPlane);
                else if (!Plane.Coincident(section.SectionPlane, sketch.SlicerPlane))
                    section = SectionManager.DemandPlanarSection(sketch.Body, sketch.SlicerPlane);

                return section;
            }
        }

        public ICollection<ISectionCurve> GetSectionSketchCurves(INominalFace face)
        {
            PlanarSection section = PlanarSection;
            if (section == null)
                return null;

            // A set, so several cuts giving the same key produce a single curve.
            Set<FaceAndIndex> set = new Set<FaceAndIndex>();
            foreach (SectionCut c in section.GetCuts(face))
                set.Add(UpdateCut(face, c));

            var sectionSketchCurves = new List<ISectionCurve>();
            // A key for which the sketch returned no curve adds a null item to the result.
            foreach (var o in set)
                sectionSketchCurves.Add(DemandUndeletedCurve(o));

            return sectionSketchCurves;
        }

        public ISketchCurve GetSectionSketchCurve(FaceAndIndex index)
        {
            PlanarSection section = PlanarSection;
            if (section == null)
                return null;

            // Every cut of the face passes through UpdateCut, so this also marks all of that
            // face's keys as current, not only the one asked for.
            bool exists = false;
            foreach (SectionCut c in section.GetCuts(index.Face))
            {
                if(UpdateCut(index.Face, c).Equals(index))
                    exists = true;
            }

            if (!exists)
                return null;

            // Returns the cached curve for the key, or null when the cache no longer holds it.
            return faceToImplicitCurves.ContainsKey(index) ? DemandUndeletedCurve(index) : null;
        }

        public bool HasAnySectionCurves
        {
            get
            {
                PlanarSection section = PlanarSection;
                if (section == null)
                    return false;

                // Counts the raw cuts, so it reports true even when none of them has a curve yet.
                return section.Cuts.Count > 0;
            }
        }

        public IList<TOut> GetAllSectionCurves<TOut>()
        {
            PlanarSection section = PlanarSection;
            if (section == null)
                return EmptyList<TOut>.Default;

            PlanarSectionUpdateState state;
            var cuts = section.GetCuts(out state);
            // Unchanged state: return the current cached curves, fetching a missing curve from the
            // sketch and storing it once found; curves that are deleted or still missing are
            // skipped.
            if (state == this.planarSectionUpdateState)
            {
                var list = new LazyList<TOut>();
                var changeList = new LazyList<KeyValuePair<FaceAndIndex, Pair<ISectionCurve, bool>>>();
                foreach (var pair in faceToImplicitCurves)
                {
                    if (pair.Value.Second)
                    {
                        var curve = pair.Value.First;
                        if (curve == null) {
                            curve = this.sketch.GetSectionCurve(pair.Key);
                            if (curve == null || curve.IsDeleted)
                                continue;
                          // Changes are collected and applied after the loop, so the dictionary is
                          // not modified while it is being enumerated.
                          changeList.Add(
                            new KeyValuePair<FaceAndIndex, Pair<ISectionCurve, bool>>(
                              pair.Key, new Pair<ISectionCurve, bool>(curve, true)));
                        }
                        else if (curve.IsDeleted)
                          continue;
                        // TOut must be a type that each ISectionCurve returned here can be cast
                        // to, or the cast throws.
                        list.Add((TOut)curve);
                    }
                }

                ApplyChanges(ref changeList);
                return list.List;
            }

            // Changed state: rebuild from the new cuts, then store the state so later calls take
            // the cached path.
            IList<TOut> result = this.RebuildAllSectionCurves<TOut>(cuts);
            this.planarSectionUpdateState = state;
            return result;
        }

  [System.Diagnostics.Conditional("DEBUG")]
  private void AssertDeletedIfNotNull(ISectionCurve curve)
  {
  }

  /// <summary>
  /// Resolves each cut's face by id in the body's context and skips cuts whose face does not
  /// resolve. UpdateCut inserts each new key into the cache, so the loop below covers cuts not seen
  /// before as well. Keys missing from the new cuts are flagged false but kept, present keys are
  /// flagged true, and only non-null, undeleted curves are returned.
  /// </summary>
  private IList<TOut> RebuildAllSectionCurves<TOut>(ICollection<SectionCut> cuts)
        {
            var newCuts = new Set<FaceAndIndex>();
            IEvalContext context = ((IEvaluation)this.sketch.Body).Context;
            foreach (SectionCut cut in cuts)
            {
                var face = (INominalFace)context.GetEvaluation(cut.FaceId.Id);
                if (face != null)
                    newCuts.Add(UpdateCut(face, cut));
            }
            LazyList<KeyValuePair<FaceAndIndex, Pair<ISectionCurve, bool>>> changeList = new LazyList<KeyValuePair<FaceAndIndex, Pair<ISectionCurve, bool>>>();
            LazyList<TOut> list = new LazyList<TOut>();
            foreach (var pair in this.faceToImplicitCurves)
            {
                if (!newCuts.Contains(pair.Key))
                {
                    // Entries already flagged false need no change.
                    if (pair.Value.Second)
                        changeList.Add(new KeyValuePair<FaceAndIndex, Pair<ISectionCurve, bool>>(pair.Key,
                                                                   new Pair<ISectionCurve, bool>(pair.Value.First, false)));
                    continue;
                }

                ISectionCurve curve = pair.Value.First;
                if (curve == null)
                {
                    curve = this.sketch.GetSectionCurve(pair.Key);
                    // If the sketch still returns null, ApplyChanges removes this entry.
                    changeList.Add(new KeyValuePair<FaceAndIndex, Pair<ISectionCurve, bool>>(pair.Key, new Pair<ISectionCurve, bool>(curve, true)));
                }
                else if (!pair.Value.Second)
                {
                    // update second to true
                    changeList.Add(
                      new KeyValuePair<FaceAndIndex, Pair<ISectionCurve, bool>>(pair.Key,
                                                                                new Pair<ISectionCurve, bool>(curve,
                                                                                                              true)));
                }

                if (curve == null || curve.IsDeleted)
                    continue;
                list.Add((TOut)curve);
            }

            ApplyChanges(ref changeList);
            return list.List;
        }

        private void ApplyChanges(
          ref LazyList<KeyValuePair<FaceAndIndex, Pair<ISectionCurve, bool>>> changeList)
        {
            if (changeList.Count <= 0)
                return;
            foreach (var pair in changeList)
            {
                // A null curve removes the key instead of storing it, so the sketch is asked again
                // the next time the key is demanded.
                if (pair.Value.First == null)
                    this.faceToImplicitCurves.Remove(pair.Key);
                else
                    this.faceToImplicitCurves[pair.Key] = pair.Value;
            }
        }

        /// <summary>
        /// Builds the key for a cut on a face and, as a side effect, makes sure it is cached and
        /// flagged current.
        /// </summary>
        FaceAndIndex UpdateCut(INominalFace face, SectionCut cut)
        {
            var key = new FaceAndIndex(face, cut);
            DemandUndeletedCurve(key);
            return key;
        }

        private ISectionCurve DemandUndeletedCurve(FaceAndIndex key)
        {
            Pair<ISectionCurve, bool> pair;
            ISectionCurve sectionCurve;
            // A key seen for the first time fetches its curve from the sketch, even if that is
            // null; a known key keeps its cached curve and only has its flag set to true.
            if (!faceToImplicitCurves.TryGetValue(key, out pair))
            {
                sectionCurve = this.sketch.GetSectionCurve(key);
                this.faceToImplicitCurves[key] = new Pair<ISectionCurve, bool>(sectionCurve, true);
            }
            else
            {
                sectionCurve = pair.First;
              if (!pair.Second)
                this.faceToImplicitCurves[key] = new Pair<ISectionCurve, bool>(sectionCurve, true);
            }

            return sectionCurve;
        }

        /// <summary>
        /// Returns the geometry of the cut that matches the key's track and fragment. A fragment of
        /// -1 stands for the whole track: the intervals of that track's cuts on the face are merged
        /// on the first cut's curve. For example, cuts with intervals [0,1] and [1,2] on track 3,
        /// asked for with fragment -1, give MergeCurves over both intervals.
        /// </summary>
        public ITrimmedCurve GetSectionCurve(FaceAndIndex index)
        {
            var section = PlanarSection;
            if (section == null)
                return null;

            ICurve curve = null;
            var parameters = new LazyList<Interval>();
            foreach (var c in section.GetCuts(index.Face))
            {
                if (c.Track == index.Track)
                {
                    if (c.Fragment == index.Fragment)
                        return c.Geometry;

                    if (index.Fragment == -1)
                    {
                        ITrimmedCurve trimmedCurve = c.Geometry;
                        if (curve == null)
                            curve = trimmedCurve.Curve;
                        parameters.Add(trimmedCurve.Interval);
                    }
                }
            }

            // No cut on the track, or a specific fragment that is not found, gives null.
            if (curve == null)
                return null;

            ITrimmedCurve result = TrimmedCurve.MergeCurves(curve, parameters.List);
            return result;
        }

        /// <summary>
        /// Matches the curve's fragment and track against the current cuts of its face, without
        /// touching the cache.
        /// </summary>
        public bool SectionCurveExists(ISectionCurve curve)
        {
            var section = PlanarSection;
            if (section == null)
                return false;

            FaceAndIndex faceAndIndex = curve.FaceAndIndex;
            foreach (var c in section.GetCuts(curve.Face))
            {
                if (c.Fragment == faceAndIndex.Fragment && c.Track == faceAndIndex.Track)
                    return true;
            }

            return false;
        }
    }
}
