/*
 * Builds and refreshes the text for a geometric tolerance inside a note. A static factory inserts
 * the reference into a note's text and then appends four tagged embedded references to its local
 * text: composite symbol, feature control frames, projected tolerance zone and "between".
 * UpdateText guards against re-entry and calls UpdateDimensionTolerance, which finds those four
 * runs by tag, clears them and refills them from the presentation's frames. Each frame becomes a
 * row of boxed compartment runs whose widths are evened out per column. The composite symbol,
 * projected zone and between text are then placed relative to that frame block.
 */
using System;
using System.Drawing;

using OblaLio.Fonts;

namespace OblaLio.Annotations
{
    [Serializable]
    public class GeometricToleranceTextReference : TextReference
    {
        /// <summary>
        /// Set only while UpdateText runs, so a nested call made while the texts are being
        /// rewritten returns at once.
        /// </summary>
        [NonSerialized]
        private bool updateInProgress;
        /// <summary>
        /// Snapshot of the composite symbol run's properties from the last rebuild, compared
        /// against the current ones to decide whether a rebuild is needed.
        /// </summary>
        [NonSerialized]
        private ITextRunProperties prevTextRunProperties = new TextRunProperties((IRegularTextRun)null);
        /// <summary>
        /// GDT standard of the parent text at the last rebuild; a change to it forces a rebuild
        /// just as a property change does.
        /// </summary>
        [NonSerialized]
        private GdtStandard prevGdtStandard = GdtStandard.ISO;
        protected GeometricToleranceTextReference()
        { }
        protected GeometricToleranceTextReference(IGeometricTolerancePresentation reference)
            : base(reference)
        {
            // The check runs after the base constructor has already received the reference.
            Argument.IsNotNull("reference", reference);
        }
        protected GeometricToleranceTextReference(IGeometricTolerancePresentation reference, string tag)
            : base(reference, tag)
        {
            Argument.IsNotNull("reference", reference);
        }
        protected GeometricToleranceTextReference(GeometricToleranceTextReference other, IReferenceTextRun parent)
            : base(other, parent)
        {
            // Copies the snapshot values into this instance's own properties object, so the copy
            // doesn't share it with the original.
            this.prevTextRunProperties.MakeSameAs(other.prevTextRunProperties);
            this.prevGdtStandard = other.prevGdtStandard;
        }
        public override ITextReference CreateCopy(IReferenceTextRun parent)
        {
            return new GeometricToleranceTextReference(this, parent);
        }
        public static bool CreateGeometricToleranceTextReference(IGeometricTolerancePresentation geometricTolerance, INote note, int position, out ITextReference geometricToleranceTextReference)
        {
            IText text = note.NoteText;
            // Uses the note's NoteText as the target and hands off to the IText overload.
            return CreateGeometricToleranceTextReference(geometricTolerance, text, position, out geometricToleranceTextReference);
        }
        public static bool CreateGeometricToleranceTextReference(IGeometricTolerancePresentation geometricTolerance, IText text, int position, out ITextReference geometricToleranceTextReference)
        {
            DetailSettingsHelper.GetSettings(geometricTolerance);
            geometricToleranceTextReference = new GeometricToleranceTextReference(geometricTolerance);
            // The returned run's LocalText is this reference's own text; the four tagged
            // references are appended to it in the order that UpdateDimensionTolerance looks up by
            // tag.
            IText parentText = text.InsertReference(position, geometricToleranceTextReference).LocalText;
            parentText.InsertReference(-1, new EmbeddedTextReference("CompositeSymbol"));
            parentText.InsertReference(-1, new EmbeddedTextReference("FeatureControlFrames"));
            parentText.InsertReference(-1, new EmbeddedTextReference("ProjectedToleranceZone"));
            parentText.InsertReference(-1, new EmbeddedTextReference("Between"));
            // The shown code returns true on every path.
            return true;
        }
        protected IGeometricTolerancePresentation GeometricTolerancePresentation
        {
            // Null when the reference is not a geometric tolerance presentation, and
            // UpdateDimensionTolerance handles that case.
            get { return this.Reference as IGeometricTolerancePresentation; }
        }
        private void UpdateDimensionTolerance(IGeometricTolerancePresentation geometricTolerancePresentation)
        {
            if (geometricTolerancePresentation == null)
            {
                // A missing presentation marks the reference broken unless the parent text belongs
                // to an implicit reference note.
                if (!(parent.LocalText.ParentEvaluation is IImplicitReferenceNote))
                    Broken = true;
                return;
            }
            IText parentText = parent.LocalText;
            IReferenceTextRun compositeSymbolRun = parentText.TryGetReferenceTextRunByTag("CompositeSymbol", false);
            if (compositeSymbolRun == null)
            {
                // Each of the four tagged runs must exist; if any is missing, the reference is
                // marked broken and nothing is rebuilt.
                Broken = true;
                return;
            }
            IReferenceTextRun frcRun = parentText.TryGetReferenceTextRunByTag("FeatureControlFrames", false);
            if (frcRun == null)
            {
                Broken = true;
                return;
            }
            IReferenceTextRun projTzRun = parentText.TryGetReferenceTextRunByTag("ProjectedToleranceZone", false);
            if (projTzRun == null)
            {
                Broken = true;
                return;
            }
            IReferenceTextRun betweenRun = parentText.TryGetReferenceTextRunByTag("Between", false);
            if (betweenRun == null)
            {
                Broken = true;
                return;
            }
            Broken = false;
            IText compositeSymbolText = compositeSymbolRun.LocalText;
            IText frcText = frcRun.LocalText;
            IText projTzText = projTzRun.LocalText;
            IText betweenText = betweenRun.LocalText;
            // The steps below rewrite these texts, so nothing is done while either of them is
            // mid-update.
            if (compositeSymbolText.UpdateInProgress || frcText.UpdateInProgress)
                return;
            if (geometricTolerancePresentation.Count > 0)
            {
                bool geometricToleranceChanged = geometricTolerancePresentation.IsChanged;
                GdtStandard gdtStandard = parentText.GdtStandard;
                // When the parent text is idle, a rebuild happens if the composite symbol run's
                // properties or the GDT standard differ from the snapshot, and the snapshot is
                // then updated. Otherwise it happens only if the presentation itself changed.
                // During a parent update, only a presentation change triggers a rebuild.
                if (!parentText.UpdateInProgress)
                {
                    // The field is marked NonSerialized, so it may be null after deserialization;
                    // it is recreated here before use.
                    if (this.prevTextRunProperties == null)
                        this.prevTextRunProperties = new TextRunProperties((IRegularTextRun)null);
                    if (!this.prevTextRunProperties.Equals(compositeSymbolRun.Properties) || this.prevGdtStandard != gdtStandard)
                    {
                        this.prevTextRunProperties.MakeSameAs(compositeSymbolRun.Properties);
                        this.prevGdtStandard = gdtStandard;
                    }
                    else if (!geometricToleranceChanged)
                        return;
                }
                else if (!geometricToleranceChanged)
                    return;
                // Half the font size is used as the box padding; for example, a font size of 0.004
                // gives 0.002 on every side of each compartment.
                double padding = compositeSymbolRun.Properties.FontSize / 2;
                FeatureControlFrame firstFcf = geometricTolerancePresentation[0];
                // Returning here happens before any text is cleared, so an empty first frame
                // leaves the previous content in place.
                if (firstFcf.IsEmpty)
                    return;
                IReferenceTextRun[,] runs = new IReferenceTextRun[geometricTolerancePresentation.Count, FeatureControlFrame.CompartmentNames.Length];
                double[] widths = new double[FeatureControlFrame.CompartmentNames.Length];
                // Each property variable refers to the properties object of its own text, and
                // the assignments below reset all four.
                compositeSymbolText.DeleteAll();
                ITextProperties frcTextProperties = frcText.Properties;
                ITextProperties projTzTextProperties = projTzText.Properties;
                ITextProperties betweenTextProperties = betweenText.Properties;
                ITextProperties compositeSymbolTextProperties = compositeSymbolText.Properties;
                // Zeroes the spacing, margins and borders of all four container texts, so the only
                // boxes left are the ones set on compartments below.
                compositeSymbolTextProperties.SpaceAfter = compositeSymbolTextProperties.SpaceBefore = frcTextProperties.SpaceAfter = frcTextProperties.SpaceBefore = projTzTextProperties.SpaceAfter = projTzTextProperties.SpaceBefore = betweenTextProperties.SpaceAfter = betweenTextProperties.SpaceBefore = 0;
                betweenTextProperties.RightMargin = compositeSymbolTextProperties.LeftMargin = compositeSymbolTextProperties.RightMargin = betweenTextProperties.LeftMargin = frcTextProperties.LeftMargin = frcTextProperties.RightMargin = projTzTextProperties.LeftMargin = projTzTextProperties.RightMargin = 0;
                frcTextProperties.BorderLineColor = compositeSymbolTextProperties.BorderLineColor = projTzTextProperties.BorderLineColor = betweenTextProperties.BorderLineColor = null;
                frcText.DeleteAll();
                projTzText.DeleteAll();
                betweenText.DeleteAll();
                // Line breaks in the parent text are added or removed only when the presentation
                // changed, not when only the properties or standard changed.
                if (geometricToleranceChanged)
                {
                    if (geometricTolerancePresentation.ProjectedToleranceZone != null)
                    {
                        // A line break must sit at run index 2, ahead of the projected zone run,
                        // only when a zone exists; it is added or removed to match.
                        if (!(parentText.Paragraphs[0].Runs[2] is ILineBreakTextRun))
                            parentText.InsertText(3, "\n");
                    }
                    else if (parentText.Paragraphs[0].Runs[2] is ILineBreakTextRun)
                    {
                        parentText.SetSelection(3, 3 + 1);
                        parentText.DeleteSelected();
                    }
                    // The zone's line break shifts the between run one place, so its break is
                    // checked at run index 4 with a zone and at index 3 without one.
                    int betweenPosition = geometricTolerancePresentation.ProjectedToleranceZone.HasValue ? 4 + 1 : 4;
                    if (geometricTolerancePresentation.Between != null)
                    {
                        if (!(parentText.Paragraphs[0].Runs[betweenPosition - 1] is ILineBreakTextRun))
                            parentText.InsertText(betweenPosition, "\n");
                    }
                    else if (parentText.Paragraphs[0].Runs[betweenPosition - 1] is ILineBreakTextRun)
                    {
                        parentText.SetSelection(betweenPosition, betweenPosition + 1);
                        parentText.DeleteSelected();
                    }
                }
                frcRun.VerticalOffsetUnits = RunOffsetUnits.RunSize;
                frcRun.VerticalOffset = 0;
                for (int fcfNumber = 0; fcfNumber < geometricTolerancePresentation.Count; fcfNumber++)
                {
                    // For a composite frame whose later frames have no visible compartments, only
                    // the first frame is rendered.
                    if (fcfNumber > 0 && geometricTolerancePresentation.CompositeFrame && !ShowCompositeFrame(geometricTolerancePresentation))
                        break;
                    if (frcText.TextLength > 0)
                        frcText.InsertText(-1, "\n");
                    FeatureControlFrame fcf = geometricTolerancePresentation[fcfNumber];
                    for (int compartmentNumber = 0; compartmentNumber < FeatureControlFrame.CompartmentNames.Length; compartmentNumber++)
                    {
                        // When the composite symbol is shown, compartment 0 is drawn once in the
                        // composite symbol text instead of inside each row.
                        if (compartmentNumber == 0 && ShowCompositeFrame(geometricTolerancePresentation))
                            continue;
                        // Tags take the form frame index, a dash, then the compartment name; for
                        // example, frame 1 gives a tag beginning "1-".
                        string tag = fcfNumber.ToString() + "-" + FeatureControlFrame.CompartmentNames[compartmentNumber];
                        runs[fcfNumber, compartmentNumber] = frcText.InsertReference(-1, new EmbeddedTextReference(tag));
                        IText compartmentText = runs[fcfNumber, compartmentNumber].LocalText;
                        compartmentText.DeleteAll();
                        compartmentText.InsertText(1, fcf.CompartmentString(compartmentNumber));
                        if (compartmentText.TextLength > 0)
                        {
                            ITextProperties compartmentTextProperties = compartmentText.Properties;
                            compartmentTextProperties.LeftMargin = compartmentTextProperties.RightMargin = padding;
                            // Subtracts the first line's descent and gap so that the space below
                            // the glyphs equals the padding above them.
                            compartmentTextProperties.SpaceAfter = padding - compartmentText.Paragraphs[0].Lines[0].Descent - compartmentText.Paragraphs[0].Lines[0].Gap;
                            compartmentTextProperties.SpaceBefore = padding;
                            // Gives each non-empty compartment a border in its own text color,
                            // which draws the frame box.
                            compartmentTextProperties.BorderLineColor = compartmentText.Paragraphs[0].Properties.TextProperties.Color;
                        }
                        // Records the widest compartment in each column across all frames.
                        if (widths[compartmentNumber] < compartmentText.Width)
                            widths[compartmentNumber] = compartmentText.Width;
                    }
                }
                // The second pass widens narrower compartments so that columns line up. For
                // example, widths of 0.010 against a column maximum of 0.014 add 0.004 to the
                // right margin.
                for (int fcfNumber = 0; fcfNumber < geometricTolerancePresentation.Count; fcfNumber++)
                {
                    if (fcfNumber > 0 && geometricTolerancePresentation.CompositeFrame && !ShowCompositeFrame(geometricTolerancePresentation))
                        break;
                    for (int compartmentNumber = 0; compartmentNumber < FeatureControlFrame.CompartmentNames.Length; compartmentNumber++)
                    {
                        // This skip depends on CompositeFrame alone, while the first pass skips
                        // compartment 0 only when ShowCompositeFrame is true.
                        if (compartmentNumber == 0 && geometricTolerancePresentation.CompositeFrame)
                            continue;
                        IText compartmentText = runs[fcfNumber, compartmentNumber].LocalText;
                        if (compartmentText.TextLength > 0)
                        {
                            double margin = widths[compartmentNumber] - compartmentText.Width;
                            if (margin > 0)
                                compartmentText.Properties.RightMargin += margin;
                        }
                    }
                }
                if (ShowCompositeFrame(geometricTolerancePresentation))
                {
                    // The composite symbol text comes from compartment 0 of the first frame.
                    compositeSymbolText.InsertText(1, firstFcf.CompartmentString(0));
                    ITextProperties csfProperties = compositeSymbolText.Properties;
                    double parentHeight = compositeSymbolText.Height;
                    csfProperties.LeftMargin = csfProperties.RightMargin = padding;
                    csfProperties.SpaceAfter = padding - compositeSymbolText.Paragraphs[0].Lines[0].Descent - compositeSymbolText.Paragraphs[0].Lines[0].Gap;
                    csfProperties.SpaceBefore = padding;
                    csfProperties.BorderLineColor = compositeSymbolText.Paragraphs[0].Properties.TextProperties.Color;
                    parentHeight = compositeSymbolText.Height;
                    // Centers the symbol against the frame stack. For example, a stack height of
                    // 0.012 and a symbol height of 0.006 add 0.003 of space above and below, and
                    // shift the frame run by -0.003 in meters.
                    double verticalOffset = (frcText.Height - parentHeight) / 2;
                    csfProperties.SpaceAfter += verticalOffset;
                    csfProperties.SpaceBefore += verticalOffset;
                    frcRun.VerticalOffsetUnits = RunOffsetUnits.Meters;
                    frcRun.VerticalOffset = -verticalOffset;
                    parentText.UpdateLayout();
                }
                if (geometricTolerancePresentation.ProjectedToleranceZone.HasValue)
                {
                    // The zone text is the zone height followed by the projected tolerance zone
                    // symbol.
                    projTzText.InsertText(-1, geometricTolerancePresentation.ProjectedToleranceZone.Value.Height.ToString() + " " + GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.PROJECTED_TOLERANCE_ZONE));
                    ITextProperties zoneTextProperties = projTzText.Properties;
                    zoneTextProperties.LeftMargin = zoneTextProperties.RightMargin = padding;
                    zoneTextProperties.SpaceAfter = padding - projTzText.Paragraphs[0].Lines[0].Descent - projTzText.Paragraphs[0].Lines[0].Gap;
                    zoneTextProperties.SpaceBefore = padding;
                    zoneTextProperties.BorderLineColor = projTzText.Paragraphs[0].Properties.TextProperties.Color;
                    projTzRun.UpdateLayout();
                }
                if (geometricTolerancePresentation.Between.HasValue)
                {
                    betweenText.InsertText(-1, geometricTolerancePresentation.Between.Value.First + " " + GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.BETWEEN) + " " + geometricTolerancePresentation.Between.Value.Second);
                    betweenRun.HorizontalOffsetUnits = RunOffsetUnits.Meters;
                    // Centers the between text over the symbol and frames. For example, 0.008/2 +
                    // 0.030/2 - 0.014/2 gives an offset of 0.012.
                    betweenRun.HorizontalOffset = compositeSymbolRun.Width / 2 + frcText.Width / 2 - betweenText.Width / 2;
                    betweenRun.VerticalOffsetUnits = RunOffsetUnits.Meters;
                    // Offsets the run by its own height in the negative vertical direction.
                    betweenRun.VerticalOffset = -betweenText.Height;
                }
            }
        }
        private bool ShowCompositeFrame(IGeometricTolerancePresentation geometricTolerancePresentation)
        {
            // The composite symbol appears only for composite frames with at least two frames in
            // which some frame after the first has a non-empty compartment other than compartment
            // 0.
            if (!geometricTolerancePresentation.CompositeFrame)
                return false;
            if (geometricTolerancePresentation.Count < 2)
                return false;
            for (int fcfNumber = 1; fcfNumber < geometricTolerancePresentation.Count; fcfNumber++)
            {
                FeatureControlFrame fcf = geometricTolerancePresentation[fcfNumber];
                for (int compartmentNumber = 1; compartmentNumber < FeatureControlFrame.CompartmentNames.Length; compartmentNumber++)
                {
                    if (fcf.CompartmentString(compartmentNumber) != "")
                        return true;
                }
            }
            return false;
        }
        public override void UpdateText()
        {
            // Nothing is done when updates are disabled or an update is already running.
            if (!UpdateEnabled)
                return;
            if (updateInProgress)
                return;
            try
            {
                updateInProgress = true;
                UpdateDimensionTolerance(this.GeometricTolerancePresentation);
            }
            finally
            {
                // The flag is cleared in finally, so an exception during the rebuild doesn't block
                // later updates.
                updateInProgress = false;
            }
        }
    }
}
