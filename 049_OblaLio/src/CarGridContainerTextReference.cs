/*
 * Builds and maintains a composite reference in a cross-section arrow's note that shows the
 * arrow's car grid description: a container reference holding label, interval, axis and remainder
 * child references. TryCreateCarGridContainerTextReference checks that the requested arrow side
 * may host the text. It then inserts the container into the note text, adds the four children into
 * the container's local text and scales their font. Each child's UpdateText writes one value from
 * the arrow's CarGridSectionDescriptionGeometry into the first run of its text. When
 * OnUpdateEnabled gets true, the label, interval and remainder children read that run back and
 * apply it to the arrow inside a session command. TryPlaceArrowNoteWithCarGridDescription then
 * moves the note beside an arrow contour end, and NeedsPositionFixing decides which edge of the
 * note lines up with it.
 */
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Drawing.Properties;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Text;

namespace OblaLio
{
    /// <summary>
    /// class handling copy-paste, debug dump
    /// and all behaviors arising from the 'car grid string' being part of one text
    /// </summary>
    [Serializable]
    public class CarGridContainerTextReference : EmbeddedTextReference
    {
        //--------------------------------------------------------

        private ITextReference labelTextReference;
        /// <summary>
        /// The four child references owned by this container. The factory sets all four, while the
        /// tag and EmbeddedTextReference constructors leave them null, so copy and DebugDump test
        /// each for null. WalkMonikers and DebugDump visit them in axis, label, interval, remainder
        /// order, which differs from the label, interval, axis, remainder order used when they are
        /// inserted into the text.
        /// </summary>
        private ITextReference intervalTextReference;
        private ITextReference axisTextReference;
        private ITextReference remainderTextReference;

        //--------------------------------------------------------

        public static string ChangeCarGridDescriptionLabel
        {
            // Its resource string names the undoable command that CarGridLabelTextReference runs
            // when it writes an edited label back to the arrow.
            get
            {
                return Resources.ChangeCarGridLabelString;
            }
        }

        public static string ShowCarGridDescriptionLabel
        {
            get
            {
                return Resources.ShowCarGridDescriptionLabel;
            }
        }

        //--------------------------------------------------------

        protected CarGridContainerTextReference()
            : base()
        { }

        /// <summary>
        /// The parameter order is axis, label, interval, remainder, which is not the field
        /// declaration order; TryCreateCarGridContainerTextReference passes the children in exactly
        /// this order.
        /// </summary>
        protected CarGridContainerTextReference(ICrossSectionArrow reference, ITextReference axisTextReference, ITextReference labelTextReference, ITextReference intervalTextReference, ITextReference remainderTextReference)
            : base(reference)
        {
            this.axisTextReference = axisTextReference;
            this.labelTextReference = labelTextReference;
            this.intervalTextReference = intervalTextReference;
            this.remainderTextReference = remainderTextReference;
        }

        protected CarGridContainerTextReference(ICrossSectionArrow reference, string tag)
            : base(reference, tag)
        { }

        /// <summary>
        /// It takes the base type, so no children are copied. Passing a
        /// CarGridContainerTextReference selects the more specific overload below instead.
        /// </summary>
        protected CarGridContainerTextReference(EmbeddedTextReference other, IReferenceTextRun parent)
            : base(other, parent)
        { }

        /// <summary>
        /// Deep copy: each non-null child is duplicated with CreateCopy against the new parent, so
        /// the copy never shares child references with the source. A null child stays null.
        /// </summary>
        protected CarGridContainerTextReference(CarGridContainerTextReference other, IReferenceTextRun parent)
            : base(other, parent)
        {
            if (other.labelTextReference != null)
            {
                this.labelTextReference = other.labelTextReference.CreateCopy(parent);
            }
            if (other.intervalTextReference != null)
            {
                this.intervalTextReference = other.intervalTextReference.CreateCopy(parent);
            }
            if (other.axisTextReference != null)
            {
                this.axisTextReference = other.axisTextReference.CreateCopy(parent);
            }
            if (other.remainderTextReference != null)
            {
                this.remainderTextReference = other.remainderTextReference.CreateCopy(parent);
            }
        }

        //--------------------------------------------------------

        public override ITextReference CreateCopy(IReferenceTextRun parent)
        {
            // Overload resolution picks the CarGridContainerTextReference constructor here, so
            // copy-paste carries all four children along.
            return new CarGridContainerTextReference(this, parent);
        }

        //--------------------------------------------------------

        private static bool AllowCreationOfCarGridReference(ICrossSectionArrow arrow, bool isLeft)
        {
            // Decides whether the description may sit on the requested side; for a valid arrow
            // with both plane and sheet, the branches below give true for exactly one of isLeft
            // true or false. Example: the section normal is along the sheet's DirY, the left end
            // projects to X 10 and the right end to X 0, so 10 > 0 returns isLeft and only the
            // left side is allowed.
            if (arrow == null || !(((IValidEvaluation)arrow).IsValid))
                return false;

            CrossSectionArrowData arrowData = arrow.Data;

            IPlane sectionPlane = arrowData.SectionPlane;
            if (sectionPlane == null)
                return false;

            IDrawingSheet parentSheet = arrow.Parent;
            if (parentSheet == null)
                return false;

            // Both upper contour end points are projected onto the sheet plane, so the X and Y
            // comparisons below are made in sheet-plane coordinates.
            Point3D pointLeft = (parentSheet.Plane as IHasSurface).ProjectPoint(arrowData.UpperLeftContourEndPoint).Point;
            Point3D pointRight = (parentSheet.Plane as IHasSurface).ProjectPoint(arrowData.UpperRightContourEndPoint).Point;

            // The section is seen edge-on on the sheet. The side is chosen by X when the cut runs
            // horizontally on the sheet and by Y when it runs vertically, as the small sketches
            // show.
            if (sectionPlane.DirZ.IsPerpendicularTo(parentSheet.Plane.DirZ))
            {
                if (sectionPlane.DirZ.IsParallelTo(parentSheet.Plane.DirY))
                {
                    //                |
                    //                |
                    //                o O
                    //                |
                    //                |
                    if (pointLeft.X > pointRight.X)
                    {
                        return isLeft;
                    }
                    else
                    {
                        return !isLeft;
                    }
                }
                else if (sectionPlane.DirZ.IsParallelTo(parentSheet.Plane.DirX))
                {
                    //        OO
                    //        --
                    //
                    //        --
                    //        oo
                    if (pointLeft.Y > pointRight.Y)
                    {
                        return !isLeft;
                    }
                    else
                    {
                        return isLeft;
                    }
                }
            }

            // Fallback for a section plane that is not perpendicular to the sheet, or that is
            // perpendicular but aligned with neither sheet axis. It uses the same Y rule as the
            // DirX case: the left point higher allows only the right side.
            if (pointLeft.Y > pointRight.Y)
            {
                return !isLeft;
            }
            else
            {
                return isLeft;
            }
        }

        /// <summary>
        /// Returns false with a null out value when input is missing, the arrow is invalid or the
        /// side is not allowed. In those cases nothing is backed up or inserted; on success the
        /// note text holds the container and its four children.
        /// </summary>
        public static bool TryCreateCarGridContainerTextReference(ICrossSectionArrow arrow, INote note, bool isLeft, IText text, int position, double currentFontSize, IDetailSettings settings, bool doBackup, out ITextReference carGridContainerTextReference)
        {
            carGridContainerTextReference = null;

            if (text == null || arrow == null || settings == null || !(((IValidEvaluation)arrow).IsValid))
                return false;            

            if (!AllowCreationOfCarGridReference(arrow, isLeft))
                return false;

            // The backup is taken before any text is changed, so everything inserted below happens
            // after it.
            if (doBackup)
                note.Backup();

            // All four children refer to the same arrow as the container and draw their values
            // from its CarGridSectionDescriptionGeometry when UpdateText runs.
            CarGridLabelTextReference _labelTextReference = new CarGridLabelTextReference(arrow);
            CarGridIntervalTextReference _intervalTextReference = new CarGridIntervalTextReference(arrow);
            CarGridAxisTextReference _axisTextReference = new CarGridAxisTextReference(arrow);
            CarGridRemainderTextReference _remainderTextReference = new CarGridRemainderTextReference(arrow);
            carGridContainerTextReference = new CarGridContainerTextReference(arrow, _axisTextReference, _labelTextReference, _intervalTextReference, _remainderTextReference);
            
            // The children go into the container's own local text, not into the outer note text,
            // each inserted with position -1 in the order label, interval, axis, remainder.
            IText insertedText = text.InsertReference(position, carGridContainerTextReference).LocalText;
            insertedText.InsertReference(-1, _labelTextReference);
            insertedText.InsertReference(-1, _intervalTextReference);
            insertedText.InsertReference(-1, _axisTextReference);
            insertedText.InsertReference(-1, _remainderTextReference);
            // The whole container text is selected so that one font change covers all four
            // children.
            insertedText.SelectAll();
            IFontProperties fontProperteis = new FontProperties();
            // The size is divided by the height ratio; for example a current size of 3.5 with a
            // ratio of 0.7 gives 5.0. A ratio of zero would give an infinite size.
            fontProperteis.FontSize = currentFontSize * (1.0 / settings.DetailViewNameTextHeightRatio);

            insertedText.ChangeSelectionFontProperties(fontProperteis);

            return true;
        }

        /// <summary>
        /// Places the note frame next to the chosen upper contour end, using the unscaled width and
        /// height the caller passes. It does nothing on a null or invalid arrow, a null note or
        /// null settings.
        /// </summary>
        public static void TryPlaceArrowNoteWithCarGridDescription(ICrossSectionArrow arrow, INote note, IDetailSettings settings, bool isLeft, double originalWidth, double originalHeight)
        {
            if (arrow == null || !(((IValidEvaluation)arrow).IsValid) || note == null || settings == null)
                return;

            CrossSectionArrowData arrowData = arrow.Data;

            Point3D originalCornerPoint = isLeft ? arrowData.UpperLeftContourEndPoint : arrowData.UpperRightContourEndPoint;
            // Unit direction from the right contour end toward the left one.
            Direction lineDirection = (arrowData.UpperLeftContourEndPoint - arrowData.UpperRightContourEndPoint).Direction;

            // Pushes the reference point outward past the chosen end by originalHeight. With the
            // left end at (0,0) and the right end at (10,0), lineDirection is (-1,0), so the left
            // side gives (-h,0) and the right side gives (10+h,0).
            Point3D refPoint = isLeft ? originalCornerPoint + lineDirection * originalHeight : originalCornerPoint - lineDirection * originalHeight;

            // Half the gap between the text's baseline and top line offsets; it is added to Y
            // below to lift the frame origin by that amount.
            double textTopDisplacement = Math.Abs(note.NoteText.NominalBaseLineOffset - note.NoteText.NominalTopLineOffset) / 2.0;

            // By default the frame origin sits half of originalWidth left of the reference point.
            // When NeedsPositionFixing is true the offset becomes note.Width minus that half, so
            // with a width of 40 and an originalWidth of 20 it changes from 10 to 30.
            double distanceFromExtendedPointToCorner = originalWidth / 2.0;
            IFrame noteFrame = note.Frame;
            if (NeedsPositionFixing(settings.CrossSectionArrowDirectionDisplayStyle == CrossSectionArrowDisplayStyle.JISCompilant, isLeft, arrowData.SectionPlane.DirZ, noteFrame, lineDirection))
            {
                distanceFromExtendedPointToCorner = note.Width - distanceFromExtendedPointToCorner;
            }

            // Only the origin changes: Z is taken from the contour end, and the frame keeps its
            // existing DirX and DirY.
            note.SetFrame(new Frame(
                new Point3D(refPoint.X - distanceFromExtendedPointToCorner, refPoint.Y + textTopDisplacement, originalCornerPoint.Z),
                noteFrame.DirX,
                noteFrame.DirY));
        }

        /// <summary>
        /// With the JIS display style the cutting direction is reversed first. If that direction
        /// crosses DirY to zero, the side-signed right-to-left line direction is tested instead.
        /// Example, for a frame whose DirZ is DirX × DirY: the cutting direction is DirY and isLeft
        /// is true with fromRightToLeft equal to -DirX. The effective direction is then -DirX, its
        /// cross with DirY is -DirZ, which is opposite DirZ, so the result is true.
        /// </summary>
        public static bool NeedsPositionFixing(bool isJIS, bool isLeft, Direction cuttingDirection, IFrame referenceFrame, Direction fromRightToLeft)
        {
            Direction effectiveCuttingDirection = isJIS ? -cuttingDirection : cuttingDirection;

            bool needIt;
            Direction result = Direction.Cross(effectiveCuttingDirection, referenceFrame.DirY);
            if (result.IsZero)
            {
                effectiveCuttingDirection = isLeft ? fromRightToLeft : -fromRightToLeft;
                result = Direction.Cross(effectiveCuttingDirection, referenceFrame.DirY);
                needIt = !effectiveCuttingDirection.IsParallelTo(referenceFrame.DirY)
                    && (result.IsOppositeTo(referenceFrame.DirZ)
                        || effectiveCuttingDirection.IsOppositeTo(referenceFrame.DirX));
            }
            else
            {
                // A cutting direction parallel to the frame's DirX never needs the alternate
                // offset; otherwise it does when it points against DirX or its cross with DirY
                // opposes DirZ.
                needIt = !effectiveCuttingDirection.IsParallelTo(referenceFrame.DirX)
                    && (result.IsOppositeTo(referenceFrame.DirZ)
                        || effectiveCuttingDirection.IsOppositeTo(referenceFrame.DirX));
            }

            return needIt;
        }

        //--------------------------------------------------------

        public override bool SingleLine
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The container writes no text of its own; each child fills its own run in its own
        /// UpdateText.
        /// </summary>
        public override void UpdateText()
        {
            if (UpdateEnabled == false)
                return;
        }

        public override bool EditTextEnabled
        {
            get
            {
                // The container text cannot be edited directly; the label, interval and remainder
                // children return true here, and the axis child returns false.
                return false;
            }
        }

        /// <summary>
        /// Calling base.WalkMonikers directly inside the iterator below would give unverifiable
        /// code (warning CS1911), so this non-iterator wrapper makes the base call instead.
        /// </summary>
        private IEnumerable<IMoniker> WalkBaseMonikers
        {
            get
            {
                return base.WalkMonikers;
            }
        }

        /// <summary>
        /// Yields the base monikers first, then each child's monikers in axis, label, interval,
        /// remainder order.
        /// </summary>
        public override IEnumerable<IMoniker> WalkMonikers
        {
            get
            {
                foreach (IMoniker item in WalkBaseMonikers)
                    yield return item;

                foreach (ITextReference element in Walk.Over(axisTextReference, labelTextReference, intervalTextReference, remainderTextReference))
                {
                    foreach (IMoniker item in element.WalkMonikers)
                        yield return item;
                }
            }
        }

        /// <summary>
        /// A null prefix becomes empty so it can be concatenated. Each non-null child is dumped on
        /// a new line, indented two spaces deeper than the container.
        /// </summary>
        public override void DebugDump(StringBuilder sb, string label, string prefix)
        {
            if (prefix == null)
                prefix = string.Empty;

            base.DebugDump(sb, label, prefix);
            if (this.axisTextReference != null)
            {
                sb.AppendLine();
                this.axisTextReference.DebugDump(sb, "axisTextReference: ", prefix + "  ");
            }
            if (this.labelTextReference != null)
            {
                sb.AppendLine();
                this.labelTextReference.DebugDump(sb, "labelTextReference: ", prefix + "  ");
            }
            if (this.intervalTextReference != null)
            {
                sb.AppendLine();
                this.intervalTextReference.DebugDump(sb, "intervalTextReference: ", prefix + "  ");
            }
            if (this.remainderTextReference != null)
            {
                sb.AppendLine();
                this.remainderTextReference.DebugDump(sb, "remainderTextReference: ", prefix + "  ");
            }
        }

        //--------------------------------------------------------
    }

    /// <summary>
    /// Child showing the arrow's car grid description label; its edits are stored back as the label
    /// text and do not move the section plane.
    /// </summary>
    [Serializable]
    public class CarGridLabelTextReference : TextReference
    {
        //--------------------------------------------------------
        public CarGridLabelTextReference()
            : base()
        { }

        public CarGridLabelTextReference(ICrossSectionArrow reference)
            : base(reference)
        { }

        public CarGridLabelTextReference(ICrossSectionArrow reference, string tag)
            : base(reference, tag)
        { }

        public CarGridLabelTextReference(TextReference other, IReferenceTextRun parent)
            : base(other, parent)
        { }

        public override ITextReference CreateCopy(IReferenceTextRun parent)
        {
            return new CarGridLabelTextReference(this, parent);
        }

        public override bool SingleLine
        {
            get
            {
                return true;
            }
        }

        public override void UpdateText()
        {
            if (UpdateEnabled == false)
                return;

            // A missing reference, a reference that is not a cross-section arrow or a missing
            // parent marks the reference Broken and leaves the run text untouched.
            IEvaluation eval = Reference;
            if (eval == null)
            {
                Broken = true;
                return;
            }

            // we accept implicit eval
            ICrossSectionArrow arrowRef = eval as ICrossSectionArrow;
            if (arrowRef == null)
            {
                Broken = true;
                return;
            }

            if (parent == null)
            {
                Broken = true;
                return;
            }

            // The value lives in the first run of the first paragraph of the parent's local text.
            IRegularTextRun run = parent.LocalText.Paragraphs[0].Runs[0] as IRegularTextRun;
            ICarGridSectionDescriptionGeometry description = arrowRef.CarGridSectionDescriptionGeometry;
            // The label comes from the arrow rather than from the geometry, but it is still shown
            // only when the geometry is valid; otherwise the run is emptied and marked Broken.
            if (description == null || !description.IsValid)
            {
                run.Text = string.Empty;
                Broken = true;
                return;
            }

            run.Text = arrowRef.CarGridDescriptionLabel;
            Broken = false;
        }

        /// <summary>
        /// Acts only when called with true. The current run text is captured before the command
        /// runs and stored as the arrow's label. Unlike the interval and remainder children, it
        /// does not require a valid geometry.
        /// </summary>
        public override void OnUpdateEnabled(bool enabled)
        {
            if (enabled == false)
                return;

            IEvaluation eval = Reference;
            if (eval == null)
                return;

            // we accept implicit eval
            ICrossSectionArrow arrowRef = eval as ICrossSectionArrow;
            if (arrowRef == null)
                return;

            if (parent == null)
                return;

            IRegularTextRun run = parent.LocalText.Paragraphs[0].Runs[0] as IRegularTextRun;

            string newValueStr = run.Text;

            Session.Current.ExecuteCommand(CarGridContainerTextReference.ChangeCarGridDescriptionLabel, delegate
            {
                arrowRef.CarGridDescriptionLabel = newValueStr;
            });
        }

        public override bool EditTextEnabled
        {
            get
            {
                return true;
            }
        }

        public override ICollection<IEvaluation> Determinants
        {
            get
            {
                return base.Determinants;
            }
        }

        //--------------------------------------------------------
    }

    /// <summary>
    /// Child showing the geometry's IntervalAmount; an edited value is parsed as a number and used
    /// to move the section plane.
    /// </summary>
    [Serializable]
    public class CarGridIntervalTextReference : TextReference
    {
        //--------------------------------------------------------
        public CarGridIntervalTextReference()
            : base()
        { }

        public CarGridIntervalTextReference(ICrossSectionArrow reference)
            : base(reference)
        { }

        public CarGridIntervalTextReference(ICrossSectionArrow reference, string tag)
            : base(reference, tag)
        { }

        public CarGridIntervalTextReference(TextReference other, IReferenceTextRun parent)
            : base(other, parent)
        { }

        public override ITextReference CreateCopy(IReferenceTextRun parent)
        {
            return new CarGridIntervalTextReference(this, parent);
        }

        public override bool SingleLine
        {
            get
            {
                return true;
            }
        }

        public override void UpdateText()
        {
            if (UpdateEnabled == false)
                return;

            IEvaluation eval = Reference;
            if (eval == null)
            {
                Broken = true;
                return;
            }

            // we accept implicit eval
            ICrossSectionArrow arrowRef = eval as ICrossSectionArrow;
            if (arrowRef == null)
            {
                Broken = true;
                return;
            }

            if (parent == null)
            {
                Broken = true;
                return;
            }

            IRegularTextRun run = parent.LocalText.Paragraphs[0].Runs[0] as IRegularTextRun;
            ICarGridSectionDescriptionGeometry description = arrowRef.CarGridSectionDescriptionGeometry;
            // An invalid or missing geometry empties the run and marks it Broken, so a stale
            // number is never left on screen.
            if (description == null || !description.IsValid)
            {
                run.Text = string.Empty;
                Broken = true;
                return;
            }

            run.Text = description.IntervalAmount;
            Broken = false;
        }

        /// <summary>
        /// Returns without doing anything unless it is called with true and the reference, parent
        /// and a valid geometry are all present. The run text is read before the command starts.
        /// </summary>
        public override void OnUpdateEnabled(bool enabled)
        {
            if (enabled == false)
                return;

            IEvaluation eval = Reference;
            if (eval == null)
                return;

            // we accept implicit eval
            ICrossSectionArrow arrowRef = eval as ICrossSectionArrow;
            if (arrowRef == null)
                return;

            if (parent == null)
                return;

            ICarGridSectionDescriptionGeometry geometry = arrowRef.CarGridSectionDescriptionGeometry;
            if (geometry == null || !geometry.IsValid)
                return;

            IRegularTextRun run = parent.LocalText.Paragraphs[0].Runs[0] as IRegularTextRun;

            string newValueStr = run.Text;
            
            Session.Current.ExecuteCommand(Resources.ChangeSectionPlaneLocation, delegate
            {
                double newValue = 0;

                try
                {
                    // Parsing uses the current culture. Only FormatException is turned into a
                    // CommandException, which reports the invalid value through the command.
                    newValue = double.Parse(newValueStr);
                }
                catch (FormatException)
                {
                    throw CommandException.Create(Resources.InvalidValue);
                }

                IPlane oldSectionPlane;
                // The section plane lookup works as a precondition: if it fails, the command
                // throws before the cutting plane is changed.
                if (!arrowRef.TryGetSectionPlaneInSectionSpace(out oldSectionPlane))
                {
                    throw CommandException.Create(Resources.InvalidSectionPlane);
                }

                // The parsed value goes in the slot where the remainder editor passes
                // geometry.Intervals, while the interval, remainder and axis are kept from the
                // current geometry.
                CarGridHelper.TrySetNewCuttingPlane(arrowRef, newValue, geometry.CarGridInterval, geometry.Remainder, geometry.Axis);

            });
        }

        public override bool EditTextEnabled
        {
            get
            {
                return true;
            }
        }

        public override ICollection<IEvaluation> Determinants
        {
            get
            {
                return base.Determinants;
            }
        }

        //--------------------------------------------------------
    }

    /// <summary>
    /// Child showing the geometry's RemainderAmount; an edited value is read as a length and used
    /// to move the section plane.
    /// </summary>
    [Serializable]
    public class CarGridRemainderTextReference : TextReference
    {
        //--------------------------------------------------------
        public CarGridRemainderTextReference()
            : base()
        { }

        public CarGridRemainderTextReference(ICrossSectionArrow reference)
            : base(reference)
        { }

        public CarGridRemainderTextReference(ICrossSectionArrow reference, string tag)
            : base(reference, tag)
        { }

        public CarGridRemainderTextReference(TextReference other, IReferenceTextRun parent)
            : base(other, parent)
        { }

        public override ITextReference CreateCopy(IReferenceTextRun parent)
        {
            return new CarGridRemainderTextReference(this, parent);
        }

        public override bool SingleLine
        {
            get
            {
                return true;
            }
        }

        public override void UpdateText()
        {
            if (UpdateEnabled == false)
                return;

            IEvaluation eval = Reference;
            if (eval == null)
            {
                Broken = true;
                return;
            }

            // we accept implicit eval
            ICrossSectionArrow arrowRef = eval as ICrossSectionArrow;
            if (arrowRef == null)
            {
                Broken = true;
                return;
            }

            if (parent == null)
            {
                Broken = true;
                return;
            }

            IRegularTextRun run = parent.LocalText.Paragraphs[0].Runs[0] as IRegularTextRun;
            ICarGridSectionDescriptionGeometry description = arrowRef.CarGridSectionDescriptionGeometry;
            // Same failure handling as the other children: an invalid geometry clears the run and
            // sets Broken.
            if (description == null || !description.IsValid)
            {
                run.Text = string.Empty;
                Broken = true;
                return;
            }

            run.Text = description.RemainderAmount;
            Broken = false;
        }

        public override void OnUpdateEnabled(bool enabled)
        {
            if (enabled == false)
                return;

            IEvaluation eval = Reference;
            if (eval == null)
                return;

            // we accept implicit eval
            ICrossSectionArrow arrowRef = eval as ICrossSectionArrow;
            if (arrowRef == null)
                return;

            if (parent == null)
                return;

            ICarGridSectionDescriptionGeometry geometry = arrowRef.CarGridSectionDescriptionGeometry;
            if (geometry == null || !geometry.IsValid)
                return;

            IRegularTextRun run = parent.LocalText.Paragraphs[0].Runs[0] as IRegularTextRun;

            string newValueStr = run.Text;
            
            // Runs under the same command name as the interval edit, since both move the section
            // plane.
            Session.Current.ExecuteCommand(Resources.ChangeSectionPlaneLocation, delegate
            {
                double newValue = 0;

                // Unlike the interval edit, the text is parsed as a length in the geometry's
                // units, and a parse failure becomes a CommandException.
                if (!Length.Parse(newValueStr, geometry.Units, out newValue))
                {
                    throw CommandException.Create(Resources.InvalidValue);
                }

                IPlane oldSectionPlane;
                if (!arrowRef.TryGetSectionPlaneInSectionSpace(out oldSectionPlane))
                {
                    throw CommandException.Create(Resources.InvalidSectionPlane);
                }

                // Only the remainder changes; the interval count, interval and axis are taken from
                // the current geometry.
                CarGridHelper.TrySetNewCuttingPlane(arrowRef, geometry.Intervals, geometry.CarGridInterval, newValue, geometry.Axis);
            });
        }

        public override bool EditTextEnabled
        {
            get
            {
                return true;
            }
        }

        public override ICollection<IEvaluation> Determinants
        {
            get
            {
                return base.Determinants;
            }
        }

        //--------------------------------------------------------
    }

    /// <summary>
    /// Read-only child that shows the geometry's AxisName. EditTextEnabled is false and
    /// OnUpdateEnabled is empty, so its text is never written back to the arrow.
    /// </summary>
    [Serializable]
    public class CarGridAxisTextReference : TextReference
    {
        //--------------------------------------------------------
        public CarGridAxisTextReference()
            : base()
        { }

        public CarGridAxisTextReference(ICrossSectionArrow reference)
            : base(reference)
        { }

        public CarGridAxisTextReference(ICrossSectionArrow reference, string tag)
            : base(reference, tag)
        { }

        public CarGridAxisTextReference(TextReference other, IReferenceTextRun parent)
            : base(other, parent)
        { }

        public override ITextReference CreateCopy(IReferenceTextRun parent)
        {
            return new CarGridAxisTextReference(this, parent);
        }

        public override bool SingleLine
        {
            get
            {
                return true;
            }
        }

        public override void UpdateText()
        {
            if (UpdateEnabled == false)
                return;

            IEvaluation eval = Reference;
            if (eval == null)
            {
                Broken = true;
                return;
            }

            // we accept implicit eval
            ICrossSectionArrow arrowRef = eval as ICrossSectionArrow;
            if (arrowRef == null)
            {
                Broken = true;
                return;
            }

            if (parent == null)
            {
                Broken = true;
                return;
            }

            IRegularTextRun run = parent.LocalText.Paragraphs[0].Runs[0] as IRegularTextRun;
            ICarGridSectionDescriptionGeometry description = arrowRef.CarGridSectionDescriptionGeometry;
            // The axis name is cleared and marked Broken under the same invalid-geometry rule as
            // the other children.
            if (description == null || !description.IsValid)
            {
                run.Text = string.Empty;
                Broken = true;
                return;
            }

            run.Text = description.AxisName;
            Broken = false;
        }

        public override void OnUpdateEnabled(bool enabled)
        {
        }

        public override bool EditTextEnabled
        {
            get
            {
                return false;
            }
        }

        public override ICollection<IEvaluation> Determinants
        {
            get
            {
                return base.Determinants;
            }
        }

        //--------------------------------------------------------
    }
}
