/*
 * Reorients each datum plane under the design window's root part so that the annotations on it
 * read along the active view's projection, then repairs the annotations and dimensions on that
 * plane. Execute creates the command only for a DesignWindow and passes it to
 * Session.Current.ExecuteCommand. Apply handles one datum at a time. It computes the transform
 * from the datum's current plane frame to the oriented frame and snapshots each dimension
 * presentation's text position, display and foreshortened center. It then transforms the datum
 * while giving its transformable evaluation children the inverse, moves each annotation back to
 * its earlier model position and reconnects its leaders. Last, it rebuilds each dimension display,
 * compares it with the snapshot, and swaps or reverses references, alignment or sense wherever the
 * new display turned or flipped, then puts back the saved text position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// A command to change the orientation of all annotation planes so that they read along the 
    /// direction of the active view.
    /// </summary>
    public sealed class UpdateAnnotationsReadingDirectionCommand : ICommand, OblaLio.ICommandBase
    {
        /// <summary>
        /// The window whose active view's projection sets the target reading direction for every
        /// datum in Apply.
        /// </summary>
        private readonly IInteractionWindow window;
        /// <summary>
        /// The design window's root part; Apply walks its datum children and never looks deeper
        /// than them.
        /// </summary>
        private readonly IEvaluation parent;

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="window">The current window context.</param>
        public static bool Execute(IInteractionWindow window)
        {
            // For any other window type, false is returned without building a command, so the
            // constructor only ever sees a DesignWindow.
            if (window is DesignWindow == false)
                return false;

            UpdateAnnotationsReadingDirectionCommand command = new UpdateAnnotationsReadingDirectionCommand(window);
            // The result is whatever the session reports for running the command.
            return Session.Current.ExecuteCommand(command);
        }

        /// <summary>
        /// Private, so instances only come from Execute, which has already checked the window type.
        /// </summary>
        private UpdateAnnotationsReadingDirectionCommand(IInteractionWindow window)
        {
            Argument.IsNotNull("window", window);

            // Execute has already checked the type, so this cast yields a window whose RootPart
            // can be read directly.
            DesignWindow designWindow = window as DesignWindow;

            this.window = window;
            this.parent = designWindow.RootPart;
        }

        /// <summary>
        /// Gets the user-facing name of the command.
        /// </summary>
        public string Name
        {
            get
            {
                return Resources.UpdateAnnotationsReadingDirectionCommandName;
            }
        }

        /// <summary>
        /// Gets whether command execution was successful.
        /// </summary>
        public bool Result
        {
            get
            {
                // Reports success unconditionally, whatever Apply changed or skipped.
                return true;
            }
        }

        /// <summary>
        /// Prepares the command for execution.
        /// </summary>
        public void Prepare()
        {
        }

        /// <summary>
        /// Replaces the evaluated frame of the presentation's first note with a reversed copy, so
        /// the dimension text reads the other way once its references are swapped. A null or empty
        /// Notes collection, a null first note, or a frame that is not a dimension-curve note frame
        /// leaves the presentation unchanged. Only the first note is touched. The loop body runs
        /// once: return leaves early and break ends the single pass.
        /// </summary>
        private static void TryReverseSense(IDimensionPresentation present)
        {
            while (true)
            {
                ICollection<OblaLio.Annotations.INote> notes = present.Notes;
                if (notes == null || notes.Count < 1)
                    return;

                INote note = notes.GetFirstMember();
                if (note != null)
                {
                    IDimensionCurveNoteFrame frame = note.EvaluatedFrame as IDimensionCurveNoteFrame;
                    if (frame != null)
                    {
                        // GetReversedCopy returns a new frame, and only assigning it back to the
                        // note changes what is shown.
                        frame = frame.GetReversedCopy();
                        note.EvaluatedFrame = frame;
                    }
                }

                break;
            }
        }

        /// <summary>
        /// Applies the command.
        /// </summary>
        public void Apply()
        {
            // The loop body runs once; the break at its end closes the single pass over the
            // datums.
            while (true)
            {
                // Read once and shared by every datum processed in this pass.
                OblaLio.Geometry.Matrix matrix = window.ActiveView.Projection;
                foreach (IDatum datum in parent.GetChildren<IDatum>())
                {
                    // Datums that hold a sketch curve container are skipped and keep their
                    // orientation.
                    if (datum.GetChildren<IDCMSketchCurveContainer>().Any())
                        continue;

                    IPlane basePlane = datum.Plane;
                    IPlane orientedPlane = Annotation.TryGetOrientedPlane(basePlane, matrix, false) as IPlane;
                    // A null result, or an oriented plane with the same form as the base plane,
                    // means this datum needs no reorientation.
                    if ((orientedPlane == null) || Plane.EqualForms(orientedPlane, basePlane))
                        continue;

                    Matrix unorientMatrix = Matrix.CreateTransformToFrame(basePlane.Origin, basePlane.DirX, basePlane.DirY);
                    // Composing the oriented-frame map with the inverse of the base-frame map
                    // gives the motion that carries the base frame onto the oriented one. For
                    // example, with a shared origin and DirX and DirZ both negated, transform is a
                    // half turn about the base DirY through that origin.
                    Matrix transform = Matrix.CreateTransformToFrame(orientedPlane.Origin, orientedPlane.DirX, orientedPlane.DirY) * unorientMatrix.Inverse;
                    // If the composed motion changes nothing, the datum is left as it is.
                    if (transform.IsIdentity)
                        continue;

                    IList<IAnnotation> annotations = datum.GetChildren<IAnnotation>();
                    IList<IDimensionPresentation> presentations = datum.GetChildren<IDimensionPresentation>();
                    // A datum with neither annotations nor dimension presentations is left
                    // unrotated, since there is nothing on it to read.
                    if (annotations.Count == 0 && presentations.Count == 0)
                        continue;

                    // True when the new normal points against the old one, meaning the plane is
                    // flipped rather than only turned within itself. The angular, arc-length and
                    // length corrections below depend on it.
                    bool oppositeSense = (orientedPlane.DirZ.IsOppositeTo(basePlane.DirZ));
                    // Snapshot taken before the datum moves and keyed by presentation, so the
                    // second pass can compare each presentation's old and new displays.
                    IDictionary<IDimensionPresentation, DimensionPresentationData> dimensionPresentationData = new Dictionary<IDimensionPresentation, DimensionPresentationData>();
                    foreach (IDimensionPresentation dimensionPresentation in presentations)
                    {
                        IDimensionCurveDisplay display = dimensionPresentation.CalculateDisplay();
                        // A presentation whose display cannot be computed now is left out of the
                        // snapshot and gets no correction afterwards.
                        if (display == null || display.IsValid == false)
                            continue;

                        // Saved before the angular case below moves the text, so the second pass
                        // can restore this original position.
                        Point3D textPosition = dimensionPresentation.TextPosition;
                        Point3D? foreshortenedLocation;
                        
                        if (oppositeSense && dimensionPresentation.Dimension is IAngularDimension)
                        {
                            IAngularDimensionDisplay angularDisplay = display as IAngularDimensionDisplay;
                            if (angularDisplay == null || angularDisplay.IsValid == false)
                                continue;

                            Arc arc = angularDisplay.DimensionCurve as Arc;
                            double spans = Math.Max(angularDisplay.Geometry.GetExtensionReferenceInterval(0).Span, angularDisplay.Geometry.GetExtensionReferenceInterval(1).Span);
                            // For a flipped angular dimension, the text is parked on the ray from
                            // the arc centre through the arc midpoint. It sits at twice the larger
                            // extension-reference span, but never closer than 100. For example,
                            // spans 30 and 70 give max(140, 100) = 140 from the centre.
                            dimensionPresentation.SetTextPosition(arc.Origin + (arc.MidPoint - arc.Origin).Direction * Math.Max(spans * 2, 100), false);
                        }
                        
                        // Reset for each presentation. It stays null when no foreshortened centre
                        // exists, and the second pass then skips restoring one.
                        foreshortenedLocation = null;
                        Point3D foreshortenedLocationPoint;
                        Vector foreshortenedLocationDirection;
                        if (dimensionPresentation.TryGetForeshortenedCenter(out foreshortenedLocationPoint, out foreshortenedLocationDirection))
                        {
                            foreshortenedLocation = foreshortenedLocationPoint;
                        }

                        // Dictionary.Add throws if the same presentation is listed twice.
                        dimensionPresentationData.Add(dimensionPresentation, new DimensionPresentationData()
                        {
                            TextPosition = textPosition, Display = display, ForeshortenedLocation = foreshortenedLocation
                        });
                    }

                    // The datum moves by transform while each transformable evaluation child gets
                    // the inverse, which counteracts the datum's motion for those children.
                    datum.Transform(transform);
                    foreach (ITransformable child in datum.GetChildren<IEvaluation>().OfType<ITransformable>())
                    {
                        child.Transform(transform.Inverse);
                    }

                    foreach (IAnnotation annotation in annotations)
                    {
                        // Identity stands for "no correction"; only a real drift measured below
                        // replaces it.
                        Matrix translateToApply = Matrix.Identity;

                        INote aNote = annotation as INote;
                        if (aNote != null)
                        {
                        // For a note, the text centre in note coordinates is mapped to model space
                        // before and after Update, and any drift is undone with a translation. For
                        // example, a centre at (10,0,0) that lands at (12,1,0) after Update gives
                        // a translation of (-2,-1,0).
                        Point3D pointInNoteFrame = OblaLio.Annotations.Note.GetTextCenter(aNote);
                        Point3D pointInModelFrame = aNote.TransformToModel * pointInNoteFrame;
                        // Update recomputes the note against the reoriented datum; this is what
                        // can move the text centre.
                        annotation.Update();
                        Point3D newPointInModelFrame = aNote.TransformToModel * pointInNoteFrame;
                        if (pointInModelFrame != newPointInModelFrame)
                        {
                            translateToApply = Matrix.CreateTranslation(pointInModelFrame - newPointInModelFrame);
                        }
                        }
                        else
                        {
                            // Other annotations keep the model-space centre of their plane box
                            // fixed in the same way. PlaneBox and Frame are both read again after
                            // Update, because the centre is measured through them.
                            BoxUV planeBox = annotation.PlaneBox;
                            if (!planeBox.IsEmpty)
                            {
                                IFrame inPlaneFrame = annotation.Frame;
                                Point3D inModelCoordinates = new Plane(inPlaneFrame.Origin, inPlaneFrame.DirX, inPlaneFrame.DirY).Evaluate(planeBox.Center).Point;
                                annotation.Update();
                                planeBox = annotation.PlaneBox;
                                inPlaneFrame = annotation.Frame;
                                Point3D newInModelCoordinates = new Plane(inPlaneFrame.Origin, inPlaneFrame.DirX, inPlaneFrame.DirY).Evaluate(planeBox.Center).Point;
                                if (inModelCoordinates != newInModelCoordinates)
                                {
                                    translateToApply = Matrix.CreateTranslation(inModelCoordinates - newInModelCoordinates);
                                }
                            }
                            else
                            {
                                // With an empty plane box there is no centre to hold, so the frame
                                // origin is kept in place instead.
                                Point3D originInModel = annotation.Frame.Origin;
                                annotation.Update();
                                Point3D newOriginInModel = annotation.Frame.Origin;
                                if (originInModel != newOriginInModel)
                                {
                                    translateToApply = Matrix.CreateTranslation(originInModel - newOriginInModel);
                                }
                            }
                        }
                        if (!translateToApply.IsIdentity)
                        {
                            // The frame is replaced by a translated copy, so only its position is
                            // corrected and the new orientation from Update is kept.
                            IFrame correctedFrame = annotation.Frame.CreateTransformedCopy(translateToApply);
                            annotation.SetFrame(correctedFrame);
                        }

                        // Runs after the frame correction, so the tag distances are measured at
                        // the annotation's final position.
                        ReconnectLeaders(annotation);
                    }

                    // Second pass, run after every annotation on this datum has been updated. Each
                    // presentation is invalidated first so that CalculateDisplay reflects the
                    // reoriented plane.
                    foreach (KeyValuePair<IDimensionPresentation, DimensionPresentationData> pair in dimensionPresentationData)
                    {
                        IDimensionPresentation dimensionPresentation = pair.Key;

                        dimensionPresentation.Invalidate();
                        IDimensionCurveDisplay display = dimensionPresentation.CalculateDisplay();
                        // If the new display is invalid, the presentation is skipped, including
                        // the text-position restore at the end of this loop.
                        if (display == null || display.IsValid == false)
                            continue;

                        IDimension dimension = dimensionPresentation.Dimension;
                        DimensionPresentationData data = pair.Value;

                        // Only presentations that had a foreshortened centre before are checked.
                        // If the new centre differs from the saved one, the saved point is set
                        // back.
                        if (data.ForeshortenedLocation != null)
                        {
                            Point3D foreshortenedLocation;
                            Vector foreshortenedDirection;
                            if (dimensionPresentation.TryGetForeshortenedCenter(out foreshortenedLocation, out foreshortenedDirection) && data.ForeshortenedLocation.Value != foreshortenedLocation)
                            {
                                dimensionPresentation.SetForeshortenedCenter(data.ForeshortenedLocation.Value);
                                dimensionPresentation.Invalidate();
                            }
                        }

                        // On a flipped plane, an angular dimension has its two items and their
                        // flags swapped, and each item is replaced by its opposite copy where it
                        // supports that. Then the presentation's references are swapped and its
                        // note frame is reversed.
                        if (oppositeSense)
                        {
                            IAngularDimension angularDimension = dimension as IAngularDimension;

                            if (angularDimension != null)
                            {
                                IDerivedGeometry itemOne = angularDimension.ItemA;
                                IDerivedGeometry itemTwo = angularDimension.ItemB;

                                bool bitOne = angularDimension.BitA;
                                bool bitTwo = angularDimension.BitB;
                                // Only the locals are swapped here; the flags are written back at
                                // once and the items after they are reoriented.
                                Variables.Swap(ref itemOne, ref itemTwo);
                                Variables.Swap(ref bitOne, ref bitTwo);
                                angularDimension.BitA = bitOne;
                                angularDimension.BitB = bitTwo;

                                ICopyReorientable<IDerivedGeometry> reorientableItemOne = itemOne as ICopyReorientable<IDerivedGeometry>;
                                if (reorientableItemOne != null)
                                {
                                    itemOne = reorientableItemOne.GetOppositeCopy();
                                }

                                ICopyReorientable<IDerivedGeometry> reorientableItemTwo = itemTwo as ICopyReorientable<IDerivedGeometry>;
                                if (reorientableItemTwo != null)
                                {
                                    itemTwo = reorientableItemTwo.GetOppositeCopy();
                                }

                                angularDimension.ItemA = itemOne;
                                angularDimension.ItemB = itemTwo;
                                angularDimension.Update();

                                dimensionPresentation.SwapReferences();
                                TryReverseSense(dimensionPresentation);
                            }

                            // Arc-length dimensions have no items swapped here; only the
                            // presentation's references and note sense are flipped.
                            if (dimension is IArcLengthDimension)
                            {
                                dimensionPresentation.SwapReferences();
                                TryReverseSense(dimensionPresentation);
                            }
                        }

                        // For a length dimension, the new linear display is compared with the
                        // snapshot. If either display is not linear, the rest is skipped,
                        // including the final text restore.
                        ILengthDimension lengthDimension = dimension as ILengthDimension;
                        if (lengthDimension != null)
                        {
                            ILinearDimensionDisplay lengthDisplay = display as ILinearDimensionDisplay;
                            if (lengthDisplay == null)
                                continue;

                            ILinearDimensionDisplay oldLengthDisplay = data.Display as ILinearDimensionDisplay;
                            if (oldLengthDisplay == null)
                                continue;

                            if (oppositeSense)
                            {
                                // If the new display is opposite sense, flip the extraction direction to attempt to correct it.
                                IDerivedGeometry itemOne = lengthDimension.ItemOne;
                                ICopyReorientable<IDerivedGeometry> reorientableItemOne = itemOne as ICopyReorientable<IDerivedGeometry>;
                                if (reorientableItemOne != null)
                                {
                                    itemOne = reorientableItemOne.GetOppositeCopy();
                                    lengthDimension.ItemOne = itemOne;
                                    lengthDimension.Update();

                                    dimensionPresentation.Invalidate();
                                    lengthDisplay = dimensionPresentation.CalculateDisplay() as ILinearDimensionDisplay;
                                    // Each change is followed by a fresh display; if that display
                                    // is invalid, the rest of this presentation is abandoned.
                                    if (lengthDisplay == null || lengthDisplay.IsValid == false)
                                        continue;
                                }
                            }

                            if (lengthDimension.AlignmentDirection != AlignmentDirection.NotSet)
                            {
                                // Try to swap the extraction direction.
                                if (lengthDisplay.Geometry.MeasurementDirection.IsPerpendicularTo(oldLengthDisplay.Geometry.MeasurementDirection))
                                {
                                    // When the measurement direction has turned by 90 degrees,
                                    // Horizontal becomes Vertical and any other set value becomes
                                    // Horizontal.
                                    lengthDimension.AlignmentDirection = lengthDimension.AlignmentDirection == AlignmentDirection.Horizontal ? AlignmentDirection.Vertical : AlignmentDirection.Horizontal;
                                    lengthDimension.Update();

                                    dimensionPresentation.Invalidate();
                                    lengthDisplay = dimensionPresentation.CalculateDisplay() as ILinearDimensionDisplay;
                                    if (lengthDisplay == null || lengthDisplay.IsValid == false)
                                        continue;
                                }
                            }

                            // If the extension lines now point opposite to before, ReverseSense
                            // flips them back.
                            if (lengthDisplay.Geometry.ExtensionDirection.IsOppositeTo(oldLengthDisplay.Geometry.ExtensionDirection))
                            {
                                dimensionPresentation.ReverseSense();
                            }
                        }

                        // Checked independently of the length case, with no else, so a dimension
                        // matching both interfaces goes through both blocks.
                        ITwoPickLinearDimension linearDimension = dimension as ITwoPickLinearDimension;
                        if (linearDimension != null)
                        {
                            ILinearDimensionDisplay linearDisplay = display as ILinearDimensionDisplay;
                            if (linearDisplay == null)
                                continue;

                            ILinearDimensionDisplay oldLinearDisplay = data.Display as ILinearDimensionDisplay;
                            if (oldLinearDisplay == null)
                                continue;


                            IDerivedGeometry itemOne = linearDimension.ItemOne;
                            IDerivedGeometry itemTwo = linearDimension.ItemTwo;

                            AlignmentDirection alignmentDir = linearDimension.AlignmentDirection;
                            
                            ExtremePointOnBoundedGeometric explItemOne = itemOne as ExtremePointOnBoundedGeometric;
                            ExtremePointOnBoundedGeometric explItemTwo = itemTwo as ExtremePointOnBoundedGeometric;
                            // When both picks are extreme points, corrections happen only when an
                            // alignment direction is set; with NotSet this branch changes nothing.
                            if (explItemOne != null && explItemTwo != null)
                            {
                                // Swap the alignment and measurement directions.
                                if (alignmentDir != AlignmentDirection.NotSet)
                                {
                                    if (linearDisplay.Geometry.MeasurementDirection.IsPerpendicularTo(oldLinearDisplay.Geometry.MeasurementDirection))
                                    {
                                        // Both picks are replaced with opposite copies, and the
                                        // alignment is toggled in the same update.
                                        itemOne = explItemOne.GetOppositeCopy();
                                        itemTwo = explItemTwo.GetOppositeCopy();
                                        if (alignmentDir == AlignmentDirection.Horizontal)
                                        {
                                            alignmentDir = AlignmentDirection.Vertical;
                                        }
                                        else
                                        {
                                            alignmentDir = AlignmentDirection.Horizontal;
                                        }
                                        linearDimension.AlignmentDirection = alignmentDir;
                                        linearDimension.ItemOne = itemOne;
                                        linearDimension.ItemTwo = itemTwo;
                                        linearDimension.Update();

                                        dimensionPresentation.Invalidate();
                                        linearDisplay = dimensionPresentation.CalculateDisplay() as ILinearDimensionDisplay;
                                        if (linearDisplay == null || linearDisplay.IsValid == false)
                                            continue;
                                    }

                                    // A reversed measurement direction is undone by swapping the
                                    // two picks. This check runs whether or not the perpendicular
                                    // fix above ran.
                                    if (linearDisplay.Geometry.MeasurementDirection.IsOppositeTo(oldLinearDisplay.Geometry.MeasurementDirection))
                                    {
                                        Variables.Swap(ref itemOne, ref itemTwo);
                                        linearDimension.ItemOne = itemOne;
                                        linearDimension.ItemTwo = itemTwo;
                                        linearDimension.Update();

                                        dimensionPresentation.Invalidate();
                                        linearDisplay = dimensionPresentation.CalculateDisplay() as ILinearDimensionDisplay;
                                        if (linearDisplay == null || linearDisplay.IsValid == false)
                                            continue;
                                    }

                                    if (linearDisplay.Geometry.ExtensionDirection.IsOppositeTo(oldLinearDisplay.Geometry.ExtensionDirection))
                                    {
                                        dimensionPresentation.ReverseSense();
                                    }
                                }
                            }
                            else
                            {
                                // Swap the extraction direction.
                                if (linearDisplay.Geometry.MeasurementDirection.IsPerpendicularTo(oldLinearDisplay.Geometry.MeasurementDirection))
                                {
                                    // Swap the reference directions for an exploded geometry
                                    bool changed = false;
                                    // changed tracks the first pick and forceChanged the second;
                                    // if either is set, both picks are written back.
                                    bool forceChanged = false;

                                    // ImplicitExtremaOfBoundedGeometric picks take a reversed copy
                                    // and other reorientable picks an opposite copy; picks that
                                    // are neither stay as they are.
                                    if (itemOne is ImplicitExtremaOfBoundedGeometric)
                                    {
                                        itemOne = ((ImplicitExtremaOfBoundedGeometric)itemOne).GetReversedCopy();
                                        changed = true;
                                    }
                                    else
                                    {
                                        ICopyReorientable<IDerivedGeometry> reorientableItem = itemOne as ICopyReorientable<IDerivedGeometry>;
                                        if (reorientableItem != null)
                                        {
                                            itemOne = reorientableItem.GetOppositeCopy();
                                            changed = true;
                                        }
                                    }

                                    if (itemTwo is ImplicitExtremaOfBoundedGeometric)
                                    {
                                        itemTwo = ((ImplicitExtremaOfBoundedGeometric)itemTwo).GetReversedCopy();
                                        forceChanged = true;
                                    }
                                    else
                                    {
                                        ICopyReorientable<IDerivedGeometry> reorientableItem = itemTwo as ICopyReorientable<IDerivedGeometry>;
                                        if (reorientableItem != null)
                                        {
                                            itemTwo = reorientableItem.GetOppositeCopy();
                                            forceChanged = true;
                                        }
                                    }

                                    if (changed || forceChanged)
                                    {
                                        linearDimension.ItemOne = itemOne;
                                        linearDimension.ItemTwo = itemTwo;
                                    }
                                    // Unlike the extreme-point branch, the alignment toggles here
                                    // even when neither pick changed, and Update runs regardless.
                                    if (alignmentDir != AlignmentDirection.NotSet)
                                    {
                                        linearDimension.AlignmentDirection = alignmentDir == AlignmentDirection.Horizontal ? AlignmentDirection.Vertical : AlignmentDirection.Horizontal;
                                    }
                                    linearDimension.Update();

                                    dimensionPresentation.Invalidate();
                                    linearDisplay = dimensionPresentation.CalculateDisplay() as ILinearDimensionDisplay;
                                    if (linearDisplay == null || linearDisplay.IsValid == false)
                                        continue;
                                }

                                // Reset the sense if the value or measurement direction changed
                                if (linearDisplay.Geometry.Value != oldLinearDisplay.Geometry.Value || linearDisplay.Geometry.MeasurementDirection.IsOppositeTo(oldLinearDisplay.Geometry.MeasurementDirection))
                                {
                                    // Reversible picks are replaced with reversed copies and
                                    // others are kept. Both are written back, and Update runs even
                                    // if neither pick was reversible. The value check above
                                    // compares values for exact inequality.
                                    ICopyReversible<IDerivedGeometry> reversibleItemOne = itemOne as ICopyReversible<IDerivedGeometry>;
                                    if (reversibleItemOne != null)
                                    {
                                        itemOne = reversibleItemOne.GetReversedCopy();
                                    }

                                    ICopyReversible<IDerivedGeometry> reversibleItemTwo = itemTwo as ICopyReversible<IDerivedGeometry>;
                                    if (reversibleItemTwo != null)
                                    {
                                        itemTwo = reversibleItemTwo.GetReversedCopy();
                                    }
                                    linearDimension.ItemOne = itemOne;
                                    linearDimension.ItemTwo = itemTwo;
                                    linearDimension.Update();

                                    dimensionPresentation.Invalidate();
                                    linearDisplay = dimensionPresentation.CalculateDisplay() as ILinearDimensionDisplay;
                                    if (linearDisplay == null || linearDisplay.IsValid == false)
                                        continue;
                                }

                                // Final extension-line check, the same as in the other branches.
                                if (linearDisplay.Geometry.ExtensionDirection.IsOppositeTo(oldLinearDisplay.Geometry.ExtensionDirection))
                                {
                                    dimensionPresentation.ReverseSense();
                                }
                            }
                        }

                        // Restores the text position saved before the transform; only
                        // presentations that reach this line get it back.
                        dimensionPresentation.Invalidate();
                        dimensionPresentation.SetTextPosition(data.TextPosition, false);
                    }
                }

                break;
            }
        }

        /// <summary>
        /// Completes the command.
        /// </summary>
        public void Complete()
        {
        }

        /// <summary>
        /// Called when the command has finished.
        /// </summary>
        /// <param name="succeeded">Whether the command succeeded.</param>
        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// Gets whether the command was aborted.
        /// </summary>
        public bool IsAborted
        {
            get
            {
                // Reports not aborted unconditionally; nothing in this command sets an abort
                // state.
                return false;
            }
        }

        /// <summary>
        /// Adjusts the leaders that lead to an annotation if the annotation is flipped.
        /// </summary>
        /// <param name="annotation">The annotation that is flipped, whose leaders will be attempted to be adjusted.</param>
        private static void ReconnectLeaders(IAnnotation annotation)
        {
            // For each leader whose start is attached to a connect tag, this measures the
            // model-space distance from the leader's end to the tag's outer point and to the
            // opposite-side tag's outer point. The start moves to the opposite tag only when that
            // tag is strictly closer: distances 40 and 25 switch, equal distances keep the current
            // tag. A leader with no tag or no opposite tag, or whose outer point cannot be
            // evaluated, is left alone.
            while (true)
            {
                foreach (ILeader leader in annotation.GetChildren<ILeader>())
                {
                    IAnnotationConnectPointTag tag = LeaderHelper.TryGetTagFromParentPoint(leader.StartTerminator);
                    if (tag != null)
                    {
                        IAnnotationConnectPointTag oppositeTag = LeaderHelper.GetOppositeSideTag(tag);
                        if (oppositeTag != null)
                        {
                            Point3D currentTagPoint;
                            if (tag.TryEvaluateOuterPoint(annotation, out currentTagPoint))
                            {
                                // Mapped through TransformToModel so that both tag points and the
                                // end terminator location are compared in the same space.
                                currentTagPoint = annotation.TransformToModel * currentTagPoint;

                                Point3D oppositeTagPoint;
                                if (oppositeTag.TryEvaluateOuterPoint(annotation, out oppositeTagPoint))
                                {
                                    oppositeTagPoint = annotation.TransformToModel * oppositeTagPoint;
                                    double currentDistance = (currentTagPoint - leader.EndTerminator.Location).Magnitude;
                                    double oppositeDistance = (oppositeTagPoint - leader.EndTerminator.Location).Magnitude;

                                    if (oppositeDistance < currentDistance)
                                    {
                                        LeaderHelper.TryChangeParentConnectTag(leader.StartTerminator, oppositeTag);
                                    }
                                }
                            }
                        }
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Snapshot of one presentation taken before its datum moves: the text position to restore,
        /// the old display used for direction comparisons, and the foreshortened centre, which is
        /// null when there was none.
        /// </summary>
        private struct DimensionPresentationData
        {
            internal Point3D TextPosition { get; set; }
            internal IDimensionDisplayData Display { get; set; }
            internal Point3D? ForeshortenedLocation { get; set; }
        }
    }

}
