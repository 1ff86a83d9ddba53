/*
 * Draws barcode label annotations in a graphics scene, hit-tests a cursor ray against a label, and
 * draws and hit-tests the label's selection handles. Draw takes one of two paths. In a highlight
 * pass it prehighlights the box of a label that is not selected. Otherwise it draws the label and
 * may add a transform-direction indicator. GetSelectionHandleHit writes the two static fields at
 * the end of the class, and Draw reads them. The indicator therefore appears only after a handle
 * hit test has found a handle on that same label. TrySelectBarcodeLabel intersects the ray with
 * the label's frame plane and tests the point against the barcode's width and height in label
 * space.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Draw and selection methods for IBarcodeLabel items; the two static fields are shared by
    /// every instance and every label, so handle-hit state from one call carries into later Draw
    /// calls.
    /// </summary>
    [OblaLio.Extension(typeof(OblaLio.Annotations.IBarcodeLabel))]
    public class BarcodeLabelDrawMethods : BaseBarcodeLabelDrawMethods
    {
        #region Methods

        /// <summary>
        /// Master must implement IBarcodeLabel, because the direct cast below throws otherwise; the
        /// loop body runs once and each path leaves it by break.
        /// </summary>
        public override void Draw(DrawMethodsParams data)
        {
            while (true)
            {
                IEvaluation drawItem = data.Master;
                GraphicsScene scene = data.Scene;
                SelectionStyle selectionStyle = data.SelectionStyle;
                OblaLio.Annotations.IBarcodeLabel barcode = (OblaLio.Annotations.IBarcodeLabel)drawItem;
                if (selectionStyle.IsHighlight)
                {
                    // In a highlight pass, a label that is already selected gets nothing drawn,
                    // and only an unselected one is prehighlighted.
                    if (!((IHasSelection)((IHasRootContext)scene.HostWindow).RootContext).Selection.Contains(barcode))
                    {
                        double scale = barcode.TransformToModelScale;
                        // The box is scaled by TransformToModelScale; for example, scale 2 with a
                        // barcode 30 wide and 10 high gives a box of [0,60] by [0,20] in the
                        // label's plane.
                        OblaLio.Geometry.BoxUV box = new OblaLio.Geometry.BoxUV(
                                new OblaLio.Geometry.Interval(0.0, scale * barcode.Barcode.Width),
                                new OblaLio.Geometry.Interval(0.0, scale * barcode.Barcode.Height));
                        OblaLio.Geometry.IFrame barcodeFrame = barcode.Frame;
                        OblaLio.Geometry.IPlane barcodePlane = new OblaLio.Geometry.Plane(barcodeFrame.Origin, barcodeFrame.DirX, barcodeFrame.DirY);
                        // Alpha 40 out of 255 makes the prehighlight a faint translucent blue over
                        // the label.
                        scene.PrehighlightBox(box, barcodePlane, Color.FromArgb(40, Color.Blue));
                    }
                    break;
                }
                Color color = AppearanceHelper.GetColor(barcode, scene.VisualOverrides);
                // Draws the occurrence when one is supplied and the master otherwise, using the
                // master's resolved color in both cases.
                scene.DrawBarcodeLabel(data.Occurrence == null ? barcode : (data.Occurrence as OblaLio.Annotations.IBarcodeLabel), selectionStyle, color);
                // Reads the static state left by GetSelectionHandleHit: the direction indicator is
                // shown only if the last handle test found a handle on this exact label and the
                // label is still in the selection.
                if (selectionHandleType != AnnotationSelectionHandleType.None && barcode == selectedBarcodeLabel && ((IHasSelection)((IHasRootContext)scene.HostWindow).RootContext).Selection.Contains(barcode))
                {
                    NoteDrawMethods.ShowAnnotation2DTransformDirection(scene, barcode, selectionHandleType);
                    break;
                }
                break;
            }
        }

        /// <summary>
        /// Returns null for a null subject or a miss; on a hit the SelectionHit carries the plane
        /// hit point and its parameter along the cursor ray.
        /// </summary>
        public override OblaLio.UserInterface.SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            while (true)
            {
                OblaLio.Annotations.IBarcodeLabel barcodeLabel = (OblaLio.Annotations.IBarcodeLabel)subject;
                if (barcodeLabel == null)
                {
                    return null;
                }
                OblaLio.Geometry.Point3D hitPoint;
                if (TrySelectBarcodeLabel(barcodeLabel, cursorRay, out hitPoint))
                {
                    // Param is the position of the hit point's projection onto the cursor ray.
                    double unit = cursorRay.Ray.ProjectPoint(hitPoint).Param;
                    return new OblaLio.UserInterface.SelectionHit(barcodeLabel, hitPoint, unit);
                }
                return null;
            }
        }

        /// <summary>
        /// hitPoint is set to Origin first so the out parameter has a value on every path; false is
        /// returned when the ray never meets the label plane.
        /// </summary>
        public static bool TrySelectBarcodeLabel(OblaLio.Annotations.IBarcodeLabel barcodeLabel, ICursorRay cursorRay, out OblaLio.Geometry.Point3D hitPoint)
        {
            hitPoint = OblaLio.Geometry.Point3D.Origin;
            OblaLio.Geometry.IFrame barcodeFrame = barcodeLabel.Frame;
            OblaLio.Geometry.IPlane barcodePlane = new OblaLio.Geometry.Plane(barcodeFrame.Origin, barcodeFrame.DirX, barcodeFrame.DirY);
            if (!barcodePlane.TryGetPointInPlane(cursorRay.Ray, out hitPoint))
            {
                return false;
            }
            // The plane point is moved into label space, and the test uses the raw Width and
            // Height with inclusive edges, e.g. for 30 by 10 a local (12,4) hits while (31,4)
            // misses.
            OblaLio.Geometry.Point3D projectedPoint = barcodeLabel.TransformFromModel * hitPoint;
            return projectedPoint.X >= 0.0 && projectedPoint.X <= barcodeLabel.Barcode.Width && projectedPoint.Y >= 0.0 && projectedPoint.Y <= barcodeLabel.Barcode.Height;
        }

        /// <summary>
        /// Draws the border, the rotation frame when rotatable, corner sprites, the anchor sprite
        /// and, when rotatable, the rotate sprite; an explicit drawAnchorPointHere replaces the
        /// computed anchor position.
        /// </summary>
        public static void DrawSelectionControlFrame(OblaLio.Annotations.IBarcodeLabel barcodeLabel, GraphicsScene scene,
            OblaLio.Geometry.Point3D? drawAnchorPointHere = default(OblaLio.Geometry.Point3D?))
        {
            while (true)
            {
                OblaLio.Geometry.Point3D[] handlePoints;
                OblaLio.Geometry.Point3D[] array;
                OblaLio.Geometry.Point3D[] frame;
                // Handle positions depend on scene.PixelSize; handlePoints holds the handles,
                // array holds the border polyline, and frame holds the rotation frame line.
                OblaLio.Annotations.AnnotationHelper.GetSelectionHandlePoints(barcodeLabel, scene.PixelSize, out handlePoints, out array, out frame);
                OblaLio.Geometry.Point3D anchorPoint = drawAnchorPointHere.HasValue ? drawAnchorPointHere.Value : OblaLio.Annotations.AnnotationHelper.GetAnchorPoint3D(barcodeLabel, handlePoints);
                LineAppearance lineDraw;
                if (scene == null)
                {
                    lineDraw = LineAppearance.NoteBorderSelected;
                }
                else
                {
                    ICollection<IEvaluation> selection = ((IHasSelection)((IHasRootContext)scene.HostWindow).RootContext).Selection;
                    // With several selected items, a label that is not the selection's first
                    // member gets FirstNoteBorderSelected, e.g. with selection {A, B} and drawing
                    // B; a single selection or the first member gets NoteBorderSelected.
                    lineDraw = selection.Count > 1 && OblaLio.Collections.CollectionHelper.GetFirstMember(selection) != barcodeLabel
                        ? LineAppearance.FirstNoteBorderSelected
                        : LineAppearance.NoteBorderSelected;
                }
                scene.DrawLine(array, lineDraw);
                if (barcodeLabel.CanBeRotated)
                {
                    scene.DrawLine(frame, lineDraw);
                }
                string filename = "OblaLio.Resources.NoteEditCorner.bmp";
                // Every handle point except the last gets the corner sprite; the last one is
                // reserved for the rotate sprite drawn below.
                for (int i = 0; i < handlePoints.Length - 1; i++)
                {
                    SnapAnnotation.RenderSprite(scene, filename, handlePoints[i], OblaLio.Geometry.Vector.Zero, Color.Empty);
                }
                string anchorFilename = "OblaLio.Resources.NoteEditAnchor.bmp";
                SnapAnnotation.RenderSprite(scene, anchorFilename, anchorPoint, OblaLio.Geometry.Vector.Zero, Color.Empty);
                if (barcodeLabel.CanBeRotated)
                {
                    filename = "OblaLio.Resources.NoteEditRotate.bmp";
                    SnapAnnotation.RenderSprite(scene, filename, handlePoints[handlePoints.Length - 1], OblaLio.Geometry.Vector.Zero, Color.Empty);
                }
                break;
            }
        }

        /// <summary>
        /// Returns null unless the subject is a non-deleted, editable IBarcodeLabel that is
        /// currently selected; otherwise it finds which handle the ray touches, updates the cursor
        /// and the static state, and returns the hit.
        /// </summary>
        public static OblaLio.UserInterface.SelectionHit GetSelectionHandleHit(GraphicsScene scene, IEvaluation subject, ICursorRay cursorRay)
        {
            while (true)
            {
                OblaLio.Annotations.IBarcodeLabel barcode = subject as OblaLio.Annotations.IBarcodeLabel;
                if (subject.IsDeleted || barcode == null || !barcode.Editable || !((IHasSelection)((IHasRootContext)scene.HostWindow).RootContext).Selection.Contains(barcode))
                {
                    return null;
                }
                double pixelSize = scene.PixelSize;
                // In a drawing scene, the ray of a transformed occurrence is mapped back with
                // TransformFromMaster. The pixel size is divided by TransformFromModelScale, e.g.
                // 0.5 over 2 gives 0.25. Handle geometry is then computed in the master's space.
                if (scene is IDrawingScene)
                {
                    ITransformOcc transformOcc = barcode as ITransformOcc;
                    if (transformOcc != null)
                    {
                        cursorRay = transformOcc.TransformFromMaster * ((cursorRay as CursorRay));
                        pixelSize /= barcode.TransformFromModelScale;
                    }
                }
                OblaLio.Geometry.Point3D zero = OblaLio.Geometry.Point3D.Origin;
                OblaLio.Geometry.Point3D[] handlePoints;
                OblaLio.Geometry.Point3D[] array;
                OblaLio.Geometry.Point3D[] frame;
                OblaLio.Annotations.AnnotationHelper.GetSelectionHandlePoints(barcode, pixelSize, out handlePoints, out array, out frame);
                OblaLio.Geometry.Point3D anchorPoint = OblaLio.Annotations.AnnotationHelper.GetAnchorPoint3D(barcode, handlePoints);
                AnnotationSelectionHandle h = new AnnotationSelectionHandle(AnnotationSelectionHandleType.None, barcode);
                // Tests run in a fixed order and the first match wins: the anchor, then handles 0
                // to 7, then handle 8 only for rotatable labels; so when the anchor overlaps a
                // corner, the anchor is chosen.
                if (CursorRay.IsSelectPoint(cursorRay, anchorPoint))
                {
                    zero = anchorPoint;
                    h = new AnnotationSelectionHandle(AnnotationSelectionHandleType.Anchor, zero, barcode);
                }
                else if (CursorRay.IsSelectPoint(cursorRay, handlePoints[0]))
                {
                    zero = handlePoints[0];
                    h = new AnnotationSelectionHandle(AnnotationSelectionHandleType.UpperLeftCorner, zero, barcode);
                }
                else if (CursorRay.IsSelectPoint(cursorRay, handlePoints[1]))
                {
                    zero = handlePoints[1];
                    h = new AnnotationSelectionHandle(AnnotationSelectionHandleType.UpperRightCorner, zero, barcode);
                }
                else if (CursorRay.IsSelectPoint(cursorRay, handlePoints[2]))
                {
                    zero = handlePoints[2];
                    h = new AnnotationSelectionHandle(AnnotationSelectionHandleType.LowerLeftCorner, zero, barcode);
                }
                else if (CursorRay.IsSelectPoint(cursorRay, handlePoints[3]))
                {
                    zero = handlePoints[3];
                    h = new AnnotationSelectionHandle(AnnotationSelectionHandleType.LowerRightCorner, zero, barcode);
                }
                else if (CursorRay.IsSelectPoint(cursorRay, handlePoints[4]))
                {
                    zero = handlePoints[4];
                    h = new AnnotationSelectionHandle(AnnotationSelectionHandleType.MiddleLeftLimit, zero, barcode);
                }
                else if (CursorRay.IsSelectPoint(cursorRay, handlePoints[5]))
                {
                    zero = handlePoints[5];
                    h = new AnnotationSelectionHandle(AnnotationSelectionHandleType.MiddleRightLimit, zero, barcode);
                }
                else if (CursorRay.IsSelectPoint(cursorRay, handlePoints[6]))
                {
                    zero = handlePoints[6];
                    h = new AnnotationSelectionHandle(AnnotationSelectionHandleType.UpperCenterLimit, zero, barcode);
                }
                else if (CursorRay.IsSelectPoint(cursorRay, handlePoints[7]))
                {
                    zero = handlePoints[7];
                    h = new AnnotationSelectionHandle(AnnotationSelectionHandleType.LowerCenterLimit, zero, barcode);
                }
                else if (barcode.CanBeRotated && CursorRay.IsSelectPoint(cursorRay, handlePoints[8]))
                {
                    zero = handlePoints[8];
                    h = new AnnotationSelectionHandle(AnnotationSelectionHandleType.Rotate, zero, barcode);
                }
                // The border polyline is tried only when no point handle matched; its out
                // parameter replaces zero with the point hit on the border.
                if (h.Type == AnnotationSelectionHandleType.None && CursorRay.IsSelectPolyline(cursorRay, array, out zero))
                {
                    h = new AnnotationSelectionHandle(AnnotationSelectionHandleType.Line, barcode);
                }
                // The static handle type is written on every call that passes the guard, including
                // None, so Draw sees the latest result.
                selectionHandleType = h.Type;
                if (h.Type == AnnotationSelectionHandleType.None)
                {
                    // A miss clears selectedBarcodeLabel only when it refers to this label, so a
                    // miss on another label leaves it unchanged.
                    if (selectedBarcodeLabel == barcode)
                    {
                        selectedBarcodeLabel = null;
                    }
                    if (Cursor.Current != Cursors.Default)
                    {
                        Cursor.Current = Cursors.Default;
                    }
                    return null;
                }
                else if (h.Type == AnnotationSelectionHandleType.Anchor)
                {
                    // The anchor handle shows a hand cursor, and every other handle resets the
                    // cursor to default.
                    if (Cursor.Current != Cursors.Hand)
                    {
                        Cursor.Current = Cursors.Hand;
                    }
                }
                else if (Cursor.Current != Cursors.Default)
                {
                    Cursor.Current = Cursors.Default;
                }
                // Records this label so that Draw can show the direction indicator for it.
                selectedBarcodeLabel = barcode;
                double unit = cursorRay.Ray.ProjectPoint(zero).Param;
                return new OblaLio.UserInterface.SelectionHit(h, zero, unit);
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Last handle type found by GetSelectionHandleHit, read by Draw.
        /// </summary>
        static AnnotationSelectionHandleType selectionHandleType = AnnotationSelectionHandleType.None;
        /// <summary>
        /// Label whose handle was last hit; Draw compares against it by reference.
        /// </summary>
        static OblaLio.Annotations.IBarcodeLabel selectedBarcodeLabel = null;

        #endregion
    }
}
