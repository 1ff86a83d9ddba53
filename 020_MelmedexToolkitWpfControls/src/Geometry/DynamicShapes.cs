/*
 * Builds WPF geometries and point lists whose coordinates are computed from a requested Size, so
 * one outline can be produced at any size. Most shapes are public static Func<Size, Geometry>
 * fields whose lambdas lay out one PathFigure of line and arc segments in a box from (0,0) to
 * (Width, Height), though several reach past that box. Derived shapes call a base delegate and
 * then rotate, flip or subtract from its result, and the hexagon and arrow shapes start from
 * vertices made by StandardPolygonPoints. Several delegates name fields declared further down,
 * which works because a lambda reads a field only when it runs, so the declaration order matters
 * only if a delegate is invoked during static initialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls.Geometry
{
    using Geometry = System.Windows.Media.Geometry;

    /// <summary>
    /// Provides geometry and point shapes that can be programmatically scaled.
    /// </summary>
    public static class DynamicShapes
    {
        /// <summary>
        /// Angle of π/7 radians whose sine, about 0.4339, sets how far each slanted side of the
        /// folder-tab and flyout shapes moves sideways per unit of height; for a height of 20 the
        /// slant is about 8.68 units. It is the only static value the delegates share, and they
        /// read it only when invoked.
        /// </summary>
        private static readonly double FolderTabAngle = Math.PI / 7;

        #region Polygons

        /// <summary>
        /// Gets the points of a unit half hexagon, from its top
        /// vertex over the right apex to its bottom vertex.
        /// </summary>
        public static IEnumerable<Point> HalfHexagonPoints()
        {
            // sin(60°) ≈ 0.866 and cos(60°) = 0.5 are the coordinates of a regular hexagon with
            // circumradius 1 and a vertex at (1, 0); y grows downward in WPF, so -sin is the top.
            var sin = Math.Sin(Math.PI / 3);
            var cos = Math.Cos(Math.PI / 3);

            // The five points run clockwise on screen from (0, -0.866) through the right apex (1,
            // 0) to (0, 0.866); no point closes the straight left edge along x = 0, so a closed
            // figure built from them gets that edge from its closing line.
            return new[]
            {
                new Point(0, -sin),
                new Point(cos, -sin),
                new Point(1, 0),
                new Point(cos, sin),
                new Point(0, sin)
            };
        }

        /// <summary>
        /// Gets a closed regular polygon geometry.
        /// </summary>
        public static PathGeometry StandardPolygon(double radius, int sides, Point center)
        {
            // Angle 0 puts the first vertex directly right of center.
            return StandardPolygon(radius, sides, center, 0);
        }

        /// <summary>
        /// Gets a closed regular polygon geometry starting at the given angle.
        /// </summary>
        public static PathGeometry StandardPolygon(double radius, int sides, Point center, double startAngle)
        {
            // Always passes true for closed; the five-argument overload is the way to get an open
            // outline.
            return StandardPolygon(radius, sides, center, startAngle, true);
        }

        /// <summary>
        /// Gets a regular polygon geometry starting at the given angle.
        /// </summary>
        public static PathGeometry StandardPolygon(double radius, int sides, Point center, double startAngle, bool closed)
        {
            // The vertices come from StandardPolygonPoints, and the ToPathGeometry extension turns
            // them into the geometry, receiving the closed flag unchanged.
            return StandardPolygonPoints(radius, sides, center, startAngle).ToPathGeometry(closed);
        }

        /// <summary>
        /// Gets the vertices of a regular polygon starting at the given angle.
        /// </summary>
        public static PointCollection StandardPolygonPoints(double radius, int sides, Point center, double startAngle)
        {
            // Angle between neighbouring vertices, 2π/6 = 60° for a hexagon. sides is promoted to
            // double here, so zero gives an infinite step, but the loop then never runs and an
            // empty collection comes back; a negative count also yields no points.
            var step = 2 * Math.PI / sides;
            // A new collection each call, so the arrow helpers below can overwrite entries of
            // their own result without touching any other caller's points.
            var points = new PointCollection();

            // Exactly sides vertices are produced and the first is not repeated at the end, so
            // closing the outline is left to whatever figure is built from them.
            for (var i = 0; i < sides; i++)
            {
                // Angles grow with i and WPF's y axis points down, so the vertices go clockwise on
                // screen. With sides 6 and startAngle 0 the order is right, lower right, lower
                // left, left, upper left, upper right; the arrow shapes edit vertices by these
                // indexes.
                var angle = i * step + startAngle;
                // Polar to Cartesian: for radius 50, center (50, 50) and angle 60°, x = 0.5·50 +
                // 50 = 75 and y = 0.866·50 + 50 ≈ 93.3.
                var x = Math.Cos(angle) * radius + center.X;
                var y = Math.Sin(angle) * radius + center.Y;
                points.Add(new Point(x, y));
            }

            return points;
        }

        #endregion

        #region Trapezoids, Ellipses, and Rectangles

        /// <summary>
        /// Gets a standard ellipse geometry scaled to
        /// the provided size.
        /// </summary>
        public static readonly Func<Size, Geometry> Ellipse =
            (size) => new EllipseGeometry(new Rect(size));

        /// <summary>
        /// Gets a geometry of the top half of an ellipse
        /// inscribed in the provided size.
        /// </summary>
        public static readonly Func<Size, Geometry> UpperEllipse = (size) =>
        {
            // Each call builds a new PathGeometry with an empty figure collection that receives
            // the single half-ellipse figure.
            var path = new PathGeometry
            {
                Figures = new PathFigureCollection ()
            };

            // One arc from the left end of the horizontal diameter, (0, H/2), to its right end,
            // (W, H/2), with radii of half the width and half the height. Sweeping clockwise on
            // screen from left to right passes over the top, which is what makes this the upper
            // half; the 180° x-axis rotation leaves an axis-aligned ellipse unchanged.
            var segments = new PathSegmentCollection ()
            {
                new ArcSegment(
                    new Point(size.Width, size.Height / 2d),
                    new Size(size.Width / 2d, size.Height / 2d), 180d, true, SweepDirection.Clockwise, true)
            };

            // The figure is closed, so the straight edge back along the diameter from (W, H/2) to
            // (0, H/2) is added and the shape fills as a half ellipse. LowerEllipse, RightEllipse
            // and LeftEllipse hand this result to Rotate with 180°, 90° and 270° about
            // size.GetCenter().
            path.Figures.Add(new PathFigure(new Point(0, size.Height / 2d),
                segments,
                true));

            return path;
        };

        /// <summary>
        /// Gets a geometry of the bottom half of an ellipse
        /// inscribed in the provided size.
        /// </summary>
        public static readonly Func<Size, Geometry> LowerEllipse =
            (size) => UpperEllipse(size).Rotate(new RotateTransform(180d, size.GetCenter().X, size.GetCenter().Y));

        /// <summary>
        /// Gets a geometry of the right half of an ellipse
        /// inscribed in the provided size.
        /// </summary>
        public static readonly Func<Size, Geometry> RightEllipse =
            (size) => UpperEllipse(size).Rotate(new RotateTransform(90d, size.GetCenter().X, size.GetCenter().Y));

        /// <summary>
        /// Gets a geometry of the left half of an ellipse
        /// inscribed in the provided size.
        /// </summary>
        public static readonly Func<Size, Geometry> LeftEllipse =
            (size) => UpperEllipse(size).Rotate(new RotateTransform(270d, size.GetCenter().X, size.GetCenter().Y));

        /// <summary>
        /// Gets a geometry of an ellipse quadrant going from
        /// 6 o'clock to 3 o'clock.        
        /// </summary>
        public static readonly Func<Size, Geometry> Ellipse6To3 = (size) =>
        {
            // Same construction as UpperEllipse, but the arc starts at the bottom point (W/2, H)
            // instead of the left one.
            var path = new PathGeometry
            {
                Figures = new PathFigureCollection ()
            };

            // The arc ends at the right point (W, H/2). Being the large arc swept clockwise on
            // screen, it travels from the bottom through the left and over the top before coming
            // down to the right, three quarters of the ellipse; the line then goes to the center
            // (W/2, H/2).
            var segments = new PathSegmentCollection ()
            {
                new ArcSegment(
                    new Point(size.Width, size.Height / 2d),
                    new Size(size.Width / 2d, size.Height / 2d), 270d, true, SweepDirection.Clockwise, true),
                new LineSegment(
                    new Point(size.Width / 2d,
                        size.Height / 2d), true)
            };

            // Closing the figure adds the radius from the center back down to the start point, so
            // the outline is bounded by the radii to the bottom and right points. Ellipse9To6,
            // Ellipse12To9 and Ellipse3To12 rotate this result by 90°, 180° and 270° about
            // size.GetCenter().
            path.Figures.Add(new PathFigure(new Point(size.Width / 2d, size.Height),
                segments,
                true));

            return path;
        };

        /// <summary>
        /// Gets a geometry of an ellipse quadrant going from
        /// 9 o'clock to 6 o'clock.        
        /// </summary>
        public static readonly Func<Size, Geometry> Ellipse9To6 =
            (size) => Ellipse6To3(size).Rotate(new RotateTransform(90d, size.GetCenter().X, size.GetCenter().Y));

        /// <summary>
        /// Gets a geometry of an ellipse quadrant going from
        /// 12 o'clock to 9 o'clock.        
        /// </summary>
        public static readonly Func<Size, Geometry> Ellipse12To9 =
            (size) => Ellipse6To3(size).Rotate(new RotateTransform(180d, size.GetCenter().X, size.GetCenter().Y));

        /// <summary>
        /// Gets a geometry of an ellipse quadrant going from
        /// 3 o'clock to 12 o'clock.        
        /// </summary>
        public static readonly Func<Size, Geometry> Ellipse3To12 =
            (size) => Ellipse6To3(size).Rotate(new RotateTransform(270d, size.GetCenter().X, size.GetCenter().Y));

        #endregion

        #region Tabs
        /// <summary>
        /// Gets a geometry of an outer raised up pull handle.
        /// </summary>
        public static readonly Func<Size, Geometry> OuterUpPullHandle = (size) =>
        {
            // h is both the height and the corner radius, so the flat top edge only runs forward
            // when the width is at least 2h; for 100 by 20 it spans x 20 to 80.
            var h = size.Height;
            var w = size.Width;
            // The start is where the top-left quarter circle meets the top edge; size.Height here
            // is the same value as h.
            var figure = new PathFigure { StartPoint = new Point(size.Height, 0) };
            figure.Segments.Add(new LineSegment(new Point(w - h, 0), true));
            // Quarter circle of radius h centered at (w - h, h), running from the top edge down to
            // the bottom-right corner; the clockwise sweep makes it bulge outward.
            figure.Segments.Add(
                new ArcSegment(new Point(w, h), new Size(h, h), 0, false, SweepDirection.Clockwise, true));
            // Flat bottom edge along y = h back to the left corner.
            figure.Segments.Add(new LineSegment(new Point(0, h), true));
            // The second quarter circle, centered at (h, h), rises from (0, h) back to the start
            // point. IsClosed is left false, but this segment already ends where the figure began,
            // so the outline is complete.
            figure.Segments.Add(
                new ArcSegment(new Point(h, 0), new Size(h, h), 0, false, SweepDirection.Clockwise, true));

            // The collection initializer adds the figure to the Figures collection the new
            // PathGeometry already owns.
            var outer = new PathGeometry { Figures = { figure } };

            return outer;
        };

        /// <summary>
        /// Gets a geometry of a raised up pull handle.
        /// </summary>
        public static readonly Func<Size, Geometry> UpPullHandle = (size) =>
        {
            // UpPullHandle is the outer handle with a rounded slot cut through its middle.
            var h = size.Height;
            var w = size.Width;

            var outer = OuterUpPullHandle(size);

            // cW, a quarter of the height, is the slot's thickness and the diameter of its rounded
            // ends; cH, 60% of the width, is the slot's full length. For 100 by 20 they are 5 and
            // 60.
            var cW = size.Height * .25;
            var cH = size.Width * .6;

            // The slot is centered: it spans x from (w - cH)/2 to (w - cH)/2 + cH and y from (h -
            // cW)/2 to (h + cW)/2. Its straight edges stop cW/2 short of each end to leave room
            // for the caps; for 100 by 20 the top edge runs from (22.5, 7.5) to (77.5, 7.5).
            var cFigure = new PathFigure { StartPoint = new Point((w - cH) / 2 + (cW / 2), (h - cW) / 2) };
            cFigure.Segments.Add(new LineSegment(new Point((w - cH) / 2 + cH + -cW / 2, (h - cW) / 2), true));
            // Clockwise semicircle of radius cW/2 from the top-right to the bottom-right of the
            // slot, for example (77.5, 7.5) to (77.5, 12.5), forming the right cap.
            cFigure.Segments.Add(new ArcSegment(
                new Point((w - cH) / 2 + cH + -cW / 2, cW + (h - cW) / 2),
                new Size(cW / 2, cW / 2),
                0, false, SweepDirection.Clockwise, true));
            // Bottom edge of the slot, running back to the left cap.
            cFigure.Segments.Add(new LineSegment(new Point((w - cH) / 2 + (cW / 2), cW + (h - cW) / 2), true));
            // Left cap: a clockwise semicircle up to the start point, which closes the slot
            // outline.
            cFigure.Segments.Add(new ArcSegment(
                new Point((w - cH) / 2 + (cW / 2), (h - cW) / 2),
                new Size(cW / 2, cW / 2),
                0, false, SweepDirection.Clockwise, true));

            // The slot goes in its own PathGeometry so it can be the second operand of the
            // combination below.
            var cPath = new PathGeometry();
            cPath.Figures.Add(cFigure);

            // Exclude keeps the area of the outer shape that the slot does not cover, so the
            // result has a hole through which whatever lies behind shows.
            return new CombinedGeometry(GeometryCombineMode.Exclude, outer, cPath);
        };

        /// <summary>
        /// Gets a geometry of an outer lowered down pull handle.
        /// </summary>
        public static readonly Func<Size, Geometry> OuterDownPullHandle = (size) =>
        {
            // The lowered handle reuses the raised outer outline instead of recomputing the arcs.
            var outer = OuterUpPullHandle(size);

            // Turning the shape 180° about size.GetCenter() moves its flat edge from the bottom to
            // the top. DownPullHandle applies the same turn to the slotted handle.
            return outer.Rotate(new RotateTransform(180, size.GetCenter().X, size.GetCenter().Y));
        };

        /// <summary>
        /// Gets a geometry of an a lowered down pull handle.
        /// </summary>
        public static readonly Func<Size, Geometry> DownPullHandle =
            (size) => UpPullHandle(size).Rotate(new RotateTransform(180, size.GetCenter().X, size.GetCenter().Y));
        #endregion

        #region Tabs
        /// <summary>
        /// Gets a geometry for a vertically flipped folder tab.
        /// </summary>
        public static readonly Func<Size, Geometry> InvertedFolderTab =
            (size) => FolderTab(size).FlipVertically(size.GetCenter());

        /// <summary>
        /// Gets a geometry for a folder tab with the 
        /// calculated size.
        /// </summary>
        public static readonly Func<Size, Geometry> FolderTab = (size) =>
        {
            // Horizontal run of each slanted side, sin(π/7)·H ≈ 0.4339·H. For 100 by 20 it is
            // about 8.68, so the top edge spans x 8.68 to 91.32 over a base of 0 to 100; widths
            // under about 0.868·H make the top edges cross. InvertedFolderTab, declared above,
            // reads this delegate only when called and passes its result to FlipVertically about
            // size.GetCenter().
            var slantWidth = Math.Sin(FolderTabAngle) * size.Height;

            // Corners in drawing order are bottom left, bottom right, top right and top left, all
            // inside the 0..W by 0..H box.
            var p0 = new Point(0, size.Height);
            var p1 = new Point(size.Width, size.Height);
            var p2 = new Point(size.Width - slantWidth, 0);
            var p3 = new Point(slantWidth, 0);

            var segment1 = new LineSegment(p1, true);
            var segment2 = new LineSegment(p2, true);
            var segment3 = new LineSegment(p3, true);
            // The last line returns to p0 explicitly, so the closing edge of the closed figure has
            // zero length.
            var segment4 = new LineSegment(p0, true);

            var segments = new PathSegmentCollection()
            {
                segment1,
                segment2,
                segment3,
                segment4
            };

            var figure = new PathFigure(p0, segments, true);

            return new PathGeometry(new[] { figure });
        };

        /// <summary>
        /// Gets a geometry that mimics a folder tab
        /// with the right slate cut off.
        /// </summary>
        public static readonly Func<Size, Geometry> FolderTabRightSlant = (size) =>
        {
            // W is the width and H the height here. Only the right side slants: the top runs from
            // (0, 0) to (W - 0.4339·H, 0) and the left edge is vertical.
            var W = size.Width;
            var H = size.Height;
            var slantWidth = Math.Sin(FolderTabAngle) * H;

            var p0 = new Point(0, H);
            var p1 = new Point(W, H);
            var p2 = new Point(W - slantWidth, 0);
            var p3 = new Point(0, 0);

            var segment1 = new LineSegment(p1, true);
            var segment2 = new LineSegment(p2, true);
            var segment3 = new LineSegment(p3, true);
            var segment4 = new LineSegment(p0, true);

            var segments = new PathSegmentCollection()
            {
                segment1,
                segment2,
                segment3,
                segment4
            };

            var figure = new PathFigure(p0, segments, true);

            return new PathGeometry(new[] { figure });
        };

        /// <summary>
        /// Gets a geometry that mimics a folder tab
        /// with the left slate cut off.
        /// </summary>
        public static readonly Func<Size, Geometry> FolderTabLeftSlant = (size) =>
        {
            // Mirror image of FolderTabRightSlant: the top runs from (0.4339·H, 0) to (W, 0), so
            // only the left side slants and the right edge is vertical.
            var W = size.Width;
            var H = size.Height;
            var slantWidth = Math.Sin(FolderTabAngle) * H;

            var p0 = new Point(0, H);
            var p1 = new Point(W, H);
            var p2 = new Point(W, 0);
            var p3 = new Point(slantWidth, 0);

            var segment1 = new LineSegment(p1, true);
            var segment2 = new LineSegment(p2, true);
            var segment3 = new LineSegment(p3, true);
            var segment4 = new LineSegment(p0, true);

            var segments = new PathSegmentCollection()
            {
                segment1,
                segment2,
                segment3,
                segment4
            };

            var figure = new PathFigure(p0, segments, true);

            return new PathGeometry(new[] { figure });
        };

        /// <summary>
        /// Gets a geometry that mimics a folder tab
        /// used for primary document tab controls.
        /// </summary>
        public static readonly Func<Size, Geometry> PrimaryDocumentTab = (size) =>
        {
            // The top-right corner lies beyond the width at W + 0.4339·H, so the right side leans
            // outward past the box while the left edge stays vertical; for 100 by 20 the top runs
            // from 0 to about 108.68, and the bounds are wider than the size passed in.
            var slantWidth = Math.Sin(FolderTabAngle) * size.Height;

            var p0 = new Point(0, size.Height);
            var p1 = new Point(size.Width, size.Height);
            var p2 = new Point(size.Width + slantWidth, 0);
            var p3 = new Point(0, 0);

            var segment1 = new LineSegment(p1, true);
            var segment2 = new LineSegment(p2, true);
            var segment3 = new LineSegment(p3, true);
            var segment4 = new LineSegment(p0, true);

            var segments = new PathSegmentCollection()
            {
                segment1,
                segment2,
                segment3,
                segment4
            };

            var figure = new PathFigure(p0, segments, true);

            return new PathGeometry(new[] { figure });
        };

        /// <summary>
        /// Gets a geometry that mimics a folder tab
        /// used for secondary document tab controls.
        /// </summary>
        public static readonly Func<Size, Geometry> SecondaryDocumentTab = (size) =>
        {
            // Both top corners shift right by the slant, so the two sides are parallel and the
            // outline is a parallelogram: base from 0 to W, top from 0.4339·H to W + 0.4339·H.
            // FolderTabLeftFlyout builds the same four points.
            var slantWidth = Math.Sin(FolderTabAngle) * size.Height;

            var p0 = new Point(0, size.Height);
            var p1 = new Point(size.Width, size.Height);
            var p2 = new Point(size.Width + slantWidth, 0);
            var p3 = new Point(slantWidth, 0);

            var segment1 = new LineSegment(p1, true);
            var segment2 = new LineSegment(p2, true);
            var segment3 = new LineSegment(p3, true);
            var segment4 = new LineSegment(p0, true);

            var segments = new PathSegmentCollection()
            {
                segment1,
                segment2,
                segment3,
                segment4
            };

            var figure = new PathFigure(p0, segments, true);

            return new PathGeometry(new[] { figure });
        };


        #endregion

        #region Ellipses and Rectangles

        /// <summary>
        /// Gets a geometry of a rectangle
        /// </summary>
        public static readonly Func<Size, Geometry> Rectangle =
            (size) => new RectangleGeometry(new Rect(size));

        /// <summary>
        /// Gets a geometry of a rectangle with rounded corners.
        /// </summary>
        public static readonly Func<Size, Geometry> RectangleRoundedCorners = (size) =>
        {
            // The corner radius is a quarter of the shorter side and is used for both radii, so
            // the corners are circular; for 100 by 20 it is 5. When width equals height both
            // branches give the same value.
            RectangleGeometry geometry = null;

            if (size.Height < size.Width)
            {
                geometry = new RectangleGeometry(new Rect(size), (size.Height / 4), (size.Height / 4));
            }
            else
            {
                geometry = new RectangleGeometry(new Rect(size), (size.Width / 4), (size.Width / 4));
            }

            return geometry;
        };

        /// <summary>
        /// Gets a geometry of a rectangle with rounded corners on the top only.
        /// </summary>
        public static readonly Func<Size, Geometry> RectangleRoundedCornersTop = (size) =>
        {
            double radius = 0;
            // H holds the width and W the height, the reverse of their usual letters, and every
            // point below uses them that way, so H is an x and W a y. The radius is a quarter of
            // the shorter side, as in RectangleRoundedCorners; at 100 wide by 20 high it is 5.
            var H = size.Width;
            var W = size.Height;

            if (W < H)
            {
                radius = (W / 4);
            }
            else
            {
                radius = (H / 4);
            }

            // p0 and p1 are where the top-left corner arc meets the left and top edges, p2 and p3
            // the same for the top-right corner, and p4 is the square bottom-right corner.
            var p0 = new Point(0, radius);
            var p1 = new Point(radius, 0);
            var p2 = new Point(H - radius, 0);
            var p3 = new Point(H, radius);
            var p4 = new Point(H, W);

            // The path goes down the left edge to (0, W), across the bottom to p4, up the right
            // edge to p3, around the top-right corner to p2, along the top to p1 and around the
            // top-left corner to p0. That is counterclockwise on screen, which is why both arcs
            // sweep counterclockwise; the first turns from (H, r) to (H - r, 0) about the center
            // (H - r, r), bulging out toward the corner.
            var segment1 = new LineSegment(new Point(0, W), true);
            var segment2 = new LineSegment(p4, true);
            var segment3 = new LineSegment(p3, true);
            var segment4 = new ArcSegment(p2, new Size(radius, radius), 
                0, false, SweepDirection.Counterclockwise, true);
            var segment5 = new LineSegment(p1, true);
            var segment6 = new ArcSegment(p0,new Size(radius, radius), 
                0, false, SweepDirection.Counterclockwise, true);

            var segments = new PathSegmentCollection
            {
                segment1,
                segment2,
                segment3,
                segment4,
                segment5,
                segment6
            };

            var figure = new PathFigure(p0, segments, true);

            return new PathGeometry(new[] { figure });
        };

        /// <summary>
        /// Gets a geometry of a rectangle with cut off corners on the top only.
        /// </summary>
        public static readonly Func<Size, Geometry> RectangleCutoffCornersTop = (size) =>
        {
            double radius = 0;
            var H = size.Width;
            var W = size.Height;

            if (W < H)
            {
                radius = (W / 4);
            }
            else
            {
                radius = (H / 4);
            }

            var p0 = new Point(0, radius);
            var p1 = new Point(radius, 0);
            var p2 = new Point(H - radius, 0);
            var p3 = new Point(H, radius);
            var p4 = new Point(H, W);

            var segment1 = new LineSegment(new Point(0, W), true);
            var segment2 = new LineSegment(p4, true);
            var segment3 = new LineSegment(p3, true);
            // Same points and route as RectangleRoundedCornersTop, but straight lines replace the
            // two arcs, so each top corner becomes a 45° chamfer whose legs both equal the radius.
            var segment4 = new LineSegment(p2, true);
            var segment5 = new LineSegment(p1, true);
            var segment6 = new LineSegment(p0, true);

            var segments = new PathSegmentCollection
            {
                segment1,
                segment2,
                segment3,
                segment4,
                segment5,
                segment6
            };

            var figure = new PathFigure(p0, segments, true);

            return new PathGeometry(new[] { figure });
        };
        /// <summary>
        /// Gets a geometry of a rectangle with cut off corners on the top only.
        /// </summary>
        public static readonly Func<Size, Geometry> OpenRectangleCutoffCornersTop = (size) =>
        {
            double radius = 0;
            var H = size.Width;
            var W = size.Height;

            if (W < H)
            {
                radius = (W / 4);
            }
            else
            {
                radius = (H / 4);
            }

            var p0 = new Point(0, radius);
            var p1 = new Point(radius, 0);
            var p2 = new Point(H - radius, 0);
            var p3 = new Point(H, radius);
            var p4 = new Point(H, W);
            // p5, the bottom-left corner, is the start of the open outline.
            var p5 = new Point(0, W);

            var segment0 = new LineSegment(p0, true);
            var segment1 = new LineSegment(p1, true);
            var segment2 = new LineSegment(p2, true);
            var segment3 = new LineSegment(p3, true);
            var segment4 = new LineSegment(p4, true);

            var segments = new PathSegmentCollection
            {
                segment0,
                segment1,
                segment2,
                segment3,
                segment4
            };

            // The figure starts at p5, climbs the left edge, crosses both chamfers and the top and
            // descends to the bottom-right corner p4. It is not closed, so no bottom edge is
            // stroked; for 100 by 20 the stroke runs (0,20), (0,5), (5,0), (95,0), (100,5),
            // (100,20).
            var figure = new PathFigure(p5, segments, false);

            return new PathGeometry(new[] { figure });
        };
        /// <summary>
        /// Gets a geometry of a rectangle with rounded corners on the bottom only.
        /// </summary>
        public static readonly Func<Size, Geometry> RectangleRoundedCornersBottom = (size) =>
        {
            double radius = 0;
            var H = size.Width;
            var W = size.Height;

            if (W < H)
            {
                radius = (W / 4);
            }
            else
            {
                radius = (H / 4);
            }

            // The bottom corners are rounded here: p2 and p3 bound the bottom-left arc, p4 and p5
            // the bottom-right arc, while p0 and p1 are the square top corners.
            var p0 = new Point(0, 0);
            var p1 = new Point(H, 0);
            var p2 = new Point(0, W - radius);
            var p3 = new Point(radius, W);
            var p4 = new Point(H - radius, W);
            var p5 = new Point(H, W - radius);

            // From the start p2, r above the bottom on the left edge, the path goes up to p0,
            // across the top to p1, down the right edge to p5, around the bottom-right corner to
            // p4, along the bottom to p3 and around the bottom-left corner back to p2. This runs
            // clockwise on screen, so both arcs sweep clockwise to bulge outward.
            var segment1 = new LineSegment(p0, true);
            var segment2 = new LineSegment(p1, true);
            var segment3 = new LineSegment(p5, true);
            var segment4 = new ArcSegment(p4, new Size(radius, radius),
                0, false, SweepDirection.Clockwise, true);
            var segment5 = new LineSegment(p3, true);
            var segment6 = new ArcSegment(p2, new Size(radius, radius),
                0, false, SweepDirection.Clockwise, true);

            var segments = new PathSegmentCollection
            {
                segment1,
                segment2,
                segment3,
                segment4,
                segment5,
                segment6
            };

            var figure = new PathFigure(p2, segments, true);

            return new PathGeometry(new[] { figure });
        };

        /// <summary>
        /// Gets a geometry of a rectangle with cut off corners on the bottom only.
        /// </summary>
        public static readonly Func<Size, Geometry> RectangleCutoffCornersBottom = (size) =>
        {
            double radius = 0;
            var H = size.Width;
            var W = size.Height;

            if (W < H)
            {
                radius = (W / 4);
            }
            else
            {
                radius = (H / 4);
            }

            var p0 = new Point(0, 0);
            var p1 = new Point(H, 0);
            var p2 = new Point(0, W - radius);
            var p3 = new Point(radius, W);
            var p4 = new Point(H - radius, W);
            var p5 = new Point(H, W - radius);

            // Same route as RectangleRoundedCornersBottom with straight chamfers in place of the
            // arcs.
            var segment0 = new LineSegment(p0, true);
            var segment1 = new LineSegment(p1, true);
            var segment2 = new LineSegment(p5, true);
            var segment3 = new LineSegment(p4, true);
            var segment4 = new LineSegment(p3, true);
            var segment5 = new LineSegment(p2, true);

            var segments = new PathSegmentCollection
            {
                segment0,
                segment1,
                segment2,
                segment3,
                segment4,
                segment5
            };

            var figure = new PathFigure(p2, segments, true);

            return new PathGeometry(new[] { figure });
        };

        /// <summary>
        /// Gets a geometry of a rectangle with cut off corners on the bottom only.
        /// </summary>
        public static readonly Func<Size, Geometry> OpenRectangleCutoffCornersBottom = (size) =>
        {
            double radius = 0;
            var H = size.Width;
            var W = size.Height;

            if (W < H)
            {
                radius = (W / 4);
            }
            else
            {
                radius = (H / 4);
            }

            var p0 = new Point(0, 0);
            var p1 = new Point(H, 0);
            var p2 = new Point(0, W - radius);
            var p3 = new Point(radius, W);
            var p4 = new Point(H - radius, W);
            var p5 = new Point(H, W - radius);

            var segment0 = new LineSegment(p2, true);
            var segment1 = new LineSegment(p3, true);
            var segment2 = new LineSegment(p4, true);
            var segment3 = new LineSegment(p5, true);
            var segment4 = new LineSegment(p1, true);

            var segments = new PathSegmentCollection
            {
                segment0,
                segment1,
                segment2,
                segment3,
                segment4
            };

            // The figure starts at the top-left p0, runs down the left edge, around both bottom
            // chamfers and up the right edge to the top-right p1; leaving it open means no top
            // edge is stroked.
            var figure = new PathFigure(p0, segments, false);

            return new PathGeometry(new[] { figure });
        };

        /// <summary>
        /// Gets a geometry of a rectangle with rounded corners on the left only.
        /// </summary>
        public static readonly Func<Size, Geometry> RectangleRoundedCornersLeft = (size) =>
        {
            double radius = 0;
            var H = size.Width;
            var W = size.Height;

            if (W < H)
            {
                radius = (W / 4);
            }
            else
            {
                radius = (H / 4);
            }

            // The left corners are rounded here: p1 and p0 bound the top-left arc, p4 and p3 the
            // bottom-left arc, and the right corners p2 and p5 stay square.
            var p0 = new Point(0, radius);
            var p1 = new Point(radius, 0);
            var p2 = new Point(H, 0);
            var p3 = new Point(0, W - radius);
            var p4 = new Point(radius, W);
            var p5 = new Point(H, W);

            // From p1 the path goes right along the top, down the right edge, left along the
            // bottom to p4, around the bottom-left corner to p3, up the left edge to p0 and around
            // the top-left corner to p1. That is clockwise on screen, so both arcs sweep
            // clockwise.
            var segment1 = new LineSegment(p2, true);
            var segment2 = new LineSegment(p5, true);
            var segment3 = new LineSegment(p4, true);
            var segment4 = new ArcSegment(p3, new Size(radius, radius),
                0, false, SweepDirection.Clockwise, true);
            var segment5 = new LineSegment(p0, true);
            var segment6 = new ArcSegment(p1, new Size(radius, radius),
                0, false, SweepDirection.Clockwise, true);

            var segments = new PathSegmentCollection
            {
                segment1,
                segment2,
                segment3,
                segment4,
                segment5,
                segment6
            };

            var figure = new PathFigure(p1, segments, true);

            return new PathGeometry(new[] { figure });
        };

        /// <summary>
        /// Gets a geometry of a rectangle with cut off corners on the left only.
        /// </summary>
        public static readonly Func<Size, Geometry> RectangleCutoffCornersLeft = (size) =>
        {
            double radius = 0;
            var H = size.Width;
            var W = size.Height;

            if (W < H)
            {
                radius = (W / 4);
            }
            else
            {
                radius = (H / 4);
            }

            var p0 = new Point(0, radius);
            var p1 = new Point(radius, 0);
            var p2 = new Point(H, 0);
            var p3 = new Point(0, W - radius);
            var p4 = new Point(radius, W);
            var p5 = new Point(H, W);

            // Same route as RectangleRoundedCornersLeft with straight chamfers in place of the
            // arcs.
            var segment1 = new LineSegment(p2, true);
            var segment2 = new LineSegment(p5, true);
            var segment3 = new LineSegment(p4, true);
            var segment4 = new LineSegment(p3, true);
            var segment5 = new LineSegment(p0, true);
            var segment6 = new LineSegment(p1, true);

            var segments = new PathSegmentCollection
            {
                segment1,
                segment2,
                segment3,
                segment4,
                segment5,
                segment6
            };

            var figure = new PathFigure(p1, segments, true);

            return new PathGeometry(new[] { figure });
        };

        /// <summary>
        /// Gets a geometry of a rectangle with cut off corners on the left only.
        /// </summary>
        public static readonly Func<Size, Geometry> OpenRectangleCutoffCornersLeft = (size) =>
        {
            double radius = 0;
            var H = size.Width;
            var W = size.Height;

            if (W < H)
            {
                radius = (W / 4);
            }
            else
            {
                radius = (H / 4);
            }

            var p0 = new Point(0, radius);
            var p1 = new Point(radius, 0);
            var p2 = new Point(H, 0);
            var p3 = new Point(0, W - radius);
            var p4 = new Point(radius, W);
            var p5 = new Point(H, W);

            var segment0 = new LineSegment(p1, true);
            var segment1 = new LineSegment(p0, true);
            var segment2 = new LineSegment(p3, true);
            var segment3 = new LineSegment(p4, true);
            var segment4 = new LineSegment(p5, true);

            var segments = new PathSegmentCollection
            {
                segment0,
                segment1,
                segment2,
                segment3,
                segment4
            };

            // The figure starts at the top-right p2 and runs left to p1, down the chamfer to p0,
            // down the left edge, across the lower chamfer and along the bottom to the
            // bottom-right p5; the right edge is not stroked.
            var figure = new PathFigure(p2, segments, false);

            return new PathGeometry(new[] { figure });
        };

        /// <summary>
        /// Gets a geometry of a rectangle with rounded corners on the right only.
        /// </summary>
        public static readonly Func<Size, Geometry> RectangleRoundedCornersRight = (size) =>
        {
            double radius = 0;
            var H = size.Width;
            var W = size.Height;

            if (W < H)
            {
                radius = (W / 4);
            }
            else
            {
                radius = (H / 4);
            }
            // The right corners are rounded here: p1 and p2 bound the top-right arc, p4 and p5 the
            // bottom-right arc, and p0 and p3 are the square left corners.
            var p0 = new Point(0, 0);
            var p1 = new Point(H - radius, 0);
            var p2 = new Point(H, radius);
            var p3 = new Point(0, W);
            var p4 = new Point(H, W - radius);
            var p5 = new Point(H - radius, W);

            // From p1 the path goes left along the top to p0, down the left edge to p3, right
            // along the bottom to p5, around the bottom-right corner to p4, up the right edge to
            // p2 and around the top-right corner to p1. That is counterclockwise on screen, so
            // both arcs sweep counterclockwise.
            var segment1 = new LineSegment(p0, true);
            var segment2 = new LineSegment(p3, true);
            var segment3 = new LineSegment(p5, true);
            var segment4 = new ArcSegment(p4, new Size(radius, radius),
                0, false, SweepDirection.Counterclockwise, true);
            var segment5 = new LineSegment(p2, true);
            var segment6 = new ArcSegment(p1, new Size(radius, radius),
                0, false, SweepDirection.Counterclockwise, true);

            var segments = new PathSegmentCollection
            {
                segment1,
                segment2,
                segment3,
                segment4,
                segment5,
                segment6
            };

            var figure = new PathFigure(p1, segments, true);

            return new PathGeometry(new[] { figure });
        };

        /// <summary>
        /// Gets a geometry of a rectangle with cut off corners on the right only.
        /// </summary>
        public static readonly Func<Size, Geometry> RectangleCutoffCornersRight = (size) =>
        {
            double radius = 0;
            var H = size.Width;
            var W = size.Height;

            if (W < H)
            {
                radius = (W / 4);
            }
            else
            {
                radius = (H / 4);
            }
            var p0 = new Point(0, 0);
            var p1 = new Point(H - radius, 0);
            var p2 = new Point(H, radius);
            var p3 = new Point(0, W);
            var p4 = new Point(H, W - radius);
            var p5 = new Point(H - radius, W);


            // Same route as RectangleRoundedCornersRight with straight chamfers in place of the
            // arcs.
            var segment1 = new LineSegment(p0, true);
            var segment2 = new LineSegment(p3, true);
            var segment3 = new LineSegment(p5, true);
            var segment4 = new LineSegment(p4, true);
            var segment5 = new LineSegment(p2, true);
            var segment6 = new LineSegment(p1, true);

            var segments = new PathSegmentCollection
            {
                segment1,
                segment2,
                segment3,
                segment4,
                segment5,
                segment6
            };

            var figure = new PathFigure(p1, segments, true);

            return new PathGeometry(new[] { figure });
        };

        /// <summary>
        /// Gets a geometry of a rectangle with cut off corners on the right only.
        /// </summary>
        public static readonly Func<Size, Geometry> OpenRectangleCutoffCornersRight = (size) =>
        {
            double radius = 0;
            var H = size.Width;
            var W = size.Height;

            if (W < H)
            {
                radius = (W / 4);
            }
            else
            {
                radius = (H / 4);
            }
            var p0 = new Point(0, 0);
            var p1 = new Point(H - radius, 0);
            var p2 = new Point(H, radius);
            var p3 = new Point(0, W);
            var p4 = new Point(H, W - radius);
            var p5 = new Point(H - radius, W);

            var segment1 = new LineSegment(p1, true);
            var segment2 = new LineSegment(p2, true);
            var segment3 = new LineSegment(p4, true);
            var segment4 = new LineSegment(p5, true);
            var segment5 = new LineSegment(p3, true);

            var segments = new PathSegmentCollection
            {
                segment1,
                segment2,
                segment3,
                segment4,
                segment5
            };

            // The figure starts at the top-left p0, goes along the top, down the chamfered right
            // side and back along the bottom to the bottom-left p3; the left edge is not stroked.
            var figure = new PathFigure(p0, segments, false);

            return new PathGeometry(new[] { figure });
        };

        /// <summary>
        /// Gets a geometry of a trapezoid.
        /// </summary>
        public static readonly Func<Size, Geometry> RightTrapezoid =
            (size) =>
            {
                // sin(30°) is 0.5, so the right edge is inset by half the width at both top and
                // bottom; for 20 by 60 it runs from y 10 to y 50 while the left edge spans the
                // full height. At width equal to height p1 and p2 meet at (W, H/2) and the outline
                // becomes a triangle; any greater width puts p1 above p2 and the edges cross.
                var rightCutoff = Math.Sin(Math.PI * 30 / 180) * size.Width;

                // Drawn from the bottom-left corner, up the slanted lower edge to the right side,
                // along that side, and back along the slanted upper edge to the top-left corner.
                var p0 = new Point(0, size.Height);
                var p1 = new Point(size.Width, size.Height - rightCutoff);
                var p2 = new Point(size.Width, rightCutoff);
                var p3 = new Point(0, 0);

                var segment1 = new LineSegment(p1, true);
                var segment2 = new LineSegment(p2, true);
                var segment3 = new LineSegment(p3, true);
                var segment4 = new LineSegment(p0, true);

                var segments = new PathSegmentCollection()
                {
                    segment1,
                    segment2,
                    segment3,
                    segment4
                };

                var figure = new PathFigure(p0, segments, true);

                return new PathGeometry(new[] { figure });
            };

        #endregion

        #region InvertedFolderTab
        /// <summary>
        /// Gets a geometry for a folder tab with the 
        /// calculated size and an inverted right flyout.
        /// </summary>
        public static readonly Func<Size, Geometry> InvertedFolderTabRightFlyout =
            (size) => FolderTabRightFlyout(size).FlipVertically(size.GetCenter());

        /// <summary>
        /// Gets a geometry for a folder tab with the 
        /// calculated size and a right flyout.
        /// </summary>
        public static readonly Func<Size, Geometry> FolderTabRightFlyout = (size) =>
        {
            // The top-left corner sits at x = -0.4339·H, left of the box, and the top-right corner
            // is inset by the same amount, so both sides lean left in parallel; for 100 by 20 the
            // top runs from about -8.68 to 91.32. InvertedFolderTabRightFlyout, declared above,
            // flips this result vertically about size.GetCenter().
            var slantWidth = Math.Sin(FolderTabAngle) * size.Height;

            var p0 = new Point(0, size.Height);
            var p1 = new Point(size.Width, size.Height);
            var p2 = new Point(size.Width - slantWidth, 0);
            var p3 = new Point(-slantWidth, 0);

            var segment1 = new LineSegment(p1, true);
            var segment2 = new LineSegment(p2, true);
            var segment3 = new LineSegment(p3, true);
            var segment4 = new LineSegment(p0, true);

            var segments = new PathSegmentCollection()
            {
                segment1,
                segment2,
                segment3,
                segment4
            };

            var figure = new PathFigure(p0, segments, true);

            return new PathGeometry(new[] { figure });
        };

        /// <summary>
        /// Gets a geometry for a folder tab with the 
        /// calculated size and an inverted left flyout.
        /// </summary>
        public static readonly Func<Size, Geometry> InvertedFolderTabLeftFlyout =
            (size) => FolderTabLeftFlyout(size).FlipVertically(size.GetCenter());

        /// <summary>
        /// Gets a geometry for a folder tab with the 
        /// calculated size and a left flyout.
        /// </summary>
        public static readonly Func<Size, Geometry> FolderTabLeftFlyout = (size) =>
        {
            // Mirror of the right flyout: the top runs from 0.4339·H to W + 0.4339·H, past the
            // right edge, so both sides lean right; these points are the same as those of
            // SecondaryDocumentTab.
            var slantWidth = Math.Sin(FolderTabAngle) * size.Height;

            var p0 = new Point(0, size.Height);
            var p1 = new Point(size.Width, size.Height);
            var p2 = new Point(size.Width + slantWidth, 0);
            var p3 = new Point(slantWidth, 0);

            var segment1 = new LineSegment(p1, true);
            var segment2 = new LineSegment(p2, true);
            var segment3 = new LineSegment(p3, true);
            var segment4 = new LineSegment(p0, true);

            var segments = new PathSegmentCollection()
            {
                segment1,
                segment2,
                segment3,
                segment4
            };

            var figure = new PathFigure(p0, segments, true);

            return new PathGeometry(new[] { figure });
        };
        #endregion

        #region Hexagons
        /// <summary>
        /// Gets a hexagonal shape of with its apex pointing
        /// right and left.
        /// </summary>
        public static readonly Func<Size, PointCollection> RecumbentHexPoints = (size) =>
            StandardPolygonPoints(size.Width / 2, 6, new Point(size.Width / 2, size.Height / 2), 0);

        /// <summary>
        /// Gets a hexagonal geometry of with its apex pointing
        /// right and left.
        /// </summary>
        public static readonly Func<Size, Geometry> RecumbantHex =
            (size) => StandardPolygon(size.Width / 2, 6, new Point(size.Width / 2, size.Height / 2));

        /// <summary>
        /// Gets a hexagonal geometry with its apex at the top and bottom.
        /// </summary>
        public static readonly Func<Size, Geometry> Hexagon = (size) => StandardPolygon(size.Width / 2 / Math.Sin(Math.PI / 3), 6,
            new Point(size.Width / 2, size.Height / 2), Math.PI / 2);

        /// <summary>
        /// Gets a geometry height that matches the width
        /// of the item container. The hexagon is not recentered.
        /// </summary>
        public static readonly Func<Size, Geometry> UnscaledRightHalfHex = (size) =>
        {
            // Hexagon of radius W/2 centered in the size, with vertices at x 0 and W; its height
            // is about 0.866·W whatever the size's height, which only sets the vertical center.
            var hexagonParameters = StandardPolygon(size.Width / 2, 6, new Point(size.Width / 2, size.Height / 2));
            // The rectangle covers the left half of the box, x 0 to W/2, over the full height.
            var middleCutoff =
                new RectangleGeometry(new Rect(new Point(0, 0), new Point(size.Width / 2, size.Height)));
            // Exclude removes the left half of the hexagon, and the remaining right half keeps its
            // position in the right half of the box.
            return new CombinedGeometry(GeometryCombineMode.Exclude, hexagonParameters, middleCutoff);
        };

        /// <summary>
        /// Gets a geometry height that matches the width
        /// of the item container. The hexagon is not recentered.
        /// </summary>
        public static readonly Func<Size, Geometry> UnscaledLeftHalfHex = (size) =>
        {
            var hexagonParameters = StandardPolygon(size.Width / 2, 6, new Point(size.Width / 2, size.Height / 2));
            // Mirror of UnscaledRightHalfHex: the excluded rectangle covers x W/2 to W, so the
            // left half of the hexagon remains.
            var middleCutoff =
                new RectangleGeometry(new Rect(new Point(size.Width / 2, 0), new Point(size.Width, size.Height)));
            return new CombinedGeometry(GeometryCombineMode.Exclude, hexagonParameters, middleCutoff);
        };

        /// <summary>
        /// Gets a right hexagonal half shape.
        /// </summary>
        public static readonly Func<Size, Geometry> RightHalfHex = (size) =>
        {
            // The width serves as the hexagon's side and circumradius, so the half shape is W wide
            // and 2·0.866·W ≈ 1.732·W tall, independent of the size's height.
            var side = size.Width;
            // Shifting the unit points down by W·sin(60°) moves the top vertex to y = 0; for W =
            // 40 the points become (0,0), (20,0), (40,34.64), (20,69.28) and (0,69.28).
            var center = new Point(0, size.Width * Math.Sin(Math.PI / 3));
            // Scales the unit half hexagon by the side and then translates it by center. The
            // Select calls are deferred, so the scaling reruns each time unitPolygon is
            // enumerated, over the same array.
            var unitPolygon = HalfHexagonPoints()
                .Select(p => new Point(p.X * side, p.Y * side))
                .Select(p => new Point(center.X + p.X, center.Y + p.Y));
            // Line segments go to every point after the first; the closed figure then adds the
            // vertical edge from the last point back up to the first.
            var path = new PathSegmentCollection(unitPolygon.Skip(1).Select(p => new LineSegment(p, true)));
            var figure = new PathFigure(unitPolygon.First(), path, true);
            var geometry = new PathGeometry(new[] { figure });
            return geometry;
        };

        /// <summary>
        /// Gets a left hexagonal half shape.
        /// </summary>
        public static readonly Func<Size, Geometry> LeftHalfHex = (size) =>
        {
            var side = size.Width;
            // Here the center is (W, 0.866·W) and each scaled point is subtracted from it, a 180°
            // turn about that center, so the apex points left. For W = 40 the points are
            // (40,69.28), (20,69.28), (0,34.64), (20,0) and (40,0), and the closing edge runs
            // along x = W.
            var center = new Point(size.Width, size.Width * Math.Sin(Math.PI / 3));
            var unitPolygon = HalfHexagonPoints()
                .Select(p => new Point(p.X * side, p.Y * side))
                .Select(p => new Point(center.X - p.X, center.Y - p.Y));
            var path = new PathSegmentCollection(unitPolygon.Skip(1).Select(p => new LineSegment(p, true)));
            var figure = new PathFigure(unitPolygon.First(), path, true);
            var geometry = new PathGeometry(new[] { figure });
            return geometry;
        };
        #endregion
        #region Arrows

        /// <summary>
        /// Gets a pentagonal geometry with its apex pointing
        /// left.
        /// </summary>
        public static readonly Func<Size, Geometry> LeftArrowPentagon = (size) => 
            LeftArrowPentagonPoints(size).ToPathGeometry(true);

        /// <summary>
        /// Gets a pentagonal geometry with its apex pointing
        /// right.
        /// </summary>
        public static readonly Func<Size, Geometry> RightArrowPentagon = (size) =>
            RightArrowPentagonPoints(size).ToPathGeometry(true);

        /// <summary>
        /// Gets a arrow rectangular geometry with its apexes pointing
        /// right and left.
        /// </summary>
        public static readonly Func<Size, Geometry> ArrowRectangle = (size) =>
        {
            // Starts from a hexagon of radius W/2 whose vertices are indexed right, lower right,
            // lower left, left, upper left, upper right; the edits below depend on that order,
            // which holds only for six sides and start angle 0.
            var points = StandardPolygonPoints(size.Width / 2, 6, new Point(size.Width / 2, size.Height / 2), 0);

            // Vertices 2 and 4 take the x of vertex 3 (0) and vertices 1 and 5 take the x of
            // vertex 0 (W), each keeping its own y. For 100 by 100 the result is (100,50),
            // (100,93.3), (0,93.3), (0,50), (0,6.7), (100,6.7), so every vertex lies at x 0 or W.
            points[2] = new Point(points[3].X, points[2].Y);
            points[4] = new Point(points[3].X, points[4].Y);
            points[1] = new Point(points[0].X, points[1].Y);
            points[5] = new Point(points[0].X, points[5].Y);

            return points.ToPathGeometry(true);
        };

        /// <summary>
        /// Gets the points of a pentagon with its apex pointing left.
        /// </summary>
        public static readonly Func<Size, PointCollection> LeftArrowPentagonPoints = (size) =>
        {
            // Same hexagon, but only vertices 1 and 5 move out to x = W. That squares the right
            // side, leaves vertex 0 midway along it, and keeps vertex 3 at (0, H/2) as the single
            // leftmost point; LeftArrowPentagon passes these points to ToPathGeometry with closed
            // true.
            var hexagonPoints = StandardPolygonPoints(size.Width / 2, 6, new Point(size.Width / 2, size.Height / 2), 0);

            hexagonPoints[1] = new Point(hexagonPoints[0].X, hexagonPoints[1].Y);
            hexagonPoints[5] = new Point(hexagonPoints[0].X, hexagonPoints[5].Y);

            return hexagonPoints;
        };

        /// <summary>
        /// Gets the points of a pentagon with its apex pointing right.
        /// </summary>
        public static readonly Func<Size, PointCollection> RightArrowPentagonPoints = (size) =>
        {
            // Moves vertices 2 and 4 to x = 0, squaring the left side so that vertex 0 at (W, H/2)
            // is the only rightmost point; RightArrowPentagon builds its closed geometry from
            // these.
            var points = StandardPolygonPoints(size.Width / 2, 6, new Point(size.Width / 2, size.Height / 2), 0);

            points[2] = new Point(points[3].X, points[2].Y);
            points[4] = new Point(points[3].X, points[4].Y);

            return points;
        };

        #endregion
        #region  Triangles

        /// <summary>
        /// Gets a rectangle geometry with a triangular cutoff
        /// at the top right corner.
        /// </summary>
        public static readonly Func<Size, Geometry> RectangleRightTopCornerChamfered = (size) =>
        {
            // The chamfer is a fixed 15 units on each leg whatever the size, so a width or height
            // under 15 puts p2 or p3 outside the box.
            var cutOff = 15;
            var p0 = new Point(0, size.Height);
            var p1 = new Point(size.Width, size.Height);
            var p2 = new Point(size.Width-cutOff, 0);
            var p3 = new Point(size.Width,cutOff);
            var p4 = new Point(0, 0);

            var segment1 = new LineSegment(p1, true);
            var segment2 = new LineSegment(p2, true);
            var segment3 = new LineSegment(p3, true);
            var segment4 = new LineSegment(p4, true);
            var segment5 = new LineSegment(p0, true);

            // segment3 is added before segment2, so the path runs p0, p1, up the right edge to p3
            // (W, 15), across the chamfer to p2 (W - 15, 0), along the top to p4 and down to p0;
            // the drawing order does not follow the variable numbering.
            var segments = new PathSegmentCollection()
            {
                segment1,
                segment3,
                segment2,
                segment4,
                segment5
            };

            var figure = new PathFigure(p0, segments, true);

            return new PathGeometry(new[] { figure });
        };

        /// <summary>
        /// Gets a geometry that mimics a split hexagon with a triangular cutoff
        /// on the left.
        /// </summary>
        public static readonly Func<Size, Geometry> UnscaledHexagonAngleTabLeftCutoff = (size) =>
        {
            // tan(30°)·H ≈ 0.577·H is the horizontal run of a side leaning 30° from vertical; for
            // a height of 30 it is about 17.32.
            var angleAdjustment = Math.Tan(Math.PI / 6) * size.Height;

            // The left edge is vertical at x = angleAdjustment, so a strip of that width on the
            // left stays empty, while the right side slants from (W, H) in to (W -
            // angleAdjustment, 0).
            var p0 = new Point(angleAdjustment, size.Height);
            var p1 = new Point(size.Width, size.Height);
            var p2 = new Point(size.Width - angleAdjustment, 0);
            var p3 = new Point(angleAdjustment, 0);

            var segment1 = new LineSegment(p1, true);
            var segment2 = new LineSegment(p2, true);
            var segment3 = new LineSegment(p3, true);
            var segment4 = new LineSegment(p0, true);

            var segments = new PathSegmentCollection()
            {
                segment1,
                segment2,
                segment3,
                segment4
            };

            var figure = new PathFigure(p0, segments, true);

            return new PathGeometry(new[] { figure });
        };

        /// <summary>
        /// Gets a geometry that mimics a split hexagon with a triangular cutoff
        /// on the right.
        /// </summary>
        public static readonly Func<Size, Geometry> UnscaledHexagonAngleTabRightCutoff = (size) =>
        {
            var angleAdjustment = Math.Tan(Math.PI / 6) * size.Height;

            // The left side slants from (0, H) to (angleAdjustment, 0); the right edge is vertical
            // at W - angleAdjustment, leaving an empty strip on the right.
            var p0 = new Point(0, size.Height);
            var p1 = new Point(size.Width - angleAdjustment, size.Height);
            var p2 = new Point(size.Width - angleAdjustment, 0);
            var p3 = new Point(angleAdjustment, 0);

            var segment1 = new LineSegment(p1, true);
            var segment2 = new LineSegment(p2, true);
            var segment3 = new LineSegment(p3, true);
            var segment4 = new LineSegment(p0, true);

            var segments = new PathSegmentCollection()
            {
                segment1,
                segment2,
                segment3,
                segment4
            };

            var figure = new PathFigure(p0, segments, true);

            return new PathGeometry(new[] { figure });
        };

        /// <summary>
        /// Gets a geometry that mimics a split hexagon with a triangular cutoff
        /// on the left.
        /// </summary>
        public static readonly Func<Size, Geometry> UnscaledInvertedHexagonAngleTabLeftCutoff = (size) =>
        {
            var angleAdjustment = Math.Tan(Math.PI / 6) * size.Height;

            // The left edge is vertical at angleAdjustment; the right side slants outward from (W
            // - angleAdjustment, H) up to (W, 0), so the base is narrower than the top.
            var p0 = new Point(angleAdjustment, size.Height);
            var p1 = new Point(size.Width - angleAdjustment, size.Height);
            var p2 = new Point(size.Width, 0);
            var p3 = new Point(angleAdjustment, 0);

            var segment1 = new LineSegment(p1, true);
            var segment2 = new LineSegment(p2, true);
            var segment3 = new LineSegment(p3, true);
            var segment4 = new LineSegment(p0, true);

            var segments = new PathSegmentCollection()
            {
                segment1,
                segment2,
                segment3,
                segment4
            };

            var figure = new PathFigure(p0, segments, true);

            return new PathGeometry(new[] { figure });
        };

        /// <summary>
        /// Gets a geometry that mimics a split hexagon with a triangular cutoff
        /// on the right.
        /// </summary>
        public static readonly Func<Size, Geometry> UnscaledInvertedHexagonAngleTabRightCutoff = (size) =>
        {
            var angleAdjustment = Math.Tan(Math.PI / 6) * size.Height;

            // The right edge is vertical at W - angleAdjustment; the left side slants from
            // (angleAdjustment, H) out to (0, 0), so the top reaches the left edge while the base
            // does not.
            var p0 = new Point(angleAdjustment, size.Height);
            var p1 = new Point(size.Width - angleAdjustment, size.Height);
            var p2 = new Point(size.Width - angleAdjustment, 0);
            var p3 = new Point(0, 0);

            var segment1 = new LineSegment(p1, true);
            var segment2 = new LineSegment(p2, true);
            var segment3 = new LineSegment(p3, true);
            var segment4 = new LineSegment(p0, true);

            var segments = new PathSegmentCollection()
            {
                segment1,
                segment2,
                segment3,
                segment4
            };

            var figure = new PathFigure(p0, segments, true);

            return new PathGeometry(new[] { figure });
        };

        /// <summary>
        /// Gets a geometry that mimics a split hexagon with a triangular cutoff
        /// on the left.
        /// </summary>
        public static readonly Func<Size, Geometry> HexagonAngleTab = (size) =>
        {
            // Symmetric trapezoid with a full-width base and a top inset by angleAdjustment at
            // both ends, for example 17.32 to W - 17.32 at a height of 30; widths below
            // 2·angleAdjustment make the top edges cross.
            var angleAdjustment = Math.Tan(Math.PI / 6) * size.Height;

            var p0 = new Point(0, size.Height);
            var p1 = new Point(size.Width, size.Height);
            var p2 = new Point(size.Width - angleAdjustment, 0);
            var p3 = new Point(angleAdjustment, 0);

            var segment1 = new LineSegment(p1, true);
            var segment2 = new LineSegment(p2, true);
            var segment3 = new LineSegment(p3, true);
            var segment4 = new LineSegment(p0, true);

            var segments = new PathSegmentCollection()
            {
                segment1,
                segment2,
                segment3,
                segment4
            };

            var figure = new PathFigure(p0, segments, true);

            return new PathGeometry(new[] { figure });
        };

        /// <summary>
        /// Gets a geometry that mimics a split hexagon with a triangular cutoff
        /// on the left.
        /// </summary>
        public static readonly Func<Size, Geometry> InvertedHexagonAngleTab = (size) =>
        {
            // HexagonAngleTab upside down: a full-width top from (0, 0) to (W, 0) and a base inset
            // by angleAdjustment at both ends.
            var angleAdjustment = Math.Tan(Math.PI / 6) * size.Height;

            var p0 = new Point(angleAdjustment, size.Height);
            var p1 = new Point(size.Width - angleAdjustment, size.Height);
            var p2 = new Point(size.Width, 0);
            var p3 = new Point(0, 0);

            var segment1 = new LineSegment(p1, true);
            var segment2 = new LineSegment(p2, true);
            var segment3 = new LineSegment(p3, true);
            var segment4 = new LineSegment(p0, true);

            var segments = new PathSegmentCollection()
            {
                segment1,
                segment2,
                segment3,
                segment4
            };

            var figure = new PathFigure(p0, segments, true);

            return new PathGeometry(new[] { figure });
        };

        #endregion
    }
}
