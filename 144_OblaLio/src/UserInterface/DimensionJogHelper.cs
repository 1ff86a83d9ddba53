/*
 * Rearranges the extension line jogs of ordinate dimensions so that their notes do not overlap.
 * AutoJogDimensions runs after a user jog. It measures the span that the base and offset extension
 * lines cover and acts only when the base note lies outside that span. It then splits the offsets
 * by measurement direction and hands each group to AutoJogOrdinatePresentations_SpaceOptimization,
 * which builds a SpaceOptimizer to pack note intervals into clusters along a jog ray and turns
 * each index's offset into a two-segment jog. TryGetDimensionPresentationsForRejogging checks a
 * selection, and RejogSpread and RejogCompact clear existing jogs, align text heights and rebuild
 * the jogs, the first with even spacing and the second through the optimizer.
 */
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Helper class that offers useful members related to DimensionJogging.
    /// </summary>
    public class DimensionJogHelper
    {
        /// <summary>
        /// Method for use after user's jog action.
        /// </summary>
        /// <param name="basePresentation">Presentation that holds base dimension.</param>
        /// <param name="offsetPresentations">Presentations that hold jogged offset dimensions.</param>
        public static void AutoJogDimensions(IDimensionPresentation basePresentation,
            ICollection<IDimensionPresentation> offsetPresentations)
        {
            while (true)
            {
                // Every early return before the jog calls at the end leaves all presentations
                // unchanged.
                if (false == basePresentation.IsValid)
                {
                    return;
                }
                // The settings supply ExtensionLineGap, which is the unit for every margin and
                // segment length computed below.
                IDetailSettings _settings = DetailSettingsHelper.GetSettings(basePresentation);

                // Holds the freshly calculated display of every presentation that passed
                // validation. Later steps look displays up here instead of recalculating them, so
                // only entries added here may be indexed.
                IDictionary<IDimensionPresentation, ILinearDimensionDisplay> linearDisplays = new Dictionary<IDimensionPresentation, ILinearDimensionDisplay>();

                // The base presentation must implement IEvaluationWithDimensionCurve. The direct
                // as-cast followed by a call throws NullReferenceException otherwise, instead of
                // skipping it.
                ILinearDimensionDisplay _baseDisplay = (basePresentation as IEvaluationWithDimensionCurve).CalculateDisplay() as ILinearDimensionDisplay;
                if (null == _baseDisplay || _baseDisplay.IsValid == false)
                {
                    return;
                }
                linearDisplays.Add(basePresentation, _baseDisplay);

                // This counts the input collection, so offsets that all fail validation still go
                // on with empty groups, and both jog calls below are then skipped.
                if (0 == offsetPresentations.Count)
                {
                    return;
                }

                IList<IDimensionPresentation> _ordinatePresentations = new List<IDimensionPresentation>();
                // Offsets with an invalid presentation or display are dropped from both groups. A
                // presentation that appears twice, or that equals the base, makes Dictionary.Add
                // throw ArgumentException.
                foreach (IDimensionPresentation p in offsetPresentations)
                {
                    if (true == p.IsValid)
                    {
                        ILinearDimensionDisplay d = (p as IEvaluationWithDimensionCurve).CalculateDisplay() as ILinearDimensionDisplay;
                        if (null != d && d.IsValid)
                        {
                            linearDisplays.Add(p, d);
                            _ordinatePresentations.Add(p);
                        }
                    }
                }

                List<IDimensionPresentation> _ordinateOppositeDirectionPresentations = new List<IDimensionPresentation>();
                List<IDimensionPresentation> _ordinateSameDirectionPresentations = new List<IDimensionPresentation>();

                // Offsets that measure opposite to the base are jogged along the negated base
                // direction, so each group gets its own optimizer run and its own clusters.
                foreach (IDimensionPresentation p in _ordinatePresentations)
                {
                    if (true == linearDisplays[p].Geometry.MeasurementDirection.IsOppositeTo(_baseDisplay.Geometry.MeasurementDirection))
                    {
                        _ordinateOppositeDirectionPresentations.Add(p);
                    }
                    else
                    {
                        _ordinateSameDirectionPresentations.Add(p);
                    }
                }

                // To override Perpendicularity check because of the fragileness of RayCast of precise points.
                // Projecting the points on to the the ordinate ray would also introduce over accuracy.
                ILine _measurementRay = new Line(_baseDisplay.Geometry.GetExtensionLine(1).Origin,
                    _baseDisplay.EndExtensionDirection);

                // compute the "preferred interval" which is unobstructed by geometry
                Interval _preferredInterval = Interval.Empty;
                // The preferred interval starts from the base extension line trimmed to its
                // reference interval. A failed trim ends the whole method before anything is
                // modified.
                ITrimmedCurve _baseExtLine =
                    TrimmedCurve.Create(_baseDisplay.Geometry.GetExtensionLine(1), _baseDisplay.Geometry.GetExtensionReferenceInterval(1));
                if (null == _baseExtLine)
                {
                    return;
                }
                // Both trimmed end points are projected onto the measurement ray, so the interval
                // is expressed in ray parameters.
                _preferredInterval = Interval.Include(_preferredInterval, _measurementRay.ProjectPoint(_baseExtLine.StartPoint).Param);
                _preferredInterval = Interval.Include(_preferredInterval, _measurementRay.ProjectPoint(_baseExtLine.EndPoint).Param);

                // Each valid offset's trimmed extension line widens the interval until it covers
                // the range that all the extension lines occupy. A single failed trim ends the
                // method with nothing changed.
                foreach (IDimensionPresentation p in _ordinatePresentations)
                {
                    ILinearDimensionDisplay d = linearDisplays[p];
                    ITrimmedCurve _extLine =
                        TrimmedCurve.Create(d.Geometry.GetExtensionLine(1), d.Geometry.GetExtensionReferenceInterval(1));
                    if (null == _extLine)
                    {
                        return;
                    }
                    _preferredInterval = Interval.Include(_preferredInterval, _measurementRay.ProjectPoint(_extLine.StartPoint).Param);
                    _preferredInterval = Interval.Include(_preferredInterval, _measurementRay.ProjectPoint(_extLine.EndPoint).Param);
                }

                // The base note position is projected onto the same ray so that it can be compared
                // directly with the interval.
                double _basePointParam = _measurementRay.ProjectPoint(_baseDisplay.DrawThroughPoint).Param;

                // A base point within 1.5 extension line gaps of the occupied range counts as
                // unobstructed, and no jogging is done.
                _preferredInterval = _preferredInterval.Inflate(1.5f * _settings.ExtensionLineGap);

                if (true == _preferredInterval.Contains(_basePointParam))
                {
                    // no conflict, no need to reorder.
                    return;
                }

                // Now do reordering
                _preferredInterval = _preferredInterval.Inflate(-1.5f * _settings.ExtensionLineGap);

                // highestPoint is the model point at the far end of the occupied range. Both jog
                // lines are later placed at fixed distances beyond it.
                Point3D highestPoint = _measurementRay.Evaluate(_preferredInterval.High).Point;

                // segDist is how far the base point lies beyond the occupied range after one gap
                // is left. For example, a widened high end at 12 and a base point at 20 give 8,
                // which the jog routine then caps at three gaps.
                double segDist = _basePointParam - _preferredInterval.Inflate(_settings.ExtensionLineGap).High; // use ExtensionLineGap as third segment length

                // Same-direction offsets jog along the base measurement direction and opposite
                // ones along its negation. Both groups share highestPoint and segDist, so their
                // jog segments sit at the same heights.
                if (_ordinateSameDirectionPresentations.Count > 0)
                {
                    AutoJogOrdinatePresentations_SpaceOptimization(basePresentation, _settings, _baseDisplay,
                        _ordinateSameDirectionPresentations, highestPoint, segDist, _baseDisplay.Geometry.MeasurementDirection,
                        linearDisplays);
                }
                if (_ordinateOppositeDirectionPresentations.Count > 0)
                {
                    AutoJogOrdinatePresentations_SpaceOptimization(basePresentation, _settings, _baseDisplay,
                        _ordinateOppositeDirectionPresentations, highestPoint, segDist, -_baseDisplay.Geometry.MeasurementDirection,
                        linearDisplays);
                }

                return;
            }
        }

        /// <summary>
        /// Packs the notes of one group of ordinate presentations into non-overlapping clusters
        /// along autoJogRay. Construction fixes the ray, the base note keep-out interval and the
        /// gap between notes. Optimize must run before GetOffsetAtIndex; without it no clusters
        /// exist and every offset comes back as 0.
        /// </summary>
        class SpaceOptimizer
        {
            /// <summary>
            /// A contiguous run of presentation indices whose notes are stacked inside one interval
            /// of autoJogRay parameters. As a struct it is copied on assignment, so Shift changes
            /// only the variable it is called on, which is why ExpandLastCluster shifts its local
            /// value before adding it to the list.
            /// </summary>
            struct JoggedCluster
            {
                #region Private data
                /// <summary>
                /// Range of parameters along autoJogRay that the cluster's notes occupy.
                /// </summary>
                Interval interval;
                /// <summary>
                /// start and end are inclusive indices into ordinatePresentations. The base cluster
                /// uses -1 for both, so it contains no real index.
                /// </summary>
                int start;
                int end;
                #endregion

                #region Ctor
                public JoggedCluster(SpaceOptimizer parent, Interval interval, int start, int end)
                {
                    this.m_parent = parent;
                    this.interval = interval;
                    this.start = start;
                    this.end = end;
                }
                #endregion

                /// <summary>
                /// Grows the interval by the incoming span plus one note gap, then recenters the
                /// longer interval on the mean extension line position of indices start through
                /// newEndIndex. For example, [0, 4] with an incoming span of 3 and a gap of 1
                /// becomes [0, 8], and a mean of 5 moves it to [1, 9]. A new value is returned and
                /// this cluster is left as it was.
                /// </summary>
                public JoggedCluster ExpandCluster(Interval inputInterval, int newEndIndex, double distanceBetweenNotes)
                {
                    while (true)
                    {
                        Interval newInterval = Interval.CreatePositive(interval.Start, interval.End + inputInterval.Span + distanceBetweenNotes);
                        double centerOfMaxParam = m_parent.FindCenterOfMassParam(start, newEndIndex);
                        newInterval = m_parent.CenterInterval(newInterval, centerOfMaxParam);

                        return new JoggedCluster(m_parent, newInterval, start, newEndIndex);
                    }
                }

                /// <summary>
                /// Merges a following cluster by expanding over its span and taking its end index,
                /// so the result covers both index runs and is centred on all of them.
                /// </summary>
                public JoggedCluster Unite(JoggedCluster other, double distanceBetweenNotes)
                {
                    return this.ExpandCluster(other.Interval, other.end, distanceBetweenNotes);
                }

                /// <summary>
                /// The interval of <paramref name="other"/> commands <paramref name="expand"/> size on 
                /// this <see cref="JoggedCluster"/>.
                /// </summary>
                /// <param name="other">A <see cref="JoggedCluster"/></param>
                /// <param name="expand">A double value that expands this <see cref="JoggedCluster"/></param>
                /// <returns>True if the intervals are overlapping, otherwise false.</returns>
                public bool InvadedBy(JoggedCluster other, double expand)
                {
                    // Only the start of the other cluster is compared, so the test assumes that
                    // other lies after this one along the ray. For example, an end of 4 with
                    // expand 1 is invaded by a start of 4.5 but not by 5.5.
                    return other.interval.Start <= (interval.End + expand);
                }

                #region Properties
                public Interval Interval
                {
                    get
                    {
                        return this.interval;
                    }
                }

                public int Start
                {
                    get
                    {
                        return this.start;
                    }
                }
                public int End
                {
                    get
                    {
                        return this.end;
                    }
                }
                #endregion

                /// <summary>
                /// Both bounds are inclusive, and the base cluster's -1 bounds match no index used
                /// by callers.
                /// </summary>
                public bool ContainsIndex(int index)
                {
                    return index >= start && index <= end;
                }

                /// <summary>
                /// Splits the cluster interval, plus one trailing gap, into equal slots, one per
                /// index. It returns how far the middle of the note part of this index's slot lies
                /// from that presentation's own extension line position. Example: start 10, span 6,
                /// gap 1 and indices 0 to 2 give slots of 7/3. Index 1 yields 10 + 2.33 + 0.67 =
                /// 13, so a base param of 12 gives an offset of 1.
                /// </summary>
                public double GetJogOffsetParam(int index, double distanceBetweenNotes)
                {
                    while (true)
                    {
                        int _countOfPrevious = index - start;

                        // Each cluster built by ExpandLastCluster has end at or beyond start, so
                        // the divisor end - start + 1 is at least 1.
                        double segment = (interval.Span + distanceBetweenNotes) / (end - start + 1);

                        double baseParam = m_parent.FindBaseParamForIndex(index);

                        return interval.Start + _countOfPrevious * segment + (segment - distanceBetweenNotes) * 0.5 - baseParam;
                    }
                }
                /// <summary>
                /// Moves the interval by amount and keeps its span and its index run.
                /// </summary>
                public void Shift(double amount)
                {
                    this.interval = new Interval(interval.Start + amount, interval.End + amount);
                }
                #region Private data
                /// <summary>
                /// The owning optimizer, which supplies the extension line positions needed for
                /// centring and offsets.
                /// </summary>
                private SpaceOptimizer m_parent;
                #endregion
            }


            #region Ctor
            /// <summary>
            /// Requires a non-empty ordinatePresentations whose entries all have displays in
            /// displayDictionary. The first display must implement IHasEndPoints, because the
            /// direct cast throws InvalidCastException otherwise.
            /// </summary>
            public SpaceOptimizer( IDimensionPresentation basePresentation,
                IDetailSettings settings,
                ILinearDimensionDisplay baseDisplay,
                List<IDimensionPresentation> ordinatePresentations,
                Direction jogDirection,
                IDictionary<IDimensionPresentation, ILinearDimensionDisplay> displayDictionary)
            {
                this.basePresentation = basePresentation;
                this.settings = settings;
                this.baseDisplay = baseDisplay;
                this.ordinatePresentations = ordinatePresentations;
                this.jogDirection = jogDirection;
                this.displayDictionary = displayDictionary;

                this.ordinateDisplays = new List<ILinearDimensionDisplay>();
                foreach (IDimensionPresentation p in ordinatePresentations)
                {
                    ordinateDisplays.Add(displayDictionary[p]);
                }

                this.clusters = new List<JoggedCluster>();

                // Every note and extension line position in the optimizer is a parameter along
                // this ray. The ray starts at the first ordinate's measurement start point and
                // runs in the jog direction.
                this.autoJogRay = new Line(((IHasEndPoints)displayDictionary[ordinatePresentations[0]]).MeasurementStartPoint, jogDirection);
                this.noteIntervals = new Dictionary<INote, Interval>();

                // Half the height of the first ordinate's first note becomes the gap kept between
                // notes. Without such a note the gap is 0 and notes may touch.
                INote _note = CollectionHelper.GetFirstMember<INote>(ordinatePresentations[0].Notes);
                noteHalfHeight = _note != null ? GetNoteHalfHeight(_note) : 0;

                double _zero = 0d;
                // The base note interval starts at [0, 0] and grows to include each base note's
                // projected box, so it always contains parameter 0. With no base notes it stays
                // the single point 0.
                baseNoteInterval = Interval.CreatePositive(_zero, _zero);
                using (IEnumerator<INote> enumerator = basePresentation.Notes.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        INote _bnote = enumerator.Current;
                        Interval b = GetNoteInterval(_bnote);
                        baseNoteInterval = Interval.Include(baseNoteInterval, b.Start);
                        baseNoteInterval = Interval.Include(baseNoteInterval, b.End);
                    }
                }
            }
            #endregion

            /// <summary>
            /// Returns the parameter of the presentation's extension line origin on autoJogRay, or
            /// 0 when its display is null or invalid. GetJogOffsetParam subtracts this value to
            /// turn a slot position into an offset from the presentation's own position.
            /// </summary>
            private double FindBaseParamForIndex(int index)
            {
                while (true)
                {
                    IDimensionPresentation p = ordinatePresentations[index];
                    ILinearDimensionDisplay d = displayDictionary[p];
                    if (null == d || false == d.IsValid)
                    {
                        return 0;
                    }
                    return this.autoJogRay.ProjectPoint(d.Geometry.GetExtensionLine(1).Origin).Param;
                }
            }

            /// <summary>
            /// Averages the extension line origin parameters of indices start through end. For
            /// positions 2, 4 and 9 it returns 5, and an empty range where start exceeds end
            /// returns 0.
            /// </summary>
            private double FindCenterOfMassParam(int start, int end)
            {
                while (true)
                {
                    int _countNumer = 0;
                    double _paramSum = 0.0;

                    for (int i = start; i <= end; ++i)
                    {
                        ILinearDimensionDisplay d = displayDictionary[ordinatePresentations[i]];

                        _paramSum += this.autoJogRay.ProjectPoint(d.Geometry.GetExtensionLine(1).Origin).Param;
                        ++_countNumer;
                    }
                    if (_countNumer > 0)
                    {
                        _paramSum /= _countNumer;
                    }

                    return _paramSum;
                }
            }

            /// <summary>
            /// Keeps the span and moves the midpoint to param, so [0, 8] centred on 5 becomes [1,
            /// 9].
            /// </summary>
            private Interval CenterInterval(Interval interval, double param)
            {
                double halfSize = 0.5 * interval.Span;
                return Interval.CreatePositive(param - halfSize, param + halfSize);
            }
            /// <summary>
            /// Projects the four corners of the note's nominal text box onto autoJogRay and takes
            /// the range that covers them. The range is cached per note, so each box is computed
            /// only once per optimizer.
            /// </summary>
            Interval GetNoteInterval(INote note)
            {
                while (true)
                {
                    if (noteIntervals.ContainsKey(note))
                    {
                        return noteIntervals[note];
                    }

                    // get the text box
                    Point3D r, l, t, b;
                    note.NoteText.GetNominalTextBox(0, note.TransformToModel, out r, out l,
                        out t, out b);

                    Point3D[] points = { r, l, t, b };
                    Interval noteBoundry = Interval.Empty;
                    foreach (Point3D p in points)
                    {
                        double parm = this.autoJogRay.ProjectPoint(p).Param;
                        noteBoundry = Interval.Include(noteBoundry, parm);
                    }

                    noteIntervals.Add(note, noteBoundry);
                    return noteBoundry;
                }
            }

            /// <summary>
            /// Returns half the distance between the first and third corners reported by
            /// GetNominalTextBox. Unlike the note interval, this value is not cached.
            /// </summary>
            double GetNoteHalfHeight(INote note)
            {
                while (true)
                {
                    // get the text box
                    Point3D r, l, t, b;
                    note.NoteText.GetNominalTextBox(0, note.TransformToModel, out r, out l,
                        out t, out b);

                    return (r - t).Magnitude / 2;
                }
            }

            /// <summary>
            /// Passes the first note of each presentation that has notes to ExpandLastCluster in
            /// list order, so the index runs of the clusters grow steadily. Presentations without
            /// notes join the cluster of the next presentation that has one. Those after the last
            /// noted presentation belong to no cluster.
            /// </summary>
            public void Optimize()
            {
                while (true)
                {
                    for (int i = 0; i < this.ordinatePresentations.Count; ++i)
                    {
                        IDimensionPresentation p = ordinatePresentations[i];
                        ICollection<INote> notes = p.Notes;
                        if (null != notes && 0 != notes.Count)
                        {
                            INote _note = CollectionHelper.GetFirstMember<INote>(notes);
                            ILinearDimensionDisplay _pDisplay = displayDictionary[p];
                            Interval intervalOfNote = GetNoteInterval(_note);

                            ExpandLastCluster(intervalOfNote, i, noteHalfHeight);
                        }
                    }

                    return;
                }
            }

            /// <summary>
            /// Adds a cluster covering the indices after the last cluster up to index, then
            /// resolves any conflict with its predecessor. It is shifted when it follows the base
            /// notes, or merged when it follows an earlier cluster.
            /// </summary>
            private void ExpandLastCluster(Interval interval, int index, double distanceBetweenNotes)
            {
                while (true)
                {
                    int numberOfClusters = this.clusters.Count;

                    if (0 == numberOfClusters)
                    {
                        // A cluster over the base note interval with no indices is the obstacle
                        // that the first real cluster must clear.
                        JoggedCluster baseCluster = new JoggedCluster(this, baseNoteInterval, -1, -1);

                        // The first cluster spans indices 0 through index, so presentations before
                        // the first noted one share its slots.
                        JoggedCluster newCluster = new JoggedCluster(this, interval, 0, index);
                        if (baseCluster.InvadedBy(newCluster, distanceBetweenNotes))
                        {
                            // Shifts the cluster so that it starts one gap past the base notes.
                            // With a base end of 3, a gap of 1 and a start of 2, the shift is -2 +
                            // 3 + 1 = 2, so the cluster starts at 4.
                            double diff = -newCluster.Interval.Start + baseCluster.Interval.End + distanceBetweenNotes;
                            newCluster.Shift(diff);
                        }
                        this.clusters.Add(newCluster);

                        return;
                    }
                    else
                    {
                        JoggedCluster cluster = this.clusters[numberOfClusters - 1];

                        // The new cluster picks up just after the last cluster's end, so every
                        // index between noted presentations is covered.
                        JoggedCluster newCluster = new JoggedCluster(this, interval, cluster.End + 1, index);
                        if (cluster.InvadedBy(newCluster, distanceBetweenNotes))
                        {
                            // The last cluster is removed before the recursive call, so the merged
                            // interval is then compared with the cluster before it, or with the
                            // base notes if none remain. Merges can therefore cascade back through
                            // the list, and the recursive new cluster starts exactly where the
                            // merged one did.
                            this.clusters.Remove(cluster);
                            JoggedCluster joinedCluster = cluster.Unite(newCluster, distanceBetweenNotes);
                            ExpandLastCluster(joinedCluster.Interval, joinedCluster.End, distanceBetweenNotes);
                            return;
                        }
                        else
                        {
                            this.clusters.Add(newCluster);
                            return;
                        }
                    }
                }
            }

            /// <summary>
            /// Returns the offset from the first cluster whose index run contains i, or 0 when none
            /// does. The caller treats a zero offset as leaving that presentation unjogged.
            /// </summary>
            public double GetOffsetAtIndex(int i)
            {
                while (true)
                {
                    foreach (JoggedCluster c in this.clusters)
                    {
                        if (c.ContainsIndex(i))
                        {
                            return c.GetJogOffsetParam(i, noteHalfHeight);
                        }
                    }

                    return 0.0;
                }
            }

            #region Private data
            IDimensionPresentation basePresentation;
            IDetailSettings settings;
            ILinearDimensionDisplay baseDisplay;
            List<IDimensionPresentation> ordinatePresentations;
            List<ILinearDimensionDisplay> ordinateDisplays;
            IDictionary<IDimensionPresentation, ILinearDimensionDisplay> displayDictionary;
            Direction jogDirection;
            /// <summary>
            /// Ordered by index run. Only the last cluster is ever extended or merged.
            /// </summary>
            List<JoggedCluster> clusters;
            /// <summary>
            /// The reference ray for every parameter that the optimizer computes.
            /// </summary>
            ILine autoJogRay;
            /// <summary>
            /// The keep-out range of the base notes, which the first cluster must clear.
            /// </summary>
            Interval baseNoteInterval;
            /// <summary>
            /// Cache filled by GetNoteInterval, keyed by note.
            /// </summary>
            Dictionary<INote, Interval> noteIntervals;
            /// <summary>
            /// Gap kept between stacked notes, also used as slot padding in GetJogOffsetParam.
            /// </summary>
            double noteHalfHeight;
            #endregion
        }
        
 
        /// <summary>
        /// With space optimizing algorithm.
        /// </summary>
        static void AutoJogOrdinatePresentations_SpaceOptimization(IDimensionPresentation basePresentation,
            IDetailSettings settings, ILinearDimensionDisplay baseDisplay,
            List<IDimensionPresentation> ordinatePresentations,
            Point3D highestPoint, double segDist, Direction jogDirection, IDictionary<IDimensionPresentation, ILinearDimensionDisplay> displayDictionary)
        {
            while (true)
            {
                // offsetline runs in the jog direction. Its direction is used to slide jog points
                // along the measurement axis by the optimizer offsets.
                ILine offsetline = new Line(baseDisplay.MeasurementStartPoint, jogDirection);

                // Capping segDist at three gaps limits how far past the extension lines the jogs
                // are placed.
                if (segDist > 3 * settings.ExtensionLineGap)
                {
                    segDist = 3 * settings.ExtensionLineGap;
                }

                // The first jog line lies gap + segDist/3 past highestPoint, and the second lies
                // gap + 2·segDist/3 past it. With a gap of 2 and segDist of 6 these distances are
                // 4 and 6. Each extension line first jogs to the projection of its measurement end
                // point onto the first line.
                ILine unitOffsetLine1 = new Line(highestPoint + (settings.ExtensionLineGap + segDist / 3) * baseDisplay.EndExtensionDirection,
                    offsetline.Direction);

                ILine unitOffsetLine2 = new Line(highestPoint + (settings.ExtensionLineGap + 2.0 * segDist / 3) * baseDisplay.EndExtensionDirection, offsetline.Direction);

                // The optimizer must be built and optimized before any offset is read from it.
                SpaceOptimizer optimizer = new SpaceOptimizer(basePresentation, settings, baseDisplay, ordinatePresentations, jogDirection, displayDictionary);
                optimizer.Optimize();

                for (int i = 0; i < ordinatePresentations.Count; ++i)
                {
                    IDimensionPresentation p = ordinatePresentations[i];
                    ILinearDimensionDisplay d = displayDictionary[p];

                    // A zero offset means the note already fits its slot or belongs to no cluster,
                    // so the existing jogs of that presentation are left as they are.
                    double offset = optimizer.GetOffsetAtIndex(i);

                    //critical
                    if (Geometry.Accuracy.LengthIsZero(offset))
                    {
                        continue;
                    }

                    Vector endJogVector;
                    // If either jog vector cannot be computed, the presentation keeps its previous
                    // jog array. The two vectors are replaced together, and only when both
                    // succeed.
                    if (false == AnnotationGeometryHelper.TryGetExtensionJogVector(false, d, unitOffsetLine1.ProjectPoint(d.MeasurementEndPoint).Point, out endJogVector))
                    {
                        continue;
                    }

                    // The second jog point is the projection onto the second line, slid by the
                    // offset along the jog direction, which moves the note into its cluster slot.
                    Point3D jogedStartPoint = unitOffsetLine2.ProjectPoint(d.MeasurementEndPoint).Point + offset * offsetline.Direction;

                    Vector secondEndJogVector;
                    if (false == AnnotationGeometryHelper.TryGetExtensionJogVector(false, d, jogedStartPoint, out secondEndJogVector))
                    {
                        continue;
                    }

                    // Assigning the array replaces any earlier end extension jogs instead of
                    // inserting into them.
                    p.EndExtensionLineJogArray = new Vector[] { endJogVector, secondEndJogVector };
                }

                return;
            }
        }

        /// <summary>
        /// Method for getting dimension presentations for rejogging purposes.
        /// </summary>
        /// <param name="selection">User- selected 3D Profile entities.</param>
        /// <param name="ordinateSet">Collection of dimension presentations to be passed to Spreading or Compacting engine</param>
        /// <returns>True if set is valid for rejogging.</returns>
        public static bool TryGetDimensionPresentationsForRejogging(ICollection<IEvaluation> selection, out ICollection<IDimensionPresentation> ordinateSet)
        {
            while (true)
            {
                // The out parameter starts as the shared empty collection, so callers always
                // receive a non-null value. After the size check it is a new list, which may be
                // partly filled when false is returned.
                ordinateSet = EmptyCollection<IDimensionPresentation>.Default;

                // Fewer than three selected evaluations can never form a set that can be rejogged.
                if (null == selection || selection.Count < 3)
                {
                    return false;
                }
                ordinateSet = new List<IDimensionPresentation>();

                IBaseOrdinateDimension _baseDim = null;

                foreach (IEvaluation e in selection)
                {
                    // Every selected evaluation must belong to a dimension presentation of an
                    // ordinate dimension. Any other selection rejects the whole set.
                    IDimensionPresentation presentation = e.GetParent<IDimensionPresentation>();
                    if (null == presentation)
                    {
                        return false;
                    }
                    IDimension _dim = presentation.Dimension;

                    IOffsetOrdinateDimension _offsetDim = _dim as IOffsetOrdinateDimension;
                    IBaseOrdinateDimension _ordinateDim = _dim as IBaseOrdinateDimension;

                    if (null == _offsetDim && null == _ordinateDim)
                    {
                        return false;
                    }
                    // An offset ordinate is reduced to its base dimension, so that every member
                    // can be compared against one shared base.
                    if (null != _offsetDim)
                    {
                        _ordinateDim = _offsetDim.BaseDimension;
                    }

                    if (null != _ordinateDim)
                    {
                        // The first resolved base becomes the reference. Later ones must be the
                        // same object, compared by reference, or the set is rejected.
                        if (null == _baseDim)
                        {
                            _baseDim = _ordinateDim;
                            // Several evaluations of one presentation add it only once, which is
                            // why the final count is checked after duplicates are removed.
                            if (false == ordinateSet.Contains(presentation))
                            {
                                ordinateSet.Add(presentation);
                            }
                            continue;
                        }
                        else
                        {
                            if (_ordinateDim != _baseDim)
                            {
                                return false;
                            }
                            else
                            {
                                if (false == ordinateSet.Contains(presentation))
                                {
                                    ordinateSet.Add(presentation);
                                }
                                continue;
                            }
                        }
                    }
                    // Reached only when an offset dimension's BaseDimension is null.
                    return false;
                }

                // At least three distinct presentations are required, matching the earlier limit
                // on the selection count.
                return ordinateSet.Count > 2;
            }
        }
        /// <summary>
        /// Get ordinate Jog point
        /// </summary>
        private static Point3D GetOrdinatePoint(IDimensionPresentation present, IDictionary<IDimensionPresentation, ILinearDimensionDisplay> displayDictionary)
        {
            // Uses the end point of the last end jog when the presentation has jog positions, and
            // otherwise its display's measurement end point. In that case the presentation must
            // have an entry in displayDictionary.
            Point3D[] _startPoints;
            Point3D[] _endPoints;
            present.GetLinearJogPositions(out _startPoints, out _endPoints);

            if (null == _endPoints || 0 == _endPoints.Length)
            {
                return displayDictionary[present].MeasurementEndPoint;
            }

            return _endPoints[_endPoints.Length - 1];
        }

        /// <summary>
        /// Sorts the list of dimension presentations.
        /// </summary>
        /// <param name="measurementRay">Ray to be used as sorting criteria.</param>
        /// <param name="ordinatePresents">List of presentations to be sorted.</param>
        /// <param name="displayDictionary">Dictionary that holds the corresponding displays.</param>
        private static void SortOrdinates(ILine measurementRay, List<IDimensionPresentation> ordinatePresents, IDictionary<IDimensionPresentation, ILinearDimensionDisplay> displayDictionary)
        {
            // Sorts in ascending order of where each measurement end point projects on the ray, so
            // passing a reversed ray gives descending order. Every presentation must have a
            // display in the dictionary.
            ordinatePresents.Sort(delegate(IDimensionPresentation p1, IDimensionPresentation p2)
            {
                ILinearDimensionDisplay d1 = displayDictionary[p1];
                ILinearDimensionDisplay d2 = displayDictionary[p2];

                double parm1 = measurementRay.ProjectPoint(d1.MeasurementEndPoint).Param;
                double parm2 = measurementRay.ProjectPoint(d2.MeasurementEndPoint).Param;
                return parm1.CompareTo(parm2);
            });
        }

        /// <summary>
        /// Method for use after dimension presentations rejogging.
        /// </summary>
        /// <param name="presents">Collection of dimension presentations that have been selected for rejogging.</param>
        public static void RejogSpread(ICollection<IDimensionPresentation> presents)
        {
            while (true)
            {
                // The first member of presents is the base. Its display defines both rays, and its
                // text position sets the note height for every presentation.
                IDimensionPresentation basePresentation = CollectionHelper.GetFirstMember(presents);
                IDetailSettings settings = DetailSettingsHelper.GetSettings(basePresentation);

                IDictionary<IDimensionPresentation, ILinearDimensionDisplay> linearDisplays = new Dictionary<IDimensionPresentation, ILinearDimensionDisplay>();

                ILinearDimensionDisplay _baseDisplay =
                    (basePresentation as IEvaluationWithDimensionCurve).CalculateDisplay() as ILinearDimensionDisplay;

                if (null == _baseDisplay || false == _baseDisplay.IsValid)
                {
                    return;
                }
                linearDisplays.Add(basePresentation, _baseDisplay);


                // Construct Measurement Ray
                Direction textDirection = _baseDisplay.Geometry.MeasurementDirection;
                // Both rays start at the base extension line origin. extRay measures height along
                // the extension lines, and textRay measures position along the measurement
                // direction.
                Point3D parallelPoint = _baseDisplay.Geometry.GetExtensionLine(1).Origin;
                Direction extDirection = _baseDisplay.EndExtensionDirection;

                ILine extRay = new Line(parallelPoint, extDirection);
                ILine textRay = new Line(parallelPoint, textDirection);

                // Gather ordinate presentations that have valid measurement ray.
                List<IDimensionPresentation> _ordinatePresentations = new List<IDimensionPresentation>();
                // Each display is calculated once here. The base is also in presents, so
                // ContainsKey stops it from being added twice.
                foreach (IDimensionPresentation p in presents)
                {
                    ILinearDimensionDisplay d =
                        (p as IEvaluationWithDimensionCurve).CalculateDisplay() as ILinearDimensionDisplay;
                    if (null != d && d.IsValid)
                    {
                        _ordinatePresentations.Add(p);
                        if (!linearDisplays.ContainsKey(p))
                            linearDisplays.Add(p, d);
                    }
                }
                if (_ordinatePresentations.Count < 1)
                {
                    return;
                }

                // sort by projected param on the measurement ray
                SortOrdinates(textRay, _ordinatePresentations, linearDisplays);

                // Get base Ordinate Jog point
                Point3D lowestPoint = GetOrdinatePoint(_ordinatePresentations[0], linearDisplays);

                // Project the lowest point on the ordinate ray to measure the ray interval
                double parm = textRay.ProjectPoint(lowestPoint).Param;

                // Guesses the ray interval even though does not takes  "into consideration" of 
                // the length of the dimension Notes(Text box)
                double minimumParam = parm;
                double maximumParam = parm;

                // Min and max start from the first sorted presentation and take in the rest. A jog
                // end point need not follow the order of the measurement end points used for
                // sorting.
                for (int i = 1; i < _ordinatePresentations.Count; ++i)
                {
                    parm = textRay.ProjectPoint(
                        GetOrdinatePoint(_ordinatePresentations[i], linearDisplays)).Param;

                    if (parm < minimumParam)
                    {
                        minimumParam = parm;
                    }
                    if (parm > maximumParam)
                    {
                        maximumParam = parm;
                    }
                }

                // When every jog point coincides there is no span to spread over, and nothing is
                // changed.
                if (minimumParam == maximumParam)
                {
                    return;
                }

                // The spacing divides the span evenly over the gaps between presentations, so a
                // span of 30 over 4 presentations gives 10. The next check also rejects spacings
                // too small to count as a positive length.
                double distanceBetweenOrdinates = Math.Abs(maximumParam - minimumParam) / (double)(_ordinatePresentations.Count - 1);

                if (!Geometry.Accuracy.LengthIsPositive(distanceBetweenOrdinates))
                {
                    return;
                }

                // Remove any jog vector, dimension note offset R2 and ExtensionLine offset R2 for 
                // new dimension presentations.
                foreach (IDimensionPresentation p in _ordinatePresentations)
                {
                    // All jog vectors and extension line offsets are cleared, so the new jogs are
                    // built from scratch.
                    p.StartExtensionLineJogArray = null;
                    p.EndExtensionLineJogArray = null;

                    p.StartExtensionLineOffset = null;
                    p.EndExtensionLineOffset = null;

                    p.StartExtensionLineOffsetR2 = null;
                    p.EndExtensionLineOffsetR2 = null;
                }

                // compute the "commanded interval" consisting of the 
                // end points of the extension lines..
                Interval _commandedInterval = Interval.Empty;
                // The commanded interval is the range along extRay covered by every trimmed
                // extension line. Lines that fail to trim are skipped here instead of ending the
                // method.
                foreach (IDimensionPresentation p in _ordinatePresentations)
                {
                    ILinearDimensionDisplay d = linearDisplays[p];
                    ITrimmedCurve _extLine =
                        TrimmedCurve.Create(d.Geometry.GetExtensionLine(1), d.Geometry.GetExtensionReferenceInterval(1));
                    if (null == _extLine)
                    {
                        continue;
                    }
                    _commandedInterval = Interval.Include(_commandedInterval, extRay.ProjectPoint(_extLine.StartPoint).Param);
                    _commandedInterval = Interval.Include(_commandedInterval, extRay.ProjectPoint(_extLine.EndPoint).Param);
                }

                // highestPoint is taken before the interval is widened by one gap, so it marks the
                // top of the extension lines themselves.
                Point3D highestPoint = extRay.Evaluate(_commandedInterval.High).Point;
                _commandedInterval = _commandedInterval.Inflate(settings.ExtensionLineGap);

                // Project the TextPosition on to the extension ray.
                double basePointParam = extRay.ProjectPoint(basePresentation.TextPosition).Param;

                // segDist is how far the base text sits above the widened interval.
                double segDist = basePointParam - _commandedInterval.High;

                // Maintain minimum space between the extension lines
                if (segDist < 3 * settings.ExtensionLineGap)
                {
                    // When the base text is closer than three gaps, it is moved outward by the
                    // shortfall; with a gap of 2 and segDist of 4 it moves by 2. Together with the
                    // cap below, segDist always ends at exactly three gaps.
                    double diff = 3 * settings.ExtensionLineGap - segDist;

                    basePresentation.TextPosition = basePresentation.TextPosition + diff * extDirection;
                    basePointParam = extRay.ProjectPoint(basePresentation.TextPosition).Param;
                    segDist = 3 * settings.ExtensionLineGap;
                }
                if (segDist > 3 * settings.ExtensionLineGap)
                {
                    segDist = 3 * settings.ExtensionLineGap;
                }

                // Every other presentation's text moves along the extension direction to the
                // height of the base text, so all the notes end up on one level.
                foreach (IDimensionPresentation p in _ordinatePresentations)
                {
                    if (basePresentation != p)
                    {
                        double param = extRay.ProjectPoint(p.TextPosition).Param;
                        p.TextPosition = p.TextPosition +
                            (basePointParam - param) * extDirection;
                    }
                }

                // to specify points for actual jogging
                ILine unitOffsetLine1 = new Line(highestPoint + (settings.ExtensionLineGap + segDist / 3) * extDirection,
            textRay.Direction);

                // With segDist fixed at three gaps, the two jog lines sit two and three gaps above
                // highestPoint. A gap of 2 puts them at 4 and 6.
                ILine unitOffsetLine2 = new Line(highestPoint + (settings.ExtensionLineGap + 2 * segDist / 3) * extDirection,
                    textRay.Direction);

                // The slot for the next presentation along textRay. It starts at the lowest jog
                // point and advances by the spacing.
                double minimumResolvedParam = minimumParam;
                foreach (IDimensionPresentation p in _ordinatePresentations)
                {
                    ILinearDimensionDisplay d = linearDisplays[p];

                    if (null == d || false == d.IsValid)
                    {
                        continue;
                    }

                    Vector endJogVector;
                    if (false == AnnotationGeometryHelper.TryGetExtensionJogVector(false, d,
                        unitOffsetLine1.ProjectPoint(d.MeasurementEndPoint).Point, out endJogVector))
                    {
                        continue;
                    }

                    // Index 0 holds the jog to the first line, and index 1 below holds the
                    // sideways jog to the second line.
                    p.InsertJogVector(false, 0, endJogVector);

                    double param = textRay.ProjectPoint(d.MeasurementEndPoint).Param;
                    // Slides the second jog point back along textRay from the measurement end
                    // point to the current slot. With slots at 0, 10 and 20, a third presentation
                    // at 27 moves back by 7 to 20. The sorted order is what makes the slots follow
                    // the original positions.
                    Point3D jogedStartPoint = unitOffsetLine2.ProjectPoint(d.MeasurementEndPoint).Point
                        - (param - minimumResolvedParam) * textRay.Direction;

                    Vector secondEndJogVector;
                    if (false == AnnotationGeometryHelper.TryGetExtensionJogVector(false, d, jogedStartPoint, out secondEndJogVector))
                    {
                        continue;
                    }

                    p.InsertJogVector(false, 1, secondEndJogVector);

                    // Rebuilds the presentation and repositions its notes from the newly inserted
                    // jogs.
                    p.Update();
                    p.PlaceDimensionNotes();
                    // The slot advances only after both jogs succeed, so a skipped presentation
                    // leaves no empty slot.
                    minimumResolvedParam += distanceBetweenOrdinates;
                }
                return;
            }
        }

        /// <summary>
        /// Method for use after dimension presentations rejogging.
        /// </summary>
        /// <param name="presents">Presentations which have been selected for rejogging.</param>
        public static void RejogCompact(ICollection<IDimensionPresentation> presents)
        {
            while (true)
            {
                // The first member supplies the settings, the rays and the text height.
                // _basePresentation, found below, is the one excluded from jogging, and its notes
                // form the optimizer's keep-out range.
                IDimensionPresentation basePresentation = CollectionHelper.GetFirstMember(presents);
                IDetailSettings settings = DetailSettingsHelper.GetSettings(basePresentation);

                IDictionary<IDimensionPresentation, ILinearDimensionDisplay> linearDisplays = new Dictionary<IDimensionPresentation, ILinearDimensionDisplay>();

                ILinearDimensionDisplay _baseDisplay =
                    (basePresentation as IEvaluationWithDimensionCurve).CalculateDisplay() as ILinearDimensionDisplay;

                if (null == _baseDisplay || false == _baseDisplay.IsValid)
                {
                    return;
                }
                linearDisplays.Add(basePresentation, _baseDisplay);

                // Construct Measurement Ray
                Direction textDirection = _baseDisplay.Geometry.MeasurementDirection;
                Point3D parallelPoint = _baseDisplay.Geometry.GetExtensionLine(1).Origin;
                Direction extDirection = _baseDisplay.EndExtensionDirection;

                ILine extRay = new Line(parallelPoint, extDirection);
                ILine textRay = new Line(parallelPoint, textDirection);

                // Gather ordinate presentations that have valid measurement ray.
                List<IDimensionPresentation> _ordinatePresentations = new List<IDimensionPresentation>();
                // Tracks the presentation of a base ordinate dimension. If there are several, the
                // last one enumerated is kept.
                IDimensionPresentation _basePresentation = null;

                foreach (IDimensionPresentation p in presents)
                {
                    ILinearDimensionDisplay d =
                        (p as IEvaluationWithDimensionCurve).CalculateDisplay() as ILinearDimensionDisplay;
                    if (null != d && d.IsValid)
                    {
                        _ordinatePresentations.Add(p);

                        // mark basePresentation to maintain for rejogging
                        if (p.Dimension is IBaseOrdinateDimension)
                        {
                            _basePresentation = p;
                        }

                        if (false == linearDisplays.ContainsKey(p))
                            linearDisplays.Add(p, d);
                    }
                }
                if (_ordinatePresentations.Count < 1)
                {
                    return;
                }

                // Split the ordinate presentations into those in opposite and same direction.
                List<IDimensionPresentation> _ordinateOppositeDirectionPresentations = new List<IDimensionPresentation>();
                List<IDimensionPresentation> _ordinateSameDirectionPresentations = new List<IDimensionPresentation>();

                foreach (IDimensionPresentation p in _ordinatePresentations)
                {
                    // The base ordinate is left out of both groups, so it is never jogged.
                    if (p == _basePresentation) continue;
                    if (true == linearDisplays[p].Geometry.MeasurementDirection.IsOppositeTo(textDirection))
                    {
                        _ordinateOppositeDirectionPresentations.Add(p);
                    }
                    else
                    {
                        _ordinateSameDirectionPresentations.Add(p);
                    }
                }

                // sort by projected param on the measurement ray
                if (_ordinateOppositeDirectionPresentations.Count > 0)
                {
                    SortOrdinates(textRay, _ordinateOppositeDirectionPresentations, linearDisplays);
                }
                if (_ordinateSameDirectionPresentations.Count > 0)
                {
                    SortOrdinates(textRay, _ordinateSameDirectionPresentations, linearDisplays);
                }

                #region Base present is null
                // Without a base ordinate, one presentation is promoted to base. That is the
                // highest-parameter member of the opposite group, found by sorting on the reversed
                // ray, or else the lowest same-direction member. It is removed from its group so
                // it stays unjogged, and if both groups are empty _basePresentation stays null.
                if (null == _basePresentation)
                {
                    if (_ordinateOppositeDirectionPresentations.Count > 0)
                    {
                        SortOrdinates(textRay.Reverse, _ordinateOppositeDirectionPresentations, linearDisplays);
                        _basePresentation = _ordinateOppositeDirectionPresentations[0];
                        _ordinateOppositeDirectionPresentations.RemoveAt(0);
                    }
                    else if (_ordinateSameDirectionPresentations.Count > 0)
                    {
                        SortOrdinates(textRay, _ordinateSameDirectionPresentations, linearDisplays);
                        _basePresentation = _ordinateSameDirectionPresentations[0];
                        _ordinateSameDirectionPresentations.RemoveAt(0);
                    }
                }
                #endregion

                // Remove any jog vector, dimension note offset R2 and ExtensionLine offset R2 for 
                // new dimension presentations.
                foreach (IDimensionPresentation dp in _ordinatePresentations)
                {
                    // Clearing the jogs and offsets, then updating each presentation and its
                    // notes, makes the text positions read below reflect the unjogged layout.
                    dp.StartExtensionLineJogArray = null;
                    dp.EndExtensionLineJogArray = null;

                    dp.StartExtensionLineOffset = null;
                    dp.EndExtensionLineOffset = null;

                    dp.StartExtensionLineOffsetR2 = null;
                    dp.EndExtensionLineOffsetR2 = null;

                    dp.Update();
                    dp.PlaceDimensionNotes();

                    foreach (INote n in dp.Notes)
                    {
                        n.Update();
                    }
                }
                // compute the "commanded interval" consisting of the 
                // end points of the extension lines..
                Interval _commandedInterval = Interval.Empty;
                // Computed the same way as in RejogSpread, with lines that fail to trim skipped.
                foreach (IDimensionPresentation p in _ordinatePresentations)
                {
                    ILinearDimensionDisplay d = linearDisplays[p];
                    ITrimmedCurve _extLine =
                        TrimmedCurve.Create(d.Geometry.GetExtensionLine(1), d.Geometry.GetExtensionReferenceInterval(1));
                    if (null == _extLine)
                    {
                        continue;
                    }
                    _commandedInterval = Interval.Include(_commandedInterval, extRay.ProjectPoint(_extLine.StartPoint).Param);
                    _commandedInterval = Interval.Include(_commandedInterval, extRay.ProjectPoint(_extLine.EndPoint).Param);
                }

                Point3D highestPoint = extRay.Evaluate(_commandedInterval.High).Point;
                _commandedInterval = _commandedInterval.Inflate(settings.ExtensionLineGap);

                // Project the TextPosition on to the extension ray and apply the space optimizer.
                double basePointParam = extRay.ProjectPoint(basePresentation.TextPosition).Param;

                double segDist = basePointParam - _commandedInterval.High;

                // Capping first and raising afterwards makes segDist end at exactly three gaps, as
                // in RejogSpread.
                if (segDist > 3.0 * settings.ExtensionLineGap)
                {
                    segDist = 3.0 * settings.ExtensionLineGap;
                }
                if (segDist < 3.0 * settings.ExtensionLineGap)
                {
                    double diff = 3.0 * settings.ExtensionLineGap - segDist;

                    basePresentation.TextPosition = basePresentation.TextPosition + diff * extDirection;
                    basePointParam = extRay.ProjectPoint(basePresentation.TextPosition).Param;
                    segDist = 3.0 * settings.ExtensionLineGap;
                }

                foreach (IDimensionPresentation p in _ordinatePresentations)
                {
                    if (basePresentation != p)
                    {
                        double param = extRay.ProjectPoint(p.TextPosition).Param;
                        p.TextPosition = p.TextPosition +
                            (basePointParam - param) * extDirection;
                    }
                }

                // The displays are recalculated because the text positions changed. Presentations
                // whose new display is invalid are left out of the dictionary.
                linearDisplays.Clear();

                foreach (IDimensionPresentation p in _ordinatePresentations)
                {
                    // use the updated ordinate presentations' TextPosition
                    ILinearDimensionDisplay d = (p as IEvaluationWithDimensionCurve).CalculateDisplay() as ILinearDimensionDisplay;
                    if (null != d && d.IsValid)
                    {
                        linearDisplays.Add(p, d);
                    }
                }

                // space optimizer
                ILinearDimensionDisplay baseDisplay = linearDisplays[_basePresentation];

                // Each group goes through the same optimizer pass that AutoJogDimensions uses,
                // with the recalculated base display and the shared highestPoint and segDist. The
                // jog direction runs along the base measurement direction for one group and
                // against it for the other.
                if (_ordinateSameDirectionPresentations.Count > 0)
                {
                    AutoJogOrdinatePresentations_SpaceOptimization(_basePresentation, settings, baseDisplay,
                        _ordinateSameDirectionPresentations, highestPoint, segDist, textDirection,
                        linearDisplays);
                }

                if (_ordinateOppositeDirectionPresentations.Count > 0)
                {
                    AutoJogOrdinatePresentations_SpaceOptimization(_basePresentation, settings, baseDisplay,
                        _ordinateOppositeDirectionPresentations, highestPoint, segDist, -textDirection,
                        linearDisplays);
                }
                return;
            }
        }
    }
}
