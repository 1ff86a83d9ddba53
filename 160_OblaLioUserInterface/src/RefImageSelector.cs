/*
 * Selects reference images caught by a rectangle or polygon pick box. Candidates come from the
 * part's children and, when the context is a drawing sheet, from the sheet's children. Select2D
 * and Select3D differ only in the flag they pass to the rectangle test: in 2D an image counts only
 * when its plane coincides with the pick plane. An unwrapped image is tested with its own frame
 * and point list. An image wrapped on a live planar face is tested with corner points that
 * GetPoints evaluates on that face. Images wrapped on a live non-planar face match neither branch
 * and are never selected.
 */
using System;
using System.Collections.Generic;
using DxWrapper;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using Box = OblaLio.Geometry.Box;
using Matrix = OblaLio.Geometry.Matrix;
using Plane = OblaLio.Geometry.Plane;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    internal class RefImageSelector : AbstractPickBoxSelector
    {
        public override ICollection<IEvaluation> Select2D(PickBoxInfo pickBoxInfo)
        {
            LazyList<IEvaluation> result = new LazyList<IEvaluation>();
            if (IsAllowed(pickBoxInfo.Filter, PickBoxFilter.RefImage))
            {
                if (pickBoxInfo.Part != null)
                {
                    IEnumerable<IRefImage> images = pickBoxInfo.Part.WalkChildren<IRefImage>(pickBoxInfo.Part);
                    // Polygon picks go to the polygon test, which has no plane check, so the 2D
                    // and 3D paths treat them alike.
                    if (pickBoxInfo.Type == PickBoxInfo.PickBoxType.Polygon)
                        result.AddRange(SelectRefImagesPolygon(pickBoxInfo, images));
                    else
                        result.AddRange(SelectRefImages(pickBoxInfo, images, false));
                }

                // For a drawing sheet context the sheet's direct children are tested as well.
                if (pickBoxInfo.Context is IDrawingSheetContext ids &&
                    ids.Object is IDrawingSheet sheet)
                {
                    IEnumerable<IRefImage> images = sheet.GetChildren<IRefImage>();
                    if (pickBoxInfo.Type == PickBoxInfo.PickBoxType.Polygon)
                        result.AddRange(SelectRefImagesPolygon(pickBoxInfo, images));
                    else
                        result.AddRange(SelectRefImages(pickBoxInfo, images, false));
                }
            }
            return result.List;
        }

        /// <summary>
        /// Same as Select2D, except that the rectangle test gets is3D true and so skips the
        /// coincidence check against the pick plane.
        /// </summary>
        public override ICollection<IEvaluation> Select3D(PickBoxInfo pickBoxInfo)
        {
            LazyList<IEvaluation> result = new LazyList<IEvaluation>();
            if (IsAllowed(pickBoxInfo.Filter, PickBoxFilter.RefImage))
            {
                if (pickBoxInfo.Part != null)
                {
                    IEnumerable<IRefImage> images = pickBoxInfo.Part.WalkChildren<IRefImage>(pickBoxInfo.Part);
                    if (pickBoxInfo.Type == PickBoxInfo.PickBoxType.Polygon)
                        result.AddRange(SelectRefImagesPolygon(pickBoxInfo, images));
                    else
                        result.AddRange(SelectRefImages(pickBoxInfo, images, true));
                }

                if (pickBoxInfo.Context is IDrawingSheetContext ids &&
                    ids.Object is IDrawingSheet sheet)
                {
                    IEnumerable<IRefImage> images = sheet.GetChildren<IRefImage>();
                    if (pickBoxInfo.Type == PickBoxInfo.PickBoxType.Polygon)
                        result.AddRange(SelectRefImagesPolygon(pickBoxInfo, images));
                    else
                        result.AddRange(SelectRefImages(pickBoxInfo, images, true));
                }
            }
            return result.List;
        }

        /// <summary>
        /// Rectangle test. With PartialSelect off, an image is taken only when every transformed
        /// point lies inside the pick box. With it on, points are read three at a time as
        /// triangles, and the image is taken at the first triangle that intersects the box. PickBox
        /// must be a RectanglePickBox: the as-cast yields null otherwise, and the later Context
        /// access then throws.
        /// </summary>
        internal ICollection<IEvaluation> SelectRefImages(PickBoxInfo pickBoxInfo, IEnumerable<IRefImage> images, bool is3D)
        {
            RectanglePickBox rectanglePickBox = pickBoxInfo.PickBox as RectanglePickBox;
            LazyList<IEvaluation> result = new LazyList<IEvaluation>();
            bool partial = pickBoxInfo.PartialSelect;

            foreach (IRefImage image in images)
            {
                if (!AppearanceHelper.IsVisible(image, PickBoxHelper.GetVisualOverride(pickBoxInfo.Window)))
                    continue;

                var wd = image.WrapData;
                // With no wrap data, or with wrap data whose face is deleted, the image's own
                // frame and points are used.
                if (wd == null || wd.Face.IsDeleted)
                {
                    // Occurrence images carry a transform from their master; all other images use
                    // identity.
                    var mxm = image is IRefImageOcc ? TransformOcc.GetTransformFromMaster(image) : Matrix.Identity;
                    Matrix mx = mxm;

                    Frame frame = image.Frame;
                    bool coinc = true;
                    // In 2D, the image plane (frame origin, frame Z as normal, moved by the
                    // occurrence transform) must coincide with the pick plane, or the image is
                    // skipped.
                    if (!is3D)
                    {
                        IPlane plane = new Plane(frame.Origin, frame.DirZ);
                        if (!mx.IsIdentity)
                            plane = plane.CreateTransformedCopy(mx);
                        coinc = Plane.Coincident(pickBoxInfo.Plane, plane);
                    }
                    if (coinc)
                    {
                        Transform4 matrix;
                        // With a sketching plane, points are mapped by the inverse of the
                        // transform to the pick plane's frame; otherwise they go through the
                        // view's screen projection. The pick box is built with the same matrix, so
                        // both sit in one space.
                        if (rectanglePickBox.Context.SketchingPlane != null)
                            matrix = (Transform4)Matrix.CreateTransformToFrame(pickBoxInfo.Plane.Frame).Inverse;
                        else
                            matrix = rectanglePickBox.View.TransformViewProjScreen;

                        // The occurrence transform is combined with the transform to the image
                        // frame, and the screen matrix is applied after that.
                        mx = mx.IsIdentity ? Matrix.CreateTransformToFrame(frame) : mx * Matrix.CreateTransformToFrame(frame);
                        if (!image.Box.IsEmpty)
                        {
                            Box pickBox = rectanglePickBox.GetPickBox(matrix);
                            Transform4 transform = mx * matrix;
                            var points = image.Points;
                            // For full containment, contains starts true and any point outside the
                            // box clears it. In partial mode it starts false and is reset after a
                            // hit, so the image is not added twice. Partial mode advances i by
                            // three per triangle, so the point count must be a multiple of three.
                            bool contains = !partial;
                            for (int i = 0; i < points.Length;)
                            {
                                Point3D p1 = transform * points[i++].Point;
                                if (partial)
                                {
                                    Point3D p2 = transform * points[i++].Point;
                                    Point3D p3 = transform * points[i++].Point;
                                    if (pickBox.IntersectsTriangle2D(p1, p2, p3))
                                    {
                                        result.Add(image);
                                        contains = false;
                                        break;
                                    }
                                    continue;
                                }
                                if (!pickBox.Contains2D(p1))
                                {
                                    contains = false;
                                    break;
                                }
                            }

                            if (contains)
                                result.Add(image);
                        }
                    }
                }
                else if (wd.ModelerFace.SurfaceType == SurfaceType.Plane)
                {
                    var mx = Matrix.Identity;
                    if (image is IRefImageOcc)
                        mx = TransformOcc.GetTransformFromMaster(image);

                    bool coinc = true;
                    if (!is3D)
                    {
                        // In 2D, the face's own plane, after the occurrence transform, must
                        // coincide with the pick plane.
                        IPlane plane = wd.ModelerFace.GetGeometry<IPlane>();
                        if (!mx.IsIdentity)
                            plane = plane.CreateTransformedCopy(mx);
                        coinc = Plane.Coincident(pickBoxInfo.Plane, plane);
                    }
                    if (coinc)
                    {
                        Transform4 matrix;
                        if (rectanglePickBox.Context.SketchingPlane != null)
                            matrix = (Transform4)Matrix.CreateTransformToFrame(pickBoxInfo.Plane.Frame).Inverse;
                        else
                            matrix = rectanglePickBox.View.TransformViewProjScreen;

                        if (!image.Box.IsEmpty)
                        {
                            Box pickBox = rectanglePickBox.GetPickBox(matrix);
                            Transform4 transform = mx * matrix;
                            Point3D[] points = GetPoints(wd);
                            // GetPoints returns six points (two triangles), or an empty array when
                            // a corner cannot be placed on the face; the empty case skips the
                            // image.
                            if (points.Length == 6)
                            {
                                bool contains = !partial;
                                for (int i = 0; i < 6;)
                                {
                                    Point3D p1 = transform * points[i++];
                                    if (partial)
                                    {
                                        Point3D p2 = transform * points[i++];
                                        Point3D p3 = transform * points[i++];
                                        if (pickBox.IntersectsTriangle2D(p1, p2, p3))
                                        {
                                            result.Add(image);
                                            contains = false;
                                            break;
                                        }
                                        continue;
                                    }
                                    if (!pickBox.Contains2D(p1))
                                    {
                                        contains = false;
                                        break;
                                    }
                                }

                                if (contains)
                                    result.Add(image);
                            }
                        }
                    }
                }
            }
            return SelectionHelper.CompressSelection(result.List);
        }

        /// <summary>
        /// Polygon test: an image is taken only when all its points lie inside one and the same
        /// polygon. The first point picks the first polygon in PolygonPoints that holds it, each
        /// later point must fall in that polygon, and the loop stops at the first point that does
        /// not. Example: with polygons A then B, a first point only in B picks B; a next point in A
        /// but not B ends the test with the image unselected. An image with no points is never
        /// taken.
        /// </summary>
        internal ICollection<IEvaluation> SelectRefImagesPolygon(PickBoxInfo pickBoxInfo, IEnumerable<IRefImage> images)
        {
            LazyList<IEvaluation> result = new LazyList<IEvaluation>();

            Matrix polygonTransform = pickBoxInfo.TransformToPolygonPlane;
            foreach (IRefImage image in images)
            {
                if (!AppearanceHelper.IsVisible(image, PickBoxHelper.GetVisualOverride(pickBoxInfo.Window)))
                    continue;

                var mx = image is IRefImageOcc ? TransformOcc.GetTransformFromMaster(image) : Matrix.Identity;

                var wd = image.WrapData;
                if (wd == null || wd.Face.IsDeleted)
                {
                    // Unwrapped points go through the frame transform, then the occurrence
                    // transform, then into the polygon plane.
                    mx = polygonTransform * mx * Matrix.CreateTransformToFrame(image.Frame);

                    IList<Point3D> p2 = null;
                    var points = image.Points;
                    bool contains = points.Length > 0;
                    for (int i = 0; i < points.Length && contains; ++i)
                    {
                        Point3D p1 = mx * points[i].Point;
                        contains = false;
                        if (p2 == null)
                        {
                            foreach (IList<Point3D> poly in pickBoxInfo.PolygonPoints)
                            {
                                if (PointHelper.PointInPoly2D(p1, poly))
                                {
                                    p2 = poly;
                                    contains = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            if (PointHelper.PointInPoly2D(p1, p2))
                            {
                                contains = true;
                                continue;
                            }
                        }
                    }

                    if (contains)
                        result.Add(image);
                }
                else if (wd.ModelerFace.SurfaceType == SurfaceType.Plane)
                {
                    // Wrapped points already lie on the face, so no frame transform is added.
                    mx = polygonTransform * mx;

                    Point3D[] points = GetPoints(wd);
                    bool contains = points.Length > 0;
                    IList<Point3D> p2 = null;
                    for (int i = 0; i < points.Length && contains; ++i)
                    {
                        Point3D p1 = mx * points[i];
                        contains = false;
                        if (p2 == null)
                        {
                            foreach (IList<Point3D> poly in pickBoxInfo.PolygonPoints)
                            {
                                if (PointHelper.PointInPoly2D(p1, poly))
                                {
                                    p2 = poly;
                                    contains = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            if (PointHelper.PointInPoly2D(p1, p2))
                            {
                                contains = true;
                                continue;
                            }
                        }
                    }

                    if (contains)
                        result.Add(image);
                }
            }
            return SelectionHelper.CompressSelection(result.List);
        }

        /// <summary>
        /// Places the wrapped image's rectangle on its face as six points forming the triangles
        /// (c0, c1, c2) and (c2, c3, c0). The corners c0 to c3 are (minX, minY), (maxX, minY),
        /// (maxX, maxY) and (minX, maxY) around ImageOrigin. Each corner is rotated, scaled into
        /// face parameters, adjusted and evaluated on the face.
        /// </summary>
        private Point3D[] GetPoints(RefImageWrapData wd)
        {
            IFace face = wd.ModelerFace;
            ISurface surface = face.Surface;
            _ = surface.ParameterizationU;
            _ = surface.ParameterizationV;
            double factorU = wd.Factor.U;
            double factorV = wd.Factor.V;
            var du = new Point3D((wd.FaceBoxUV.IntervalU.High - wd.FaceBoxUV.IntervalU.Low) / 2.0 * factorU, 0.0, 0.0);
            var dv = new Point3D(0.0, (wd.FaceBoxUV.IntervalV.High - wd.FaceBoxUV.IntervalV.Low) / 2.0 * factorV, 0.0);
            // signU is -1 when the scaled U half-span is positive, else 1; signV is 1 when the
            // scaled V half-span is positive, else -1. With positive factors, an IntervalU from 0
            // to 4, ImageScale.U 2 and ImageOrigin.U 5 give dx = 4 / 2 / 2 * -1 = -1, so minX = 6
            // and maxX = 4.
            double signU = Vector.Dot(Direction.DirX, new Vector(du.X, du.Y, du.Z)) > 0.0 ? -1.0 : 1.0;
            double signV = Vector.Dot(Direction.DirY, new Vector(dv.X, dv.Y, dv.Z)) > 0.0 ? 1.0 : -1.0;
            double dx = wd.FaceBoxUV.IntervalU.Span / wd.ImageScale.U / 2.0 * signU;
            double dy = wd.FaceBoxUV.IntervalV.Span / wd.ImageScale.V / 2.0 * signV;
            double minX = wd.ImageOrigin.U - dx;
            double maxX = wd.ImageOrigin.U + dx;
            double minY = wd.ImageOrigin.V - dy;
            double maxY = wd.ImageOrigin.V + dy;
            bool rot = false;
            double cos = 0.0;
            double sin = 0.0;
            // Rotation runs only for a non-zero ImageAngle, which Math.Cos and Math.Sin take in
            // radians.
            if (wd.ImageAngle != 0.0)
            {
                cos = Math.Cos(wd.ImageAngle);
                sin = Math.Sin(wd.ImageAngle);
                rot = true;
            }
            Point3D[] result = new Point3D[6];
            int i = 0;
            double[] pts = new double[] { minX, minY, maxX, minY, maxX, maxY, minX, maxY };
            // The body reads a second value with p++, so each pass takes one (x, y) corner pair,
            // for four passes in all.
            for (int p = 0; p < pts.Length; p++)
            {
                double x = pts[p++];
                double y = pts[p];
                if (rot)
                {
                    // Rotates the corner about ImageOrigin; at an angle of pi/2, an offset of (1,
                    // 0) becomes (0, 1).
                    double dx1 = x - wd.ImageOrigin.U;
                    double dy1 = y - wd.ImageOrigin.V;
                    double x1 = cos * dx1 - sin * dy1;
                    double y1 = sin * dx1 + cos * dy1;
                    x = x1 + wd.ImageOrigin.U;
                    y = y1 + wd.ImageOrigin.V;
                }
                // Dividing by the factors turns image coordinates into face parameters, which
                // AdjustParamUV then fits to the face's UV box and surface.
                x /= factorU;
                y /= factorV;
                ParamUV puv = new ParamUV(x, y);
                RefImageWrapData.AdjustParamUV(ref puv, wd.FaceBoxUV, surface);
                Point3D p0 = face.Evaluate(puv).Point;
                Point3D p2 = face.ProjectPoint(p0).Point;
                // When a corner's evaluated point differs from its projection back onto the face,
                // the loop ends. Fewer than six points are then filled, and an empty array is
                // returned.
                if (p0 != p2)
                    break;
                result[i++] = p0;
                // The third corner is stored twice so that it also starts the second triangle.
                if (i == 3)
                {
                    result[i] = result[i - 1];
                    ++i;
                }
            }
            // Closing the second triangle with the first corner brings a complete run to exactly
            // six points.
            result[i++] = result[0];
            if (i != 6)
                return Collections.EmptyArray<Point3D>.Default;
            return result;
        }
    }
}
