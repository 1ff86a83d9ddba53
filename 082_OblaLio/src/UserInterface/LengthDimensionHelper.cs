/*
 * Draws measuring aids in a 3D view: a tick-marked ruler, a linear dimension and an angle
 * dimension, each with a value label. Every size in DimensionAppearance is in pixels and is
 * multiplied by the view's model size of one pixel at a point, so the drawings keep a constant
 * on-screen size while zooming. Line work is gathered into lists of point pairs and sent in one
 * DrawLines call. Labels go through the grid DrawText: cells are measured, laid out around the
 * projected point, snapped back onto the screen, then painted. Label-location queries use the same
 * path with the first TextDrawingOptions flag (visibility) set to false, so they get the rectangle
 * without painting.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DxWrapper;
using OblaLio.Geometry;
using OblaLio.Numeric;
using Font = DxWrapper.Font;
using Box = OblaLio.Geometry.Box;


#endregion

namespace OblaLio.UserInterface
{
    public class LengthDimensionHelper
    {
        #region Fields
        /// <summary>
        /// Colours built as FromArgb(alpha, colour) are partly see-through: the label background is
        /// 200 of 255 opaque, so geometry behind a label still shows faintly.
        /// </summary>
        private static readonly Color textColor = Color.FromArgb(255, Color.Black);
        private static readonly Color textBoxBackgroundColor = Color.FromArgb(200, Color.White);
        private static readonly Color textBoxOutlineColor = Color.FromArgb(150, Color.Gray);
        /// <summary>
        /// Three-component FromArgb gives an opaque colour; used only for the second-pass outline
        /// of highlighted cells.
        /// </summary>
        private static readonly Color textBoxOutlineFocusHighlightColor = Color.FromArgb(0, 122, 204); // Visual Studio Blue
        private static readonly Color textBoxOutlineHighlightColor = Color.FromArgb(0, 153, 255);
        /// <summary>
        /// Ruler tick lines are mostly transparent grey.
        /// </summary>
        private static readonly Color rulerLineColor = Color.FromArgb(75, Color.Gray);
        private static readonly Color rulerHighlightColor = Color.FromArgb(175, Color.Black);
        /// <summary>
        /// System selection colours are used only for cells that are focused and not informational:
        /// the inner fill and the text colour.
        /// </summary>
        private static readonly Color selectedTextForeground = SystemColors.HighlightText;
        private static readonly Color selectedTextBackground = SystemColors.Highlight;

        /// <summary>
        /// Gap in pixels between a cell edge and its text and focus fill. GetOverallRectangle adds
        /// it twice per column and row, matching the 6-pixel cell padding in DrawText.
        /// </summary>
        private const int HalfHPadding = 3;
        private const int HalfVPadding = 3;
        /// <summary>
        /// Pixels of left inset per indent level; Indent 2 shifts the outline and text 20 pixels
        /// right.
        /// </summary>
        private const int IndentWidth = 10;
        #endregion

        /// <summary>
        /// Lets callers draw their own text in the same colour as dimension labels.
        /// </summary>
        public static Color TextColor
        {
            get { return textColor; }
        }

        /// <summary>
        /// The previous depth and blend states are saved and put back after drawing, so the
        /// caller's device state is unchanged. The dimension is drawn with depth state 0 and
        /// blending with writes on. The label is never drawn as selected here.
        /// </summary>
        public static void DrawDimension(IGraphics graphicsView, IUnits units,
            Point3D startPoint, Point3D endPoint, Direction dirX, Direction dirY, Direction dirZ,
            DimensionAppearance appear, bool hideText)
        {
            int oldDepth = Gx.Device.SetDepthState(Device.DepthState0);
            int oldBlend = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            DrawDimensionImpl(graphicsView, units, startPoint, endPoint, dirZ, appear, false, hideText);
            Gx.Device.SetDepthState(oldDepth);
            Gx.Device.SetBlendState(oldBlend);
        }

        /// <summary>
        /// Returns the screen rectangle a label would occupy, without painting anything. The label
        /// goes beside startPoint if the points coincide or a text is given. Otherwise it goes at
        /// the segment midpoint, with the same text and offset that DrawDimensionImpl uses.
        /// Rectangle.Empty means no normal direction could be found.
        /// </summary>
        public static Rectangle GetTextBoxLocation(IGraphics graphicsView, IUnits units,
            Point3D startPoint, Point3D endPoint, Direction dirZ, string text,
            DimensionAppearance appear)
        {
            if (startPoint == endPoint)
            {
                // A zero-length dimension shows the caller's text if one is given, otherwise the
                // formatted zero length.
                string rulerValue = string.IsNullOrEmpty(text) ? Length.Format(0, units, false) : text;
                return GetTextBoxLocation(graphicsView, startPoint, dirZ, rulerValue, appear);
            }

            if (!string.IsNullOrEmpty(text))
            {
                return GetTextBoxLocation(graphicsView, startPoint, dirZ, text, appear);
            }
            
            var line = new LineSegment(startPoint, endPoint);
            // On a straight segment the tangent at 0.5 is the segment direction, so this normal
            // matches the one DrawDimensionImpl gets from endPoint - startPoint.
            var normalDir = GetNormalDirection(line.Evaluate(0.5).Tangent.UnitVector, dirZ);
            if (normalDir.IsZero)
            {
                return Rectangle.Empty;
            }
            // Pixels become model units. A 20-pixel offset where one pixel is 0.5 model units
            // gives 10 model units.
            double offset = appear.TextPixelOffset * graphicsView.GetPixelSize(startPoint);
            var textLocation = GetTextLocation(startPoint, endPoint, normalDir, offset);
            return GetTextBoxRectangle(graphicsView, Length.Format(line.Length, units, false), textLocation);
        }

        private static Rectangle GetTextBoxLocation(IGraphics render, Point3D point, Direction dirZ,
            string text, DimensionAppearance appear)
        {
            double offset = appear.TextPixelOffset * render.GetPixelSize(point);

            // The label is pushed off the point along some perpendicular of the view direction,
            // not toward any midpoint.
            var textLocation = point + (offset * dirZ.ArbitraryPerpendicular);
            return GetTextBoxRectangle(render, text, textLocation);
        }

        /// <summary>
        /// Because the options are invisible, DrawText only measures, lays out and snaps the box to
        /// the screen. The result is the snapped rectangle, so it can sit away from the text
        /// location near screen edges.
        /// </summary>
        public static Rectangle GetTextBoxRectangle(IGraphics render, string text, Point3D textLocation)
        {
            Rectangle retVal;
            DrawText(render, textColor, text, textLocation,
                new TextDrawingOptions(false, false, false, false, false, 0),
                out retVal);
            return retVal;
        }

        /// <summary>
        /// Picks a tick spacing as a power of ten from 1000 down to about 1e-9. It keeps the
        /// spacing that gives the largest whole tick count strictly between 1 and 100. The search
        /// stops at the first count past the range once one has fitted. For length 250: 1000 gives
        /// 0, 100 gives 2 (kept), 10 gives 25 (kept), 1 gives 250, so it stops with spacing 10. For
        /// length 1500: 1000 gives 1 (rejected), 100 gives 15, 10 gives 150, so the spacing is 100.
        /// </summary>
        public static void ReduceTickMarks(double length, out double spacing)
        {
            // Determine number of ruler ticks
            const int maxValue = 100;
            const double maxPrecision = 1e-9;
            const int minValue = 1;
            const double minPrecision = 1;

            double precision = 1000;
            double bestPrecision = -minPrecision;
            int bestValue = -1;
            while (precision > maxPrecision)
            {
                // The count is truncated, so 2.9 ticks counts as 2.
                int value = (int)(length / precision);
                if (value > minValue && value < maxValue)
                {
                    if (bestValue < 0)
                    {
                        bestPrecision = precision;
                        bestValue = value;
                    }
                    else if (value > bestValue)
                    {
                        bestValue = value;
                        bestPrecision = precision;
                    }
                }
                else if (bestValue != -1)
                    break;
                precision *= 0.1d;
            }

            // If no power fitted (length 0, or length of 100000 or more), the spacing is the tiny
            // precision the loop ended on.
            if (bestValue != -1)
                spacing = bestPrecision;
            else
                spacing = precision;
        }

        /// <summary>
        /// Draws a ruler along the segment, extended by five tick spacings past each end, with
        /// short ticks sticking out along the in-plane normal. Nothing is drawn when the points
        /// coincide.
        /// </summary>
        public static void DrawRuler(IGraphics graphicsView, Point3D startPoint, Point3D endPoint,
            Direction dirZ, DimensionAppearance appear)
        {
            var main = new List<Point3D[]>();
            var subMain = new List<Point3D[]>();

            var lineNormal = GetNormalDirection(endPoint - startPoint, dirZ);
            if (lineNormal.IsZero)
            {
                return;
            }
            // Model length of ExtensionPixelLength pixels; ticks use a quarter of it.
            double transform = graphicsView.GetPixelSize(startPoint) * appear.ExtensionPixelLength;


            double length = (endPoint - startPoint).Magnitude;
            var lineDir = (endPoint - startPoint).Direction;

            double spacing;
            ReduceTickMarks(length, out spacing);

            const double ArrowLength = 5;
            // Example: with spacing 10, the ruler extends 50 model units beyond each end.
            double axisLength = spacing * ArrowLength;

            // These two axis segments run backward from the start and forward from the end.
            main.Add(new Point3D[] { startPoint, startPoint - (lineDir * axisLength) });
            main.Add(new Point3D[] { endPoint, endPoint + (lineDir * axisLength) });
            
            // Caps the forward tick count near 100000. If (length + axisLength) / spacing reaches
            // that, the step becomes 1e-5 of the total. For length 250 and spacing 10, ticks fall
            // at 0, 10 … 290. That covers the segment and the extension past the end.
            double verySmallStep = ((length + axisLength) / spacing < 100000) ? spacing : (length + axisLength) * 1e-5;
            for (double i = 0; i < (length + axisLength); i += verySmallStep)
            {
                var ins = startPoint + (lineDir * i);
                main.Add(new Point3D[] { ins, ins + (lineNormal * transform / 4.0) });
            }

            // The extension behind the start gets its own ticks at whole spacings. The tick at 0
            // repeats the first forward tick.
            for (var i = 0.0; i < axisLength; i += spacing)
            {
                var ins = startPoint - lineDir * i;
                main.Add(new Point3D[] { ins, ins + (lineNormal * transform / 4.0) });
            }

            graphicsView.DrawLines(main, 1, rulerLineColor);
            graphicsView.DrawLines(subMain, 2, rulerHighlightColor);
        }
        #region Length dimension drawing
        /// <summary>
        /// Convenience overload: label not selected and not hidden.
        /// </summary>
        public static DimensionInformation DrawDimensionImpl(IGraphics graphicsView, IUnits units,
            Point3D startPoint, Point3D endPoint, Direction dirZ, DimensionAppearance appear)
        {
            return DrawDimensionImpl(graphicsView, units, startPoint, endPoint, dirZ, appear, false, false);
        }

        /// <summary>
        /// Draws a linear dimension: two extension lines at the end points along the in-plane
        /// normal, and the dimension line between the points where it crosses them. It also draws
        /// the chosen end shapes and the measured distance as a label at the offset midpoint. It
        /// returns the label's screen rectangle, which is empty when the label is hidden or the
        /// points coincide.
        /// </summary>
        public static DimensionInformation DrawDimensionImpl(IGraphics graphicsView, IUnits units,
            Point3D startPoint, Point3D endPoint, Direction dirZ, DimensionAppearance appear,
            bool selectText, bool hideText)
        {
            var main = new List<Point3D[]>();
            var subMain = new List<Point3D[]>();
            Rectangle resultRect = Rectangle.Empty;

            // A zero normal only comes from coinciding points. Then nothing is drawn and an empty
            // rectangle is returned.
            var lineNormal = GetNormalDirection(endPoint - startPoint, dirZ);
            if (lineNormal.IsZero)
            {
                return new DimensionInformation(resultRect);
            }
            // All pixel sizes are converted using the pixel size at startPoint only, so in
            // perspective the far end uses the same model sizes.
            double scale = graphicsView.GetPixelSize(startPoint);
            double transform = scale * appear.ExtensionPixelLength;
            double offset = scale * appear.ExtensionPixelOffset;
            double lineOffset = scale * appear.ExtensionPixelLineOffset;

            // ExtensionLine gives each extension its Start and End and the LinePosition where the
            // dimension line meets it. These come from the three model lengths: length, gap offset
            // and line offset.
            var start = new ExtensionLine(startPoint, lineNormal, transform, offset, lineOffset);
            var end = new ExtensionLine(endPoint, lineNormal, transform, offset, lineOffset);

            main.Add(new Point3D[] { start.Start, start.End });
            main.Add(new Point3D[] { end.Start, end.End });
            main.Add(new Point3D[] { start.LinePosition, end.LinePosition });

            var lineDir = (endPoint - startPoint).Direction;
            // Half the pixel width is passed. Example: 8 pixels at 0.1 model units per pixel gives
            // 0.4.
            double arrowWidth = appear.ArrowPixelWidth / 2.0 * scale;
            double arrowLength = appear.ArrowPixelLength * scale;

            // The start arrow gets lineDir and the end arrow gets -lineDir, so the two mirror each
            // other. A Circle shape is a black full turn of radius arrowWidth at the measured
            // point itself, not on the dimension line. Any other shape draws nothing at that end.
            switch (appear.StartPointShape)
            {
                case DimensionEndShape.Arrow:
                    graphicsView.DrawArrow(graphicsView.RulerDimensionColor, start.LinePosition,
                        lineDir, lineNormal, arrowLength, arrowWidth,
                        LeaderTerminatorFillStyle.Filled, false,
                        1.0, 
                        Direction.DirZ);
                    break;
                case DimensionEndShape.Circle:
                    {
                        ICircle circle = new Circle(startPoint, dirZ, arrowWidth);
                        graphicsView.DrawRoundelPart(circle, 0, 2 * Math.PI, Color.Black);
                        break;
                    }
            }
            switch (appear.EndPointShape)
            {
                case DimensionEndShape.Arrow:
                    graphicsView.DrawArrow(graphicsView.RulerDimensionColor, end.LinePosition,
                        -lineDir, lineNormal, arrowLength, arrowWidth,
                        LeaderTerminatorFillStyle.Filled, false,
                        1.0,
                        Direction.DirZ);
                    break;
                case DimensionEndShape.Circle:
                    {
                        ICircle circle = new Circle(endPoint, dirZ, arrowWidth);
                        graphicsView.DrawRoundelPart(circle, 0, 2 * Math.PI, Color.Black);
                        break;
                    }
            }
            
            graphicsView.DrawLines(main, 1, graphicsView.RulerDimensionColor);
            graphicsView.DrawLines(subMain, 2, rulerHighlightColor);

            // The label value is the straight distance between the points in the given units.
            // selectText goes in as the focus flag, so a selected label gets the system highlight
            // fill.
            if (!hideText)
            {
                double textOffset = appear.TextPixelOffset * scale;
                var textLocation = GetTextLocation(startPoint, endPoint, lineNormal, textOffset);

                DrawText(graphicsView, textColor, Length.Format((startPoint - endPoint).Magnitude, units, false), textLocation,
                    new TextDrawingOptions(true, selectText, false, false, false, 0),
                    out resultRect);
            }
            return new DimensionInformation(resultRect);
        }
        #endregion

        #region Angle drawing
        /// <summary>
        /// Draws an angle dimension around center. Both legs get extension lines at the larger of
        /// the two distances, an arc joins their line positions, and arrows go at both ends. The
        /// formatted angle is placed on the arc. It returns the label rectangle, which is empty
        /// when the options are not visible.
        /// </summary>
        public static DimensionInformation DrawArcAngleThreePointsImpl(IGraphics graphicsView, IUnits units, double angle, Point3D center,
            Direction startDir, double startDist,
            Direction endDir, double endDist,
            Direction dirZ,
            DimensionAppearance appear, TextDrawingOptions options)
        {
            // Only visibility, focus and the informational flag are kept; the other flags and the
            // indent are reset.
            options = new TextDrawingOptions(options.IsVisible, options.IsFocused, false, options.IsInformational, false, 0);
            // Using the larger distance on both legs puts both extension ends at the same radius.
            double dist = Math.Max(startDist, endDist);
            Point3D p1 = center + dist * startDir;
            Point3D p3 = center + dist * endDir;

            var main = new List<Point3D[]>();

            double scale = graphicsView.GetPixelSize(center);
            // Despite the variable names, ExtensionLine gets the values in the same order as in
            // DrawDimensionImpl: length, gap offset, line offset. Here the extensions run along
            // the leg directions.
            double transform = appear.ExtensionPixelOffset * scale;
            double lineDistance = appear.ExtensionPixelLength * scale;
            double lineOffset = appear.ExtensionPixelLineOffset * scale;

            var n1 = new ExtensionLine(p1, startDir, lineDistance, transform, lineOffset);
            var n3 = new ExtensionLine(p3, endDir, lineDistance, transform, lineOffset);

            main.Add(new Point3D[] { n1.Start, n1.End });
            main.Add(new Point3D[] { n3.Start, n3.End });

            // Each leg's in-plane perpendicular. It is the start tangent of the arc and the
            // direction of the arrow at that leg.
            var lineNormal1 = Vector.Cross(startDir, dirZ).Direction;
            var lineNormal3 = Vector.Cross(endDir, dirZ).Direction;

            Point3D p2;
            // Coinciding dimension points mean both legs point the same way. An arc tangent to the
            // first leg's perpendicular then joins the two line positions, and the label goes at
            // its midpoint.
            if (p1 != p3)
            {
                ITrimmedCurve tp = ArcFactory.CreateTangentArc(lineNormal1, n1.LinePosition, n3.LinePosition);
                var polyLine = tp.GetPolyline(PolylineAccuracy.High);

                main.Add(polyLine);
                p2 = tp.MidPoint;
            }
            else
            {
                // Same-direction legs: draw the circle piece from parameter −25° to +25° around
                // center, with radius the distance to n1.LinePosition. The label goes at its start
                // point.
                Vector normal = n1.LinePosition - center;
                double angleDegree = 25.0;
                double angleRad = AngleHelper.ToRadians(angleDegree);
                ITrimmedCurve tp = new TrimmedCurve(new Circle(center, normal.Direction, Vector.Cross(normal, dirZ).Direction, normal.Magnitude),
                    new Interval(-angleRad, angleRad));

                main.Add(tp.GetPolyline(PolylineAccuracy.High));
                p2 = tp.StartPoint;
            }

            double arrowWidth = appear.ArrowPixelWidth / 2.0 * scale;
            double arrowLength = appear.ArrowPixelLength * scale;
            graphicsView.DrawArrow(graphicsView.RulerDimensionColor, n1.LinePosition,
                lineNormal1, startDir, arrowLength, arrowWidth, LeaderTerminatorFillStyle.Filled,
                false, 
                1.0,
                Direction.DirZ);

            // The end arrow uses the reversed perpendicular of the second leg, so the two arrows
            // face each other along the arc.
            graphicsView.DrawArrow(graphicsView.RulerDimensionColor, n3.LinePosition,
                -lineNormal3, endDir, arrowLength, arrowWidth, LeaderTerminatorFillStyle.Filled,
                false, 
                1.0,
                Direction.DirZ);
            graphicsView.DrawLines(main, 1, graphicsView.RulerDimensionColor);
            var textRectangle = Rectangle.Empty;
            string text = Angle.Format(angle, units);

            if (options.IsVisible)
            {
                DrawText(graphicsView, textColor, text, p2,  options, out textRectangle);
            }
            return new DimensionInformation(textRectangle);
        }
        #endregion

        #region Utils

        /// <summary>
        /// Projects the eight box corners to the screen and takes the largest X and the largest Y
        /// separately, so the result need not be a projected corner. Depth comes from the last
        /// corner that set a new maximum X or Y. Example: (10,40) and (30,20) give (30,40). An
        /// empty box returns the origin.
        /// </summary>
        public static Point3D GetLowerRightPoint(Box box, IGraphics view)
        {
            if(box.IsEmpty)
                return Point3D.Origin;
            Point3D[] ptaBoundingBox = new Point3D[] {
                new Point3D(box.Minimum[0], box.Minimum[1], box.Minimum[2]),
                new Point3D(box.Maximum[0], box.Minimum[1], box.Minimum[2]),
                new Point3D(box.Minimum[0], box.Minimum[1], box.Maximum[2]),
                new Point3D(box.Maximum[0], box.Minimum[1], box.Maximum[2]),
                new Point3D(box.Maximum[0], box.Maximum[1], box.Minimum[2]),
                new Point3D(box.Minimum[0], box.Maximum[1], box.Minimum[2]),
                new Point3D(box.Minimum[0], box.Maximum[1], box.Maximum[2]),
                new Point3D(box.Maximum[0], box.Maximum[1], box.Maximum[2])
            };

            double maxWidthPt = double.MinValue;
            double maxHeightPt = double.MinValue;

            double depthPt = 0;
            foreach (var point in ptaBoundingBox)
            {
                Point3D pt = view.GetScreenPoint(point);
                if (pt.X > maxWidthPt)
                {
                    maxWidthPt = pt.X;
                    depthPt = pt.Z;
                }

                if (pt.Y > maxHeightPt)
                {
                    maxHeightPt = pt.Y;
                    depthPt = pt.Z;
                }
            }

            return new Point3D(maxWidthPt,maxHeightPt,depthPt);
        }
        /// <summary>
        /// Measures one string through the sequence overload. Only Width and Height are set; the
        /// location stays at 0,0.
        /// </summary>
        public static Rectangle MeasureStringLocally(IGraphics render, string text)
        {
            return MeasureStringsLocally(render, Collections.Walk.Over(text));
        }

        /// <summary>
        /// Width and height are separate maxima over all strings, so they can come from different
        /// strings. An empty sequence gives Rectangle.Empty. An exception is traced and the maxima
        /// gathered so far are returned.
        /// </summary>
        static Rectangle MeasureStringsLocally(IGraphics render, IEnumerable<string> texts, DrawStringFormat textFormat)
        {
            Rectangle rectangle = Rectangle.Empty;

            Font font = Gx.Device.GetFont(Device.Arial10, render.DpiScale);
            try
            {
                foreach (var text in texts)
                {
                    var sz = Gx.Device.MeasureString(font, text, textFormat);
                    rectangle.Width = Math.Max(sz.Width, rectangle.Width);
                    rectangle.Height = Math.Max(sz.Height, rectangle.Height);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                Trace.WriteLine(ex.StackTrace);
            }
            return rectangle;
        }

        static Rectangle MeasureStringsLocally(IGraphics render, IEnumerable<string> texts)
        {
            return MeasureStringsLocally(render, texts, DrawStringFormat.None);
        }

        /// <summary>
        /// Gives the same overall, screen-snapped rectangle that the grid DrawText would use,
        /// without drawing. An empty grid gives Rectangle.Empty.
        /// </summary>
        public static Rectangle MeasureText(IGraphics render, string[,] text, Point3D modelPt, TextDrawingOptions[,] options, Point screenOffset, bool topLeft = false)
        {
            if (text.GetLength(0) == 0 || text.GetLength(1) == 0)
                return Rectangle.Empty;

            var font = Gx.Device.GetFont(Device.Arial10, render.DpiScale);
            int[] columnWidths, rowHeights;
            GetWidthsAndHeights(text, options, font, out columnWidths, out rowHeights);
            return GetOverallRectangle(render, columnWidths, rowHeights, modelPt, screenOffset, topLeft);
        }

        /// <summary>
        /// Lays out a grid of labels as one table around the projected model point, or with its
        /// top-left corner there. It paints backgrounds, outlines, focus fills and text cell by
        /// cell, then draws highlight outlines in a second pass. Each cell's full rectangle is
        /// returned, including invisible cells. Any exception is traced and swallowed; cells not
        /// yet reached keep Rectangle.Empty.
        /// </summary>
        public static void DrawText(IGraphics render, Color color, string[,] text, Point3D modelPt, TextDrawingOptions[,] options,
            Point screenOffset, out Rectangle[,] boundingBox, bool topLeft = false)
        {
            // The array is created before the empty check, so an empty grid still returns a
            // zero-sized array rather than leaving the out value unset.
            boundingBox = new Rectangle[text.GetLength(0), text.GetLength(1)];

            if (text.GetLength(0) == 0 || text.GetLength(1) == 0)
                return;
            try
            {
                var font = Gx.Device.GetFont(Device.Arial10, render.DpiScale);
                int[] columnWidths, rowHeights;

                GetWidthsAndHeights(text, options, font, out columnWidths, out rowHeights);
                var overallRect = GetOverallRectangle(render, columnWidths, rowHeights, modelPt, screenOffset, topLeft);

                int dx = overallRect.X;
                int dy = overallRect.Y;
                int nColumns = text.GetLength(1);
                int nRows = text.GetLength(0);

                bool anyHighlight = false;
                // Six pixels is twice the half padding, so the cells exactly tile the overall
                // rectangle. Columns 40 and 60 wide give cells of 46 and 66, and
                // GetOverallRectangle's width is also 112.
                int vpad = 6;
                int hpad = 6;
                for (int iRow = 0; iRow < nRows; iRow++)
                {
                    int theHeight = rowHeights[iRow] + vpad;
                    for (int iCol = 0; iCol < nColumns; iCol++)
                    {
                        int theWidth = columnWidths[iCol] + hpad;
                        Rectangle clientRect = new Rectangle(dx, dy, theWidth, theHeight);
                        var drawOptions = options[iRow, iCol];

                        var outlineRectangle = clientRect;
                        // Indent moves only the outline and text; the background and the returned
                        // box still cover the whole cell.
                        if (drawOptions.Indent > 0)
                        {
                            outlineRectangle = new Rectangle(
                                outlineRectangle.Left + (drawOptions.Indent * IndentWidth),
                                outlineRectangle.Top,
                                outlineRectangle.Width - (drawOptions.Indent * IndentWidth),
                                outlineRectangle.Height);
                        }

                        boundingBox[iRow, iCol] = clientRect;
                        if (drawOptions.IsVisible)
                        {
                            render.Draw2DRectangle(textBoxBackgroundColor, clientRect, true);

                            // Informational cells get just background and text: no outline, no
                            // focus fill, and they never start the highlight pass.
                            if (!drawOptions.IsInformational)
                            {
                                if (drawOptions.IsHighlighted)
                                {
                                    anyHighlight = true;
                                }

                                if (drawOptions.IsFocused)
                                {
                                    // Focus fill is inset 3 pixels each side, leaving a strip of
                                    // the background around it.
                                    render.Draw2DRectangle(selectedTextBackground, Rectangle.Inflate(clientRect, -HalfHPadding, -HalfVPadding), true);
                                }

                                render.Draw2DRectangle(textBoxOutlineColor, outlineRectangle, false);

                                if (drawOptions.Indent > 0)
                                {
                                    // One vertical line at the left of each indent step. A
                                    // zero-width unfilled rectangle draws as a line.
                                    for (int indent = 0; indent < drawOptions.Indent; ++indent)
                                    {
                                        render.Draw2DRectangle(textBoxOutlineColor, 
                                            new Rectangle(dx + indent * IndentWidth, dy, 0, clientRect.Height),
                                            false);
                                    }
                                    // Draw top line
                                    if (iRow > 0 && options[iRow - 1, iCol].Indent == 0) // bottom line is part of the above element, so we only need to draw the top line.
                                    {
                                        render.Draw2DRectangle(textBoxOutlineColor,
                                            new Rectangle(dx, dy, drawOptions.Indent * IndentWidth, 0),
                                            false);
                                    }
                                    // Draw bottom line
                                    if (iRow == nRows - 1)
                                    {
                                        render.Draw2DRectangle(textBoxOutlineColor, 
                                            new Rectangle(dx, dy + clientRect.Height, drawOptions.Indent * IndentWidth, 0),
                                            false);
                                    }
                                }
                            }
                            // The text area is the outline inset by the padding, so indented text
                            // starts after the indent.
                            outlineRectangle.Inflate(-HalfHPadding, -HalfVPadding);

                            DrawStringFormat textFormat = DrawStringFormat.None;
                            
                            // Single-line cells are drawn with NoWrap, matching how
                            // GetWidthsAndHeights measured them, so the text fits the measured
                            // width.
                            if (!drawOptions.IsMultiline)
                            {
                                textFormat = DrawStringFormat.NoWrap;
                            }

                            Gx.Device.DrawString(
                                font, 
                                text[iRow, iCol], 
                                outlineRectangle, 
                                textFormat,
                                (!drawOptions.IsInformational && drawOptions.IsFocused) ? selectedTextForeground : color);

                        }
                        dx += theWidth;
                    }
                    dx = overallRect.X;
                    dy += theHeight;
                }

                // Draw highlight
                if (anyHighlight)
                {
                    dx = overallRect.X;
                    dy = overallRect.Y;
                    for (int iRow = 0; iRow < nRows; iRow++)
                    {
                        int theHeight = rowHeights[iRow] + vpad;
                        for (int iCol = 0; iCol < nColumns; iCol++)
                        {
                            var options2 = options[iRow, iCol];
                            int theWidth = columnWidths[iCol] + hpad;
                            if (options2.IsVisible && options2.IsHighlighted)
                            {
                                Rectangle clientRect = new Rectangle(dx, dy, theWidth, theHeight);
                                if (options2.Indent > 0)
                                {
                                    clientRect = new Rectangle(
                                        clientRect.Left + (options2.Indent * IndentWidth),
                                        clientRect.Top,
                                        clientRect.Width - (options2.Indent * IndentWidth),
                                        clientRect.Height);
                                }

                                render.Draw2DRectangle(textBoxOutlineHighlightColor, clientRect, false);
                            }
                            dx += theWidth;
                        }
                        dx = overallRect.X;
                        dy += theHeight;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                Trace.WriteLine(ex.StackTrace);
            }
        }

        #region Text bounds

        /// <summary>
        /// Finds, for each column, the widest cell and, for each row, the tallest cell, with indent
        /// pixels added to the width. Informational cells are wrapped in parentheses in the
        /// caller's array itself. Passing the same array twice therefore wraps those cells again.
        /// </summary>
        static void GetWidthsAndHeights(string[,] text, TextDrawingOptions[,] options,
            Font font, out int[] columnWidths, out int[] rowHeights)
        {
            int nColumns = text.GetLength(1);
            int nRows = text.GetLength(0);
            columnWidths = new int[nColumns];
            rowHeights = new int[nRows];

            // Measure strings in local units
            for (int iColumn = 0; iColumn < nColumns; ++iColumn)
            {
                for (int iRow = 0; iRow < nRows; ++iRow)
                {
                    TextDrawingOptions drawingOptions = options[iRow, iColumn];

                    DrawStringFormat textFormat = DrawStringFormat.None;

                    if (!drawingOptions.IsMultiline)
                    {
                        textFormat = DrawStringFormat.NoWrap;
                    }

                    if (drawingOptions.IsInformational)
                    {
                        text[iRow, iColumn] = "(" + text[iRow, iColumn] + ")";
                    }

                    Rectangle size = Gx.Device.MeasureString(font, text[iRow, iColumn], textFormat);
                    if (drawingOptions.Indent > 0)
                    {
                        size = new Rectangle(size.Location, new Size(size.Width + (IndentWidth * drawingOptions.Indent), size.Height));
                    }
                    columnWidths[iColumn] = Math.Max(size.Width, columnWidths[iColumn]);
                    rowHeights[iRow] = Math.Max(size.Height, rowHeights[iRow]);
                }
            }
        }

        /// <summary>
        /// Sums the cells into one rectangle. It is centred on the projected point, or has its
        /// top-left corner there when topLeft is set. Then it is moved by screenOffset and snapped
        /// inside the view. Screen coordinates are truncated to int.
        /// </summary>
        static Rectangle GetOverallRectangle(IGraphics renderer,
            int[] columnWidths, int[] rowHeights, Point3D modelPt, Point screenOffset, bool topLeft)
        {
            // Starting at +3, adding width + 6 per column and subtracting 3 gives the sum of
            // padded widths. For widths 40 and 60: 3 + 46 + 66 − 3 = 112.
            int overallWidth = HalfHPadding; // Padding on the inside
            foreach (var width in columnWidths)
            {
                overallWidth += width + (HalfHPadding * 2);
            }

            overallWidth -= HalfHPadding;

            int overallHeight = HalfVPadding; // Padding on the inside
            foreach (var height in rowHeights)
            {
                overallHeight += height + (HalfVPadding * 2);
            }
            overallHeight -= HalfVPadding;

            var pixelCoordinates = renderer.GetScreenPoint(modelPt);
            var size = new Size(overallWidth, overallHeight);
            Point startPoint;
            if (topLeft)
            {
                startPoint = new Point((int)pixelCoordinates.X, (int)pixelCoordinates.Y);
            }
            else
            {
                // Centring subtracts half the size, rounded down. A 112×26 box at (200,100) starts
                // at (144,87).
                startPoint = new Point((int)pixelCoordinates.X, (int)pixelCoordinates.Y) -
                             new Size(overallWidth/2, overallHeight/2);
            }

            var clientRect = new Rectangle(startPoint, size);

            if (!screenOffset.IsEmpty)
            {
                clientRect.Offset(screenOffset);
            }

            SnapRectangleToScreen(renderer, ref clientRect);
            return clientRect;
        }

        #endregion

        #region Model-space text functions
        public static void DrawText(IGraphics renderer, Color color, string text,
            Point3D modelPt, TextDrawingOptions options, out Rectangle boundingBox)
        {
            DrawText(renderer, color, text, modelPt, options, Point.Empty, out boundingBox);
        }

        public static void DrawText(IGraphics renderer, Color color, string text,
            Point3D modelPt, TextDrawingOptions options, Point screenOffset, out Rectangle boundingBox)
        {
            Rectangle[,] boundingBox2;
            DrawText(renderer, color, new string[,] { { text } }, modelPt, new TextDrawingOptions[,] { { options } }, screenOffset, out boundingBox2);
            boundingBox = boundingBox2[0, 0];
        }

        #endregion

        /// <summary>
        /// Moves a rectangle back inside the view: 5 pixels from the left, top and bottom, and 37
        /// pixels from the right. A box larger than the view in either direction is left alone.
        /// Left wins over right. Moving down at the top returns early, so the bottom is not checked
        /// then. Example: width 800 and Right 790 shift it by 800 − 790 − 37 = −27.
        /// </summary>
        static void SnapRectangleToScreen(IGraphics graphics, ref Rectangle rect)
        {
            int graphicsWidth = graphics.Width;
            int graphicsHeight = graphics.Height;
            if (rect.Width > graphicsWidth || rect.Height > graphicsHeight)
                return;

            if (rect.Left < 5)
            {
                rect.Offset(-rect.Left + 5, 0);
            }
            else if (rect.Right > (graphicsWidth - 37))
            {
                rect.Offset((graphicsWidth - rect.Right) - 37, 0);
            }
            if (rect.Top < 5)
            {
                rect.Offset(0, -rect.Top + 5);
                return;
            }
            if (rect.Bottom > graphicsHeight - 5)
            {
                rect.Offset(0, (graphicsHeight - rect.Bottom) - 5);
            }
        }

        /// <summary>
        /// Returns the in-plane perpendicular, dirZ × line: a line along +X with dirZ +Z gives +Y.
        /// A line parallel to dirZ falls back to an arbitrary perpendicular. A zero line gives
        /// Direction.Zero, which callers treat as "draw nothing".
        /// </summary>
        public static Direction GetNormalDirection(Vector line, Direction dirZ)
        {
            if (line == Vector.Zero)
            {
                return Direction.Zero;
            }
            var normalDir = Vector.Cross(line, dirZ).Direction;
            if (normalDir.IsZero)
            {
                return line.Direction.ArbitraryPerpendicular;
            }
            return -normalDir;
        }
        /// <summary>
        /// Label anchor: the segment midpoint, moved by the model offset along the normal.
        /// </summary>
        static Point3D GetTextLocation(Point3D startPoint, Point3D endPoint, Direction normalDir, double offset)
        {
            return Point3D.GetMidPoint(endPoint, startPoint) + (offset * normalDir);
        }
        #endregion
    }
}
