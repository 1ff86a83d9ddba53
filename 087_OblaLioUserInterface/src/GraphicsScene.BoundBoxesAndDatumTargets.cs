#pragma warning disable 618, 612
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Annotations;
using DxWrapper;
using Box = OblaLio.Geometry.Box;
using OblaLio.Geometry;
using Color = System.Drawing.Color;
using Matrix = OblaLio.Geometry.Matrix;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A view of a region of 3D space.
    /// </summary>
    /// <remarks>
    /// <p>Each graphics scene manages its own set of rendering information that can be 
    /// used to display an abstract model tree in the scene. Graphics scenes also provide
    /// methods that you can use to draw arbitrary information like lines, boxes, pieces
    /// of text, and so forth.</p>
    /// </remarks>
    public abstract partial class GraphicsScene : ISpinnable, OblaLio.IHasVisualOverrideProvider, OblaLio.IGraphics, OblaLio.IHasCursorRay, ICustomSelection, OblaLio.WpfInterop, OblaLio.INotifyDisposed, IDisposable
    {
        #region blur control logic
        private static void SetBlurMtx(int dim, Vector4[] mtx, float sgm)
        {
            // Weights are stored in two halves: index 0 holds the centre tap, 1..mid hold the
            // negative offsets and mid+1..2*mid the matching positive ones, so mtx must hold at
            // least 2*mid+1 entries.
            int mid = (dim / 2);
            double doubleSquaredSgm = 2.0 * sgm * sgm;
            double pi = Math.PI;
            // Normalising factor sqrt(2*pi*sigma^2); with sgm = 1 the centre weight is
            // 1/sqrt(2*pi), about 0.399.
            double denominator = Math.Sqrt(pi * doubleSquaredSgm);

            mtx[0].X = 0.0f;
            mtx[0].Y = 0.0f;
            mtx[0].Z = (float)(1 / denominator);

            // i walks the negative half and j the positive half in step, so offset -i and offset
            // +i are always written together.
            for (int i = 1, j = mid + 1; (i <= mid); ++i, ++j)
            {
                mtx[i].X = -i;
                mtx[i].Y = -i;
                // Both offsets share one Gaussian weight because the kernel is symmetric; with sgm
                // = 1 and i = 1 the weight is exp(-0.5)/2.507, about 0.242.
                mtx[j].Z = mtx[i].Z = (float)(Math.Exp(-(i * i) / doubleSquaredSgm) / denominator);
                mtx[j].X = i;
                mtx[j].Y = i;
            }
        }
        #endregion

        #region GetComponentBoundBox (ICustomSelection implementation (CAA))
        /// <summary>
        /// Returns the bounding box of the bodies and meshes in the component.
        /// </summary>
        /// <param name="component"></param>
        /// <param name="selectionStyle"></param>
        public Box GetComponentBoundBox(IComponent component, SelectionStyle selectionStyle)
        {
            // Compute the geometric bounding box of the bodies inside this component
            IPart part = component.SourceOccurrence;
            // A component with no source occurrence has nothing to measure, so the caller gets an
            // empty box and draws nothing.
            if (part == null)
                return Box.Empty;

            Box box = Box.Empty;
            IAbstractView view = GetAppropriateView(component);
            if (view != null)
            {
                RenderListBuildData data = new RenderListBuildData(view, HostWindow);
                RenderList renderList = view.GetRenderList(data);
                if (renderList != null)
                {
                    RenderPartItem item;
                    renderList.partToItem.TryGetValue(part, out item);
                    if (item != null)
                    {
                        // Walk the tree until we've hit all the items in the root level
                        int i = item.itemIndex;
                        // Zero means the starting item is the only one at this level, so the loop
                        // below runs exactly once.
                        int count = item.sameLevelItemsCount; // 0-based count
                        while (true)
                        {
                            if (item.bodies != null)
                            {
                                bool pushedTransform = false;
                                // Debug drawing only: the item transform is pushed so the bodies
                                // drawn here land where they are shown, and it must be popped
                                // again below to keep the transform stack balanced.
                                if (Options.Default.DebugDimUnselected)
                                {
                                    if (!item.TransformIsIdentity)
                                    {
                                        pushedTransform = true;
                                        PushTransform();
                                        AddTransform(item.Transform);
                                    }
                                }
                                foreach (RenderBodyItem bodyItem in item.bodies)
                                {
                                    if (bodyItem.bodyDisplay != null)
                                    {
                                        // Debug DrawQueue contents
                                        if (Options.Default.DebugDimUnselected)
                                            DrawBodyInternal(bodyItem.Body, bodyItem, selectionStyle);

                                        // The body's own transform is applied after the item's, so
                                        // a body placed inside a transformed part ends up in world
                                        // space.
                                        Matrix bodyTransform = item.Transform;
                                        if (bodyItem.transform != null)
                                            bodyTransform *= bodyItem.transform;
                                        // Box.Unite starts from Box.Empty, so the result stays
                                        // empty only when no body or mesh had display data.
                                        box = Box.Unite(box, bodyTransform * bodyItem.bodyDisplay.BoundingBox);
                                    }
                                }
                                if (item.meshes != null)
                                {
                                    foreach (RenderBodyItem bodyItem in item.meshes)
                                    {
                                        if (bodyItem.bodyDisplay != null)
                                        {
                                            // Debug DrawQueue contents
                                            if (Options.Default.DebugDimUnselected)
                                                DrawMeshInternal(bodyItem.eval.mesh, bodyItem, selectionStyle, true);

                                            // Meshes carry their own master transform, which is
                                            // combined with the item transform instead of a
                                            // per-body transform.
                                            box = Box.Unite(box, bodyItem.bodyDisplay.GetBoundingBox(item.Transform * bodyItem.eval.mesh.MasterTransform));
                                        }
                                    }
                                }
                                // Pop only when a push happened above; popping unconditionally
                                // would unbalance the stack for the caller.
                                if (pushedTransform)
                                    PopTransform();
                            }

                            // pick next element in flat array at this level
                            if (count == 0)
                                break;
                            // The flat array lists items of one level ahead of the starting item,
                            // so walking down from itemIndex visits the sameLevelItemsCount
                            // earlier siblings; with a count of 0 only the starting item is read.
                            item = renderList.parts[--i];
                            count--;
                        }
                    }
                }
            }
            return box;
        }

        /// <summary>
        /// Draws the bounding box of the bodies in the component
        /// </summary>
        /// <param name="component"></param>
        /// <param name="selectionStyle"></param>
        public void DrawComponentBoundBox(IComponent component, SelectionStyle selectionStyle)
        {
            Box box = GetComponentBoundBox(component, selectionStyle);
            if (!box.IsEmpty)
            {
                // Scales the box by 5% about its centre so the outline sits just outside the
                // geometry instead of on its faces; a 10 unit edge becomes 10.5.
                box = Matrix.CreateScaleAboutPoint(1.05, box.Center) * box; // 5% padding
                DrawBox(ref box, selectionStyle);
            }
        }

        /// <summary>
        /// Given a part draw a box around the bounding box of the bodies in the part
        /// </summary>
        /// <param name="part"></param>
        /// <param name="selectionStyle"></param>
        private void DrawPartBoundBox(IPart part, SelectionStyle selectionStyle)
        {
            Box box = Box.Empty;
            IAbstractView view = GetAppropriateView(part);
            if (view != null)
            {
                RenderListBuildData data = new RenderListBuildData(view, HostWindow);
                RenderList renderList = view.GetRenderList(data);
                if (renderList != null)
                {
                    RenderPartItem item;
                    renderList.partToItem.TryGetValue(part, out item);
                    if (item != null)
                    {
                        // Walk the tree until we've hit all the items in the root level
                        int i = item.itemIndex;
                        // Zero means the starting item is the only one at this level, so the loop
                        // below runs exactly once.
                        int count = item.sameLevelItemsCount; // 0-based count
                        while (true)
                        {
                            if (item.bodies != null)
                            {
                                foreach (RenderBodyItem bodyItem in item.bodies)
                                {
                                    if (bodyItem.bodyDisplay != null)
                                    {
                                        Matrix bodyTransform = item.Transform;
                                        if (bodyItem.transform != null)
                                            bodyTransform *= bodyItem.transform;
                                        // Unlike the component version, the body box is computed
                                        // in the combined transform instead of transforming a
                                        // local box, which can give a tighter fit.
                                        box = Box.Unite(box, bodyItem.bodyDisplay.GetBoundingBox(bodyTransform));
                                    }
                                }

                                if (item.meshes != null)
                                {
                                    foreach (RenderBodyItem bodyItem in item.meshes)
                                    {
                                        if (bodyItem.bodyDisplay != null)
                                        {
                                            box = Box.Unite(box, bodyItem.bodyDisplay.GetBoundingBox(item.Transform * bodyItem.eval.mesh.MasterTransform));
                                        }
                                    }
                                }

                            }

                            // pick next element in flat array at this level
                            if (count == 0)
                                break;
                            // Steps backwards through earlier siblings at this level until the
                            // count reaches zero.
                            item = renderList.parts[--i];
                            count--;
                        }
                    }
                }
            }
            if (!box.IsEmpty)
            {
                box = Matrix.CreateScaleAboutPoint(1.05, box.Center) * box; // 5% padding
                DrawBox(ref box, selectionStyle);
            }
        }

        /// <summary>
        /// Draw a given box within the current view.
        /// </summary>
        /// <param name="box"></param>
        /// <param name="selectionStyle"></param>
        internal void DrawBox(ref Box box, SelectionStyle selectionStyle)
        {
            // The polyline lists edges as point pairs, so the loops below step by two and expect
            // an even count.
            IList<Point3D> edges = box.EdgePolyline;
            // The previous blend and depth states are kept so they can be restored at the end; the
            // caller's render state must come back unchanged.
            int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int depthState = Gx.Device.SetDepthState(Device.DepthState0);

            bool highlight = selectionStyle.IsHighlight;
            bool emphasize = highlight && selectionStyle.IsPrimaryOrSecondary;
            float zoffset;

            // emphasise the selection
            System.Drawing.Color color = (selectionStyle.Color.ToArgb() == 0) ? System.Drawing.Color.Orange : selectionStyle.Color;
            System.Drawing.Color c1, c2;
            // The faint colour c2 is drawn first with the first depth state, then the stronger c1
            // with a depth offset on top, so the outline reads as a bright line with a softer
            // halo.
            if (emphasize)
            {
                c1 = color;
                c2 = System.Drawing.Color.FromArgb(110, color);
                zoffset = -2 * DpiScale;
            }
            else if (highlight)
            {
                c1 = System.Drawing.Color.FromArgb(140, color);
                c2 = System.Drawing.Color.FromArgb(50, color);
                // Plain highlight pulls the line half as far toward the viewer as the other cases;
                // offsets scale with DpiScale so they hold the same on-screen size.
                zoffset = -1 * DpiScale;
            }
            else
            {
                c1 = System.Drawing.Color.FromArgb(180, color);
                c2 = System.Drawing.Color.FromArgb(80, color);
                zoffset = -2 * DpiScale;
            }

            Gx.Device.BeginThickLine(emphasize, false, false);

            for (int i = 0; i < edges.Count; i += 2)
            {
                Gx.Device.DrawThickLine(edges[i], edges[i + 1], 0, c2);
            }

            Gx.Device.FlushThickLine();

            // The second pass uses a different depth state from the first, so the two colours are
            // tested against the scene differently.
            Gx.Device.SetDepthState(Device.DepthState2);

            for (int i = 0; i < edges.Count; i += 2)
            {
                Gx.Device.DrawThickLine(edges[i], edges[i + 1], zoffset, c1);
            }

            Gx.Device.EndThickLine();

            Gx.Device.SetDepthState(depthState);
            Gx.Device.SetBlendState(blendState);
        }
        #endregion

        #region CAR support methods
        // start region member for CAR drawing
        public virtual IPlane CarGridPresentationPlane
        {
            get { return null; }
        }

        public virtual void DrawCarGridPresentation(ICarGridPresentation carGridPresent, System.Drawing.Color color)
        {
            // Does nothing by default
        }
        #endregion

        #region PublishedCrossSection
        /// <summary>
        /// Draws the presentation of a published cross section.
        /// </summary>
        /// <param name="datum"></param>
        /// <param name="selectionStyle"></param>
        public virtual void DrawPublishedCrossSection(IPublishedCrossSectionBase datum, SelectionStyle selectionStyle)
        {
            if (datum == null)
                return;

            // Hidden cross sections draw nothing, including their arrows and notes.
            if (!AppearanceHelper.IsVisible((IHasVisibility)datum, null))
                return;

            Point3D[][] polylines = datum.BoundaryPolyline;
            if (polylines == null || polylines.Length < 1)
                return;

            // The innermost boundaries must be visible in the UI.
            // The outermost might be hidden, since it could just be a rectangle
            // that was generated to contain other boundaries, and 
            // therefore isn't really part of the bi-directional view.
            // Note that the Inner and Outer boundaries are NOT the same thing
            // as the Left and Right boundaries.

            // An infinite plane extending infinitely far to the left or right
            // can be represented with only two polylines: an outer and an inner.
            // Example:  the hollow side of a C-channel, cross-section view from top
            // The outer polyline defines (and is hidden so that you don't see it).
            // The inner polyline is the visible boundary between "real" space and
            // "empty" space.  In some cases the "visible" portion will be outside
            // the "hidden" portion - for example, some planes extend into space
            // not used by any model geometry.  In this case, the two polylines
            // would point OUTWARD, while the previous example points INWARD.  
            // In the case where there is no outer bound, the Left or Right boundary
            // will specify that the boundary display should stop in that direction.

            System.Drawing.Color color = System.Drawing.Color.FromArgb(64, GridLineColor);
            foreach (Point3D[] polyline in polylines)
            {
                if ((polyline != null) && (polyline.Length >= 2))
                {
                    DrawPolyline(polyline, false, color, -3f);
                }
            }

            if (selectionStyle.IsHighlight)
            {
                // Highlight is drawn on top of the boundaries so that it's not hidden
                // by the edge boundary, which might be extremely close.
                foreach (Point3D[] polyline in polylines)
                {
                    if ((polyline != null) && (polyline.Length >= 2))
                    {
                        HighLightLine(polyline, System.Drawing.Color.Cyan, RenderingType.Neutral);                        
                    }
                }
            }

            // The left or right bound arrows are always displayed because they
            // point INWARD to the "real" geometry space.  A projection could
            // be defined to extend into the 3-D space if the user specifies it.
            // Sometimes boundaries are outside the model.  For example,
            // "left end of the model" or "half of the model in X direction"

            Point3D[] leftArrowLine = datum.LeftArrow;
            // Each arrow must be a single two-point segment; if the left one is malformed, the
            // right arrow, arrowheads and notes are skipped too.
            if ((leftArrowLine == null) || (leftArrowLine.Length != 2))
                return;

            DrawPolyline(leftArrowLine, false, color, -3f);

            if (selectionStyle.IsHighlight)
            {
                HighLightLine(leftArrowLine, System.Drawing.Color.Cyan, RenderingType.Neutral);
            }

            Point3D[] rightArrowLine = datum.RightArrow;
            // A malformed right arrow likewise stops the arrowheads and notes from being drawn.
            if ((rightArrowLine == null) || (rightArrowLine.Length != 2))
                return;

            DrawPolyline(rightArrowLine, false, color, -3f);

            if (selectionStyle.IsHighlight)
            {
                HighLightLine(rightArrowLine, System.Drawing.Color.Cyan, RenderingType.Neutral);                
            }

            double arrowSize = datum.ArrowSize;

            IPlane rp = datum.RightPlane;
            if (rp != null)
            {
                // The arrowhead sits at the segment's end point, pointing along the plane normal,
                // with its width taken across the screen view direction.
                DrawFilledArrow(color, rightArrowLine[1], rp.DirZ,
                    Direction.Cross(rp.DirZ, this.ScreenDirZ), arrowSize, false, -1, Direction.DirZ);
            }


            IPlane lp = datum.LeftPlane;
            if (lp != null)
            {
                DrawFilledArrow(color, leftArrowLine[1], lp.DirZ,
                    Direction.Cross(lp.DirZ, this.ScreenDirZ), arrowSize, false, -1, Direction.DirZ);
            }

            foreach (INote note in datum.GetChildren<INote>())
            {                
                DrawNote(note, selectionStyle, Color.Black);
            }
        }

        #endregion

        // --------------------------------------
        // Annotations (mostly geometry tolerance
        // and datum stuff)


        #region Datum Targets

        /// <summary>
        /// The Draw method can be overridden to provide presentation for a datum target rectangle side 
        /// in the implementation of <see cref="ISketchDatumTargetRectangleSidePresentation"/>.
        /// </summary>
        /// <param name="handle"><see cref="IDatumTargetRectangleSideHandle"/> to render.</param>
        /// <param name="selectionStyle">Indicates whether the rectangle side should be highlighted 
        ///     because it is hovered, primary, selected or inspected. </param>
        /// <param name="color">Color given by <see cref="Options"/> for the current <see cref="SelectionStyle"/>.</param>
        public void DrawDatumTargetPresentationRectangleHandle(IDatumTargetRectangleSideHandle handle, SelectionStyle selectionStyle,
            Color color)
        {
            if (handle == null)
                return;

            if (!handle.IsValid)
                return;

            // While highlighted, the colour is forced to gray; the lines below are still drawn in
            // black.
            if (selectionStyle.IsHighlight)
                color = System.Drawing.Color.Gray;

            Point3D[] handleLine = handle.LineChains;
            if ((handleLine == null) || (handleLine.Length < 1))
                return;

            // The single handle chain is wrapped in the nested contour shape DrawAnnotationLines
            // expects.
            ICollection<ICollection<Point3D[]>> contours = new[] {new[] {handleLine}};
            DetailSettingsHelper.GetSettings(handle.Parent);
            double outerGap;
            double? outerArrowSize;
            double lineWeight;
            LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, handle.Parent, VisualOverrides, null, false, out lineWeight,
                out outerArrowSize, out outerGap);
            bool useLineWeight = IsLineWeightEnabled;
            // A line weight of zero, or line weights turned off, falls back to default thin lines.
            if (!useLineWeight || Geometry.Accuracy.LengthIsZero(lineWeight))
            {
                lineWeight = 0;
                useLineWeight = false;
            }

            this.DrawAnnotationLines(SystemLineStyleId.SystemSolidId, contours, false, useLineWeight, lineWeight,
                null, Color.Black, selectionStyle);
        }

        public void DrawDatumTargetPointHandle(Point3D location, bool useLineWeight, double lineWeight, double crossHairSize,
            SelectionStyle selectionStyle, Color color, IPlane plane)
        {
            DrawObliqueLine(color, crossHairSize, location, useLineWeight, lineWeight, Direction.DirZ, plane.DirX, plane.DirY,
                selectionStyle);
            DrawObliqueLine(color, crossHairSize, location, useLineWeight, lineWeight, Direction.DirZ, plane.DirX, -plane.DirY,
                selectionStyle);
        }

        public void DrawDatumTarget(ILineStyleRenderItem contourRendering, double viewScale, IDatumTarget datumTarget, bool isDimmed,
            SelectionStyle style, Color color, IPlane plane, ICollection<Point3D[]> hatchLines, double lineWeight)
        {
            if (style.IsHighlightOrCustomHighlight)
                color = System.Drawing.Color.Gray;

            int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            // States are captured before the try so the finally block can always restore them,
            // even on the early returns below.
            int depthState = Gx.Device.SetDepthState(Gx.DepthState(HideAnnotationsBehindModel));

            try
            {
                // The target's own frame is needed for the crosshairs below; without it nothing is
                // drawn.
                IFrame plane2 = ((IFramedEvaluation)datumTarget).Frame;
                if (plane2 == null)
                    return;

                LineStyleId contourLineStyle;

                LineStyleHelper.TryGetLineStyleFromObjectType(DetailSettingsHelper.GetSettings(datumTarget),
                    UserDetailSettings.AnnotationType, out contourLineStyle);

                bool useLineWeight = IsLineWeightEnabled;
                if (!useLineWeight || Geometry.Accuracy.LengthIsZero(lineWeight))
                {
                    lineWeight = 0;
                    useLineWeight = false;
                }
                else
                {
                    // Line weight is divided by the view scale, so a weight of 0.5 at scale 2
                    // becomes 0.25 in model units.
                    lineWeight /= viewScale;
                }

                var point = datumTarget as IDatumTargetPoint;
                if (point != null)
                {
                    if (!datumTarget.TryGetAttachmentPoint(out Point3D attachmentPoint))
                        return;
                    double pointSize = point.PointSize;

                    // A plain point target is drawn as two diagonal strokes forming an X of size
                    // pointSize.
                    if (point.DatumTargetPointType == DatumTargetPointType.Point)
                    {
                        // In a drawing, or when the datum target belongs to a set feature whose plane is
                        // perpendicular to the view, the crosshair is aligned to the view-aligned plane.
                        if (this is IDrawingScene ||
                            (((IEvaluation)datumTarget).Parent is IDatumTargetSetFeature &&
                             plane.DirZ.IsPerpendicularTo(plane2.DirZ)))
                        {
                            DrawObliqueLine(color, pointSize, attachmentPoint, useLineWeight, lineWeight, Direction.DirZ, plane.DirX,
                                plane.DirY, style);
                            DrawObliqueLine(color, pointSize, attachmentPoint, useLineWeight, lineWeight, Direction.DirZ, plane.DirX,
                                -plane.DirY, style);
                            return;
                        }

                        // the view-aligned plane is not the plane for the datum target, and in 3-D Annotation, the DirZ may even differ from
                        // the DirZ of the view-aligned plane (such as if the view is from the top but the DirZ is pointed down)
                        DrawObliqueLine(color, pointSize, attachmentPoint, useLineWeight, lineWeight, Direction.DirZ, plane2.DirX,
                            plane2.DirY, style);
                        DrawObliqueLine(color, pointSize, attachmentPoint, useLineWeight, lineWeight, Direction.DirZ, plane2.DirX,
                            -plane2.DirY, style);
                        return;
                    }

                    if (contourRendering != null)
                    {
                        ICollection<ICollection<Point3D[]>> contours = contourRendering.GetRendering(!IsLineWeightEnabled);        
                        this.DrawAnnotationLines(contourLineStyle, contours, false, useLineWeight,
                            lineWeight, null, color, style);
                    }

                    // Anything other than a point or circle type is treated as a rectangle here.
                    if (point.DatumTargetPointType != DatumTargetPointType.Circle)
                    {
                        if (!point.TryGetRectangle(out Point3D p1, out Point3D d2, out Point3D p3, out Point3D p4))
                        {
                            return;
                        }

                        if (hatchLines != null)
                        {
                            this.DrawAnnotationLines(contourLineStyle, Collections.Walk.Over<ICollection<Point3D[]>>(hatchLines), false,
                                useLineWeight, lineWeight, null, color, style);
                        }

                        // a rectangle without width or height is drawn as crosshairs
                        if (Geometry.Accuracy.LengthIsZero(point.Height) ||
                            Geometry.Accuracy.LengthIsZero(point.Width))
                        {
                            DrawObliqueLine(color, pointSize, attachmentPoint, useLineWeight, lineWeight, Direction.DirZ, plane2.DirX,
                                plane2.DirY, style);
                            DrawObliqueLine(color, pointSize, attachmentPoint, useLineWeight, lineWeight, Direction.DirZ, plane2.DirX,
                                -plane2.DirY, style);
                        }

                        return;
                    }

                    // A circle point with no circle data cannot be filled, so it falls back to the
                    // crosshair.
                    if (!point.TryGetPointCircle(out var pointCircle)) // manipulator point has no radius (therefore not filled in) 
                    {
                        DrawObliqueLine(color, pointSize, attachmentPoint, useLineWeight, lineWeight, Direction.DirZ, plane2.DirX,
                            plane2.DirY, style);
                        DrawObliqueLine(color, pointSize, attachmentPoint, useLineWeight, lineWeight, Direction.DirZ, plane2.DirX,
                            -plane2.DirY, style);
                        return;
                    }

                    if (hatchLines != null)
                    {
                        this.DrawAnnotationLines(contourLineStyle, Collections.Walk.Over<ICollection<Point3D[]>>(hatchLines), false,
                            useLineWeight, lineWeight, null, color, style);
                    }

                    return;

                }

                var circle = datumTarget as IDatumTargetCircle;
                if (circle != null)
                {
                    if (contourRendering != null)
                    {
                        ICollection<ICollection<Point3D[]>> contours = contourRendering.GetRendering(!IsLineWeightEnabled);
                        this.DrawAnnotationLines(contourLineStyle, contours, false, useLineWeight,
                            lineWeight, null, color, style);
                    }

                    double pointSize = circle.PointSize;
                    // The circle markers need all three defining points; without them only the
                    // contour is drawn.
                    if (circle.TryGetThreePoints(out var p1, out var p2, out var p3))
                    {
                        // Show points
                        if (circle.ShowPoints)
                        {
                            DrawObliqueLine(color, pointSize, p1, useLineWeight, lineWeight, Direction.DirZ, plane.DirX, plane.DirY, style);
                            DrawObliqueLine(color, pointSize, p1, useLineWeight, lineWeight, Direction.DirZ, plane.DirX, -plane.DirY, style);
                            DrawObliqueLine(color, pointSize, p2, useLineWeight, lineWeight, Direction.DirZ, plane.DirX, plane.DirY, style);
                            DrawObliqueLine(color, pointSize, p2, useLineWeight, lineWeight, Direction.DirZ, plane.DirX, -plane.DirY, style);
                            DrawObliqueLine(color, pointSize, p3, useLineWeight, lineWeight, Direction.DirZ, plane.DirX, plane.DirY, style);
                            DrawObliqueLine(color, pointSize, p3, useLineWeight, lineWeight, Direction.DirZ, plane.DirX, -plane.DirY, style);
                        }
                        // Highlighted circle
                        else if (style.IsHighlight)
                        {
                            // When the points are not shown, highlighting marks the three defining
                            // points with sprites instead.
                            SnapAnnotation.RenderSprite(this, "OblaLio.Resources.BallSmallWhite.png", p1);
                            SnapAnnotation.RenderSprite(this, "OblaLio.Resources.BallSmallWhite.png", p2);
                            SnapAnnotation.RenderSprite(this, "OblaLio.Resources.BallSmallWhite.png", p3);
                        }
                    }

                    return;
                }

                var line = datumTarget as IDatumTargetLine;
                if (line != null)
                {
                    if (contourRendering != null)
                    {
                        ICollection<ICollection<Point3D[]>> contours = contourRendering.GetRendering(!IsLineWeightEnabled);
                        this.DrawAnnotationLines(contourLineStyle, contours, false, useLineWeight,
                            lineWeight, null, color, style);
                    }

                    double pointSize = line.PointSize;
                    if (line.TryGetLineSegment(out var lineSegment))
                    {
                        // Show points
                        if (line.ShowPoints &&
                            (!(((IEvaluation)datumTarget).Parent is IDatumTargetSetFeature) ||
                             lineSegment.Direction.IsParallelTo(plane.DirZ))) // don't show points if the line is not parallel to the view-aligned plane normal and the part being shown is in a SetFeature
                        {
                            DrawObliqueLine(color, pointSize, lineSegment.StartPoint, useLineWeight, lineWeight, Direction.DirZ, plane.DirX,
                                plane.DirY, style);
                            DrawObliqueLine(color, pointSize, lineSegment.StartPoint, useLineWeight, lineWeight, Direction.DirZ, plane.DirX,
                                -plane.DirY, style);
                            DrawObliqueLine(color, pointSize, lineSegment.EndPoint, useLineWeight, lineWeight, Direction.DirZ, plane.DirX,
                                plane.DirY, style);
                            DrawObliqueLine(color, pointSize, lineSegment.EndPoint, useLineWeight, lineWeight, Direction.DirZ, plane.DirX,
                                -plane.DirY, style);
                        }
                        // Highlighted line
                        else if (style.IsHighlight)
                        {
                            SnapAnnotation.RenderSprite(this, "OblaLio.Resources.BallSmallWhite.png", lineSegment.StartPoint);
                            SnapAnnotation.RenderSprite(this, "OblaLio.Resources.BallSmallWhite.png", lineSegment.EndPoint);
                        }
                    }

                    return;
                }
            }
            finally
            {
                Gx.Device.SetDepthState(depthState);
                Gx.Device.SetBlendState(blendState);
            }
        }

        #endregion

        #region 2D rectangle draw
        public void Draw2DRectangle(System.Drawing.Color color, System.Drawing.Rectangle rectangle, bool filled)
        {
            int x = rectangle.X;
            int y = rectangle.Y;
            int width = rectangle.Width;
            int height = rectangle.Height;
            int argb = color.ToArgb();
            // Pre-transformed vertices are in screen pixels, so z = 0 and rhw = 1 skip any further
            // projection.
            const float z = 0, rhw = 1;

            var shader = Gx.Device.SetProgram(Device.ShaderTransformedColored);
            Gx.Device.BeginProgram();

            if (filled)
            {
                // Vertex order is triangle-strip order (top-left, top-right, bottom-left,
                // bottom-right), so two triangles cover the rectangle.
                CustomVertex.TransformedColored[] quad = new[]
                {
                    new CustomVertex.TransformedColored(x, y, z, rhw, argb),
                    new CustomVertex.TransformedColored(x + width, y, z, rhw, argb),
                    new CustomVertex.TransformedColored(x, y + height, z, rhw, argb),
                    new CustomVertex.TransformedColored(x + width, y + height, z, rhw, argb)

                };

                GraphicsBufferTransformedColored dx = Gx.Device.DynamicTransformedColored;
                Gx.Device.DynamicSmall.Lock(4, dx);
                dx.Write(quad);
                Gx.Device.DynamicSmall.Unlock();

                Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedColored.StrideSize);
                Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
            }
            else
            {
                // The first corner is repeated at the end so the line strip closes the outline,
                // which needs five vertices.
                CustomVertex.TransformedColored[] quad = new[]
                {
                    new CustomVertex.TransformedColored(x, y, z, rhw, argb),
                    new CustomVertex.TransformedColored(x + width, y, z, rhw, argb),
                    new CustomVertex.TransformedColored(x + width, y + height, z, rhw, argb),
                    new CustomVertex.TransformedColored(x, y + height, z, rhw, argb),
                    new CustomVertex.TransformedColored(x, y, z, rhw, argb)

                };

                GraphicsBufferTransformedColored dx = Gx.Device.DynamicTransformedColored;
                Gx.Device.DynamicSmall.Lock(5, dx);
                dx.Write(quad);
                Gx.Device.DynamicSmall.Unlock();

                Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedColored.StrideSize);
                Gx.Device.DrawPrimitives(PrimitiveType.LineStrip, 0, 5);
            }
            Gx.Device.EndProgram();
            // The previous shader program is restored so later drawing is not affected.
            Gx.Device.SetProgram(shader);
        }
        #endregion

        #region Sheet metal render for derived topology highlight/selection
        /// <summary>
        /// The marker at the frame in model space as the scene draws an unselected one: no
        /// selection style, the default size, depth tested, no layer colour.
        /// </summary>
        public void DrawSheetMetalMarkerGeometry(IEvalContext context, IFrame frame)
        {
            DrawSheetMetalMarkerGeometry(context, frame, SelectionStyle.None, null, true, Matrix.Identity, null);
        }

        public void DrawSheetMetalMarkerGeometry(IEvalContext context, IFrame frame, SelectionStyle selectionStyle, double? optquadsize, bool useZBuffer, Matrix transform, System.Drawing.Color? layColor)
        {
            if (context == null)
                return;

            // small cross
            bool highlight = (selectionStyle.IsHighlight || selectionStyle.IsPrimary);
            // Marker half-size is in pixels scaled to model units: 8 pixels when highlighted or
            // primary, otherwise 6.
            double quadsize = highlight ? 8.0 * PixelSize : 6.0 * PixelSize;
            System.Drawing.Color color;
            if (layColor != null)
                color = (System.Drawing.Color)layColor;
            else
                color = highlight ? System.Drawing.Color.FromArgb(0, 0, 255) : System.Drawing.Color.FromArgb(50, 50, 200);
            Point3D a, b, c, d;
            // The cross arms run along the frame's X and Y axes from its origin, and are
            // transformed after being built so the arm length scales with the transform.
            a = transform * (frame.Origin + frame.DirX * quadsize);
            b = transform * (frame.Origin - frame.DirX * quadsize);
            c = transform * (frame.Origin + frame.DirY * quadsize);
            d = transform * (frame.Origin - frame.DirY * quadsize);

            this.DrawLine(new[] { a, b }, -1, color);
            this.DrawLine(new[] { c, d }, -1, color);

        }
        #endregion


    }
}
