/*
 * Builds and maintains the displayed text of a dimension inside a note as a tree of tagged
 * embedded text runs. UpdateText reads the dimension's current data through
 * DimensionTextReferenceBase.TryGetData and compares the tolerance type, extended display mode,
 * value format and standard-hole state with the values cached at the last rebuild. When any of
 * these differ, it calls UpdateDimTextLayout and UpdateBasicDimensionTolerance. The layout takes
 * one of four shapes: hole callout, simple value, dual value stacked below, or nearest fraction.
 * Each shape is a group run found by its tag string and filled with tolerance, suffix, prefix and
 * value child references. The static Create methods insert a new instance into a note's text,
 * tagged with the dimension's id.
 */
using System;
using System.Drawing;

using OblaLio.Numeric;

namespace OblaLio.Annotations {
    [Serializable]
    public class EmbeddedDimensionTextReference : EmbeddedTextReference {
        /// <summary>
        /// The tag strings name the group runs. The TryGet helpers find an existing layout by
        /// searching for these tags, so each shape must be built with the same tag it is later
        /// looked up by.
        /// </summary>
        public static readonly string SimpleValueTag = "SimpleValue";
        public static readonly string HoleCalloutValueTag = "HoleCalloutValue";
        public static readonly string HoleCalloutGroupTag = "HoleCalloutGroup";
        public static readonly string NearestFractionGroupTag = "NearestFractionGroup";
        public static readonly string NearestFractionLeftGroupTag = "NearestFractionLeft";
        public static readonly string NearestFractionRightGroupTag = "NearestFractionRight";
        public static readonly string DualValueBelowGroupTag = "DualValueBelowGroup";
        public static readonly string PrimaryValueTag = "PrimaryValue";
        public static readonly string SecondaryValueTag = "SecondaryValue";

        /// <summary>
        /// Set for the whole of UpdateText, so a nested call made while the text is being rebuilt
        /// returns at once instead of starting a second rebuild.
        /// </summary>
        [NonSerialized]
        private bool updateInProgress;
        /// <summary>
        /// The prev fields hold the values seen at the last layout rebuild. They are nullable and
        /// not serialized, so a new or deserialized instance compares unequal to any current
        /// tolerance type and rebuilds on its first update.
        /// </summary>
        [NonSerialized]
        private ExtendedDimensionDisplay? prevExtendedDisplay;
        [NonSerialized]
        private DimensionToleranceType? prevTolType;
        [NonSerialized]
        private DimensionStringFormat? prevDimStringFormat;
        [NonSerialized]
        private bool? prevIsStandardHole;

        public EmbeddedDimensionTextReference() {
        }

        protected EmbeddedDimensionTextReference(IDimension reference)
          : base(reference) {
            Argument.IsNotNull("reference", reference);
        }

        protected EmbeddedDimensionTextReference(IDimension reference, string tag)
          : base(reference, tag) {
            Argument.IsNotNull("reference", reference);
        }

        /// <summary>
        /// Copies the cached previous-state values, so the copy rebuilds its layout only when the
        /// dimension actually changed since the original's last update. updateInProgress is not
        /// copied and starts false.
        /// </summary>
        public EmbeddedDimensionTextReference(EmbeddedDimensionTextReference other, IReferenceTextRun parent)
          : base(other, parent) {
            prevTolType = other.prevTolType;
            prevExtendedDisplay = other.prevExtendedDisplay;
            prevDimStringFormat = other.prevDimStringFormat;
            prevIsStandardHole = other.prevIsStandardHole;
        }

        protected internal EmbeddedDimensionTextReference(IMoniker<IEvaluation> moniker, string tag, IReferenceTextRun parent)
          : base(moniker, tag, parent) {
        }

        /// <summary>
        /// Produces a copy bound to the given parent run, keeping the source's cached layout state.
        /// </summary>
        public override ITextReference CreateCopy(IReferenceTextRun parent) {
            return new EmbeddedDimensionTextReference(this, parent);
        }

        /// <summary>
        /// First deletes the note text selected from position 1 with -1 as the other bound, then
        /// inserts a fresh dimension reference at position. The result is whatever
        /// CreateDimensionTextReference returns, which is always true.
        /// </summary>
        public static bool ReCreateDimensionTextReference(IDimension dimension, INote note, int position) {
            var text = note.NoteText;
            text.SetSelection(1, -1);
            text.DeleteSelected();

            return CreateDimensionTextReference(dimension, text, position);
        }

        public static bool CreateDimensionTextReference(IDimension dimension, INote note, int position) {
            var text = note.NoteText;
            return CreateDimensionTextReference(dimension, text, position);
        }

        /// <summary>
        /// The reference is tagged with the dimension's Id as a string, so each inserted reference
        /// carries the id of its own dimension. Returns true unconditionally.
        /// </summary>
        public static bool CreateDimensionTextReference(IDimension dimension, IText text, int position) {
            text.InsertReference(position, new EmbeddedDimensionTextReference(dimension, dimension.Id.ToString()));

            return true;
        }

        /// <summary>
        /// Null when Reference is not an IDimension. SingleLine, EditTextEnabled and the layout
        /// builders dereference it without a check.
        /// </summary>
        protected IDimension Dimension {
            get { return Reference as IDimension; }
        }

        /// <summary>
        /// Appends the base dump, then the cached extended display and tolerance type on new lines
        /// indented three spaces deeper than prefix.
        /// </summary>
        public override void DebugDump(System.Text.StringBuilder sb, string label, string prefix) {
            base.DebugDump(sb, label, prefix);
            var prefix2 = prefix + "   ";
            sb.AppendLine();
            sb.Append(prefix2);
            sb.Append("prevExtendedDisplay=");
            sb.Append(prevExtendedDisplay);
            sb.AppendLine();
            sb.Append(prefix2);
            sb.Append("prevTolType=");
            sb.Append(prevTolType);
        }

        public override void MakeReferenceText() {
            MakeReferenceTextLeftAligned();
        }

        /// <summary>
        /// The border normally goes on the parent's local text. If the grandparent run contains a
        /// run tagged as the pattern-count number of places, the grandparent becomes the target
        /// instead, so the count and the value are boxed together. Any tolerance other than Basic
        /// clears the border on both runs. Basic takes its border color from the text color of the
        /// grandparent's first paragraph.
        /// </summary>
        private void UpdateBasicDimensionTolerance(DimensionTolerance tolerance, bool dualDisplay) {
            var text = parent.LocalText;
            var textRun = ((ITextRun)parent).Parent.Parent;
            if (textRun.TryGetReferenceTextRunByTag(PatternCountTextReference.NumberOfPlacesTag, true) != null) {
                text = textRun;
            }
            if (tolerance.Type != DimensionToleranceType.Basic) {
                text.Properties.BorderLineColor = null;
                textRun.Properties.BorderLineColor = null;
                return;
            }

            text.Properties.BorderLineColor = textRun.Paragraphs[0].Properties.TextProperties.Color;
        }

        public override void UpdateText() {
            if (!UpdateEnabled) {
                return;
            }

            if (updateInProgress) {
                return;
            }

            // Without a parent run there is no local text to build into, so the reference is
            // marked broken.
            if (parent == null) {
                Broken = true;
                return;
            }

            try {
                updateInProgress = true;

                var text = parent.LocalText;

                IDimension dimension;
                DimensionTolerance tolerance;
                IUnits overrideDisplayUnits, projectedLengthUnits;
                IEvaluation projectedLengthEvaluation;
                int? dimLineSegment1 = null, dimLineSegment2 = null;
                bool isPrecise, isRounded, isRounding;
                IUnits pmiDisplayUnits;

                // A failed data lookup also marks the reference broken and leaves the current
                // layout untouched.
                if (!DimensionTextReferenceBase.TryGetData(Dimension, ParentEvaluation, out dimension, out tolerance, out overrideDisplayUnits, out pmiDisplayUnits, out projectedLengthUnits,
                    out projectedLengthEvaluation, out isPrecise, out isRounded, out isRounding,
                    ref dimLineSegment1, ref dimLineSegment2)) {
                    Broken = true;
                    return;
                }

                // Angular dimensions always use the simple layout, whatever extended display the
                // override units request.
                var extendedDisplay = dimension is IAngularDimension
                  ? ExtendedDimensionDisplay.Simple : overrideDisplayUnits.ExtendedDisplay;

                var tolType = tolerance.Type;

                var dimStringFormat = dimension.ValueFormat;

                // Check for hole call out.
                var isStandardHole = false;
                // The hole callout layout applies only when all three hold: the dimension is a
                // diameter dimension, it shows a hole callout, and GetStandardHole succeeds.
                if (dimension is IDiameterDimension diamDimension && diamDimension.ShowHoleCallout && diamDimension.GetStandardHole(out _)) {
                    isStandardHole = true;
                }

                var isArcLength = dimension is IArcLengthDimension;
                Broken = false;

                var needsLayoutUpdate = false;
                bool reset = false;
                // A tolerance type change forces an update but a reset only for arc lengths, and
                // only when Tolerance is involved on either side. Example: an arc length going
                // from Basic to Tolerance gives reset = true, because the arc symbol moves from
                // under the value to under the tolerance. A linear dimension making the same
                // change keeps its existing group, and only the border is refreshed.
                if (prevTolType != tolType) {
                    needsLayoutUpdate = true;
                    reset = isArcLength && (prevTolType == DimensionToleranceType.Tolerance || tolType == DimensionToleranceType.Tolerance);
                } else {
                    // With the tolerance type unchanged, a change of display mode alone triggers
                    // an update without reset. The new mode's group tag is then missing, and that
                    // missing tag is what makes UpdateDimTextLayout rebuild.
                    needsLayoutUpdate = prevExtendedDisplay != extendedDisplay;
                }
                if (!needsLayoutUpdate) {
                    // A changed hole state or value format forces a full reset. So does a
                    // dimension that can have a user string but is not accepting one, which resets
                    // the layout on every update for as long as that state lasts.
                    if (isStandardHole != prevIsStandardHole || dimStringFormat != prevDimStringFormat || (dimension.CanHaveUserString && !dimension.AcceptingUserString)) {
                        needsLayoutUpdate = true;
                        reset = true;
                    }
                }
                // The cached values are stored before rebuilding, so a nested UpdateText during
                // the rebuild would already see them as current.
                if (needsLayoutUpdate) {
                    prevExtendedDisplay = extendedDisplay;
                    prevTolType = tolType;
                    prevDimStringFormat = dimStringFormat;
                    prevIsStandardHole = isStandardHole;
                    UpdateDimTextLayout(extendedDisplay, isStandardHole, isArcLength, tolType, reset);
                    UpdateBasicDimensionTolerance(tolerance, extendedDisplay == ExtendedDimensionDisplay.DualDisplayBelow);
                }

                // In dual display the prefix is realigned on every update, not only after a
                // rebuild, because the group heights it uses depend on the current rendered text.
                UpdatePrefixPosition(extendedDisplay == ExtendedDimensionDisplay.DualDisplayBelow);
            } finally {
                // Cleared in finally, so an exception in the rebuild does not leave later updates
                // permanently skipped.
                updateInProgress = false;
            }
        }

        /// <summary>
        /// Forced true while the dimension can have a user string. The setter writes only the base
        /// value, so setting false then has no visible effect.
        /// </summary>
        public override bool SingleLine {
            get { return Dimension.CanHaveUserString || base.SingleLine; }
            set { base.SingleLine = value; }
        }

        public override bool EditTextEnabled {
            get { return (Dimension.CanHaveUserString || base.EditTextEnabled); }
            set { base.EditTextEnabled = value; }
        }

        /// <summary>
        /// The factory for value references. The secondary flag is true only for the second line of
        /// the dual layout, and subclasses can override it to supply another reference type.
        /// </summary>
        protected virtual DimensionTextReference CreateNewDimensionTextReference(bool secondary) {
            return new DimensionTextReference(Dimension, DimensionTextReferenceBase.ValueTag, secondary);
        }

        /// <summary>
        /// Moves the dual-value group vertically so the middle of the primary line lines up with
        /// the middle of the prefix. Subtracting VerticalOffsetInMeters removes the offset applied
        /// last time, so repeated calls do not accumulate. Example: origin.Y 0.010, current offset
        /// 0.002, line gap 0.001, secondary height 0.004, primary height 0.004, prefix origin.Y
        /// 0.006, prefix height 0.004. The inner sum is 0.015 − 0.008 = 0.007, giving an offset of
        /// −0.007 m.
        /// </summary>
        private void UpdatePrefixPosition(bool dualDisplay) {
            if (!dualDisplay) {
                return;
            }
            IReferenceTextRun mainGroup;
            IReferenceTextRun primaryGroup, secondaryGroup;
            IReferenceTextRun prefixGroup;

            if (!TryGetDualValueGroup(out mainGroup, out primaryGroup, out secondaryGroup, out prefixGroup)) {
                return;
            }

            // Skips the adjustment while the prefix text is itself mid-update, so heights are not
            // read from a half-built run.
            if (prefixGroup.LocalText.UpdateInProgress) {
                return;
            }

            var mainGroupHeight = mainGroup.Height;
            var primaryGroupHeight = primaryGroup.Height;
            var secondaryGroupHeight = secondaryGroup.Height;
            var prefixGroupHeight = prefixGroup.Height;

            mainGroup.VerticalOffsetUnits = RunOffsetUnits.Meters;
            mainGroup.VerticalOffset = -(mainGroup.Origin.Y - mainGroup.VerticalOffsetInMeters + mainGroup.LineGap + secondaryGroupHeight + primaryGroupHeight / 2 - (prefixGroup.Origin.Y + prefixGroupHeight / 2));
        }

        /// <summary>
        /// Looks up the hole callout group by its tag in the parent's local text. Returning true
        /// means the existing layout can be kept.
        /// </summary>
        private bool TryGetHoleCalloutGroup(out IReferenceTextRun holeCalloutGroup) {
            var text = parent.LocalText;
            holeCalloutGroup = text.TryGetReferenceTextRunByTag(HoleCalloutGroupTag, false);
            return holeCalloutGroup != null;
        }

        /// <summary>
        /// Looks up the nearest-fraction group by its tag in the parent's local text.
        /// </summary>
        private bool TryGetNearestFractionGroup(out IReferenceTextRun nearestFractionGroup) {
            var text = parent.LocalText;
            nearestFractionGroup = text.TryGetReferenceTextRunByTag(NearestFractionGroupTag, false);
            return nearestFractionGroup != null;
        }

        /// <summary>
        /// Looks up the simple-value group by its tag in the parent's local text.
        /// </summary>
        private bool TryGetSimpleValueGroup(out IReferenceTextRun simpleGroup) {
            var text = parent.LocalText;
            simpleGroup = text.TryGetReferenceTextRunByTag(SimpleValueTag, false);
            return simpleGroup != null;
        }

        /// <summary>
        /// Succeeds only when the main group, the prefix and the primary line all exist; the
        /// secondary line may be missing. The prefix is searched in the outer text because the dual
        /// layout inserts it outside the main group. prefixGroup is assigned even when the method
        /// returns false.
        /// </summary>
        private bool TryGetDualValueGroup(out IReferenceTextRun mainGroup, out IReferenceTextRun primaryGroup, out IReferenceTextRun secondaryGroup, out IReferenceTextRun prefixGroup) {
            var text = parent.LocalText;
            mainGroup = null;
            primaryGroup = null;
            secondaryGroup = null;
            prefixGroup = null;

            mainGroup = text.TryGetReferenceTextRunByTag(DualValueBelowGroupTag, false);
            prefixGroup = text.TryGetReferenceTextRunByTag(DimensionTextReferenceBase.PrefixTag, false);
            if (mainGroup == null) {
                return false;
            }
            var mainGroupText = mainGroup.LocalText;
            primaryGroup = mainGroupText.TryGetReferenceTextRunByTag(PrimaryValueTag, false);
            secondaryGroup = mainGroupText.TryGetReferenceTextRunByTag(SecondaryValueTag, false);

            return prefixGroup != null && primaryGroup != null;
        }

        /// <summary>
        /// Fills the given tolerance run with two lines: an arc-length symbol run, a line break,
        /// then an empty run tagged ToleranceValue. A null run, from a failed insert, is ignored.
        /// </summary>
        private static void AddArcLengthSymbolUnderTolValue(IReferenceTextRun rr) {
            if (rr == null) {
                return;
            }
            var rrt = rr.LocalText;
            var arcLengthGtr = rrt.InsertReference(-1, new EmbeddedTextReference(DimensionTextReferenceBase.ArcLengthTag));
            var arcText = arcLengthGtr.LocalText;
            arcText.InsertText(-1, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.ARC_LENGTH));
            rrt.InsertText(-1, "\n");
            rrt.InsertReference(-1, new EmbeddedTextReference(DimensionTextReferenceBase.ToleranceValueTag));
        }

        /// <summary>
        /// Same structure as the tolerance variant, but the second line is tagged ValueContents, so
        /// the symbol goes with the dimension value instead.
        /// </summary>
        private static void AddArcLengthSymbolUnderDimValue(IReferenceTextRun rr) {
            if (rr == null) {
                return;
            }
            var rrt = rr.LocalText;
            var arcLengthGtr = rrt.InsertReference(-1, new EmbeddedTextReference(DimensionTextReferenceBase.ArcLengthTag));
            var arcText = arcLengthGtr.LocalText;
            arcText.InsertText(-1, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.ARC_LENGTH));
            rrt.InsertText(-1, "\n");
            rrt.InsertReference(-1, new EmbeddedTextReference(DimensionTextReferenceBase.ValueContentsTag));
        }

        /// <summary>
        /// Each shape is rebuilt only when its group tag is missing or reset is true; an existing
        /// matching group is left as it is. A rebuild deletes all of the parent's text and rebuilds
        /// it with layout updates disabled, then lays it out once. A display mode outside the four
        /// handled shapes changes nothing.
        /// </summary>
        private void UpdateDimTextLayout(ExtendedDimensionDisplay extendedDisplay, bool isStandardHole, bool isArcLength, DimensionToleranceType tolType, bool reset) {
            var text = parent.LocalText;

            if (isStandardHole) {
                // Check for existing group text run
                if (!TryGetHoleCalloutGroup(out var holeCalloutGroupTextRun) || reset) {
                    // Layout is suspended while the runs are assembled, so no half-built state is
                    // measured. The single UpdateLayout call after the block lays out the finished
                    // tree.
                    using (TextHelper.DisabledLayoutUpdate(text)) {
                        text.DeleteAll();
                        holeCalloutGroupTextRun = text.InsertReference(-1, new EmbeddedTextReference(HoleCalloutGroupTag));
                        var groupText = holeCalloutGroupTextRun.LocalText;
                        var dimHoleValueTextRef = new DimensionHoleCalloutTextReference(Dimension, HoleCalloutValueTag);
                        groupText.InsertReference(-1, dimHoleValueTextRef);
                    }

                    text.UpdateLayout();
                    return;
                }
            } else if (extendedDisplay == ExtendedDimensionDisplay.Simple) {
                // Check for existing group text run
                if (!TryGetSimpleValueGroup(out var simpleGroupTextRun) || reset) {
                    using (TextHelper.DisabledLayoutUpdate(text)) {
                        text.DeleteAll();
                        simpleGroupTextRun = text.InsertReference(-1, new EmbeddedTextReference(SimpleValueTag));
                        if (simpleGroupTextRun == null) {
                            return;
                        }
                        var groupText = simpleGroupTextRun.LocalText;
                        var dimToleranceTextRef = new EmbeddedTextReference(DimensionTextReferenceBase.ToleranceTag);
                        var dimSuffixTextRef = new EmbeddedTextReference(DimensionTextReferenceBase.SuffixTag);
                        var dimPrefixTextRef = new DimensionPrefixTextReference(Dimension, DimensionTextReferenceBase.PrefixTag);
                        var dimValueTextRef = CreateNewDimensionTextReference(false);
                        using (TextHelper.DisabledLayoutUpdate(groupText)) {
                            // Tolerance and suffix are appended first. Prefix and value are then
                            // inserted at fixed positions 1 and 2 rather than appended. rr ends up
                            // as the value run, which is where the arc symbol goes when the
                            // tolerance type is not Tolerance.
                            var rr = groupText.InsertReference(-1, dimToleranceTextRef);
                            // On an arc length the symbol sits under the tolerance only for the
                            // Tolerance type and under the value otherwise. This is why UpdateText
                            // resets the layout when the tolerance type crosses Tolerance.
                            if (isArcLength && tolType == DimensionToleranceType.Tolerance) {
                                AddArcLengthSymbolUnderTolValue(rr);
                            }

                            rr = groupText.InsertReference(-1, dimSuffixTextRef);
                            rr = groupText.InsertReference(1, dimPrefixTextRef);
                            rr = groupText.InsertReference(2, dimValueTextRef);
                            if (isArcLength && tolType != DimensionToleranceType.Tolerance) {
                                AddArcLengthSymbolUnderDimValue(rr);
                            }
                        }
                    }

                    text.UpdateLayout();
                    return;
                }
            } else if (extendedDisplay == ExtendedDimensionDisplay.DualDisplayBelow) {
                // Check for existing group text run
                if (!TryGetDualValueGroup(out var mainGroupTextRun, out var primaryGroupTextRun, out var secondaryGroupTextRun, out var prefixGroupTextRun) || reset) {
                    // The dual layout gives the primary and secondary lines their own tolerance,
                    // suffix and value references; only the secondary value is created with the
                    // secondary flag. The two lines are separated by a line break and wrapped in
                    // brackets. The prefix goes into the outer text, not the group.
                    using (TextHelper.DisabledLayoutUpdate(text)) {
                        text.DeleteAll();
                        mainGroupTextRun = text.InsertReference(-1, new EmbeddedTextReference(DualValueBelowGroupTag));
                        if (mainGroupTextRun == null) {
                            return;
                        }
                        var dimToleranceTextRef = new EmbeddedTextReference(DimensionTextReferenceBase.ToleranceTag);
                        var dimSuffixTextRef = new EmbeddedTextReference(DimensionTextReferenceBase.SuffixTag);
                        var dimPrefixTextRef = new DimensionPrefixTextReference(Dimension, DimensionTextReferenceBase.PrefixTag);
                        var dimValueTextRef = CreateNewDimensionTextReference(false);

                        // A separate set of instances is built for the second line rather than
                        // reusing the primary ones.
                        var dimToleranceTextRef2 = new EmbeddedTextReference(DimensionTextReferenceBase.ToleranceTag);
                        var dimSuffixTextRef2 = new EmbeddedTextReference(DimensionTextReferenceBase.SuffixTag);
                        var dimValueTextRef2 = CreateNewDimensionTextReference(true);

                        var groupText = mainGroupTextRun.LocalText;

                        using (TextHelper.DisabledLayoutUpdate(groupText)) {
                            // The primary line follows the simple layout's order, with the value
                            // inserted at position 1 and no prefix inside the line.
                            primaryGroupTextRun = groupText.InsertReference(-1, new EmbeddedTextReference(PrimaryValueTag));
                            var primaryText = primaryGroupTextRun.LocalText;
                            using (TextHelper.DisabledLayoutUpdate(primaryText)) {
                                var rr = primaryText.InsertReference(-1, dimToleranceTextRef);
                                if (isArcLength && tolType == DimensionToleranceType.Tolerance) {
                                    AddArcLengthSymbolUnderTolValue(rr);
                                }

                                primaryText.InsertReference(-1, dimSuffixTextRef);
                                rr = primaryText.InsertReference(1, dimValueTextRef);
                                if (isArcLength && tolType != DimensionToleranceType.Tolerance) {
                                    AddArcLengthSymbolUnderDimValue(rr);
                                }
                            }

                            groupText.InsertText(-1, "\n");

                            secondaryGroupTextRun = groupText.InsertReference(-1, new EmbeddedTextReference(SecondaryValueTag));
                            var secondaryText = secondaryGroupTextRun.LocalText;
                            using (TextHelper.DisabledLayoutUpdate(secondaryText)) {
                                var rr2 = secondaryText.InsertReference(-1, dimToleranceTextRef2);
                                if (isArcLength && tolType == DimensionToleranceType.Tolerance) {
                                    AddArcLengthSymbolUnderTolValue(rr2);
                                }

                                secondaryText.InsertReference(-1, dimSuffixTextRef2);
                                rr2 = secondaryText.InsertReference(1, dimValueTextRef2);
                                if (isArcLength && tolType != DimensionToleranceType.Tolerance) {
                                    AddArcLengthSymbolUnderDimValue(rr2);
                                }
                            }

                            // Add brackets around the value.
                            groupText.InsertText(-2, "[");
                            groupText.InsertText(-1, "]");

                            // Inserting the prefix at position 1 of the outer text places it
                            // beside the bracketed group. UpdatePrefixPosition later aligns it to
                            // the primary line.
                            prefixGroupTextRun = text.InsertReference(1, dimPrefixTextRef);
                        }
                    }

                    text.UpdateLayout();
                    return;
                }
            } else if (extendedDisplay == ExtendedDimensionDisplay.FractionValue) {
                // Check for existing group text run
                if (!TryGetNearestFractionGroup(out var nearestFractionGroupTextRun) || reset) {
                    using (TextHelper.DisabledLayoutUpdate(text)) {
                        text.DeleteAll();
                        // The fraction layout adds a left and a right nearest-fraction reference
                        // around the normal tolerance, suffix, prefix and value references.
                        nearestFractionGroupTextRun = text.InsertReference(-1, new EmbeddedTextReference(NearestFractionGroupTag));
                        if (nearestFractionGroupTextRun == null) {
                            return;
                        }
                        var nearestFractionText = nearestFractionGroupTextRun.LocalText;
                        var dimToleranceTextRef = new EmbeddedTextReference(DimensionTextReferenceBase.ToleranceTag);
                        var dimSuffixTextRef = new EmbeddedTextReference(DimensionTextReferenceBase.SuffixTag);
                        var dimPrefixTextRef = new DimensionPrefixTextReference(Dimension, DimensionTextReferenceBase.PrefixTag);
                        var dimValueTextRef = CreateNewDimensionTextReference(false);
                        using (TextHelper.DisabledLayoutUpdate(nearestFractionText)) {
                            var rr = nearestFractionText.InsertReference(-1, dimToleranceTextRef);
                            if (isArcLength && tolType == DimensionToleranceType.Tolerance) {
                                AddArcLengthSymbolUnderTolValue(rr);
                            }

                            rr = nearestFractionText.InsertReference(-1, dimSuffixTextRef);
                            rr = nearestFractionText.InsertReference(1, dimPrefixTextRef);
                            rr = nearestFractionText.InsertReference(2, dimValueTextRef);
                            if (isArcLength && tolType != DimensionToleranceType.Tolerance) {
                                AddArcLengthSymbolUnderDimValue(rr);
                            }
                            // Both references use the same dimension and differ only in tag and
                            // flag. The right one is appended at the end and the left one is
                            // inserted at position 1.
                            var left = new NearestFractionTextReference(Dimension, NearestFractionLeftGroupTag, false);
                            var right = new NearestFractionTextReference(Dimension, NearestFractionRightGroupTag, true);
                            nearestFractionText.InsertReference(-1, right);
                            nearestFractionText.InsertReference(1, left);
                        }
                    }

                    text.UpdateLayout();
                    // Set only after a rebuild and after layout, shifting the group by a quarter
                    // of the run size. A kept fraction group keeps whatever offset it already has.
                    nearestFractionGroupTextRun.VerticalOffsetUnits = RunOffsetUnits.RunSize;
                    nearestFractionGroupTextRun.VerticalOffset = 0.25;
                }
            }
        }
    }

    /// <summary>
    /// Adds nothing to Text, and the Obsolete attribute makes any use of it produce a compiler
    /// warning.
    /// </summary>
    [Serializable][Obsolete]
    class Text<TParent> : Text {
    }
}
