/*
 * Draws measurement overlays in an interaction window. For each angle measurement it draws two
 * angle indicators, a crosshair and two axis arrows at the intersection point, and afterwards it
 * draws a floating helper text. The text is placed at the lower right of the bounding box of the
 * non-deleted selected items, or at the lower right of the client area when that box is empty. It
 * is then clamped inside the window and converted back to a model point. While the text is drawn,
 * the device depth and blend states are switched and then restored.
 */
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Helper to handle the start and end of the selection. Creates desired UI operations.
    /// </summary>
    internal class MeasureHighlightHandle : AbstractHandle, ICustomRender
    {
        /// <summary>
        /// Display the helper string message.
        /// </summary>
        private readonly string text;

        /// <summary>
        /// Array of object to display.
        /// </summary>
        private readonly IEvaluation[] selection;

        /// <summary>
        /// Solid bodies to display.
        /// </summary>
        private readonly ISolidBody[] solidBodies;

        /// <summary>
        /// List of measurements to display.
        /// </summary>
        private readonly IList<Measurement> measurements = EmptyList<Measurement>.Default;

        /// <summary>
        /// OblaLio units.
        /// </summary>
        private readonly IUnits units;

        /// <summary>
        /// Initializes a new instance of the MeasureHighlightHandle class.
        /// </summary>
        public MeasureHighlightHandle(IInteractionWindow interactionWindow, string text, IEvaluation[] selection, IList<Measurement> measurements, IUnits units)
            : base(interactionWindow)
        {
            this.text = text;
            this.selection = selection;
            this.measurements = measurements;
            this.units = units;
        }

        /// <summary>
        /// Draws the desired elements for the measurements.
        /// </summary>
        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // Measurements that are not angles draw nothing here; only the helper text appears for
            // them.
            foreach (Measurement measurement in measurements)
            {
                if (measurement.MeasurementType == MeasurementType.Angle)
                {
                    double angle = 0.0;
                    // The angle is taken between the first element's normal and the second
                    // element's tangent. If it cannot be computed, nothing is drawn for that
                    // measurement.
                    if (Vector.TryGetAngleBetween(measurement.Intersection.First.Normal, measurement.Intersection.Second.Tangent, out angle))
                    {
                        Direction normal = measurement.Intersection.First.Normal;
                        Direction curvDir = measurement.Intersection.Second.Tangent;
                        Point3D point = measurement.Intersection.First.Point;

                        // The measuring axis is perpendicular to both the normal and the tangent.
                        // It becomes zero when they are parallel, for example when the angle is 0
                        // or pi.
                        Direction meas = -Direction.Cross(normal, curvDir);
                        if (meas.IsZero)
                        {
                            // As a fallback, the screen Z direction is used with its component
                            // along the normal removed, which projects it onto the plane
                            // perpendicular to the normal.
                            meas = render.ScreenDirZ.RemoveComponent(normal);
                            // Returning here ends the loop, skips the helper text and reports
                            // false to the caller.
                            if (meas.IsZero)
                                return false;
                        }
                        // Obtuse angles are folded into the range 0 to pi/2. For example, 2.0 rad
                        // becomes pi - 2.0 ≈ 1.14 rad, and flipping both the tangent and the axis
                        // keeps the turning sense.
                        if (System.Math.Abs(angle) > (System.Math.PI / 2))
                        {
                            angle = System.Math.PI - System.Math.Abs(angle);
                            curvDir = -curvDir;
                            meas = -meas; //Keep the angle anticlockwise.
                        }

                        // The radius is 220 times the render pixel size, so the arms keep a fixed
                        // on-screen length at any zoom.
                        double radius = render.PixelSize * 220;//kAngleRadius
                        LineSegment first = new LineSegment(point, point + radius * normal);
                        LineSegment second = new LineSegment(point, point + radius * curvDir);
                        // Because cross is perpendicular to both meas and normal, the third
                        // segment lies in the plane of the normal and the tangent, at ninety
                        // degrees to the normal.
                        Direction cross = Direction.Cross(meas, normal);
                        LineSegment third = new LineSegment(point, point - radius * cross); // for angle measuring coordinate

                        //two angle indicators
                        IndicatorHelper.DrawVertexAngleIndicator(render, units, first, second, normal, curvDir, point, meas);
                        // The second indicator runs from the tangent to the third segment's
                        // direction, using the same measuring axis as the first.
                        IndicatorHelper.DrawVertexAngleIndicator(render, units, second, third, curvDir, -cross, point, meas);

                        //crosshair
                        IList<Point3D[]> pts = SketchRenderingHelper.GetCrossHairPolyline(render.GetCrossSize(), point, cross, normal, 1);
                        render.DrawLines(pts, LineAppearance.RubberbandLine);

                        //measure indicator
                        CoordinateSystemAxisDrawMethods.DrawAxis(render, AxisId.AngleCoordinate, point, normal, 40, 20);
                        CoordinateSystemAxisDrawMethods.DrawAxis(render, AxisId.X, point, curvDir, 40, 20);
                    }
                }
            }

            // should be after all 3D drawing
            DrawFloatHelper(render, pixelSize);

            return true;
        }

        /// <summary>
        /// Renders the floating helper text.
        /// </summary>
        private void DrawFloatHelper(IGraphics render, double pixelSize)
        {
            // No text is drawn when the text is null or empty.
            if (!string.IsNullOrEmpty(text))
            {
                Rectangle textRect;
                Point3D pos;

                // With neither selection nor bodies, the text is drawn at the model origin and
                // none of the clamping below applies.
                if (selection != null || solidBodies != null)
                {
                    Box box = Box.Empty;
                    if (selection != null)
                    {
                        foreach (IEvaluation item in selection)
                        {
                            if (!item.IsDeleted)
                            {
                                Box curr = MeasureHelper.GetBoundingBoxFromEvaluation(item, Matrix.Identity);
                                // For an edge point, the evaluation's box is replaced by a box at
                                // that point, inflated by one pixel size.
                                IEdgePoint edgePoint = item as IEdgePoint;
                                if (edgePoint != null)
                                {
                                    curr = new Box(edgePoint.Point);
                                    curr = curr.Inflate(pixelSize);
                                }

                                // The box starts as Box.Empty, and only non-empty boxes are united
                                // into it.
                                if (!curr.IsEmpty)
                                    box = Box.Unite(box, curr);
                            }
                        }

                    }

                    if (solidBodies != null)
                    {
                        foreach (ISolidBody item in solidBodies)
                        {
                            // Bodies that are null or deleted are left out of the box.
                            if (item != null && !item.IsDeleted)
                            {
                                Box curr = item.GetBoundingBox(Matrix.Identity);
                                if (!curr.IsEmpty)
                                    box = Box.Unite(box, curr);
                            }
                        }

                    }

                    Rectangle clientRect = render.ClientRectangle;
                    Rectangle textSize = LengthDimensionHelper.MeasureStringLocally(render, text);

                    if (!box.IsEmpty)
                    {
                        pos = LengthDimensionHelper.GetLowerRightPoint(box, render);
                    }
                    else
                    {
                        // Without a box, the text sits 30 px from the right edge and 20 px from
                        // the bottom. For an 800x600 client area and 100x20 text, this gives (670,
                        // 560).
                        pos = Point3D.Origin;
                        pos.X = clientRect.Width - textSize.Width - 30;
                        pos.Y = clientRect.Height - textSize.Height - 20;
                    }

                    // The clamps keep a 30 px right margin, a 5 px left margin, half the text
                    // height plus 5 above the top and a 20 px bottom margin. Later checks win, so
                    // in a window narrower than the text the 5 px left limit overrides the right
                    // margin.
                    if (pos.X + textSize.Width + 30 > clientRect.Width)
                        pos.X = clientRect.Width - textSize.Width - 30;

                    if (pos.X < 5)
                        pos.X = 5;

                    if (pos.Y - textSize.Height / 2.0 - 5 < 0)
                        pos.Y = textSize.Height / 2.0 + 5;

                    if (pos.Y + textSize.Height + 20 > clientRect.Height)
                        pos.Y = clientRect.Height - textSize.Height - 20;

                    // The checks above treat pos as the text's upper-left corner, so adding half
                    // its size moves it to the centre before the conversion to a model point.
                    pos.X += textSize.Width / 2.0;
                    pos.Y += textSize.Height / 2.0;

                    pos = render.GetModelPoint(pos.X, pos.Y);
                }
                else
                    pos = Point3D.Origin;

                DrawSketchText(render, Color.Black, text, pos, out textRect);
            }
        }

        /// <summary>
        /// Draws the sketch text.
        /// </summary>
        private static void DrawSketchText(IGraphics graphicsView, Color color, string text, Point3D modelPt, out Rectangle boundingBox)
        {
            TextDrawingOptions options = new TextDrawingOptions(true, false, true, false, false, 0);

            // Each Set call returns the previous state, which is restored after drawing so that
            // later rendering keeps the original depth and blend settings.
            int defaultDepthState = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
            int defaultDepthArrowsState = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
            LengthDimensionHelper.DrawText(graphicsView, color, text, modelPt, options, out boundingBox);
            DxWrapper.Gx.Device.SetDepthState(defaultDepthState);
            DxWrapper.Gx.Device.SetBlendState(defaultDepthArrowsState);
        }
    }
}
