/*
 * Draws table annotations together with their leaders, hit-tests a cursor ray against the table
 * box, and draws and hit-tests the table's selection handles. Draw does work only in a highlight
 * pass and calls DrawTable. DrawTable syncs the table with its data source and then draws the
 * table and its leaders, leaving out an optional skip item. GetSelectionHandleHit responds only
 * when no annotations tool is active or that tool is in drag mode. Unlike the barcode methods,
 * this class keeps no static state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Draw and selection methods for ITable items, implementing IDrawMethods directly.
    /// </summary>
    [OblaLio.Extension(typeof(OblaLio.Annotations.ITable))]
    public class TableDrawMethods : IDrawMethods
    {
        #region Methods

        /// <summary>
        /// A non-highlight pass draws nothing here; Master must implement ITable or the cast
        /// throws.
        /// </summary>
        public void Draw(DrawMethodsParams data)
        {
            IEvaluation drawItem = data.Master;
            GraphicsScene scene = data.Scene;
            SelectionStyle selectionStyle = data.SelectionStyle;
            OblaLio.Annotations.ITable item = (OblaLio.Annotations.ITable)drawItem;
            if (selectionStyle.IsHighlight)
            {
                // Passing null as skip draws the table and all of its leaders.
                DrawTable(item, scene, null, selectionStyle);
            }
        }

        /// <summary>
        /// Resolves the table's color through the scene's VisualOverrides and delegates to the
        /// overload that takes an explicit color.
        /// </summary>
        public static void DrawTable(OblaLio.Annotations.ITable table, GraphicsScene scene, IEvaluation skip, SelectionStyle selectionStyle)
        {
            Color color = AppearanceHelper.GetColor(table, scene.VisualOverrides);
            DrawTable(table, scene, skip, selectionStyle, color);
        }

        public static void DrawTable(OblaLio.Annotations.ITable table, GraphicsScene scene, IEvaluation skip, SelectionStyle selectionStyle, Color color)
        {
            while (true)
            {
                // A null table draws nothing and is not synced.
                if (table == null)
                {
                    break;
                }
                // The sync runs before the skip check, so even a skipped table is synced.
                table.SyncWithDataSource();
                // A table equal to skip hides itself and all its leaders; a leader equal to skip
                // is left out on its own.
                if (table != skip)
                {
                    scene.DrawTable(table, selectionStyle, color);
                    foreach (OblaLio.Annotations.ILeader leader in table.GetChildren<OblaLio.Annotations.ILeader>())
                    {
                        if (leader != skip)
                        {
                            // Leaders are always drawn with SelectionStyle.None and the table's
                            // color, whatever style the table itself received.
                            AnnotationLeaderDrawMethods.DrawLeader(leader, scene, SelectionStyle.None, color);
                        }
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Try to hit select a table box
        /// </summary>
        /// <param name="table">The table occurence or master</param>
        /// <param name="cursorRay">Mouse cursor position</param>
        /// <param name="extension">amount by which the selectable box is expanded</param>
        /// <param name="hitPoint">The location on the box that was hit</param>
        /// <returns>true if cursor is in the box</returns>
        public static bool TrySelectTableBox(OblaLio.Annotations.IAnnotation table, ICursorRay cursorRay, double extension, out OblaLio.Geometry.Point3D hitPoint)
        {
            while (true)
            {
                if (table == null)
                {
                    hitPoint = OblaLio.Geometry.Point3D.Origin;
                    return false;
                }
                // An occurrence whose cosmetic space is anything but NoSpace never hits.
                if (table is IOccurrence && table.CosmeticSpace != OblaLio.Annotations.CosmeticSpaceType.NoSpace)
                {
                    hitPoint = OblaLio.Geometry.Point3D.Origin;
                    return false;
                }
                OblaLio.Geometry.IFrame drawItemFrame = table.Frame;
                OblaLio.Geometry.IPlane plane = new OblaLio.Geometry.Plane(drawItemFrame.Origin, drawItemFrame.DirX, drawItemFrame.DirY);
                if (!plane.TryGetPointInPlane(cursorRay.Ray, out hitPoint))
                {
                    return false;
                }
                OblaLio.Geometry.BoxUV planeBox = table.PlaneBox;
                // The plane box corner at parameters (0,0) is moved into table space, and the box
                // then extends from it by the scaled spans.
                OblaLio.Geometry.Point3D upperLeftCorner = table.TransformFromModel * plane.Evaluate(planeBox[0.0, 0.0]).Point;
                double boxWidth = table.TransformFromModelScale * planeBox.IntervalU.Span;
                double boxHeight = table.TransformFromModelScale * planeBox.IntervalV.Span;
                OblaLio.Geometry.Point3D projectedPoint = table.TransformFromModel * hitPoint;
                // Extension is scaled like the spans. For example, a corner at (0,0), width 100,
                // height 40, extension 2 and scale 1 accept X in [-2,102] and Y in [-2,42], with
                // inclusive edges.
                extension *= table.TransformFromModelScale;
                double lowerX = upperLeftCorner.X - extension;
                double lowerY = upperLeftCorner.Y - extension;
                double upperX = upperLeftCorner.X + boxWidth + extension;
                double upperY = upperLeftCorner.Y + boxHeight + extension;
                return projectedPoint.X >= lowerX && projectedPoint.X <= upperX && projectedPoint.Y >= lowerY && projectedPoint.Y <= upperY;
            }
        }

        /// <summary>
        /// Drag mode uses the selected border style and hides the handle sprites at indices 4 to 7;
        /// outside drag mode the plain border style is used.
        /// </summary>
        public static void DrawSelectionControlFrame(OblaLio.Annotations.ITable table, GraphicsScene scene, bool dragMode, OblaLio.Geometry.Point3D? drawAnchorPointHere)
        {
            while (true)
            {
                OblaLio.Geometry.Point3D[] handlePoints;
                OblaLio.Geometry.Point3D[] array;
                OblaLio.Geometry.Point3D[] frame;
                OblaLio.Annotations.AnnotationHelper.GetSelectionHandlePoints(table, scene.PixelSize, out handlePoints, out array, out frame);
                OblaLio.Geometry.Point3D anchorPoint = OblaLio.Annotations.AnnotationHelper.GetAnchorPoint3D(table, handlePoints);
                LineAppearance lineDraw = dragMode ? LineAppearance.NoteBorderSelected : LineAppearance.NoteBorder;
                scene.DrawLine(array, lineDraw);
                if (table.CanBeRotated)
                {
                    scene.DrawLine(frame, lineDraw);
                }
                if (!dragMode)
                {
                    string spriteFilename = "OblaLio.Resources.NoteEditCorner.bmp";
                    SnapAnnotation.RenderSprite(scene, spriteFilename, handlePoints[4], OblaLio.Geometry.Vector.Zero, Color.Empty);
                    SnapAnnotation.RenderSprite(scene, spriteFilename, handlePoints[5], OblaLio.Geometry.Vector.Zero, Color.Empty);
                    SnapAnnotation.RenderSprite(scene, spriteFilename, handlePoints[6], OblaLio.Geometry.Vector.Zero, Color.Empty);
                    SnapAnnotation.RenderSprite(scene, spriteFilename, handlePoints[7], OblaLio.Geometry.Vector.Zero, Color.Empty);
                }
                // The anchor sprite appears in drag mode or whenever the anchor is not UpperLeft;
                // drawAnchorPointHere, when set, moves only this sprite.
                if (dragMode || table.AnchorPosition != OblaLio.Annotations.AnchorPosition.UpperLeft)
                {
                    string anchorFilename = "OblaLio.Resources.NoteEditAnchor.bmp";
                    SnapAnnotation.RenderSprite(scene, anchorFilename, drawAnchorPointHere.HasValue ? drawAnchorPointHere.Value : anchorPoint, OblaLio.Geometry.Vector.Zero, Color.Empty);
                }
                if (table.CanBeRotated)
                {
                    string rotationFilename = "OblaLio.Resources.NoteEditRotate.bmp";
                    // The last handle point carries the rotate sprite, as in the barcode frame.
                    SnapAnnotation.RenderSprite(scene, rotationFilename, handlePoints[handlePoints.Length - 1], OblaLio.Geometry.Vector.Zero, Color.Empty);
                }
                break;
            }
        }

        /// <summary>
        /// Returns null for a deleted subject, a non-table, a table that is not selected, or an
        /// active annotations tool that is not in drag mode; a scene whose active tool is not an
        /// annotations tool passes that last check.
        /// </summary>
        public static OblaLio.UserInterface.SelectionHit GetSelectionHandleHit(GraphicsScene scene, IEvaluation subject, ICursorRay cursorRay)
        {
            while (true)
            {
                OblaLio.Annotations.ITable table = subject as OblaLio.Annotations.ITable;
                IAnnotationsTool annotationsTool = (scene.HostWindow.ActiveTool as IAnnotationsTool);
                if (subject.IsDeleted || table == null || !((IHasSelection)((IHasRootContext)scene.HostWindow).RootContext).Selection.Contains(table) || (annotationsTool != null && !annotationsTool.IsDragMode))
                {
                    return null;
                }
                OblaLio.Geometry.Point3D zero = OblaLio.Geometry.Point3D.Origin;
                OblaLio.Geometry.Point3D[] handlePoints;
                OblaLio.Geometry.Point3D[] array;
                OblaLio.Geometry.Point3D[] frame;
                OblaLio.Annotations.AnnotationHelper.GetSelectionHandlePoints(table, scene.PixelSize, out handlePoints, out array, out frame);
                OblaLio.Geometry.Point3D anchorPoint = OblaLio.Annotations.AnnotationHelper.GetAnchorPoint3D(table, handlePoints);
                AnnotationSelectionHandle h = new AnnotationSelectionHandle(AnnotationSelectionHandleType.None, table);
                // Only three handle kinds are tested, in order: the anchor, then rotation on
                // handle 8 when rotatable, then the border polyline. So tables never report corner
                // or middle handles.
                if (CursorRay.IsSelectPoint(cursorRay, anchorPoint))
                {
                    zero = anchorPoint;
                    h = new AnnotationSelectionHandle(AnnotationSelectionHandleType.Anchor, zero, table);
                    if (Cursor.Current != Cursors.Hand)
                    {
                        Cursor.Current = Cursors.Hand;
                    }
                }
                else
                {
                    if (table.CanBeRotated && CursorRay.IsSelectPoint(cursorRay, handlePoints[8]))
                    {
                        zero = handlePoints[8];
                        h = new AnnotationSelectionHandle(AnnotationSelectionHandleType.Rotate, zero, table);
                        // The rotation cursor comes from NoteDrawMethods and is assigned only when
                        // it differs from the current cursor.
                        if (Cursor.Current != NoteDrawMethods.RotationCursor(scene))
                        {
                            Cursor.Current = NoteDrawMethods.RotationCursor(scene);
                        }
                    }
                    // On a border hit the out parameter moves zero to the hit point, and the move
                    // cursor SizeAll is shown.
                    if (h.Type == AnnotationSelectionHandleType.None && CursorRay.IsSelectPolyline(cursorRay, array, out zero))
                    {
                        h = new AnnotationSelectionHandle(AnnotationSelectionHandleType.Line, table);
                        if (Cursor.Current != Cursors.SizeAll)
                        {
                            Cursor.Current = Cursors.SizeAll;
                        }
                    }
                }
                // A miss resets the cursor to default and returns no hit.
                if (h.Type == AnnotationSelectionHandleType.None)
                {
                    if (Cursor.Current != Cursors.Default)
                    {
                        Cursor.Current = Cursors.Default;
                    }
                    return null;
                }
                double unit = cursorRay.Ray.ProjectPoint(zero).Param;
                return new OblaLio.UserInterface.SelectionHit(h, zero, unit);
            }
        }

        public OblaLio.UserInterface.SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            while (true)
            {
                if (subject.IsDeleted)
                {
                    return null;
                }
                OblaLio.Annotations.ITable table = (OblaLio.Annotations.ITable)subject;
                // Tables that are not editable or have no Grid are never hit; a deleted subject is
                // rejected before the cast.
                if (!table.Editable || table.Grid == null)
                {
                    return null;
                }
                OblaLio.Geometry.Point3D hitPoint;
                // cursorRay must be a CursorRay, because its View supplies the scene used for the
                // cursor check.
                GraphicsScene scene = ((CursorRay)cursorRay).View;
                // Extension 0 tests the exact table box with no margin.
                if (TrySelectTableBox(table, cursorRay, 0.0, out hitPoint))
                {
                    // The cursor is reset only when the active tool has no interaction handler, so
                    // an ongoing interaction keeps its cursor.
                    if (scene.HostWindow.ActiveTool.InteractionHandler == null)
                    {
                        Cursor.Current = Cursors.Default;
                    }
                    double unit = cursorRay.Ray.ProjectPoint(hitPoint).Param;
                    return new OblaLio.UserInterface.SelectionHit(table, hitPoint, unit);
                }
                return null;
            }
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            // Children are never rejected early for a table.
            return false;
        }

        /// <summary>
        /// Always false, so table rendering is reported as not clipped.
        /// </summary>
        public bool RenderingIsClipped
        {
            get
            {
                return false;
            }
        }

        #endregion
    }
}
