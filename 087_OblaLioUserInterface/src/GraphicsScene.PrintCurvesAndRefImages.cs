/*
 * Prints projected arcs, splines and weighted curves through PrinterGraphics, and draws reference
 * images and their transform handles through Gx.Device. Printing takes model points, maps them
 * into print coordinates with Project, and then issues System.Drawing arc or Bezier calls.
 * PrintCurve chooses a pen width with GetPenWidth and passes this scene to
 * HiddenLineContext.PrintCurve for each curve. The image drawing paths push a model transform,
 * pick or rebuild a texture, and call one of the DrawTexture overloads. They keep the previous
 * blend, program, texture and similar device settings returned by each setter and put them back
 * afterward, so callers see the device state unchanged.
 */
using OblaLio;
using OblaLio.Geometry;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using System;
using System.Collections.Generic;
using System.Drawing;
using static DxWrapper.CustomVertex;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Rendering using DirectX.
    /// </summary>
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        /// <summary>
        /// Returns false without drawing when either projected frame axis has no length, as happens
        /// when the frame is viewed edge-on; otherwise it draws one rotated elliptical arc and
        /// returns true.
        /// </summary>
        internal bool PrintEllipse(IFrame frame, IPlane plane, Point3D startPoint, Point3D endPoint, double r1, double r2, double span, System.Drawing.Pen pen)
        {
            Point3D center = frame.Origin;
            // The axis end points lie one unit along the frame's X and Y, so after projection the
            // on-screen direction of each ellipse axis can be measured.
            Point3D xAxisEnd = center + frame.DirX * 1.0;
            Point3D yAxisEnd = center + frame.DirY * 1.0;
            this.Project(ref center);
            this.Project(ref xAxisEnd);
            this.Project(ref yAxisEnd);
            // Radii are scalar lengths, so they go through the scalar Project overload and not the
            // point overload.
            r1 = this.Project(r1);
            r2 = this.Project(r2);
            // Z is dropped before normalizing, so both directions lie in the print plane; a zero
            // result means that axis collapsed under projection.
            Direction xAxisDir = (new Point3D(xAxisEnd.X, xAxisEnd.Y, 0.0) - new Point3D(center.X, center.Y, 0.0)).Direction;
            Direction yAxisDir = (new Point3D(yAxisEnd.X, yAxisEnd.Y, 0.0) - new Point3D(center.X, center.Y, 0.0)).Direction;
            if (!xAxisDir.IsZero && !yAxisDir.IsZero)
            {
                double x = Vector.Dot(xAxisDir, Direction.DirX);
                double y = Vector.Dot(xAxisDir, Direction.DirY);
                // Rotation is the angle of the projected X axis from print X, in degrees; an axis
                // pointing along +Y gives atan2(1, 0) = 90.
                double rotation = Math.Atan2(y, x) * 180.0 / Math.PI;
                // (x, y) is the top-left corner of the unrotated bounding rectangle, which DrawArc
                // takes together with the full width 2*r1 and height 2*r2.
                x = center.X - r1;
                y = center.Y - r2;
                double startAngle;
                double endAngle;
                // When the frame normal opposes the plane normal, each angle is measured directly
                // from the projected axes. Otherwise the angles are negated and swapped, which
                // mirrors the direction of travel while keeping the sweep running from start to
                // end.
                if (Vector.Dot(frame.DirZ, plane.DirZ) < 0.0)
                {
                    Point3D end = endPoint;
                    Point3D start = startPoint;
                    this.Project(ref end);
                    this.Project(ref start);
                    Direction endDir = (new Point3D(end.X, end.Y, 0.0) - new Point3D(center.X, center.Y, 0.0)).Direction;
                    double cosine = Vector.Dot(endDir, xAxisDir);
                    endAngle = Math.Atan2(Vector.Dot(endDir, yAxisDir), cosine) * 180.0 / Math.PI;
                    Direction startDir = (new Point3D(start.X, start.Y, 0.0) - new Point3D(center.X, center.Y, 0.0)).Direction;
                    cosine = Vector.Dot(startDir, xAxisDir);
                    startAngle = Math.Atan2(Vector.Dot(startDir, yAxisDir), cosine) * 180.0 / Math.PI;
                }
                else
                {
                    Point3D end = endPoint;
                    Point3D start = startPoint;
                    this.Project(ref end);
                    this.Project(ref start);
                    Direction endDir = (new Point3D(end.X, end.Y, 0.0) - new Point3D(center.X, center.Y, 0.0)).Direction;
                    double cosine = Vector.Dot(endDir, xAxisDir);
                    startAngle = -Math.Atan2(Vector.Dot(endDir, yAxisDir), cosine) * 180.0 / Math.PI;
                    Direction startDir = (new Point3D(start.X, start.Y, 0.0) - new Point3D(center.X, center.Y, 0.0)).Direction;
                    cosine = Vector.Dot(startDir, xAxisDir);
                    endAngle = -Math.Atan2(Vector.Dot(startDir, yAxisDir), cosine) * 180.0 / Math.PI;
                }
                // Atan2 returns values in (-180, 180], so adding 360 to negative angles brings
                // both into [0, 360).
                if (startAngle < 0.0)
                {
                    startAngle += 360.0;
                }
                if (endAngle < 0.0)
                {
                    endAngle += 360.0;
                }
                double sweep = endAngle - startAngle;
                // A sweep that wraps through 0 is made positive; start 350 and end 10 give -340 +
                // 360 = 20.
                if (sweep < 0.0)
                {
                    sweep += 360.0;
                }
                // Coincident start and end points are read as a closed ellipse, so the full 360
                // degrees is drawn.
                if (sweep < 1E-08)
                {
                    sweep = 360.0;
                }
                this.PrinterGraphics.DrawArc(pen, x, y, r1 * 2.0, r2 * 2.0, startAngle, sweep, rotation);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Splits the spline into Bezier pieces, turns each piece into four cubic control points,
        /// and draws them only when every piece had 3 or 4 control points. Any other count makes it
        /// return false with nothing drawn.
        /// </summary>
        internal bool PrintSpline(ISpline spline, System.Drawing.Pen pen)
        {
            ICollection<ISpline> collection = spline.SplitToBezierCurves();
            if (collection.Count > 0)
            {
                List<PointF> list = new List<PointF>(collection.Count * 4);
                int pointCount = 0;
                foreach (ISpline item in collection)
                {
                    item.GetNurbsData(out var _, out var points);
                    // A quadratic piece is raised to a cubic with controls P0, (P0+2P1)/3,
                    // (2P1+P2)/3 and P2. For P0=(0,0), P1=(3,3), P2=(6,0) the inner controls are
                    // (2,2) and (4,2).
                    if (points.Count == 3)
                    {
                        Point3D first = points[0].Position;
                        this.Project(ref first);
                        Point3D middle = points[1].Position;
                        this.Project(ref middle);
                        Point3D last = points[2].Position;
                        this.Project(ref last);
                        double x = 2.0 * middle.X;
                        double y = 2.0 * middle.Y;
                        double x2 = (x + first.X) / 3.0;
                        double y2 = (y + first.Y) / 3.0;
                        x = (x + last.X) / 3.0;
                        y = (y + last.Y) / 3.0;
                        list.Add(new PointF((float)first.X, (float)first.Y));
                        list.Add(new PointF((float)x2, (float)y2));
                        list.Add(new PointF((float)x, (float)y));
                        list.Add(new PointF((float)last.X, (float)last.Y));
                    }
                    else
                    {
                        if (points.Count != 4)
                        {
                            // Setting the count to -1 and breaking skips the += 4, so the check
                            // below fails and the method returns false.
                            pointCount = -1;
                            break;
                        }
                        _ = new PointF[points.Count];
                        for (int i = 0; i < points.Count; i++)
                        {
                            Point3D controlPoint = points[i].Position;
                            this.Project(ref controlPoint);
                            list.Add(new PointF((float)controlPoint.X, (float)controlPoint.Y));
                        }
                    }
                    // Each accepted piece adds exactly four points, so pointCount always equals
                    // list.Count on success.
                    pointCount += 4;
                }
                // This rejects the failure marker and a spline that produced no pieces.
                if (pointCount > 0 && pointCount % 4 == 0)
                {
                    int index = 0;
                    while (index < pointCount)
                    {
                        // C# evaluates arguments left to right, so the four index++ calls fetch
                        // four consecutive points in order, one cubic per call.
                        this.PrinterGraphics.DrawBezier(pen, list[index++], list[index++], list[index++], list[index++]);
                    }
                    return true;
                }
            }
            return false;
        }
        
		/// <summary>
        /// Prints curves based on lineweight and linestyle.
        /// </summary>
        /// <param name="lineWeight">The line weight of the <paramref name="curves"/> from <see cref="DefaultLineWeightUsed"/>.</param>
        /// <param name="lineStyle">The style of the lines from <see cref="SystemLineStyleId"/>.</param>
        /// <param name="curves">The collection of curves to print.</param>
		public void PrintCurve(LineWeightInfo info, System.Drawing.Color color, DefaultLineWeightUsed lineWeight, SystemLineStyleId lineStyle, ICollection<ITrimmedCurve> curves)
        {
            // Any weight other than Medium or Thick, including unexpected enum values, falls back
            // to the thin line weight.
            float penWidth;
            if (lineWeight == DefaultLineWeightUsed.Medium)
            {
                penWidth = GetPenWidth(info.MediumLineWeight);
            }
            else if (lineWeight == DefaultLineWeightUsed.Thick)
            {
                penWidth = GetPenWidth(info.ThickLineWeight);
            }
            else
            {
                penWidth = GetPenWidth(info.ThinLineWeight);
            }
            // One pen is shared by all curves and disposed once after the loop ends.
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, penWidth))
            {
                foreach (ITrimmedCurve curve in curves)
                {
                    HiddenLineContext.PrintCurve(false, null, this, lineStyle, lineWeight, info, curve, pen);
                }
            }
        }
        /// <summary>
        /// Returns the pen width for printing
        /// </summary>
        /// <param name="lineWeight">line weight in meters</param>
        /// <returns></returns>
        public float GetPenWidth(double lineWeight)
        {
            // Zero or negative weights give a tiny positive width instead of zero.
            if (lineWeight <= 0)
                return 0.0000001f;
            // Meters divided by 0.0254 give inches, and times 72 give points. For 0.00035 m that
            // is about 0.992, which is then multiplied by the print weight scale and divided by
            // the A33 element of transWorld.
            return (float)((lineWeight * 72.0 / 0.0254) * GraphicsSceneContext.PrintScale.WeightScale / this.transWorld.A33);
        }
        
        /// <summary>
        /// Draws a preview of an image being created.
        /// </summary>
        /// <param name="info">The image to preview.</param>
        public void DrawRefImagePreview(CreateImageCommandInfo info)
        {
            // pop records whether a transform was pushed, so PopTransform runs only to match a
            // PushTransform.
            bool pop = false;
            if (info.wrapData == null)
            {
                // An unwrapped image is positioned by its frame; a wrapped image with no
                // transform-occurrence parent pushes no transform at all.
                Matrix m = Matrix.CreateTransformToFrame(info.frame);
                this.PushTransform();
                this.AddTransform(m);
                pop = true;
            }
            else if (info.parent is ITransformOcc transformOcc)
            {
                Matrix m = transformOcc.TransformFromMaster;
                this.PushTransform();
                this.AddTransform(m);
                pop = true;
            }

            if (info.wrapData != null)
            {
                // The cast throws if the display for the wrapped body is not a BodyDisplay. The
                // mesh is validated with the textured vertex stride before the wrapped texture is
                // drawn over it.
                BodyDisplay display = (BodyDisplay)GraphicsSceneContext.GetBodyDisplay(info.wrapData.Body);
                display.ValidateBodyMesh(DxWrapper.CustomVertex.PositionNormalTextured.StrideSize);
            }
            // The first pass draws at one fifth of the alpha scale with depth testing off, so
            // hidden parts show faintly; 0.5 becomes 0.1. The value is then restored and the
            // second pass draws with depth at full strength.
            float oldTransparency = info.transparency;
            info.transparency = info.transparency * .2f;
            DrawTexture(info, true, false);
            info.transparency = oldTransparency;
            DrawTexture(info, true, true);

            if (pop)
            {
                this.PopTransform();
            }
        }
        /// <summary>
        /// Draws the reference image.
        /// </summary>
        /// <param name="refImage">The reference image to draw.</param>
        /// <param name="fromMaster">A matrix transforming to the <paramref name="refImage"/> from the <see cref="RefImage"/>.</param>
        /// <param name="style">The selection style for highlighting.</param>
        public void DrawRefImage(IRefImage refImage, Matrix fromMaster, SelectionStyle style)
        {
            // Each exit path pops this transform: the early return below and the final
            // PopTransform.
            this.PushTransform();
            Matrix matrix;
            // An unwrapped image needs its frame transform composed after fromMaster; a wrapped
            // image uses fromMaster alone.
            if (refImage.WrapData == null)
            {
                matrix = fromMaster * Matrix.CreateTransformToFrame(refImage.Frame);
            }
            else
            {
                matrix = fromMaster;
            }
            if (refImage is ITransformOcc)
            {
                // The occurrence transform is multiplied on the left, so it is applied after the
                // frame and master transforms.
                matrix = (refImage as ITransformOcc).TransformFromMaster * matrix;
            }
            this.AddTransform(matrix);
            // An unselected image draws its texture; a selected one draws selection graphics
            // unless both lock flags are set.
            if (style.Type == SelectionType.None)
            {
                if (GraphicsSceneContext.TryGetRefImageDisplay(refImage, out var display))
                {
                    float transparency;
                    // Images in the preview-override set use the shared override transparency
                    // instead of their own value. The result is then scaled by the scene's
                    // refImageTransparency.
                    if (GraphicsSceneContext.RefImagesToOverrideTransparencyForPreview.Contains(refImage))
                    {
                        transparency = GraphicsSceneContext.OverrideTransparencyForPreview;
                    }
                    else
                    {
                        transparency = refImage.Transparency;
                    }
                    transparency *= refImageTransparency;
                    Point3DTextured[] points = refImage.Points;
                    // A disposed texture is rebuilt from the image data and stored back on the
                    // display, so later frames reuse it.
                    if (display.texture.IsDisposed)
                    {
                        display.texture = GraphicsSceneContext.CreateTexture(refImage.Image, refImage.ColorKeys, refImage.IsVideo);
                    }
                    RefImageWrapData wrapData = refImage.WrapData;
                    // A wrap whose face has been deleted falls back to drawing the planar points
                    // with the initial width and height.
                    if (wrapData == null || wrapData.Face.IsDeleted)
                    {
                        DrawTexture(display.texture, refImage.InitialWidth, refImage.InitialHeight, points, transparency, drawBorder: false, useZBuffer: true);
                    }
                    else
                    {
                        DrawTexture(display.texture, wrapData, transparency, drawBorder: false, useZBuffer: true);
                    }
                }
            }
            else if (!refImage.Lock.HasFlag(RefImageLock.RotateScaleSkew | RefImageLock.Position))
            {
                if (refImage.WrapData == null)
                {
                    DrawPlanarSelected(refImage, style);
                    // The early return must pop here, because the shared PopTransform at the end
                    // is skipped.
                    PopTransform();
                    return;
                }
                DrawWrappedSelected(refImage, style);
            }
            this.PopTransform();
        }

        /// <summary>
        /// Returns ARGB integers: green for the eight box handles and rotate, red for the anchor,
        /// and blue for every other type, such as the Image* types.
        /// </summary>
        private static int GetRefImage2DTransformHelperColor(RefImage2DTransformType type)
        {
            switch (type)
            {
				case RefImage2DTransformType.UpperLeft:
                case RefImage2DTransformType.UpperCenter:
                case RefImage2DTransformType.UpperRight:
                case RefImage2DTransformType.CenterRight:
                case RefImage2DTransformType.LowerRight:
                case RefImage2DTransformType.LowerCenter:
                case RefImage2DTransformType.LowerLeft:
                case RefImage2DTransformType.CenterLeft:
                case RefImage2DTransformType.Rotate:
                    return System.Drawing.Color.Green.ToArgb();
                case RefImage2DTransformType.Anchor:
                    return System.Drawing.Color.Red.ToArgb();
                default:
                    return System.Drawing.Color.Blue.ToArgb();
            }
        }

        /// <summary>
        /// Finds one handle position, either on the planar image box or on the wrapped face, then
        /// draws a 6-by-6 colored quad textured with a circle at that point. The blend state,
        /// program and texture are restored at the end.
        /// </summary>
        private void DrawRefImage2DTransformHelper(IRefImage2DTransformHelper refImage2DTransformHelper, SelectionStyle style)
        {
            IRefImage parent = refImage2DTransformHelper.Parent;
            this.PushTransform();
            Matrix m;
            // The handle uses the same frame and occurrence composition as DrawRefImage, with
            // identity standing in for fromMaster.
            if (parent.WrapData == null)
            {
                m = Matrix.CreateTransformToFrame(parent.Frame);
            }
            else
            {
                m = Matrix.Identity;
            }
            if (parent is ITransformOcc)
            {
                m = (parent as ITransformOcc).TransformFromMaster * m;
            }
            this.AddTransform(m);
            int oldDeviceBlendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            // diameter is 20 pixels expressed in model units, and it is used only to lift the
            // rotate handle above the top edge.
            double diameter = this.PixelSize * 20.0;
            Point3D point;
            if (parent.WrapData == null)
            {
                // Every planar handle lies at the box's minimum Z, and each Image* type shares a
                // position with one of the box handles.
                switch (refImage2DTransformHelper.Type)
                {
				    case RefImage2DTransformType.Rotate:
                        point = new Point3D((parent.Box.Min.X + parent.Box.Max.X) / 2.0, parent.Box.Max.Y, parent.Box.Min.Z) + diameter * Direction.DirY;
                        break;
				    case RefImage2DTransformType.UpperCenter:
                    case RefImage2DTransformType.ImageShift:
                        point = new Point3D((parent.Box.Min.X + parent.Box.Max.X) / 2.0, parent.Box.Max.Y, parent.Box.Min.Z);
                        break;
				    case RefImage2DTransformType.UpperRight:
                    case RefImage2DTransformType.ImageAngle:
                        point = new Point3D(parent.Box.Max.X, parent.Box.Max.Y, parent.Box.Min.Z);
                        break;
				    case RefImage2DTransformType.CenterRight:
                    case RefImage2DTransformType.ImageCropLeft:
                        point = new Point3D(parent.Box.Max.X, (parent.Box.Min.Y + parent.Box.Max.Y) / 2.0, parent.Box.Min.Z);
                        break;
				    case RefImage2DTransformType.LowerRight:
                    case RefImage2DTransformType.ImageCropBottomLeft:
                        point = new Point3D(parent.Box.Max.X, parent.Box.Min.Y, parent.Box.Min.Z);
                        break;
				    case RefImage2DTransformType.LowerCenter:
                    case RefImage2DTransformType.ImageCropBottom:
                        point = new Point3D((parent.Box.Min.X + parent.Box.Max.X) / 2.0, parent.Box.Min.Y, parent.Box.Min.Z);
                        break;
				    case RefImage2DTransformType.LowerLeft:
                    case RefImage2DTransformType.ImageCropBottomRight:
                        point = new Point3D(parent.Box.Min.X, parent.Box.Min.Y, parent.Box.Min.Z);
                        break;
				    case RefImage2DTransformType.CenterLeft:
                    case RefImage2DTransformType.ImageCropRight:
                        point = new Point3D(parent.Box.Min.X, (parent.Box.Min.Y + parent.Box.Max.Y) / 2.0, parent.Box.Min.Z);
                        break;
				    case RefImage2DTransformType.UpperLeft:
                    case RefImage2DTransformType.ImageCropTopRight:
                        point = new Point3D(parent.Box.Min.X, parent.Box.Max.Y, parent.Box.Min.Z);
                        break;
				    case RefImage2DTransformType.Anchor:
                        point = parent.Anchor;
                        break;
                    default:
                        // Unlisted types fall back to the model origin.
                        point = Point3D.Origin;
                        break;
                }
            }
            else
            {
                RefImageWrapData data = parent.WrapData;
                IFace face = data.Face.ModelerFace;
                ISurface surface = face.Surface;
                _ = surface.ParameterizationU;
                _ = surface.ParameterizationV;
                BodyDisplay.CalculateUVToArcLengthScales(face, out var uToArcLength, out var vToArcLength);
                // These are half of the face's U and V parameter spans, converted to arc length
                // with the face's scale factors.
                Point3D uSpanPoint = new Point3D((data.FaceBoxUV.IntervalU.High - data.FaceBoxUV.IntervalU.Low) / 2.0 * uToArcLength, 0.0, 0.0);
                Point3D vSpanPoint = new Point3D(0.0, (data.FaceBoxUV.IntervalV.High - data.FaceBoxUV.IntervalV.Low) / 2.0 * vToArcLength, 0.0);
                // For positive spans and scales, signU is -1 and signV is +1, so uMin ends up the
                // larger U value and vmin the smaller V value.
                double signU = ((Vector.Dot(Direction.DirX, new Vector(uSpanPoint.X, uSpanPoint.Y, uSpanPoint.Z)) <= 0.0) ? 1 : (-1));
                double signV = ((Vector.Dot(Direction.DirY, new Vector(vSpanPoint.X, vSpanPoint.Y, vSpanPoint.Z)) <= 0.0) ? (-1) : 1);
                // The image half extent in UV is the face span divided by the image scale and then
                // halved, and it is centered on ImageOrigin.
                double halfU = data.FaceBoxUV.IntervalU.Span / data.ImageScale.U / 2.0 * signU;
                double halfV = data.FaceBoxUV.IntervalV.Span / data.ImageScale.V / 2.0 * signV;
                double uMin = data.ImageOrigin.U - halfU;
                double uMax = data.ImageOrigin.U + halfU;
                double vmin = data.ImageOrigin.V - halfV;
                double vmax = data.ImageOrigin.V + halfV;
                //Surface UVs for the corners of the imported image mapped onto the surface
                ParamUV modelParamUV;
                // Upper handles use vmin and lower ones use vmax, matching the V sign chosen
                // above; each Image* type shares a corner with a box handle, as in the planar
                // case.
                switch (refImage2DTransformHelper.Type)
                {
				    case RefImage2DTransformType.ImageShift:
                    case RefImage2DTransformType.UpperCenter:
                        modelParamUV = new ParamUV((uMin + uMax) / 2.0, vmin);
                        break;
				    case RefImage2DTransformType.ImageAngle:
                    case RefImage2DTransformType.UpperRight:
                        modelParamUV = new ParamUV(uMax, vmin);
                        break;
				    case RefImage2DTransformType.ImageCropLeft:
                    case RefImage2DTransformType.CenterRight:
                        modelParamUV = new ParamUV(uMax, (vmin + vmax) / 2.0);
                        break;
				    case RefImage2DTransformType.ImageCropBottomLeft:
                    case RefImage2DTransformType.LowerRight:
                        modelParamUV = new ParamUV(uMax, vmax);
                        break;
				    case RefImage2DTransformType.ImageCropBottom:
                    case RefImage2DTransformType.LowerCenter:
                        modelParamUV = new ParamUV((uMin + uMax) / 2.0, vmax);
                        break;
				    case RefImage2DTransformType.ImageCropBottomRight:
                    case RefImage2DTransformType.LowerLeft:
                        modelParamUV = new ParamUV(uMin, vmax);
                        break;
				    case RefImage2DTransformType.ImageCropRight:
                    case RefImage2DTransformType.CenterLeft:
                        modelParamUV = new ParamUV(uMin, (vmin + vmax) / 2.0);
                        break;
				    case RefImage2DTransformType.ImageCropTopRight:
                    case RefImage2DTransformType.UpperLeft:
                        modelParamUV = new ParamUV(uMin, vmin);
                        break;
                    default:
                        modelParamUV = new ParamUV(0.0, 0.0);
                        break;
                }
                double u = modelParamUV.U;
                double v = modelParamUV.V;
                //rotate around center
                if (data.ImageAngle != 0.0)
                {
                    // This rotates the handle about ImageOrigin by ImageAngle in radians. With an
                    // angle of pi/2, du=1 and dv=0 become (0, 1).
                    double cos = Math.Cos(data.ImageAngle);
                    double sin = Math.Sin(data.ImageAngle);
                    double du = u - data.ImageOrigin.U;
                    double dv = v - data.ImageOrigin.V;
                    double rotatedU = cos * du - sin * dv;
                    double rotatedV = sin * du + cos * dv;
                    u = rotatedU + data.ImageOrigin.U;
                    v = rotatedV + data.ImageOrigin.V;
                }
                //math surface space to object space
                u /= uToArcLength;
                v /= vToArcLength;
                ParamUV uv = new ParamUV(u, v);
                // The parameter pair is adjusted against the face box and surface before
                // evaluation, and the face then yields the 3D handle point.
                RefImageWrapData.AdjustParamUV(ref uv, data.FaceBoxUV, surface);
                point = face.Evaluate(uv).Point;
            }
            int color = GetRefImage2DTransformHelperColor(refImage2DTransformHelper.Type);
            // All six vertices share the one point and differ only in the index values
            // 0,1,2,2,3,0, which are two triangles over four corner indices for the quad shader.
            PositionColoredIndexed[] vertices = new PositionColoredIndexed[6]
            {
                new PositionColoredIndexed(point.X, point.Y, point.Z, color, 0f),
                new PositionColoredIndexed(point.X, point.Y, point.Z, color, 1f),
                new PositionColoredIndexed(point.X, point.Y, point.Z, color, 2f),
                new PositionColoredIndexed(point.X, point.Y, point.Z, color, 2f),
                new PositionColoredIndexed(point.X, point.Y, point.Z, color, 3f),
                new PositionColoredIndexed(point.X, point.Y, point.Z, color, 0f)
            };
            EffectHandle oldDeviceProgram = Gx.Device.SetProgram(Device.ShaderQuadColored);

            // The quad size is set but not saved or restored.
            Gx.Device.SetQuadSize(new Vector2(6f, 6f));
            Texture oldTexture = Gx.Device.SetTexture(0, GraphicsSceneContext.Circle32);
            GraphicsBufferPositionColoredIndexed vb = Gx.Device.DynamicPositionColoredIndexed;
            // The dynamic buffer is locked for exactly the vertex count, filled, and unlocked
            // before the draw binds it.
            Gx.Device.Dynamic.Lock(vertices.Length, vb);
            vb.Write(vertices);
            Gx.Device.Dynamic.Unlock();
            Gx.Device.BeginProgram();
            Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, PositionColoredIndexed.StrideSize);
            Gx.Device.DrawPrimitives(DxWrapper.PrimitiveType.TriangleList, 0, vertices.Length);
            Gx.Device.EndProgram();
            // Device settings are restored in reverse order of setting.
            Gx.Device.SetTexture(0, oldTexture);
            Gx.Device.SetProgram(oldDeviceProgram);
            Gx.Device.SetBlendState(oldDeviceBlendState);
            this.PopTransform();
        }
  
		/// <summary>
        /// Draws the texture of an imported image.
        /// </summary>
        /// <param name="info">Import image info to draw.</param>
        /// <param name="drawBorder">Flag for drawing the border.</param>
        /// <param name="useZBuffer">Flag drawing with depth.</param>
        public void DrawTexture(CreateImageCommandInfo info, bool drawBorder, bool useZBuffer)
        {
            // The texture is created lazily and cached on info, so repeated preview passes reuse
            // it until it is disposed.
            if (info.texture == null || info.texture.IsDisposed)
            {
                info.texture = GraphicsSceneContext.CreateTexture(info.image, info.colorKeys, info.isVideo);
            }
            // Wrapped images draw over the wrap data; planar ones use the image's width, height
            // and corner points.
            if (info.wrapData != null)
            {
                DrawTexture(info.texture, info.wrapData, info.transparency, drawBorder, useZBuffer);
            }
            else
            {
                DrawTexture(info.texture, info.width, info.height, info.points, info.transparency, drawBorder, useZBuffer);
            }
        }

        private void DrawTexture(Texture texture, double width, double height, Point3DTextured[] points, float transparency, bool drawBorder, bool useZBuffer)
        {
            // Each setter returns the prior state, which is kept and restored at the end. The
            // depth state keeps the current depth-write setting and only toggles testing.
            int oldDeviceBlendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int oldDeviceDepthState = Gx.Device.SetDepthState(Gx.DepthState(useZBuffer, Gx.Device.IsDepthWriteEnabled));
            int oldDeviceRenderState = Gx.Device.SetRenderState(Device.RenderStateBiasN64Slope0Cullnone);
            EffectHandle oldDeviceProgram = Gx.Device.SetProgram(isClipping ? Device.ShaderRefImageClip : Device.ShaderRefImage);
            PositionTextured[] vertices = new PositionTextured[points.Length];
            Texture oldTexture;
            int oldSamplerState;
            // A real texture uses the points' UVs unchanged; an empty texture is replaced by the
            // checkerboard with a different sampler state.
            if (!texture.IsEmpty)
            {
                for (int k = 0; k < points.Length; k++)
                {
                    vertices[k] = new PositionTextured((float)points[k].X, (float)points[k].Y, (float)points[k].Z, (float)points[k].U, (float)points[k].V);
                }
                // oldTexture and oldSamplerState first hold the values to apply, then receive the
                // previous values returned by the setters.
                oldTexture = texture;
                oldSamplerState = Device.SamplerStateUcVcFlA8;
            }
            else
            {
                // The UVs are scaled so the checkerboard repeats; a width of 0.3 gives scaleU =
                // 100, so a U of 1 becomes 100.
                float scaleU = (float)(width / 0.003);
                float scaleV = (float)(height / 0.003);
                for (int j = 0; j < points.Length; j++)
                {
                    vertices[j] = new PositionTextured((float)points[j].X, (float)points[j].Y, (float)points[j].Z, (float)points[j].U * scaleU, (float)points[j].V * scaleV);
                }
                oldTexture = GraphicsDevice.checkerBoardTexture;
                oldSamplerState = Device.SamplerStateUwVwFlA1;
            }
            oldTexture = Gx.Device.SetTexture(0, oldTexture);
            oldSamplerState = Gx.Device.SetSamplerState(0, oldSamplerState);
            // The transparency value becomes the device alpha scale for this draw only.
            float oldAlphaScale = Gx.Device.SetAlphaScale(transparency);
            GraphicsBufferPositionTextured vb = Gx.Device.DynamicPositionTextured;
            // The vertex count locked, written and drawn is points.Length, drawn as a triangle
            // list.
            Gx.Device.Dynamic.Lock(points.Length, vb);
            vb.Write(vertices);
            Gx.Device.Dynamic.Unlock();
            Gx.Device.BeginProgram();
            Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, PositionTextured.StrideSize);
            Gx.Device.DrawPrimitives(DxWrapper.PrimitiveType.TriangleList, 0, points.Length);
            Gx.Device.EndProgram();
            // The states are restored in reverse order of setting, returning the device to what
            // the caller had.
            Gx.Device.SetAlphaScale(oldAlphaScale);
            Gx.Device.SetSamplerState(0, oldSamplerState);
            Gx.Device.SetTexture(0, oldTexture);
            Gx.Device.SetProgram(oldDeviceProgram);
            Gx.Device.SetRenderState(oldDeviceRenderState);
            Gx.Device.SetDepthState(oldDeviceDepthState);
            Gx.Device.SetBlendState(oldDeviceBlendState);
        }

    }
}
