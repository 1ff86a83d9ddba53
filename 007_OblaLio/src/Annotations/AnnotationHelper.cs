/*
 * Static helpers for annotations that sit on a parent plane: turning a drag into a rotation and
 * applying it with snapping, moving and resizing by selection handles, measuring boxes and plane
 * positions, placing text origins per anchor, resolving detail settings, scaling view-space
 * values, and walking or copying evaluation trees. GetNewRotationIncrement yields the angle that
 * RotateAnnotation then adds to the current orientation, both measured against the same
 * parent-plane reference frame. GetSelectionHandlePoints fills a nine-point handle array whose
 * index order GetAnchorPoint3D and GetNearestAnchor rely on. Every Walk method, and through
 * WalkAnnotationBaseEvals the view-space scaling, goes through the one iterative depth-first walk
 * in WalkEvaluationHierarchy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Holds no instance state; the methods read and write the frames, sizes and texts of the
    /// objects passed in, so each change lands directly on the caller's annotation.
    /// </summary>
    public static class AnnotationHelper
    {
       /// <summary>
       /// Gets the new rotation increment.
       /// </summary>
       /// <param name="selectedAnnotation">The selected annotation.</param>
       /// <param name="rotationPoint">The rotation point.</param>
       /// <param name="dragStartOffset">The drag start offset.</param>
       /// <param name="translation">The translation.</param>
       /// <param name="selectedAnnotationCenter">The selected annotation center.</param>
       /// <returns>The angle in radians.</returns>
        public static double GetNewRotationIncrement(IAnnotation selectedAnnotation, Point3D rotationPoint,
            Vector dragStartOffset, Vector translation, Point3D selectedAnnotationCenter)
        {
            // The lookup result is not tested and the code below reads parentPlane, so callers
            // must pass an annotation that has a parent plane.
            IPlane parentPlane;
            DimensionHelper.TryGetParentPlane(selectedAnnotation, out parentPlane);

            // Direction from the annotation center to where the cursor is now: the point grabbed
            // at drag start (rotation point plus its offset) moved by the drag translation so far.
            // It becomes the Y axis of the measuring frame, so the angle found below is the one
            // that would point the annotation's Y axis at the cursor.
            var secondDir = ((rotationPoint + dragStartOffset + translation) - selectedAnnotationCenter).Direction;
            // Crossing the cursor direction with the annotation normal gives an X axis
            // perpendicular to both, so the measuring frame shares the annotation's normal when
            // the cursor direction lies in the annotation plane.
            var firstDir = Vector.Cross(secondDir,selectedAnnotation.Frame.DirZ).Direction;
            var measureFrame = new Frame(selectedAnnotationCenter, firstDir, secondDir);

            // Reference frame for both angles below. When the annotation faces against the plane
            // normal, the plane's X axis is negated so angles are measured as seen from the
            // annotation's own side; otherwise the plane frame is used as it is.
            IFrame rightSideUpFrame;
            if (selectedAnnotation.Frame.DirZ.IsOppositeTo(parentPlane.DirZ))
            {
                rightSideUpFrame = new Frame(parentPlane.Frame.Origin, -parentPlane.Frame.DirX, parentPlane.Frame.DirY);
            }
            else
            {
                rightSideUpFrame = parentPlane.Frame;
            }

            Direction axis;
            double angle;
            // Angle of the rotation carrying the reference frame onto the measuring frame, that
            // is, the orientation the annotation would have with its Y axis aimed at the cursor.
            bool result = Matrix.CreateTransformFromFrameToFrame(rightSideUpFrame, measureFrame).TryGetRotation(out axis, out angle);
            if (result)
            {
                // The reported axis may point either way along the normal, so the sign is set
                // here. For an annotation facing the plane's way, an angle of 0.3 about an axis
                // opposite to its normal becomes -0.3 and one about an axis along it stays 0.3;
                // for a flipped annotation the rule is reversed, negating unless the axis is
                // opposite to the normal.
                if (selectedAnnotation.Frame.DirZ.IsOppositeTo(parentPlane.DirZ))
                {
                    if (!axis.IsOppositeTo(selectedAnnotation.Frame.DirZ))
                    {
                        angle = -angle;
                    }
                }
                else if (axis.IsOppositeTo(selectedAnnotation.Frame.DirZ))
                {
                    angle = -angle;
                }
            }

            Direction axis0;
            double angle0;
            // Same measurement and sign rules for the annotation's present frame, giving its
            // current angle against the same reference.
            result = Matrix.CreateTransformFromFrameToFrame(rightSideUpFrame, selectedAnnotation.Frame).TryGetRotation(out axis0, out angle0);
            if (result)
            {
                if (selectedAnnotation.Frame.DirZ.IsOppositeTo(parentPlane.DirZ))
                {
                    if (!axis0.IsOppositeTo(selectedAnnotation.Frame.DirZ))
                    {
                        angle0 = -angle0;
                    }
                }
                else if (axis0.IsOppositeTo(selectedAnnotation.Frame.DirZ))
                {
                    angle0 = -angle0;
                }
            }

            // The increment is the cursor angle minus the current angle; a current orientation of
            // 0.5 rad and a cursor direction at 0.8 rad give 0.3, which RotateAnnotation then adds
            // to the current angle.
            return angle - angle0;
        }

        /// <summary>
        /// Rotates an annotation a specified amount around its center, with snapping options.
        /// </summary>
        /// <param name="annotation">The selected annotation.</param>
        /// <param name="incrementAngle">The angle increment.</param>
        /// <param name="shiftPressed">If true, the shift key is pressed.</param>
        /// <param name="annotationCenter">The annotation center.</param>
        /// <param name="snapToRightAngles">If true, snap to right angles.</param>
        public static void RotateAnnotation(IAnnotation annotation, double incrementAngle,
            bool shiftPressed, Point3D annotationCenter, bool snapToRightAngles = false)
        {
            IPlane parentPlane;
            // As in GetNewRotationIncrement, parentPlane is used without testing the lookup, so
            // the annotation must have a parent plane.
            DimensionHelper.TryGetParentPlane(annotation, out parentPlane);
            // Moving the center onto the plane makes the rotation axes below pass through the
            // plane, so turning about the plane normal does not carry the annotation off it.
            annotationCenter = parentPlane.ProjectPoint(annotationCenter).Point;

            // Same reference frame as GetNewRotationIncrement, so the increment computed there and
            // the current angle read here are measured alike.
            IFrame rightSideUpFrame;
            if (annotation.Frame.DirZ.IsOppositeTo(parentPlane.DirZ))
            {
                rightSideUpFrame = new Frame(parentPlane.Frame.Origin, -parentPlane.Frame.DirX, parentPlane.Frame.DirY);
            }
            else
            {
                rightSideUpFrame = parentPlane.Frame;
            }
            
            // The rotation part of this frame-to-frame transform is the annotation's current
            // orientation relative to the reference frame.
            var delta = Matrix.CreateTransformFromFrameToFrame(rightSideUpFrame, annotation.Frame);

            Direction axis;
            double angle;
            // If the transform yields no rotation, zDir keeps the plane normal, angle keeps what
            // TryGetRotation set, and the undo step below is skipped.
            Direction zDir = parentPlane.DirZ;
            if (delta.TryGetRotation(out axis, out angle))
            {
                // First undo the present rotation: turning by -angle about the reported axis
                // through the center brings the frame's axes back in line with the reference
                // frame, so the final rotation below sets an absolute orientation instead of
                // adding to the old one.
                zDir = axis;

                delta = Matrix.CreateRotationAboutAxis(
                    new Line(annotationCenter, zDir), -angle);
                // Checked only in debug builds; release builds apply the matrix without this test.
                System.Diagnostics.Debug.Assert(delta.IsWellFormed);
                annotation.Frame = new Frame(annotation.Frame, delta);

                // Signs the current angle about the plane normal, so an angle reported about the
                // reversed axis counts the other way before the increment is added.
                if (axis.IsOppositeTo(parentPlane.DirZ))
                {
                    angle = -angle;
                }
            }

            // Target angle is the current angle plus the increment. Building the rotation and
            // reading it back gives the sum in whatever range TryGetRotation reports, and the sign
            // is then made relative to the plane normal again.
            delta = Matrix.CreateRotationAboutAxis(new Line(annotationCenter, parentPlane.DirZ), angle + incrementAngle);
            double finalAngle;

            if (delta.TryGetRotation(out axis, out finalAngle) && axis.IsOppositeTo(parentPlane.DirZ))
            {
                finalAngle = -finalAngle;
            }

            // snap to angle increment and right angle.
            double snapToRightAngleEpsilon = SnapToRightAngleEpsilon;
            // The user's sketch snap increment is held in degrees; the search loop below works in
            // radians.
            double angleIncrement = AngleHelper.ToRadians(UserSettings.Default.SnapSettings.SnapSketchAngleIncrement);
            // Stays null only if no candidate is chosen; the final rotation then falls back to
            // angle, the current orientation read earlier.
            double? nearestSnappedAngle = null;
            // Without Shift the angle stays free apart from the optional pull to 0, ±90° or ±180°;
            // with Shift it is forced to the nearest whole multiple of the user increment.
            if (!shiftPressed)
            {
                if (snapToRightAngles)
                {
                    // Example: 1.52 rad is 0.051 from π/2, inside the 0.0873 tolerance, so it
                    // becomes π/2; -3.10 rad is 0.042 from π and becomes -π; 1.30 rad matches none
                    // of the three tests and is kept.
                    if (Math.Abs(finalAngle) < snapToRightAngleEpsilon)
                    {
                        finalAngle = 0;
                    }
                    else if (Math.Abs(Math.Abs(finalAngle) - (0.5 * Math.PI)) < snapToRightAngleEpsilon)
                    {
                        finalAngle = finalAngle > 0 ? (0.5 * Math.PI) : -(0.5 * Math.PI);
                    }
                    else if (Math.Abs(Math.Abs(finalAngle) - Math.PI) < snapToRightAngleEpsilon)
                    {
                        finalAngle = finalAngle > 0 ? (Math.PI) : -(Math.PI);
                    }
                }

                // Whatever angle results here, snapped or not, is used directly as the target.
                nearestSnappedAngle = finalAngle;
            }
            else
            {
                finalAngle = AngleHelper.ClampMin(finalAngle, 0);

                // Candidates are 0, one increment, two increments and so on up to 2π, and
                // angleIncrement must be positive for the loop to end. Only a strictly smaller gap
                // replaces the best so far, so ties keep the smaller candidate. Example: an
                // increment of 15° (0.2618 rad) and an angle of 0.40 give gaps 0.138 at 0.2618 and
                // 0.124 at 0.5236, so 0.5236 rad (30°) wins.
                double pi2  = 2 * Math.PI;
                // Starts above any gap a candidate in [0, 2π] can have for an angle within one
                // turn, so the first candidate replaces it.
                double nearestSnapDiffAngle = pi2 * 2;
                for (double angle2 = 0; angle2 <= pi2; angle2 += angleIncrement)
                {
                    // Comparing with the absolute value means a negative angle snaps to the
                    // positive candidate of the same size.
                    var snapDiffAngle = Math.Abs(Math.Abs(finalAngle) - angle2);
                    if (snapDiffAngle < nearestSnapDiffAngle)
                    {
                        nearestSnappedAngle = angle2;
                        nearestSnapDiffAngle = snapDiffAngle;
                    }
                }
            }

            // Turns about the plane normal through the projected center by the chosen angle; after
            // the undo above, this leaves the annotation at that absolute orientation.
            delta = Matrix.CreateRotationAboutAxis(new Line(annotationCenter, parentPlane.DirZ), nearestSnappedAngle ?? angle);

            annotation.Frame = new Frame(annotation.Frame, delta);
        }
        
        /// <summary>
        /// Returns the default font sizes for the annotation.
        /// </summary>
        /// <param name="obj">The evaluation.</param>
        public static double[] DefaultFontSizes(IEvaluation obj)
        {
            double[] defaultSizes;
            // A null evaluation, or a document that reports no units, gets the millimetre list.
            if (null == obj)
            {
                return DefaultFontSizesInMillimeters;
            }
            IUnits units = DocumentUnitHelper.GetUnits(obj);
            if (units == null)
            {
                return DefaultFontSizesInMillimeters;
            }
            // Units other than Points and Inches fall back to millimetres.
            switch (units.TextHeightUnits)
            {
                case TextHeightUnits.Points:
                    defaultSizes = DefaultFontSizesInPoints;
                    break;
                case TextHeightUnits.Inches:
                    defaultSizes = DefaultFontSizesInInches;
                    break;
                default:
                    defaultSizes = DefaultFontSizesInMillimeters;
                    break;
            }
            // The shared static array itself is returned, not a copy, so a caller that writes into
            // it changes the defaults for every later caller.
            return defaultSizes;
        }

        public static IList<double> DefaultWidthFactors()
        {
            // A new array on each call, from 2.0 down to 0.25 in steps of 0.25, so callers may
            // change it freely.
            return new[] { 2.0, 1.75, 1.5, 1.25, 1.0, 0.75, 0.5, 0.25 };
        }

        /// <summary>
        /// Point sizes. The readonly modifier fixes only the array reference; its elements can
        /// still be overwritten, and DefaultFontSizes hands out these same arrays.
        /// </summary>
        public static readonly double[] DefaultFontSizesInPoints = new double[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 };
        /// <summary>
        /// Millimetre sizes, also the fallback when units are unknown or absent.
        /// </summary>
        public static readonly double[] DefaultFontSizesInMillimeters = new[] { 1.3, 1.8, 2.5, 3.5, 5, 7, 10 };
        /// <summary>
        /// Inch sizes for documents whose text height is measured in inches.
        /// </summary>
        public static readonly double[] DefaultFontSizesInInches = new[] { .1, .12, .14, .2, .24, .28, .4 };

        /// <summary>
        /// Tolerance for snapping to 0, ±90° and ±180° in RotateAnnotation: 5 × π/180 ≈ 0.0873 rad.
        /// </summary>
        public static readonly double SnapToRightAngleEpsilon = 5 * (Math.PI / 180);

        public static IEnumerable<IDimensionPresentation> WalkDimensionPresentations(IEvaluation root)
        {
            // Yields every dimension presentation in root's tree, root included, descending only
            // into nodes that DimensionPresentation.CanHaveDimensionPresentations accepts.
            return WalkEvaluationHierarchy<IDimensionPresentation>(root, DimensionPresentation.CanHaveDimensionPresentations);
        }

        public static IEnumerable<INote> WalkNotes(IEvaluation root)
        {
            // Yields the notes in root's tree, not descending below nodes where Note.CanHaveNotes
            // is false.
            return WalkEvaluationHierarchy<INote>(root, Note.CanHaveNotes);
        }

        public static IEnumerable<IBlockInstance> WalkBlockInstances(IEvaluation root)
        {
            // Yields block instances, using Note.CanHaveNotes to decide which nodes to descend
            // into.
            return WalkEvaluationHierarchy<IBlockInstance>(root, Note.CanHaveNotes);
        }

        public static IEnumerable<ITable> WalkTables(IEvaluation root)
        {
            // Yields tables, descending where Table.CanHaveTables allows.
            return WalkEvaluationHierarchy<ITable>(root, Table.CanHaveTables);
        }

        public static IEnumerable<IAnnotationBase> WalkAnnotationBaseEvals(IEvaluation root)
        {
            // Yields every annotation base in root's tree; ScaleViewSpaceValuesRecursive uses this
            // to reach each annotation.
            return WalkEvaluationHierarchy<IAnnotationBase>(root, AnnotationBaseHelper.CanHaveAnnotationChildren);
        }

        /// <summary>
        /// Lazy pre-order depth-first walk. A visited node is yielded when it is a TChild; the
        /// predicate only decides whether its children are visited, so a node it rejects is still
        /// yielded. A null predicate walks the whole tree. Instead of recursing, the walk keeps a
        /// stack of enumerators for the ancestor levels, so deep trees do not deepen the call
        /// stack, and nothing runs until the result is enumerated.
        /// </summary>
        public static IEnumerable<TChild> WalkEvaluationHierarchy<TChild>(this IEvaluation root, Predicate<IEvaluation> shouldWalkIntoChildren) where TChild : class, IEvaluation
        { 
            // A null root yields nothing.
            if (root == null) yield break;

            TChild returnValue = root as TChild;
            if (returnValue != null) yield return returnValue;
            if (shouldWalkIntoChildren != null && !shouldWalkIntoChildren(root)) yield break;

            var children = root.GetChildren<IEvaluation>();
            // A root without children ends the walk after the root itself.
            if (children.Count < 1) yield break;

            var stack = new Stack<IEnumerator<IEvaluation>>();
            // The stack holds the enumerators of ancestor levels that still have siblings to
            // visit; en is the level being walked.
            stack.Push(children.GetEnumerator());
            while (stack.Count > 0)
            {
                IEnumerator<IEvaluation> en = stack.Pop();

                // Visits the next sibling at the current level; when this level runs out, it is
                // disposed and the parent level is popped to continue after the child it descended
                // into.
                while (en.MoveNext())
                {
                    IEvaluation child = en.Current;
                    // Descends as long as the current node has children it may visit: the current
                    // enumerator is saved, the child level becomes current, and the loop repeats
                    // for its first child. A rejected or childless node breaks out to the next
                    // sibling.
                    for (; ; )
                    {
                        returnValue = child as TChild;
                        if (returnValue != null) yield return returnValue;
                        if (shouldWalkIntoChildren != null && !shouldWalkIntoChildren(child)) break;

                        children = child.GetChildren<IEvaluation>();
                        // Count is checked before descending, so the MoveNext below lands on a
                        // first child. Trace: root R with children A and B, where A has child A1,
                        // yields R, A, A1, B: A1 has no children, A's level then runs out, and R's
                        // level, popped from the stack, yields B.
                        if (children.Count == 0) break;
                        stack.Push(en);
                        en = children.GetEnumerator();
                        en.MoveNext();
                        child = en.Current;
                    }
                }

                en.Dispose();
            }
        }

        public static IList<TChild> GetNoteChildren<TChild>(IAnnotation annotation,
            WeakReference<INoteHandleBox> noteHandleBoxCache,
            WeakReference<IGeneralNoteShoulderHandleBox> leftShoulderCache, WeakReference<IGeneralNoteShoulderHandleBox> rightShoulderCache,
            IList<TChild> baseChildren) where TChild : class, IEvaluation
        {
            // Starts from the base children and adds the handle boxes each kind of annotation
            // supplies, but only when TChild could hold them.
            IList<TChild> children = baseChildren;

            // IsAssignableFrom is true when TChild is INoteHandleBox itself or a type it
            // implements, such as IEvaluation, so a request for plain evaluations also receives
            // the handle boxes, while a request for an unrelated type does not.
            if (typeof(TChild).IsAssignableFrom(typeof(INoteHandleBox)))
            {
                // The note handleboxes are special
                IList<TChild> noteHandleboxChildren = NoteHandleBox.GetAnnotationHandleBoxes<TChild>(annotation, noteHandleBoxCache);
                // An empty result leaves children unchanged; a null or empty base list is replaced
                // rather than combined, so CompoundList is built only when both sides have items.
                if (noteHandleboxChildren.Count > 0)
                {
                    if (children != null && children.Count > 0)
                    {
                        children = Collections.CompoundList<TChild>.Create(children, noteHandleboxChildren);
                    }
                    else
                    {
                        children = noteHandleboxChildren;
                    }
                }
            }
            // Shoulder handle boxes are added by the same rules, on top of whatever the note
            // handle box step produced.
            if (typeof(TChild).IsAssignableFrom(typeof(IGeneralNoteShoulderHandleBox)))
            {
                // The general note shoulders are special
                IList<TChild> noteShoulderHandleBoxChildren = GeneralNoteShoulderHandleBox.GetAnnotationHandleBoxes<TChild>(annotation, leftShoulderCache, rightShoulderCache);
                if (noteShoulderHandleBoxChildren.Count > 0)
                {
                    if (children != null && children.Count > 0)
                    {
                        children = Collections.CompoundList<TChild>.Create(children, noteShoulderHandleBoxChildren);
                    }
                    else
                    {
                        children = noteShoulderHandleBoxChildren;
                    }
                }
            }

            // May be baseChildren itself, possibly null, when nothing was added.
            return children;
        }

        /// <summary>
        /// Moves the annotation by a handle drag, then applies the new size. The dragged origin is
        /// taken into local coordinates, where the handle and anchor decide which components are
        /// cleared, mirrored or halved; the result is mapped back to model space and applied as a
        /// pure translation of the frame. Width and height follow, on the note text and on the
        /// annotation or barcode.
        /// </summary>
        public static void MoveAndSetSize(IAnnotation annotation, Vector translation, TextControlHandle textControlHandle, double width, double height)
        {
            INote note = annotation as INote;
            IBarcodeLabel barcodeLabel = annotation as IBarcodeLabel;
            // The frame origin moved by the drag, expressed in the annotation's local coordinates
            // along its own axes; the code below treats a cleared component as no movement along
            // that axis.
            Point3D selectionPoint = annotation.TransformFromModel * (Matrix.CreateTranslation(translation) * annotation.Frame.Origin);
            if (barcodeLabel == null || !barcodeLabel.Barcode.HeightToWidthRatio.HasValue)
            {
                // For anything but a barcode with a fixed height-to-width ratio, side handles move
                // only across their side: W or E keeps X, N or S keeps Y. A local drag of (3, 2,
                // 0) on the E handle becomes (3, 0, 0).
                if ((textControlHandle == TextControlHandle.W) || (textControlHandle == TextControlHandle.E))
                {
                    selectionPoint.Y = 0;
                }
                else if ((textControlHandle == TextControlHandle.N) || (textControlHandle == TextControlHandle.S))
                {
                    selectionPoint.X = 0;
                }
            }
            // Notes whose text is not fitted isotropically never move along local Y here.
            if (note != null && note.NoteText.TextToFit != BBoxLimits.WidthAndHeightIsotropic)
            {
                selectionPoint.Y = 0;
            }
            // Z is always cleared, keeping the origin in the annotation's own plane.
            selectionPoint.Z = 0;

            if (barcodeLabel != null)
            {
                // Barcodes without a fixed ratio: for each anchor, some handles have one component
                // cleared and others have it negated, so the origin moves against the drag along
                // that axis.
                if (barcodeLabel.Barcode.HeightToWidthRatio == null)
                {
                    switch (annotation.AnchorPosition)
                    {
                        case AnchorPosition.LeftTop:
                            if ((textControlHandle == TextControlHandle.SE) || (textControlHandle == TextControlHandle.S))
                            {
                                selectionPoint.X = 0;
                            }
                            else if (textControlHandle == TextControlHandle.W)
                            {
                                selectionPoint.Y = 0;
                            }
                            break;
                        case AnchorPosition.LeftBottom:
                            if (textControlHandle == TextControlHandle.NW)
                            {
                                selectionPoint.Y = 0;
                            }
                            else if (textControlHandle == TextControlHandle.SE)
                            {
                                selectionPoint.X = 0;
                            }
                            break;
                        case AnchorPosition.RightTop:
                            if ((textControlHandle == TextControlHandle.NW) || (textControlHandle == TextControlHandle.W))
                            {
                                selectionPoint.Y = 0;
                            }
                            else if ((textControlHandle == TextControlHandle.SE) || (textControlHandle == TextControlHandle.S))
                            {
                                selectionPoint.X = 0;
                            }
                            break;
                        case AnchorPosition.RightBottom:
                            if ((textControlHandle == TextControlHandle.NW) ||
                                (textControlHandle == TextControlHandle.W))
                            {
                                selectionPoint.Y = 0;
                            }
                            else if (textControlHandle == TextControlHandle.S)
                            {
                                selectionPoint.X = 0;
                            }
                            break;
                        case AnchorPosition.LeftCenter:
                            if (textControlHandle == TextControlHandle.NW)
                            {
                                selectionPoint.Y = -selectionPoint.Y;
                            }
                            else if ((textControlHandle == TextControlHandle.N) || (textControlHandle == TextControlHandle.NE))
                            {
                                selectionPoint.X = 0;
                                selectionPoint.Y = -selectionPoint.Y;
                            }
                            else if ((textControlHandle == TextControlHandle.SE) || (textControlHandle == TextControlHandle.S))
                            {
                                selectionPoint.X = 0;
                            }
                            break;
                        case AnchorPosition.RightCenter:
                            if (textControlHandle == TextControlHandle.NW)
                            {
                                selectionPoint.Y = -selectionPoint.Y;
                            }
                            else if ((textControlHandle == TextControlHandle.N) || (textControlHandle == TextControlHandle.NE))
                            {
                                selectionPoint.X = 0;
                                selectionPoint.Y = -selectionPoint.Y;
                            }
                            else if ((textControlHandle == TextControlHandle.SE) || (textControlHandle == TextControlHandle.S))
                            {
                                selectionPoint.X = 0;
                            }
                            else if (textControlHandle == TextControlHandle.W)
                            {
                                selectionPoint.Y = 0;
                            }
                            break;
                        case AnchorPosition.TopCenter:
                            if ((textControlHandle == TextControlHandle.W) || (textControlHandle == TextControlHandle.NW))
                            {
                                selectionPoint.Y = 0;
                            }
                            else if ((textControlHandle == TextControlHandle.NE) || (textControlHandle == TextControlHandle.E))
                            {
                                selectionPoint.Y = 0;
                                selectionPoint.X = -selectionPoint.X;
                            }
                            else if (textControlHandle == TextControlHandle.SE)
                            {
                                selectionPoint.X = -selectionPoint.X;
                            }
                            else if (textControlHandle == TextControlHandle.S)
                            {
                                selectionPoint.X = 0;
                            }
                            break;
                        case AnchorPosition.BottomCenter:
                            if ((textControlHandle == TextControlHandle.W) || (textControlHandle == TextControlHandle.NW))
                            {
                                selectionPoint.Y = 0;
                            }
                            else if ((textControlHandle == TextControlHandle.NE) || (textControlHandle == TextControlHandle.E))
                            {
                                selectionPoint.Y = 0;
                                selectionPoint.X = -selectionPoint.X;
                            }
                            else if (textControlHandle == TextControlHandle.SE)
                            {
                                selectionPoint.X = -selectionPoint.X;
                            }
                            break;
                        // Center anchor: handles on the top side negate Y, handles on the right
                        // side negate X, and NE negates both.
                        case AnchorPosition.Center:
                            if ((textControlHandle == TextControlHandle.NW) || (textControlHandle == TextControlHandle.N))
                            {
                                selectionPoint.Y = -selectionPoint.Y;
                            }
                            else if (textControlHandle == TextControlHandle.NE)
                            {
                                selectionPoint.X = -selectionPoint.X;
                                selectionPoint.Y = -selectionPoint.Y;
                            }
                            else if ((textControlHandle == TextControlHandle.E) || (textControlHandle == TextControlHandle.SE))
                            {
                                selectionPoint.X = -selectionPoint.X;
                            }
                            break;
                    }
                }
                else
                {
                    // With a fixed ratio, the listed handles have components cleared per anchor,
                    // and the centered anchors first halve a component: LeftCenter and RightCenter
                    // halve Y, TopCenter and BottomCenter halve X, Center halves both. A
                    // Center-anchored barcode dragged by (4, 2) in local space moves its origin by
                    // (2, 1).
                    switch (annotation.AnchorPosition)
                    {
                        case AnchorPosition.LeftTop:
                            switch (textControlHandle)
                            {
                                case TextControlHandle.N:
                                case TextControlHandle.NE:
                                case TextControlHandle.E:
                                case TextControlHandle.SE:
                                case TextControlHandle.S:
                                    selectionPoint.X = 0;
                                    break;
                            }
                            break;
                        case AnchorPosition.LeftBottom:
                            switch (textControlHandle)
                            {
                                case TextControlHandle.W:
                                case TextControlHandle.NW:
                                    selectionPoint.Y = 0;
                                    break;
                                case TextControlHandle.N:
                                case TextControlHandle.NE:
                                case TextControlHandle.E:
                                    // Both components are cleared, so these handles leave a
                                    // LeftBottom barcode's origin where it is.
                                    selectionPoint.X = selectionPoint.Y = 0;
                                    break;
                                case TextControlHandle.SE:
                                case TextControlHandle.S:
                                    selectionPoint.X = 0;
                                    break;
                            }
                            break;
                        case AnchorPosition.RightTop:
                            switch (textControlHandle)
                            {
                                case TextControlHandle.NW:
                                case TextControlHandle.N:
                                    selectionPoint.Y = 0;
                                    break;
                                case TextControlHandle.E:
                                case TextControlHandle.SE:
                                    selectionPoint.X = 0;
                                    break;
                            }
                            break;
                        case AnchorPosition.RightBottom:
                            switch (textControlHandle)
                            {
                                case TextControlHandle.NW:
                                case TextControlHandle.N:
                                case TextControlHandle.W:
                                    selectionPoint.Y = 0;
                                    break;
                                case TextControlHandle.NE:
                                case TextControlHandle.E:
                                case TextControlHandle.SE:
                                    selectionPoint.X = 0;
                                    break;
                            }
                            break;
                        case AnchorPosition.LeftCenter:
                            selectionPoint.Y /= 2;
                            switch (textControlHandle)
                            {
                                case TextControlHandle.N:
                                case TextControlHandle.NE:
                                case TextControlHandle.E:
                                case TextControlHandle.SE:
                                case TextControlHandle.S:
                                    selectionPoint.X = 0;
                                    break;
                            }
                            break;
                        case AnchorPosition.RightCenter:
                            selectionPoint.Y /= 2;
                            switch (textControlHandle)
                            {
                                case TextControlHandle.NE:
                                case TextControlHandle.SE:
                                    selectionPoint.X = 0;
                                    break;
                            }
                            break;
                        case AnchorPosition.TopCenter:
                            selectionPoint.X /= 2;
                            break;
                        case AnchorPosition.BottomCenter:
                            selectionPoint.X /= 2;
                            switch (textControlHandle)
                            {
                                case TextControlHandle.NW:
                                case TextControlHandle.N:
                                case TextControlHandle.NE:
                                case TextControlHandle.E:
                                case TextControlHandle.W:
                                    selectionPoint.Y = 0;
                                    break;
                            }
                            break;
                        case AnchorPosition.Center:
                            selectionPoint.X /= 2;
                            selectionPoint.Y /= 2;
                            break;
                    }
                }
            }
            else
            {
                // Annotations other than barcodes: for each corner or side anchor, one component
                // is cleared for the listed diagonal handles; other handles keep both components,
                // and a Center anchor has no case here.
                switch (annotation.AnchorPosition)
                {
                    case AnchorPosition.LeftTop:
                        if (textControlHandle == TextControlHandle.SW)
                        {
                            selectionPoint.Y = 0;
                        }
                        else if (textControlHandle == TextControlHandle.NE)
                        {
                            selectionPoint.X = 0;
                        }
                        break;
                    case AnchorPosition.LeftBottom:
                        if (textControlHandle == TextControlHandle.NW)
                        {
                            selectionPoint.Y = 0;
                        }
                        else if (textControlHandle == TextControlHandle.SE)
                        {
                            selectionPoint.X = 0;
                        }
                        break;
                    case AnchorPosition.RightTop:
                        if (textControlHandle == TextControlHandle.NW)
                        {
                            selectionPoint.X = 0;
                        }
                        else if (textControlHandle == TextControlHandle.SE)
                        {
                            selectionPoint.Y = 0;
                        }
                        break;
                    case AnchorPosition.RightBottom:
                        if (textControlHandle == TextControlHandle.SW)
                        {
                            selectionPoint.X = 0;
                        }
                        else if (textControlHandle == TextControlHandle.NE)
                        {
                            selectionPoint.Y = 0;
                        }
                        break;
                    case AnchorPosition.LeftCenter:
                        if ((textControlHandle == TextControlHandle.NW) || (textControlHandle == TextControlHandle.SW))
                        {
                            selectionPoint.Y = 0;
                        }
                        break;
                    case AnchorPosition.RightCenter:
                        if ((textControlHandle == TextControlHandle.NE) || (textControlHandle == TextControlHandle.SE))
                        {
                            selectionPoint.Y = 0;
                        }
                        break;
                    case AnchorPosition.TopCenter:
                        if ((textControlHandle == TextControlHandle.NW) || (textControlHandle == TextControlHandle.NE))
                        {
                            selectionPoint.X = 0;
                        }
                        break;
                    case AnchorPosition.BottomCenter:
                        if ((textControlHandle == TextControlHandle.SW) || (textControlHandle == TextControlHandle.SE))
                        {
                            selectionPoint.X = 0;
                        }
                        break;
                }
            }
            // Back to model space; the frame is then translated so its origin lands on that point,
            // keeping its rotation.
            Point3D newPointInModelSpace = annotation.TransformToModel * selectionPoint;
            Matrix matrix = Matrix.CreateTranslation(new Vector(annotation.Frame.Origin, newPointInModelSpace));
            annotation.Frame = new Frame(annotation.Frame, matrix);

            if (note != null)
            {
                // Notes with TextToFit Nothing keep their text size; others take the new width,
                // and the height only when fitted isotropically, before the text layout is
                // recomputed.
                if (note.NoteText.TextToFit != BBoxLimits.Nothing)
                {
                    note.NoteText.Width = width;
                    if (note.NoteText.TextToFit == BBoxLimits.WidthAndHeightIsotropic)
                    {
                        note.NoteText.Height = height;
                    }
                    note.NoteText.UpdateLayout();
                }
            }
            // Barcodes take their size through SetSize; any other annotation, notes included, has
            // Width and Height set directly.
            if (barcodeLabel != null)
            {
                barcodeLabel.SetSize(width, height);
            }
            else
            {
                annotation.Width = width;
                annotation.Height = height;
            }
        }

        /// <summary>
        /// Returns a box in 2-D from the text width and height times the transform to model scale.
        /// </summary>
        /// <param name="note">The note.</param>
        public static BoxUV GetPlaneBox(INote note)
        {
            // Text-space sizes are multiplied by the model scale, so the box is in model lengths
            // along the plane.
            double scale = note.TransformToModelScale;
            IText text = note.NoteText;
            var circularProps = text.Properties.CircularTextProperties;

            Box boxOutline;
            // A non-flat circular text with a non-empty outline uses that outline; boxOutline is
            // assigned only when the first two tests pass and is read only in this branch. Example
            // for the other branch: scale 2, text origin (1, 3), width 4 and height 1 give U in
            // [2, 10] and V in [6, 8].
            if (circularProps.Type != CircularTextType.Off && !circularProps.Flat && !(boxOutline = circularProps.BoxOutline).IsEmpty)
            {
                double minU = scale * boxOutline.Min.X;
                double minV = scale * boxOutline.Min.Y;
                double sizeU = scale * boxOutline.Size.X;
                double sizeV = scale * boxOutline.Size.Y;

                return new BoxUV(new Interval(minU, minU + sizeU), new Interval(minV, minV + sizeV));
            }
            else
            {
                double minU = scale * text.Origin.X;
                double minV = scale * text.Origin.Y;
                double sizeU = scale * text.Width;
                double sizeV = scale * text.Height;

                return new BoxUV(new Interval(minU, minU + sizeU), new Interval(minV, minV + sizeV));
            }
        }

        /// <summary>
        /// Returns the paramters of the note's origin as projected onto the parent surface
        /// </summary>
        /// <param name="note">The note.<see cref="INote"/></param>
        /// <returns><see cref="ParamUV"/></returns>
        public static ParamUV GetPlaneLocation(INote note)
        {
            IPlane parentSurface;

            // Without a parent plane (0, 0) is returned, which cannot be told apart from a note at
            // the plane's parameter origin.
            if (!DimensionHelper.TryGetParentPlane(note, out parentSurface))
            {
                return new ParamUV(0, 0);
            }

            Point3D origin = note.Frame.Origin;
            // The origin is projected, so a note off the plane reports the parameters of its foot
            // point on the plane.
            return parentSurface.ProjectPoint(origin).Param;
        }

        /// <summary>
        /// Moves the annotation into plane space.
        /// </summary>
        /// <param name="note">The note.<see cref="INote"/></param>
        /// <param name="paramUV">The param UV.<see cref="ParamUV"/></param>
        public static void SetPlaneLocation(INote note, ParamUV paramUV)
        {
            IPlane parentSurface;
            // Without a parent plane the note is left unchanged.
            if (!DimensionHelper.TryGetParentPlane(note, out parentSurface))
            {
                return;
            }

            // Inverse of GetPlaneLocation: the parameters are evaluated on the plane and the frame
            // is translated so its origin lands there, keeping orientation. Passing back what
            // GetPlaneLocation returned moves an off-plane note onto its projection.
            Point3D evaluatedPoint = parentSurface.Evaluate(paramUV).Point;
            Matrix translation = Matrix.CreateTranslation(new Vector(note.Frame.Origin, evaluatedPoint));
            note.Frame = new Frame(note.Frame, translation);
        }

        /// <summary>
        /// Returns the exact bounding box or the normal bounding box of the note.
        /// </summary>
        /// <param name="bounded">The bounded.<see cref="IBounded"/></param>
        /// <param name="transf">The transf.<see cref="Matrix"/></param>
        /// <returns><see cref="Box"/></returns>
        public static Box GetExactOrNormalBoundingBox(INote bounded, Matrix transf)
        {
            // A null note gives an empty box.
            if (bounded == null)
            {
                return Box.Empty;
            }
            INote iNote = bounded;
            if (iNote != null)
            {
                IText noteText = iNote.NoteText;
                if (noteText != null)
                {
                    Point3D center;
                    Point3D xTop;
                    Point3D yRight;
                    Point3D xTopRightYRight;
                    // Nominal text box measured in text space with an identity transform; an empty
                    // box, or a note without text, falls back to the note's own GetBoundingBox
                    // with transf.
                    noteText.GetNominalTextBox(0.0, Matrix.Identity, out center, out xTop, out yRight, out xTopRightYRight);
                    Box textBox = new Box(center, xTop, yRight, xTopRightYRight);
                    if (!textBox.IsEmpty)
                    {
                        Matrix toModel = iNote.TransformToModel;
                        // Matrices apply right to left: the box goes to model space first, then
                        // through transf.
                        return transf * toModel * textBox;
                    }
                    bounded.GetBoundingBox(transf);
                }
            }
            return bounded.GetBoundingBox(transf);
        }
        
        /// <summary>
        /// Returns the bounding box of the note.
        /// </summary>
        /// <param name="note">The note.<see cref="INote"/></param>
        /// <param name="transf">The transf.<see cref="Matrix"/></param>
        /// <param name="extension">The extension.<see cref="double"/></param>
        /// <returns><see cref="Box"/></returns>
        public static Box GetBoundingBox(INote note, Matrix transf, double extension)
        {
            // The box spans the text, or the outline of a non-flat circular text, widened by
            // extension on each side in X and Y and then carried through TransformToModel and
            // transf.
            var text = note.NoteText;
            double width, height;
            Point3D origin;

            var circularProps = text.Properties.CircularTextProperties;
            if (circularProps.Type == CircularTextType.Off || circularProps.Flat || circularProps.BoxOutline.IsEmpty)
            {
                width = text.Width;
                height = text.Height;
                origin = text.Origin;
            }
            else
            {
                width = circularProps.BoxOutline.Size.X;
                height = circularProps.BoxOutline.Size.Y;
                origin = new Point3D(circularProps.BoxOutline.Min.X, circularProps.BoxOutline.Min.Y, 0);
            }

            // We handle the drawing scale by ensuring that the extension is scaled out (so that it is unscaled when 
            // the box is subsequently transformed into model space)
            var toModel = note.TransformToModel;
            var toModelScale = toModel.Scale;
            // Dividing by the scale before transforming makes the margin come out as extension in
            // model space: with scale 0.5 and extension 2, the local margin is 4, which becomes 2
            // after scaling. A zero scale leaves extension as given, so no division by zero
            // occurs.
            if (!Accuracy.LengthIsZero(toModelScale))
                extension /= toModelScale;

            // Both corners keep origin's Z, so the box is flat before transforming. Origin (0, 0),
            // width 10, height 4 and a margin of 1 give corners (-1, -1) and (11, 5).
            Point3D bbMin = origin - extension * Direction.DirX.UnitVector - extension * Direction.DirY.UnitVector;
            Point3D bbMax = origin + (extension + width) * Direction.DirX.UnitVector + (extension + height) * Direction.DirY.UnitVector;

            return transf * (toModel * new Box(bbMin, bbMax));
        }

        /// <summary>
        /// Positions a text object's origin so that the text grows from the correct anchor position.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="anchorPosition">The anchor position.</param>
        public static void NoteTextUpdateAnnotationLayout(IText text, AnchorPosition anchorPosition)
        {
            // A null text leaves nothing to place.
            if (text != null)
            {
                // Places the text box so the named anchor point of the box sits at the local
                // origin; the box spans Origin to Origin plus width and height. Width 10 and
                // height 4 with RightTop give (-10, -4), so the box covers [-10, 0] × [-4, 0] with
                // its top-right corner at the origin; Center gives (-5, -2). Anchor values not
                // listed leave Origin as it was.
                switch (anchorPosition)
                {
                    //Text is left justified by design, so we do not have to check every alignment possibility
                    case AnchorPosition.LeftTop:
                        {
                            text.Origin = new Point3D(0, -text.Height, 0);
                            break;
                        }
                    case AnchorPosition.LeftBottom:
                        {
                            text.Origin = new Point3D(0, 0, 0);
                            break;
                        }
                    case AnchorPosition.RightBottom:
                        {
                            text.Origin = new Point3D(-text.Width, 0, 0);
                            break;
                        }
                    case AnchorPosition.RightTop:
                        {
                            text.Origin = new Point3D(-text.Width, -text.Height, 0);
                            break;
                        }
                    case AnchorPosition.LeftCenter:
                        {
                            text.Origin = new Point3D(0, -text.Height / 2, 0);
                            break;
                        }
                    case AnchorPosition.RightCenter:
                        {
                            text.Origin = new Point3D(-text.Width, -text.Height / 2, 0);
                            break;
                        }
                    case AnchorPosition.TopCenter:
                        {
                            text.Origin = new Point3D(-text.Width / 2, -text.Height, 0);
                            break;
                        }
                    case AnchorPosition.BottomCenter:
                        {
                            text.Origin = new Point3D(-text.Width / 2, 0, 0);
                            break;
                        }
                    case AnchorPosition.Center:
                        {
                            text.Origin = new Point3D(-text.Width / 2, -text.Height / 2, 0);
                            break;
                        }
                }

                // In isotropic fit mode the first paragraph is also shifted inside the text box,
                // which needs at least one paragraph. The alignment step takes its offset off,
                // then the anchor step adds slack back.
                if (text.TextToFit == BBoxLimits.WidthAndHeightIsotropic)
                {
                    var firstParagraph = text.Paragraphs[0];
                    var origin = firstParagraph.Origin;
                    var x = origin.X;
                    var y = origin.Y;
                    // Adjust paragraph alignment
                    if (firstParagraph.Properties.TextAlign == TextAlignType.Center)
                    {
                        // Text width 10 and paragraph width 6: Center alignment subtracts 2, Right
                        // alignment subtracts 4, Left alignment subtracts nothing.
                        x -= (text.Width - firstParagraph.Width) / 2;
                    }
                    else if (firstParagraph.Properties.TextAlign == TextAlignType.Right)
                    {
                        x -= (text.Width - firstParagraph.Width);
                    }
                    // Right-side anchors add the full horizontal slack and centered ones half;
                    // bottom anchors lower by the full vertical slack and middle ones by half.
                    // With the widths above, a centered paragraph under TopCenter nets 0 in X and
                    // a left-aligned one under RightTop moves +4; with text height 4 and paragraph
                    // height 1, LeftBottom lowers it by 3 and LeftCenter by 1.5.
                    switch (anchorPosition)
                    {
                        case AnchorPosition.LeftTop:
                            break;
                        case AnchorPosition.LeftBottom:
                            y -= (text.Height - firstParagraph.Height);
                            break;
                        case AnchorPosition.RightBottom:
                            x += (text.Width - firstParagraph.Width);
                            y -= (text.Height - firstParagraph.Height);
                            break;
                        case AnchorPosition.RightTop:
                            x += (text.Width - firstParagraph.Width);
                            break;
                        case AnchorPosition.LeftCenter:
                            y -= (text.Height - firstParagraph.Height) / 2;
                            break;
                        case AnchorPosition.RightCenter:
                            x += (text.Width - firstParagraph.Width);
                            y -= (text.Height - firstParagraph.Height) / 2;
                            break;
                        case AnchorPosition.TopCenter:
                            x += (text.Width - firstParagraph.Width) / 2;
                            break;
                        case AnchorPosition.BottomCenter:
                            x += (text.Width - firstParagraph.Width) / 2;
                            y -= (text.Height - firstParagraph.Height);
                            break;
                        case AnchorPosition.Center:
                            x += (text.Width - firstParagraph.Width) / 2;
                            y -= (text.Height - firstParagraph.Height) / 2;
                            break;
                    }
                    firstParagraph.Origin = new Point3D(x, y, 0);
                }
            }
        }

        /// <summary>
        /// Rejects from the given value to be returned by a GetEffectiveDetailSetting call if this is merely
        /// a ScaledDetailSettings.
        /// </summary>
        /// <typeparam name="TObjectDetailSettings">The type of the object detail settings.</typeparam>
        /// <param name="settings">The settings.</param>
        /// <returns>if it is</returns>
        public static bool RejectScaledDetailSettings<TObjectDetailSettings>(TObjectDetailSettings settings)
            where TObjectDetailSettings : class, IObjectDetailSettings
        {
            // Serves as the accept filter in the model-space lookup of
            // GetEffectiveDetailSettingsEval: true keeps a candidate, false skips any that
            // implements IScaledDetailSettings.
            return !(settings is IScaledDetailSettings);
        }

        public static IEvaluation GetParentOrDocumentSettings(IEvaluation eval)
        {
            // The direct parent wins; only an evaluation without a parent falls back to the
            // document settings of its context.
            IEvaluation parent = eval.Parent;
            if (null != parent)
                return parent;

            return DocumentSettings.GetDocumentSettings(eval.Context);
        }

        public static TObjectDetailSettings GetEffectiveDetailSettingsEval<TObjectDetailSettings>(IAnnotation note)
            where TObjectDetailSettings : class, IObjectDetailSettings
        {
            // Model-space annotations take no scaled settings: asking for IScaledDetailSettings or
            // any type derived from it returns null for them before any lookup.
            if (typeof(IScaledDetailSettings).IsAssignableFrom(typeof(TObjectDetailSettings)) &&
                note.CosmeticSpace == CosmeticSpaceType.Model)
            {
                return default(TObjectDetailSettings);
            }

            var parent = GetParentOrDocumentSettings(note);
            var result = default(TObjectDetailSettings);
            // The search starts at the parent, or the document settings for a parentless
            // annotation. View space, and any other space value, takes what the lookup finds;
            // model space passes the rejection filter so scaled settings along the way are
            // skipped. A null start gives null.
            switch (note.CosmeticSpace)
            {
                case CosmeticSpaceType.View:
                default:
                    if (null != parent)
                        result = DetailSettingsHelper.GetEffectiveDetailSettingsEval<TObjectDetailSettings>(parent);
                    break;
                case CosmeticSpaceType.Model:
                    if (null != parent)
                        result = DetailSettingsHelper.GetEffectiveDetailSettingsEval<TObjectDetailSettings>(parent, RejectScaledDetailSettings<TObjectDetailSettings>);
                    break;
            }
            return result;
        }

        public static bool TryEvaluateOuterPoint(INote note, IAnnotationConnectPointTag tag, out Point3D point)
        {
            // Only text connect-point tags can be evaluated; a null or other tag, or a failed
            // evaluation, returns false with the model origin.
            if (tag == null)
            {
                point = Point3D.Origin;
                return false;
            }

            var textTag = tag as ITextConnectPointTag;
            Point3D p;
            if (textTag != null && textTag.TryEvaluateOuterPoint(note.NoteText, out p))
            {
                // The tag's point is in the note's text space; TransformToModel takes it to model
                // space.
                point = note.TransformToModel * p;
                return true;
            }

            point = Point3D.Origin;
            return false;
        }

        public static bool TryEvaluateInnerPoint(INote note, IAnnotationConnectPointTag tag, out Point3D point)
        {
            // Same rules as TryEvaluateOuterPoint, using the tag's inner point instead.
            if (tag == null)
            {
                point = Point3D.Origin;
                return false;
            }

            var textTag = tag as ITextConnectPointTag;
            Point3D p;
            if (textTag != null && textTag.TryEvaluateInnerPoint(note.NoteText, out p))
            {
                point = note.TransformToModel * p;
                return true;
            }

            point = Point3D.Origin;
            return false;
        }

        public static bool TryEvaluateNormal(IAnnotation note, IAnnotationConnectPointTag tag, out Direction direction)
        {
            // Unlike the point methods, this takes any annotation and succeeds for each text
            // connect-point tag without consulting the text; the tag's outward normal, given in
            // the annotation's frame, is turned into model space. Other tags give Direction.Zero
            // and false.
            if (tag == null)
            {
                direction = Direction.Zero;
                return false;
            }

            var target = tag as ITextConnectPointTag;
            if (target != null)
            {
                direction = note.TransformToModel * target.OutwardNormalInFrame;
                return true;
            }

            direction = Direction.Zero;
            return false;
        }

        public static void UpdateAnotationsWithDefaultScale(IEvaluation rootEval)
        {
            if(rootEval == null) return;

            // Scale defaults to 1 when no scaled detail settings apply, and a scale of 1 makes
            // ScaleViewSpaceValuesRecursive return without changes.
            double scale = 1;

            var scaledDetail = DetailSettingsHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>(rootEval);
            if (scaledDetail != null)
            {
                // Settings with scale 2 make each annotation in the tree scale its view-space
                // values by 2.
                scale = scaledDetail.Scale;
            }

            ScaleViewSpaceValuesRecursive(rootEval, scale);
        }

        public static void ScaleViewSpaceValuesRecursive(IEvaluation rootEval, double scale)
        {
            if (rootEval == null) return;

            // The scale is validated as positive before anything is scaled.
            LengthArgument.IsPositive("scale", scale);
            // Within Accuracy's tolerance of 1, scaling would change nothing, so the walk is
            // skipped.
            if (Accuracy.EqualDoubles(scale, 1.0))
            {
                return;
            }

            // Each annotation base in the tree, root included, is asked to scale itself with force
            // false, so each applies its own space checks.
            foreach (IAnnotationBase child in WalkAnnotationBaseEvals(rootEval))
            {
                child.ScaleViewSpaceValues(scale, false);
            }
        }

        public static void ScaleViewSpaceValues(INote note, double scale, bool force)
        {
            if (note == null) return;
            // Unless forced, only view-space notes are scaled; model-space text keeps its size.
            if (!force && note.CosmeticSpace != CosmeticSpaceType.View)
            {
                return;
            }

            LengthArgument.IsPositive("scale", scale);
            if (Accuracy.EqualDoubles(scale, 1.0))
            {
                return;
            }

            // Notes whose view-space values are not independent are left as they are.
            if (!note.AreViewSpaceValuesIndependent)
            {
                return;
            }
            // Backup is called before ScaleText, while the note still has its unscaled text.
            note.Backup();

            note.NoteText.ScaleText(scale);
        }
        
        /// <summary>
        /// Computes handle positions in the annotation's local plane and returns them in model
        /// space. Non-circular annotations get nine handle points, a closed five-point outline and
        /// a two-point rotation line; a non-flat circular note gets three points, an empty outline
        /// and a two-point rotation line.
        /// </summary>
        public static void GetSelectionHandlePoints(IAnnotation annotation, double pixelSize,
            out Point3D[] handlePoints, out Point3D[] handlePointsBox, out Point3D[] handlePointsRotationLine)
        {
            // Converts the on-screen pixel size into the annotation's local units.
            pixelSize = pixelSize * annotation.TransformFromModelScale;
            // Handles sit eight pixels out from the box, never less than 1e-3, and the rotation
            // handle 24 pixels beyond the top. A local pixel size of 0.1 gives handleSize 0.8 and
            // handleOffset 2.4.
            var handleSize = (pixelSize * 8 > 1e-3) ? pixelSize * 8 : 1e-3;
            var handleOffset = pixelSize * 24;
            var matrix = annotation.TransformToModel;

            INote note = annotation as INote;
            if (null != note && (note.CircularTextType != CircularTextType.Off) && !note.NoteText.Properties.CircularTextProperties.Flat)
            {
                // It's a circular note type.

                handlePoints = new Point3D[3];
                handlePointsBox = new Point3D[0];
                handlePointsRotationLine = new Point3D[2];

                IText text = note.NoteText;
                var circularProps = text.Properties.CircularTextProperties;

                // Points are the circle center, the point on the circle toward the note's origin,
                // and a rotation handle above or below that point.
                handlePoints[0] = circularProps.Center;
                Point3D origin = note.TransformFromModel*note.Frame.Origin;
                handlePoints[1] = circularProps.Center + (origin - circularProps.Center).Direction*circularProps.Radius;
                double offsetY = 0;
                // The rotation handle is moved along local Y by an amount set by the anchor row
                // and the winding direction; anchors not listed leave it on the circle.
                switch (note.AnchorPosition)
                {
                    case AnchorPosition.LeftBottom:
                    case AnchorPosition.RightBottom:
                    case AnchorPosition.BottomCenter:
                        if (note.CircularTextType == CircularTextType.CW)
                        {
                            offsetY = text.Height + handleOffset;
                        }
                        else
                        {
                            offsetY = -handleOffset;
                        }
                        break;
                    case AnchorPosition.LeftCenter:
                    case AnchorPosition.RightCenter:
                    case AnchorPosition.Center:
                        if (note.CircularTextType == CircularTextType.CW)
                        {
                            offsetY = text.Height / 2 + handleOffset;
                        }
                        else
                        {
                            offsetY = -text.Height / 2 - handleOffset;
                        }
                        break;
                    case AnchorPosition.LeftTop:
                    case AnchorPosition.RightTop:
                    case AnchorPosition.TopCenter:
                        if (note.CircularTextType == CircularTextType.CCW)
                        {
                            offsetY = -text.Height - handleOffset;
                        }
                        else
                        {
                            offsetY = handleOffset;
                        }
                        break;
                }
                handlePoints[2] = handlePoints[1];
                handlePoints[2].Y += offsetY;

                // Z is cleared in local space before the transform, so each handle lies in the
                // annotation plane.
                for (int i = 0; i < handlePoints.Length; i++)
                {
                    handlePoints[i].Z = 0;
                    handlePoints[i] = matrix * handlePoints[i];
                }

                // The rotation line runs from the circle center to the rotation handle.
                handlePointsRotationLine[0] = handlePoints[0];
                handlePointsRotationLine[1] = handlePoints[2];

                return;
            }

            handlePoints = new Point3D[9];
            handlePointsBox = new Point3D[5];
            handlePointsRotationLine = new Point3D[2];

            Point3D origin2;
            double width, height;
            // Notes use their text box unless a non-flat circular outline applies, in which case
            // the outline's corner and size are used.
            if (note != null)
            {
                IText text = note.NoteText;
                var circularProps = text.Properties.CircularTextProperties;

                if (circularProps.Type == CircularTextType.Off || circularProps.Flat || circularProps.BoxOutline.IsEmpty)
                {
                    origin2 = text.Origin;
                    width = text.Width;
                    height = text.Height;
                }
                else
                {
                    origin2 = new Point3D(circularProps.BoxOutline.Min.X, circularProps.BoxOutline.Min.Y, 0);
                    width = circularProps.BoxOutline.Size.X;
                    height = circularProps.BoxOutline.Size.Y;
                }
            }
            else
            {
                // Tables use their grid box and barcode labels the barcode size at the local
                // origin; any other annotation gets every point at the model origin and returns.
                var table = annotation as ITable;
                var barcodeLabel = table == null ? annotation as IBarcodeLabel : null;
                if (table != null)
                {
                    var grid = table.Grid;
                    origin2 = grid.Origin;
                    width = grid.Width;
                    height = grid.Height;
                }
                else if (barcodeLabel != null)
                {
                    origin2 = Point3D.Origin;
                    width = barcodeLabel.Barcode.Width;
                    height = barcodeLabel.Barcode.Height;
                }
                else
                {
                    for (int i = 0; i < handlePoints.Length; i++)
                    {
                        handlePoints[i] = Point3D.Origin;
                    }
                    for (int i = 0; i < handlePointsBox.Length; i++)
                    {
                        handlePointsBox[i] = Point3D.Origin;
                    }
                    for (int i = 0; i < handlePointsRotationLine.Length; i++)
                    {
                        handlePointsRotationLine[i] = Point3D.Origin;
                    }
                    return;
                }
            }

            // Index layout that GetAnchorPoint3D relies on: 0 bottom-left, 1 top-left, 2
            // top-right, 3 bottom-right, 4 left middle, 5 top middle, 6 right middle, 7 bottom
            // middle, 8 rotation handle above 5. Corners are pushed out by handleSize on both
            // axes, midpoints only across their side. Origin (0, 0), width 10, height 4 and
            // handleSize 0.8 put point 0 at (-0.8, -0.8), point 2 at (10.8, 4.8) and point 5 at
            // (5, 4.8).
            handlePoints[0].X = origin2.X - handleSize;
            handlePoints[0].Y = origin2.Y - handleSize;

            handlePoints[1].X = origin2.X - handleSize;
            handlePoints[1].Y = origin2.Y + height + handleSize;

            handlePoints[2].X = origin2.X + width + handleSize;
            handlePoints[2].Y = origin2.Y + height + handleSize;

            handlePoints[3].X = origin2.X + width + handleSize;
            handlePoints[3].Y = origin2.Y - handleSize;

            handlePoints[4].X = origin2.X - handleSize;
            handlePoints[4].Y = origin2.Y + height / 2;

            handlePoints[5].X = origin2.X + width / 2;
            handlePoints[5].Y = origin2.Y + height + handleSize;

            handlePoints[6].X = origin2.X + width + handleSize;
            handlePoints[6].Y = handlePoints[4].Y = origin2.Y + height / 2;

            handlePoints[7].X = origin2.X + width / 2;
            handlePoints[7].Y = origin2.Y - handleSize;

            handlePoints[8].X = handlePoints[5].X;
            // With handleOffset 2.4 in the example, point 8 is at (5, 7.2).
            handlePoints[8].Y = handlePoints[5].Y + handleOffset;

            for (int i = 0; i < handlePoints.Length; i++)
            {
                handlePoints[i].Z = 0;
                handlePoints[i] = matrix * handlePoints[i];
            }

            // The outline repeats point 0 at the end to close the rectangle.
            handlePointsBox[0] = handlePoints[0];
            handlePointsBox[1] = handlePoints[1];
            handlePointsBox[2] = handlePoints[2];
            handlePointsBox[3] = handlePoints[3];
            handlePointsBox[4] = handlePoints[0];

            // The rotation line runs from the top middle handle to the rotation handle.
            handlePointsRotationLine[0] = handlePoints[5];
            handlePointsRotationLine[1] = handlePoints[8];
        }

        public static Point3D GetAnchorPoint3D(IAnnotation annotation, double pixelSize)
        {
            Point3D[] handlePoints;
            Point3D[] handlePointsBox;
            Point3D[] handlePointsRotationLine;
            // Builds the handles for the given pixel size and reads the anchor point from them.
            GetSelectionHandlePoints(annotation, pixelSize, out handlePoints,
                out handlePointsBox, out handlePointsRotationLine);
            return GetAnchorPoint3D(annotation, handlePoints);
        }

        public static Point3D GetAnchorPoint3D(IAnnotation annotation, Point3D[] handlePoints)
        {
            // Any circular note, flat or not, reports the model origin instead of a handle point.
            INote note = annotation as INote;
            if (null != note && (note.CircularTextType != CircularTextType.Off))
            {
                return Point3D.Origin;
            }

            return GetAnchorPoint3D(annotation.AnchorPosition, handlePoints);
        }

        public static Point3D GetAnchorPoint3D(AnchorPosition anchor, Point3D[] handlePoints)
        {
            // Anything other than the nine-point layout, such as the three points of a circular
            // note, gives the model origin.
            if (handlePoints.Length != 9) return Point3D.Origin;

            int anchorIndex = -1;
            switch (anchor)
            {
                case AnchorPosition.LeftTop:
                    anchorIndex = 1;
                    break;
                case AnchorPosition.LeftBottom:
                    anchorIndex = 0;
                    break;
                case AnchorPosition.RightTop:
                    anchorIndex = 2;
                    break;
                case AnchorPosition.RightBottom:
                    anchorIndex = 3;
                    break;
                case AnchorPosition.LeftCenter:
                    anchorIndex = 4;
                    break;
                case AnchorPosition.RightCenter:
                    anchorIndex = 6;
                    break;
                case AnchorPosition.TopCenter:
                    anchorIndex = 5;
                    break;
                case AnchorPosition.BottomCenter:
                    anchorIndex = 7;
                    break;
            }

            // Center, and any anchor value not listed: handle 0 plus half the edge to handle 3
            // plus half the edge to handle 1, the middle of the handle rectangle. With points 0
            // (-0.8, -0.8), 3 (10.8, -0.8) and 1 (-0.8, 4.8), this gives (5, 2).
            if (anchorIndex < 0) // Center
            {
                var diagonalVector = handlePoints[3] - handlePoints[0];
                var perpendicularVector = handlePoints[1] - handlePoints[0];
                return handlePoints[0] + 0.5 * diagonalVector.Magnitude * diagonalVector.Direction + 0.5 * perpendicularVector.Magnitude * perpendicularVector.Direction;
            }
            return handlePoints[anchorIndex];
        }

        public static AnchorPosition GetNearestAnchor(Point3D point, Point3D[] handlePoints)
        {
            // Measures each AnchorPosition value against point and keeps the closest; ties keep
            // the earlier value in Enum.GetValues order because only a strictly smaller distance
            // replaces it. LeftTop is returned when it is nearest or when no distance falls below
            // double.MaxValue.
            double minimalDistance = double.MaxValue;
            AnchorPosition nearestAnchor = AnchorPosition.LeftTop;
            foreach (AnchorPosition foundAnchor in Enum.GetValues(typeof(AnchorPosition)))
            {
                double magnitude = (GetAnchorPoint3D(foundAnchor, handlePoints) - point).Magnitude;
                if (minimalDistance > magnitude)
                {
                    minimalDistance = magnitude;
                    nearestAnchor = foundAnchor;
                }
            }

            return nearestAnchor;
        }

        public static string AnnotationPlaneDefaultName { get { return OblaLio.Properties.Resources.AnnotationPlane; } }

        /// <summary>
        /// Clones each master of the given evaluations together with its custom attributes, gives
        /// the clones to the target's master and returns them.
        /// </summary>
        public static ICollection<IEvaluation> CopyAnnotations(ICollection<IEvaluation> evals, IEvaluation targetEval)
        {
            List<IEvaluation> newEvals = new List<IEvaluation>();
            // Iterates the masters that Occurrence.GetMasters returns for the input, not the input
            // items themselves.
            foreach (IEvaluation eval in Occurrence.GetMasters(evals))
            {
                // IDs of the custom attribute definitions on the source, passed to CloneAndAdd
                // along with the cloned definition.
                Collections.LazyList<ObjectId> ids = new Collections.LazyList<ObjectId>();
                foreach (ICustomAttribute customAttribute in eval.GetChildren<ICustomAttribute>())
                {
                    ids.Add(customAttribute.Definition.Id);
                }
                // The cast throws InvalidCastException if the source's definition is not a
                // Definition; the new evaluation is created in the source's context.
                var newEval = ((Definition) eval.Definition).CloneAndAdd(ids.List).CreateEvaluation(eval.Context);
                newEvals.Add(newEval);
                CustomAttribute.CopyAll(eval, newEval);
            }
            // Every clone is created and has its attributes copied before any is updated, and the
            // updates run before the target's master adopts them.
            foreach (IEvaluation newEval in newEvals)
                newEval.Update();
            var master = Occurrence.GetMaster(targetEval);
            // The clones are handed to the target's master.
            master.AdoptChildren(newEvals);
            return newEvals;
        }
    }
}
