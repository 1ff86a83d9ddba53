using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// This class holds geometry helpers for the labelled reference grid. All state passes through
    /// parameters, and failures return false or InvalidCarGridGeometry.Instance instead of
    /// throwing.
    /// </summary>
    public static class CarGridGeometryHelper
    {
        /// <summary>
        /// Builds the necessary positional geometry for building a grid with the given parameters.
        /// </summary>
        /// <param name="suspendHorizontal">Whether to hide the horizontal axis text (if true), the vertical axis text (if false), or neither (if null).</param>
        /// <param name="presentationPlane">The plane on which the text will lay. Without this a transform would be applied to the grid text that would distort it based on presentationFrame</param>
        /// <param name="presentationFrame">The frame defining the car grid's actual space. It's world space with an included translation and sometimes a rotation. Its X and Y defining the cardinal axis of the car grid.</param>
        /// <param name="displayPlane">The plane offset from presentationFrame's origin. The gridText widgets will be placed on this plane.</param>
        /// <param name="interval">The measured distance between each primary grid line.</param>
        /// <param name="gridExtents">The extent of the grid.</param>
        /// <param name="padding">The amount of space between the grid lines' end points and the the text that labels them.</param>
        /// <param name="intervalsPerGridLine">The number of interval lengths that should separate secondary grid lines.</param>
        public static ICarGridGeometry GetCarGridGeometry(
            bool? suspendHorizontal,
            IPlane presentationPlane,
            IFrame presentationFrame,
            IPlane displayPlane,
            double interval,
            BoxUV gridExtents,
            ITextRunProperties textProperties,
            CarGridDescriptionSide horizontalGridSide,
            CarGridDescriptionSide verticalGridSide,
            string horizontalNegativeSuffix,
            string horizontalPositiveSuffix,
            string horizontalZeroSuffix,
            string horizontalAxisNegativePrefix,
            string horizontalAxisPositivePrefix,
            string verticalNegativeSuffix,
            string verticalPositiveSuffix,
            string verticalZeroSuffix,
            string verticalAxisNegativePrefix,
            string verticalAxisPositivePrefix,
            double padding,
            IAnnotationView view0,
            bool horReverse,
            bool verReverse,
            int intervalsPerGridLine,
            bool drawBaloons,
            double balloonRatio,
            string horAxisName,
            string verAxisName,
            double arrowOffsetRatio,
            double arrowWidgetRatio,
            bool showOrigin)
        {
            // basic sanity checks
            if (presentationFrame == null || textProperties == null || !Accuracy.LengthIsPositive(interval) || intervalsPerGridLine < 1 || balloonRatio < 0)
                return InvalidCarGridGeometry.Instance;

            // if only horizontal is estimated, don't draw the origin
            if (suspendHorizontal != null)
                showOrigin = false;

            // Determine the spacing between the grid lines.
            var primarySecondaryInterval = interval * intervalsPerGridLine;

            // Compute the locations along the lines of our contour respective to our intervals. These locations are where the full intervals lay along each of our edges
            var horizontalGridLineIntervalComputed = Collections.EmptyArray<double>.Default;
            var verticalGridLineIntervalComputed = Collections.EmptyArray<double>.Default;

            horizontalGridLineIntervalComputed = GetGridInterval(gridExtents.IntervalU, primarySecondaryInterval);
            if (horizontalGridLineIntervalComputed.Length == 0)
                return InvalidCarGridGeometry.Instance;

            verticalGridLineIntervalComputed = GetGridInterval(gridExtents.IntervalV, primarySecondaryInterval);
            if (verticalGridLineIntervalComputed.Length == 0)
                return InvalidCarGridGeometry.Instance;

            // Generate our text for our horizontal and vertical axis. Each axis has their own rules depending on position compared to zero in relation to positive and negative.
            IRegularTextRun[] horizontalNominalText;
            if (!TryGenerateGridText(textProperties, interval, horizontalNegativeSuffix, horizontalPositiveSuffix, horizontalZeroSuffix, horizontalAxisNegativePrefix, horizontalAxisPositivePrefix, horizontalGridLineIntervalComputed, out horizontalNominalText))
                return InvalidCarGridGeometry.Instance;

            IRegularTextRun[] verticalNominalText;
            if (!TryGenerateGridText(textProperties, interval, verticalNegativeSuffix, verticalPositiveSuffix, verticalZeroSuffix, verticalAxisNegativePrefix, verticalAxisPositivePrefix, verticalGridLineIntervalComputed, out verticalNominalText))
                return InvalidCarGridGeometry.Instance;

            // Ensure our texts fit.
            double maxHWidth, maxHHeight;
            if (!TryGetMaxTextExtents(horizontalNominalText, out maxHWidth, out maxHHeight))
                return InvalidCarGridGeometry.Instance;

            double maxVWidth, maxVHeight;
            if (!TryGetMaxTextExtents(verticalNominalText, out maxVWidth, out maxVHeight))
                return InvalidCarGridGeometry.Instance;

            // Fit the gridExtents to our text; pad if necessary
            double extentPadding = Math.Max(maxHHeight / 2, maxVHeight / 2);
            extentPadding = Math.Max(padding, extentPadding);

            // Get the widget placement matrices for both sides of text around our grid.
            var horizontalGridTextHigh = EmptyArray<Pair<IRegularTextRun, Matrix>>.Default;
            var horizontalGridTextLow = EmptyArray<Pair<IRegularTextRun, Matrix>>.Default;
            // when suspendHorizontal has the value true, suspendHorizontal is mouse over vertical -> don't display horizontal text
            if (!(suspendHorizontal.HasValue && suspendHorizontal.Value))
                GetGridText(presentationPlane, true, horizontalNominalText, horizontalGridSide, displayPlane, maxVWidth, maxVHeight, maxHWidth, maxHHeight, interval, gridExtents, extentPadding, horizontalGridLineIntervalComputed, out horizontalGridTextHigh, out horizontalGridTextLow);

            var verticalGridTextLow = EmptyArray<Pair<IRegularTextRun, Matrix>>.Default;
            var verticalGridTextHigh = EmptyArray<Pair<IRegularTextRun, Matrix>>.Default;
            // when suspendHorizontal has the value false, suspendHorizontal is mouse over horizontal -> don't display vertical text
            if (!(suspendHorizontal.HasValue && !suspendHorizontal.Value))
                GetGridText(presentationPlane, false, verticalNominalText, verticalGridSide, displayPlane, maxVWidth, maxVHeight, maxHWidth, maxHHeight, interval, gridExtents, extentPadding, verticalGridLineIntervalComputed, out verticalGridTextLow, out verticalGridTextHigh);

            // Get our balloon ellipses
            IEllipse[] horizontalBalloonEllipsesLow = EmptyArray<IEllipse>.Default;
            IEllipse[] verticalBalloonEllipsesLow = EmptyArray<IEllipse>.Default;
            IEllipse[] horizontalBalloonEllipsesHigh = EmptyArray<IEllipse>.Default;
            IEllipse[] verticalBalloonEllipsesHigh = EmptyArray<IEllipse>.Default;

            if (drawBaloons)
            {
                TryGetEllipses(balloonRatio, horizontalGridTextHigh, out horizontalBalloonEllipsesHigh);
                TryGetEllipses(balloonRatio, horizontalGridTextLow, out horizontalBalloonEllipsesLow);
                TryGetEllipses(balloonRatio, verticalGridTextHigh, out verticalBalloonEllipsesHigh);
                TryGetEllipses(balloonRatio, verticalGridTextLow, out verticalBalloonEllipsesLow);
            }

            // Compute the contour of our grid given the extent.
            var contour = GetContour(displayPlane, gridExtents);
            if (contour == null)
                return InvalidCarGridGeometry.Instance;

            // Compute our bounds and contour.
            var contourBounds = Box.Empty;
            foreach (var point in contour)
                contourBounds = contourBounds.Include(point);
            if (contourBounds.IsEmpty)
                return InvalidCarGridGeometry.Instance;

            // Given our extents and our final inflated extents, and our horizontal and vertical interval points, we compute the locations of those points along the edge of our contour.
            Point3D[][] pointsAlongContour; int[] baselineIndexes;
            if (!TryGetPointsAlongContour(displayPlane, gridExtents, horizontalGridLineIntervalComputed, verticalGridLineIntervalComputed, out pointsAlongContour, out baselineIndexes))
                return InvalidCarGridGeometry.Instance;

            //////////////////////// SNAP ELLIPSES TO LINES ON THE GRID
            /// to do so, we use the points found along the grid, and the balloon master axis as directions
            if (drawBaloons)
            {
                Point3D pointOnEllipse;

                // when suspendHorizontal has the value true, suspendHorizontal is mouse over vertical -> don't display horizontal text
                if (!(suspendHorizontal.HasValue && suspendHorizontal.Value))
                {
                    for (int i = 0; i < horizontalBalloonEllipsesHigh.Length; i++)
                    {
                        // pointsAlongContour[2] holds the points evaluated at the V end
                        // (highHorPoints are built at IntervalV.End but stored at index 0,
                        // lowHorPoints at index 2). The ray direction here has to match that side,
                        // so changing the array order in TryGetPointsAlongContour changes which
                        // balloon each line snaps to.
                        if (!TryGetPointOnEllipse(horizontalBalloonEllipsesHigh[i], new Line(pointsAlongContour[2][i], displayPlane.DirY), out pointOnEllipse))
                            return InvalidCarGridGeometry.Instance;
                        // The contour point is replaced by the ellipse boundary point, so grid
                        // lines stop at the balloon outline instead of at the text. Index i
                        // follows the text order, which comes from the same computed points, so
                        // the arrays line up.
                        pointsAlongContour[2][i] = pointOnEllipse;
                    }
                    for (int i = 0; i < horizontalBalloonEllipsesLow.Length; i++)
                    {
                        if (!TryGetPointOnEllipse(horizontalBalloonEllipsesLow[i], new Line(pointsAlongContour[0][i], -displayPlane.DirY), out pointOnEllipse))
                            return InvalidCarGridGeometry.Instance;
                        pointsAlongContour[0][i] = pointOnEllipse;
                    }
                } // suspendHorizontal has the value false, suspendHorizontal is mouse over horizontal -> don't display vertical text
                if (!(suspendHorizontal.HasValue && !suspendHorizontal.Value))
                {
                    for (int i = 0; i < verticalBalloonEllipsesLow.Length; i++)
                    {
                        if (!TryGetPointOnEllipse(verticalBalloonEllipsesLow[i], new Line(pointsAlongContour[3][i], displayPlane.DirX), out pointOnEllipse))
                            return InvalidCarGridGeometry.Instance;
                        pointsAlongContour[3][i] = pointOnEllipse;
                    }
                    for (int i = 0; i < verticalBalloonEllipsesHigh.Length; i++)
                    {
                        if (!TryGetPointOnEllipse(verticalBalloonEllipsesHigh[i], new Line(pointsAlongContour[1][i], -displayPlane.DirX), out pointOnEllipse))
                            return InvalidCarGridGeometry.Instance;
                        pointsAlongContour[1][i] = pointOnEllipse;
                    }
                }
            }

            // Compute the origin arrows and their labels.
            var arrowWidgets = EmptyArray<Pair<IRegularTextRun, Matrix>>.Default;
            var arrows = EmptyArray<LineSegment>.Default;
            if (showOrigin)
            {
                // Reversal flips which contour corner counts as negative and the way the arrows
                // point.
                var deletedHorizonalDirection = horReverse ? -displayPlane.DirX : displayPlane.DirX;
                var deletedVerticalDirection = verReverse ? -displayPlane.DirY : displayPlane.DirY;

                Point3D negCorner;
                if (!TryGetNegativeCorner(deletedHorizonalDirection, deletedVerticalDirection, contour, out negCorner))
                    return InvalidCarGridGeometry.Instance;
                // The arrow origin is moved outside the grid corner by arrowOffsetRatio times the
                // padding along both arrow directions. For example, with ratio 2 and padding 3 it
                // moves 6 back on each axis. The arrows then run primarySecondaryInterval times
                // arrowWidgetRatio long.
                negCorner = negCorner - (arrowOffsetRatio * extentPadding * deletedHorizonalDirection) - (arrowOffsetRatio * extentPadding * deletedVerticalDirection);
                var arrowEndX = negCorner + (deletedHorizonalDirection * primarySecondaryInterval * arrowWidgetRatio);
                var arrowEndY = negCorner + (deletedVerticalDirection * primarySecondaryInterval * arrowWidgetRatio);
                arrows = new LineSegment[] { new LineSegment(negCorner, arrowEndX), new LineSegment(negCorner, arrowEndY) };

                var tempArrows = new List<Pair<IRegularTextRun, Matrix>>();
                IRegularTextRun tempTextRun;
                Matrix tempWidgetMatrix;
                // An empty axis name just omits that label. The arrows themselves are still drawn.
                if (TryGenerateText(textProperties, horAxisName, out tempTextRun))
                    if (TryGetArrowWidgetPlacementMatrix(presentationPlane, tempTextRun, displayPlane, extentPadding, arrows[0], out tempWidgetMatrix))
                        tempArrows.Add(new Pair<IRegularTextRun, Matrix>(tempTextRun, tempWidgetMatrix));
                if (TryGenerateText(textProperties, verAxisName, out tempTextRun))
                    if (TryGetArrowWidgetPlacementMatrix(presentationPlane, tempTextRun, displayPlane, extentPadding, arrows[1], out tempWidgetMatrix))
                        tempArrows.Add(new Pair<IRegularTextRun, Matrix>(tempTextRun, tempWidgetMatrix));
                arrowWidgets = tempArrows.ToArray();
            }

            //////////////////////// DETERMINE INTERSECTION POINT OF THE AXIS
            /// IF ONLY ONE AXIS IS DISPLAYED, THEN THE OTHER ONE MUST BE DISPLAYED WITH A 0 POINT INDEX
            Point3D intersectionPoint;
            if (suspendHorizontal == null)
            {
                // Index 0 of opposite sides gives the first horizontal line and the first vertical
                // line. Their crossing is the lower-left grid intersection, which is not
                // necessarily the zero line.
                var vertical = new LineSegment(pointsAlongContour[0][0], pointsAlongContour[2][0]);
                var horizontal = new LineSegment(pointsAlongContour[1][0], pointsAlongContour[3][0]);

                //Get our intersection point; it will always be zero as we recompute our contour sides from the zero intervals we found
                if (CurvesHelper.TryIntersectLines(vertical.Axis, horizontal.Axis, out intersectionPoint) != LineIntersection.OK)
                    return InvalidCarGridGeometry.Instance;
            }
            else
            {
                // With only one axis shown, the first point on the shown side stands in for the
                // intersection. No line intersection is attempted.
                if (suspendHorizontal.Value)
                    intersectionPoint = pointsAlongContour[1][0];
                else
                    intersectionPoint = pointsAlongContour[0][0];

            }

            return new CarGridGeometry(gridExtents, primarySecondaryInterval, presentationFrame, displayPlane, horizontalGridTextHigh, horizontalGridTextLow, verticalGridTextLow, verticalGridTextHigh, horizontalBalloonEllipsesHigh, horizontalBalloonEllipsesLow, verticalBalloonEllipsesLow, verticalBalloonEllipsesHigh, contour, pointsAlongContour, contourBounds, intersectionPoint, arrows, arrowWidgets, suspendHorizontal, baselineIndexes);
        }

        /// <summary>
        /// Determines whether a car grid's presentation frame may be projected perpendicularly onto a plane.
        /// </summary>
        /// <param name="carGridPresentationFrame">The origin of a car grid.</param>
        /// <param name="presentationSpacePlane">An arbitrary plane.</param>
        /// <param name="displayPlane">If the canual status of the grid is true, this plane is not perpendicular with the presentation plane and should be displayed. The two cardinal axis are determined by the presentationFrame. The plane is a translated presentationSpacePlane.</param>
        /// <param name="linearDirection">The direction of the axis that is not placed on the plane</param>
        public static bool IsCarGridPerpToPlane(bool allowLinearGrid, IFrame carGridPresentationFrame, IPlane presentationSpacePlane, out IPlane displayPlane, out Direction linearDirection)
        {
            displayPlane = null;
            linearDirection = Direction.Zero;
            if (carGridPresentationFrame == null || presentationSpacePlane == null) return false;

            //The point and axis in the car grid presentation frame that lies on the sketch space plane
            var pointOnPlane = presentationSpacePlane.ProjectPoint(carGridPresentationFrame.Origin).Point;

            //Our car grid's basis vectors are perpendicular to the plane to be placed on.
            if (carGridPresentationFrame.DirX.IsParallelTo(presentationSpacePlane.DirZ))
            {
                // The V direction is the in-plane perpendicular to U. It is negated so that U, V
                // and the plane normal keep a consistent handedness.
                displayPlane = new Plane(pointOnPlane, carGridPresentationFrame.DirZ, -Direction.Cross(carGridPresentationFrame.DirZ, presentationSpacePlane.DirZ));
                return true;
            }
            if (carGridPresentationFrame.DirY.IsParallelTo(presentationSpacePlane.DirZ))
            {
                displayPlane = new Plane(pointOnPlane, carGridPresentationFrame.DirX, -Direction.Cross(carGridPresentationFrame.DirX, presentationSpacePlane.DirZ));
                return true;
            }
            if (carGridPresentationFrame.DirZ.IsParallelTo(presentationSpacePlane.DirZ))
            {
                displayPlane = new Plane(pointOnPlane, carGridPresentationFrame.DirX, -Direction.Cross(carGridPresentationFrame.DirX, presentationSpacePlane.DirZ));
                return true;
            }

            // The checks above take precedence over linear grids. A frame axis perpendicular to
            // the normal only lies in the plane, and the resulting grid shows just that axis.
            if (!allowLinearGrid) return false;

            //Our car grid's basis vectors are not perpendicular to the plane to be placed on; determine linear directions.
            if (carGridPresentationFrame.DirX.IsPerpendicularTo(presentationSpacePlane.DirZ))
            {
                linearDirection = carGridPresentationFrame.DirX;
                displayPlane = new Plane(pointOnPlane, carGridPresentationFrame.DirX, -Direction.Cross(carGridPresentationFrame.DirX, presentationSpacePlane.DirZ));
                return true;
            }
            if (carGridPresentationFrame.DirY.IsPerpendicularTo(presentationSpacePlane.DirZ))
            {
                linearDirection = carGridPresentationFrame.DirY;
                displayPlane = new Plane(pointOnPlane, carGridPresentationFrame.DirY, -Direction.Cross(carGridPresentationFrame.DirY, presentationSpacePlane.DirZ));
                return true;
            }
            if (carGridPresentationFrame.DirZ.IsPerpendicularTo(presentationSpacePlane.DirZ))
            {
                linearDirection = carGridPresentationFrame.DirZ;
                displayPlane = new Plane(pointOnPlane, carGridPresentationFrame.DirZ, -Direction.Cross(carGridPresentationFrame.DirZ, presentationSpacePlane.DirZ));
                return true;
            }
            return false;
        }

        /// <summary>
        /// The section normal must run along one frame axis. The signed distance is measured along
        /// that axis, and axisId says which one.
        /// </summary>
        public static bool TryGetDistanceFromCarGridOrigin(IFrame modelSpaceCarGridFrame, IPlane modelSpaceSectionPlane,
            out double distance, out AxisId axisId, out Direction carGridAxisDirection)
        {
            distance = 0;
            axisId = AxisId.X;
            carGridAxisDirection = Direction.Zero;

            if (modelSpaceCarGridFrame == null || modelSpaceSectionPlane == null) return false;

            var normal = modelSpaceSectionPlane.DirZ;

            // Car grid x, y, or z axis must be perpendicular to the sketch plane for sketch mode car grids
            if (!normal.IsParallelTo(modelSpaceCarGridFrame.DirX) &&
                !normal.IsParallelTo(modelSpaceCarGridFrame.DirY) &&
                !normal.IsParallelTo(modelSpaceCarGridFrame.DirZ)) return false;

            // The branches are tested X then Y then Z. A normal parallel to several axes cannot
            // happen for an orthonormal frame, and the first match wins.
            if (normal.IsParallelTo(modelSpaceCarGridFrame.DirX))
            {
                axisId = AxisId.X;
                if (TryGetSectionDistance(modelSpaceSectionPlane.Origin, modelSpaceCarGridFrame.Origin,
                                          modelSpaceCarGridFrame.DirX, out distance))
                {
                    carGridAxisDirection = modelSpaceCarGridFrame.DirX;
                    return true;
                }
            }
            else if (normal.IsParallelTo(modelSpaceCarGridFrame.DirY))
            {
                axisId = AxisId.Y;
                if (TryGetSectionDistance(modelSpaceSectionPlane.Origin, modelSpaceCarGridFrame.Origin,
                                          modelSpaceCarGridFrame.DirY, out distance))
                {
                    carGridAxisDirection = modelSpaceCarGridFrame.DirY;
                    return true;
                }
            }

            else if (normal.IsParallelTo(modelSpaceCarGridFrame.DirZ))
            {
                axisId = AxisId.Z;
                if (TryGetSectionDistance(modelSpaceSectionPlane.Origin, modelSpaceCarGridFrame.Origin,
                                          modelSpaceCarGridFrame.DirZ, out distance))
                {
                    carGridAxisDirection = modelSpaceCarGridFrame.DirZ;
                    return true;
                }

            }
            return false;
        }

        private static bool TryGetSectionDistance(Point3D sectionOrigin, Point3D carGridOrigin, Direction carGridAxisDirection, out double distance)
        {
            distance = 0;
            if (carGridAxisDirection.IsZero) return false;

            Line axis = new Line(carGridOrigin, carGridAxisDirection);

            var sectionPoint = axis.ProjectPoint(sectionOrigin).Point;
            var carGridPoint = axis.ProjectPoint(carGridOrigin).Point;
            // Both points are projected onto the axis, so offsets of the section origin
            // perpendicular to the axis do not count.
            var direction = (sectionPoint - carGridPoint).Direction;
            // A coincident section returns zero instead of taking the direction of a zero vector.
            if (direction.IsZero)
            {
                distance = 0.0d;
                return true;
            }
            distance = (sectionPoint - carGridPoint).Magnitude;

            // The result is signed. It is negative when the section lies behind the origin along
            // the axis.
            if (direction.IsOppositeTo(carGridAxisDirection))
                distance = -distance;

            return true;
        }


        /// <summary>
        /// A null view means a scale of 1, so the model interval is returned unchanged.
        /// </summary>
        public static double GetPresentationInterval(double modelSpaceInterval, IAnnotationView view0)
        {
            if (view0 == null) return modelSpaceInterval;
            return modelSpaceInterval * view0.Scale;
        }

        /// <summary>
        /// The minimum displayed span is the paper interval times the interval count. For example,
        /// 5 and 4 give at least 20 in each direction.
        /// </summary>
        public static BoxUV GetDisplayExtents(BoxUV extents, double paperSpaceInterval, double minNumberIntervals)
        {
            return GetDefaultExtents(extents, paperSpaceInterval * minNumberIntervals);
        }

        private static bool TryGetNegativeCorner(Direction horDir, Direction verDir, Point3D[] contour, out Point3D corner)
        {
            corner = contour[0];
            // contour[0] is read before the null check, so a null contour throws here instead of
            // returning false.
            if (contour == null || contour.Length < 5) return false;

            var contourSideHor = contour[1] - contour[0];
            var contourSideVer = contour[2] - contour[1];

            if (contourSideHor.Direction.IsZero || contourSideVer.Direction.IsZero) return false;

            // The corner is found only when the contour's first side runs along the horizontal
            // direction. A rotated contour returns false.
            if (!contourSideHor.Direction.IsParallelTo(horDir) || !contourSideVer.Direction.IsParallelTo(verDir)) return false;

            // The start corner, or the one across the horizontal side, is chosen so that the
            // corner lies at the low end of the arrow's horizontal direction.
            if (contourSideHor.Direction.IsSameAs(horDir))
            {
                corner = contour[0];
            }
            else
            {
                corner = contour[0] + contourSideHor;
            }

            // The vertical side runs from contour[1] to contour[2]. When it opposes the arrow
            // direction, stepping along it reaches the low vertical end.
            if (contourSideVer.Direction.IsOppositeTo(verDir))
                corner = corner + contourSideVer;

            return true;
        }

        private static bool TryGetPointOnEllipse(IEllipse ellipse, ILine line, out Point3D point)
        {
            point = Point3D.Origin;

            if (ellipse == null || line == null) return false;

            //start with a trimmed curve around the max of the ellipse axis, to cover the whole ellipse
            var range = Math.Max(ellipse.MajorRadius * 10, ellipse.MinorRadius * 10);
            //use at least the project point param of the ellipse on the line so we are sure to include the ellipse
            range = Math.Abs(line.ProjectPoint(ellipse.Origin).Param) + range;
            // The trim runs from -range to +range around the line's parameter origin. Adding the
            // projected parameter of the ellipse centre keeps the ellipse inside the trimmed span
            // even when the line starts far from it. For example, radii 2 and 1 with the centre
            // projecting at param 30 give range 30 + 20 = 50.
            var trimmed = TrimmedCurve.Create(line, new Interval(-range, range));
            if (trimmed == null) return false;

            var intPoints = TrimHelper.IntersectCurves(trimmed, ellipse);
            if (intPoints == null || intPoints.Count < 2) return false;
            var array = CollectionHelper.ToArray(intPoints);

            // The second intersection is taken. It relies on the order TrimHelper returns, so the
            // chosen point depends on which way the line runs through the ellipse. Fewer than two
            // intersections (a tangent or a miss) fails the whole grid.
            point = trimmed.Evaluate(array[1].First.Param).Point;
            return true;
        }

        /// <summary>
        /// Gets the position placement and orientation for the balloons assocated with the text widgets.
        /// </summary>
        /// <param name="texts">They pair contain the text run to be placed, and the matrix to place it.</param>
        /// <returns></returns>
        public static bool TryGetEllipses(double ratio, Pair<IRegularTextRun, Matrix>[] texts, out IEllipse[] ellipses)
        {
            ellipses = EmptyArray<IEllipse>.Default;
            if (texts != null && texts.Length > 0)
            {
                var balloonEllipsesList = new List<IEllipse>();
                foreach (var pair in texts)
                {
                    var width = pair.First.Width / 2;
                    // This is the same centre as the text placement: half the width, and height
                    // minus half the ascent.
                    var height = pair.First.Height - pair.First.Ascent / 2;

                    // the reference is the line length from center of text to end points
                    var minorRadius = pair.First.Ascent * 1.5;
                    // The major radius is never below the minor one, which is 1.5 ascents. For
                    // example, width 10 and ascent 2 give minor 3 and major max(5 + 1, 3) = 6.
                    var majorRadius = Math.Max(pair.First.Width / 2 + pair.First.Ascent / 2, minorRadius);

                    // A zero radius would make a degenerate ellipse, so the whole balloon set
                    // fails. The caller ignores that result and keeps whatever array was set.
                    if (Accuracy.LengthIsZero(majorRadius) || Accuracy.LengthIsZero(minorRadius))
                        return false;


                    IEllipse balloonEllipse = new Ellipse(
                        pair.Second * new Point3D(width, height, 0),
                        pair.Second * Direction.DirX,
                        pair.Second * Direction.DirY,
                        majorRadius,
                        minorRadius);

                    balloonEllipsesList.Add(balloonEllipse);
                }
                if (balloonEllipsesList.Count > 0)
                    ellipses = balloonEllipsesList.ToArray();
                // The list is non-empty whenever texts is, so this is true on every path that
                // reaches it.
                return ellipses != null;
            }

            return false;
        }

        private static bool TryGetPointsAlongContour(IPlane displayPlane, BoxUV extent, double[] horizontalPoints, double[] verticalPoints, out Point3D[][] pointsAlongContour, out int[] baselineIndexes)
        {
            pointsAlongContour = null;
            baselineIndexes = new int[] { -1, -1 };

            var lowVertPoints = new List<Point3D>();
            var highHorPoints = new List<Point3D>();
            var highVertPoints = new List<Point3D>();
            var lowHorPoints = new List<Point3D>();

            //Get the horizontal point locations along the horizontal and vertical edges of our extent.
            for (int i = 0; i < horizontalPoints.Length; i++)
            {
                var point = horizontalPoints[i];
                // The index of the line at zero is recorded. -1 means zero lies outside the
                // extent. If several values compare equal to zero, the last one wins.
                if (Accuracy.EqualDoubles(point, 0))
                    baselineIndexes[0] = i;
                lowHorPoints.Add(displayPlane.Evaluate(new ParamUV(point, extent.IntervalV.Start)).Point);
                highHorPoints.Add(displayPlane.Evaluate(new ParamUV(point, extent.IntervalV.End)).Point);
            }

            //Get the vertical point locations along the horizontal and vertical edges of our extent.
            for (int i = 0; i < verticalPoints.Length; i++)
            {
                var point = verticalPoints[i];
                if (Accuracy.EqualDoubles(point, 0))
                    baselineIndexes[1] = i;
                lowVertPoints.Add(displayPlane.Evaluate(new ParamUV(extent.IntervalU.End, point)).Point);
                highVertPoints.Add(displayPlane.Evaluate(new ParamUV(extent.IntervalU.Start, point)).Point);
            }
            // The order is high-horizontal, low-vertical, low-horizontal, high-vertical, and
            // callers index by these positions. Index 0 with 2 and 1 with 3 form the opposite ends
            // of the same grid lines.
            pointsAlongContour = new Point3D[][] { highHorPoints.ToArray(), lowVertPoints.ToArray(), lowHorPoints.ToArray(), highVertPoints.ToArray() };
            // The end lists are filled in the same loop, so the lengths always match here. The
            // check only guards the shape callers index into.
            return (pointsAlongContour[0].Length == pointsAlongContour[2].Length && pointsAlongContour[1].Length == pointsAlongContour[3].Length);
        }

        /// <summary>
        /// Yields the multiples of interval that fall within the extent, in increasing order.
        /// </summary>
        public static IEnumerable<double> WalkGridInterval(Interval extentInterval, double interval)
        {
            // e.g. given a interval = 10 and a interval.start = 15:
            // $q = 15.0/10 -> 1.5
            // $r = 1.5 -> 1
            // $result = 10
            // to avoid an off-by-one error, guarantee a result of 10 or less
            double realUStart = extentInterval.Start;
            // The cast truncates toward zero, so for a negative start the first multiple lands
            // above the start. For example, start -15 with interval 10 gives multiple -1 and start
            // -10, and -20 is never produced. For a positive start it lands at or below the start,
            // and the check below skips values under the start.
            int multiple = (int)(realUStart / interval);
            double start = multiple * interval;
            // A non-positive interval never advances, so this loop only terminates when the
            // interval is positive. GetCarGridGeometry checks that before calling.
            while (start <= extentInterval.End)
            {
                // This skips multiples below the extent start. The loop is inclusive of the end,
                // so an end that is an exact multiple gets a line. An empty or inverted extent
                // yields nothing, and the caller treats that as an invalid grid.
                if (!(start < realUStart))
                    yield return start;
                start += interval;
            }
        }

        public static double[] GetGridInterval(Interval extentInterval, double interval)
        {
            List<double> output = new List<double>();
            foreach (var item in WalkGridInterval(extentInterval, interval))
                output.Add(item);
            return output.ToArray();
        }

        /// <summary>
        /// Computes the direction and presence of perpendicularity of  a given axis compared to a given plane.
        /// </summary>
        public static bool TryGetCarGridAxisForDirection(bool allowLinearGrid, IFrame presentationFrame, IPlane displayPlane, Direction axis, out AxisId gridAxis, out bool reverse)
        {
            reverse = false;
            gridAxis = AxisId.X;
            if (presentationFrame == null || displayPlane == null) return false;
            // should at least be parallel to the display plane
            if (!axis.IsSameAs(displayPlane.DirX) && !axis.IsSameAs(displayPlane.DirY) && !axis.IsSameAs(displayPlane.DirZ))
                return false;

            //display plane returned from IsCarGridPerpToPlane is parallel to the selected sketch plane supplied in clickedCarGridInfo
            IPlane dispPlane;
            Direction linearDirection;
            // This only validates the frame against the plane, and its display plane output is
            // discarded.
            if (!IsCarGridPerpToPlane(allowLinearGrid, presentationFrame, displayPlane, out dispPlane, out linearDirection))
                return false;

            var dirX = presentationFrame.DirX;
            if (dirX.IsParallelTo(axis))
            {
                gridAxis = AxisId.X;
                // reverse tells the caller the frame axis points against the requested axis.
                reverse = dirX.IsOppositeTo(axis);
                return true;
            }
            var dirY = presentationFrame.DirY;
            if (dirY.IsParallelTo(axis))
            {
                gridAxis = AxisId.Y;
                reverse = dirY.IsOppositeTo(axis);
                return true;
            }
            var dirZ = presentationFrame.DirZ;
            if (dirZ.IsParallelTo(axis))
            {
                gridAxis = AxisId.Z;
                reverse = dirZ.IsOppositeTo(axis);
                return true;
            }

            return false;
        }

        public static bool TryGenerateText(ITextRunProperties textProperties, string text, out IRegularTextRun textRun)
        {
            textRun = null;
            if (string.IsNullOrEmpty(text)) return false;
            textRun = new RegularTextRun();
            // Properties are copied before Text is set, and the layout is updated last, so Width,
            // Height and Ascent reflect the final font and text.
            textRun.Properties.MakeSameAs(textProperties);
            textRun.Text = text;
            textRun.UpdateLayout();
            return true;
        }

        public static bool TryGenerateGridText(ITextRunProperties textProperties, double interval, string displayNegativePrefix, string displayPositivePrefix, string zeroSuffix, string negativeAxisPrefix, string positiveAxisPrefix, double[] computedPoints, out IRegularTextRun[] textRuns)
        {
            textRuns = null;
            var texts = new List<IRegularTextRun>();
            foreach (var point in computedPoints)
            {
                // Labels count base intervals from zero and round to whole numbers. For example,
                // 40 with interval 10 gives 4. The sign picks which prefix and suffix apply, and
                // the number itself is written without a sign.
                var numberText = point / interval;
                numberText = Math.Round(numberText, 0);
                var numberSign = Math.Sign(numberText);
                var axisPrefix = string.Empty;
                string displaySuffix;
                if (numberSign == 0) displaySuffix = zeroSuffix;
                else if (numberSign == 1)
                {
                    axisPrefix = positiveAxisPrefix;
                    displaySuffix = displayPositivePrefix;
                }
                else
                {
                    axisPrefix = negativeAxisPrefix;
                    displaySuffix = displayNegativePrefix;
                }

                numberText = Math.Abs(numberText);
                var unFormatted = string.Empty;
                // If even the fallback fails, the whole axis text fails and the grid is invalid.
                try
                {
                    // The prefix and suffix become part of a .NET custom numeric format string.
                    // Characters such as 0, #, period or percent inside them change the output,
                    // and a format that throws falls back to the bare number.
                    unFormatted = numberText.ToString(axisPrefix + "0" + displaySuffix);
                }
                catch (Exception)
                {
                    try
                    {
                        unFormatted = numberText.ToString("0");
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
                IRegularTextRun run;
                if (!TryGenerateText(textProperties, unFormatted, out run))
                    return false;

                texts.Add(run);
            }
            textRuns = texts.ToArray();
            return true;
        }

        public static bool TryGetMaxTextExtents(IRegularTextRun[] input, out double maxWidth, out double maxHeight)
        {
            maxWidth = maxHeight = 0d;
            if (input == null) return false;
            foreach (var item in input)
            {
                maxWidth = Math.Max(maxWidth, item.Width);
                // Ascent is used as height, so descenders are not counted in the padding.
                maxHeight = Math.Max(maxHeight, item.Ascent);
            }
            return true;
        }

        public static bool TryGetArrowWidgetPlacementMatrix(IPlane presentationPlane, IRegularTextRun input, IPlane displayPlane, double padding, LineSegment arrowWidgetGeometry, out Matrix matrices)
        {
            matrices = null;
            if (input == null || arrowWidgetGeometry == null || displayPlane == null || presentationPlane == null)
                return false;

            return TryCreateTextPlacementMatrix(presentationPlane, -arrowWidgetGeometry.Axis.Direction, (arrowWidgetGeometry.EndPoint + arrowWidgetGeometry.Axis.Direction * 3 * padding), input, out matrices);
        }

        public static bool TryCreateTextPlacementMatrix(IPlane presentationPlane, Direction pullDirection, Point3D pt, IRegularTextRun currentRun, out Matrix matrix)
        {
            matrix = Matrix.Identity;
            // The height centre sits half an ascent below the top of the run. The same formula is
            // used for the balloon centre, so text and balloon stay concentric.
            var halfWidth = currentRun.Width / 2; var halfHeight = currentRun.Height - currentRun.Ascent / 2;

            // place each run
            var location = pt - halfWidth * Direction.DirX - halfHeight * Direction.DirY;
            if (!pullDirection.IsZero)
            {
                // The offset is the half-extent of the text box projected on the pull direction.
                // This pushes the label out by its own half width or height, so it sits beyond the
                // anchor point instead of straddling it.
                var vect = Direction.DirX * halfWidth + Direction.DirY * (halfHeight - currentRun.Descent);
                var offset = Math.Abs(vect.GetProjection(pullDirection));
                location += pullDirection * offset;
            }
            // translation at first
            var tempMatrix = Matrix.CreateTranslation(location - Point3D.Origin);
            // The rotation is conjugated by the translation so the text turns about its placed
            // location rather than the world origin. It is aligned to the presentation plane axes
            // so it stays undistorted.
            var tempMatrix2 = tempMatrix * Matrix.CreateRotation(presentationPlane.DirX, presentationPlane.DirY) * tempMatrix.Inverse;
            matrix = tempMatrix2 * tempMatrix;
            return true;
        }

        /// <summary>
        /// Retrieves the placement matrices of the text runs around the car grids.
        /// </summary>
        /// <param name="input">The text runs from which to generate matrices</param>
        /// <param name="horizontal">Whether to generate the placement matrices for the text along the horizontal side of the grid; false for the vertical text</param>
        /// <param name="extents">The size of the grid at the point of the text</param>
        /// <param name="displayPlane">The plane on which to generate matrics</param>
        /// <param name="side">Which side of the grid to place the matrices on</param>
        /// <param name="padding">The amount of space between the text and the grid</param>
        /// <param name="computedPoints">The computed points along the edge of the grid lines which we are using to finetune placement points for our matrices</param>
        /// <param name="matrices">The computed placement matrices</param>
        /// <returns></returns>
        public static bool TryGetPlacementMatrices(IPlane presentationPlane, IRegularTextRun[] input, bool horizontal, BoxUV extents, IPlane displayPlane, CarGridDescriptionSide side, double padding, double[] computedPoints, out Matrix[] matrices)
        {
            matrices = null;
            //If they were no input, no computed points, or they aren't all we asked for, return.
            if (input == null || input.Length == 0 || computedPoints == null || computedPoints.Length != input.Length) return false;
            var outputMatrices = new List<Matrix>();

            var negativeSide = side == CarGridDescriptionSide.NegativeExterior;
            for (int i = 0; i < input.Length; i++)
            {
                var currentPoint = computedPoints[i];

                //Compute the canonical normal of the bounding box our direction
                var pullDirection = Direction.Zero;
                ParamUV paramPoint;
                if (horizontal)
                {
                    if (negativeSide)
                    {
                        // Labels sit outside the extent by the padding, on the V low or high edge
                        // for horizontal text and on the U edge for vertical text. The pull
                        // direction pushes them further out.
                        paramPoint = new ParamUV(currentPoint, extents.IntervalV.Start - padding);
                        pullDirection = -displayPlane.DirY;
                    }
                    else
                    {
                        paramPoint = new ParamUV(currentPoint, extents.IntervalV.End + padding);
                        pullDirection = displayPlane.DirY;
                    }
                }
                else
                {
                    if (negativeSide)
                    {
                        paramPoint = new ParamUV(extents.IntervalU.Start - padding, currentPoint);
                        pullDirection = -displayPlane.DirX;
                    }
                    else
                    {
                        paramPoint = new ParamUV(extents.IntervalU.End + padding, currentPoint);
                        pullDirection = displayPlane.DirX;
                    }
                }

                var point = displayPlane.Evaluate(paramPoint).Point;
                var current = input[i];

                Matrix newMatrix;
                if (!TryCreateTextPlacementMatrix(presentationPlane, pullDirection, point, current, out newMatrix))
                    return false;

                outputMatrices.Add(newMatrix);

            }
            matrices = outputMatrices.ToArray();
            return true;
        }

        public static BoxUV GetDefaultExtents(BoxUV extents, double minimalIntervalLength)
        {
            var intervalU = extents.IntervalU;
            var intervalV = extents.IntervalV;

            //We make sure the minimum interval is set to the user-defined minimum length for the grid by padding the intervals, making the padded interval
            //a multiple of said interval greater than the user-defined interval.
            if (intervalU.Span < minimalIntervalLength)
            {
                // An empty interval becomes one centred on zero, so the grid always includes its
                // origin line.
                if (intervalU.IsEmpty)
                    intervalU = Interval.CreatePositive(-minimalIntervalLength / 2, minimalIntervalLength / 2);
                else
                    intervalU = intervalU.Inflate((minimalIntervalLength - intervalU.Span) / 2);
            }
            if (intervalV.Span < minimalIntervalLength)
            {
                if (intervalV.IsEmpty)
                    intervalV = Interval.CreatePositive(-minimalIntervalLength / 2, minimalIntervalLength / 2);
                else
                    intervalV = intervalV.Inflate((minimalIntervalLength - intervalV.Span) / 2);
            }
            return new BoxUV(intervalU, intervalV);
        }

        public static bool TryGetAutoExtents(IPlane displayPlane, IAnnotationView view0, out BoxUV extents)
        {
            extents = BoxUV.Empty;
            if (view0 != null)
            {
                // compute bounding box of the diagram
                Box boundingBox = ((IBounded)view0).GetBoundingBox(Matrix.Identity);
                // A view without geometry still returns true with an empty extent. Callers must
                // handle that before passing it on.
                var boxExt = BoxUV.Empty;
                if (!boundingBox.IsEmpty)
                {
                    boxExt = BoxUV.GetExtentFromBoundingBoxProjectedOntoAPlane(boundingBox, displayPlane, 0);
                    if (!boxExt.IsEmpty)
                        boxExt = boxExt.Inflate((Math.Min(boxExt.IntervalU.Span, boxExt.IntervalV.Span)) * 0.05);
                }
                // store it in extent
                extents = boxExt;
                // stop here
                return true;
            }
            return false;
        }

        private static bool GetGridText(IPlane presentationPlane, bool horizontal, IRegularTextRun[] nominalText, CarGridDescriptionSide side, IPlane displayPlane, double maxVWidth, double maxVHeight, double maxHWidth, double maxHHeight, double interval, BoxUV gridExtents, double padding, double[] computedPoints, out Pair<IRegularTextRun, Matrix>[] smallerSideText, out Pair<IRegularTextRun, Matrix>[] biggerSideText)
        {
            smallerSideText = EmptyArray<Pair<IRegularTextRun, Matrix>>.Default;
            biggerSideText = EmptyArray<Pair<IRegularTextRun, Matrix>>.Default;
            //Get the widget placement matrices for both sides of text around our grid.
            Matrix[] lowerMatrices = null;
            Matrix[] higherMatrices = null;

            switch (side)
            {
                case CarGridDescriptionSide.NegativeExterior:
                    if (!TryGetPlacementMatrices(presentationPlane, nominalText, horizontal, gridExtents, displayPlane, CarGridDescriptionSide.NegativeExterior, padding, computedPoints, out lowerMatrices))
                        return false;
                    if (!(lowerMatrices.Length == nominalText.Length))
                        return false;
                    break;
                case CarGridDescriptionSide.PositiveExterior:
                    if (!TryGetPlacementMatrices(presentationPlane, nominalText, horizontal, gridExtents, displayPlane, CarGridDescriptionSide.PositiveExterior, padding, computedPoints, out higherMatrices))
                        return false;
                    if (!(higherMatrices.Length == nominalText.Length))
                        return false;
                    break;
                case CarGridDescriptionSide.BiDirectionnel:
                    if (!TryGetPlacementMatrices(presentationPlane, nominalText, horizontal, gridExtents, displayPlane, CarGridDescriptionSide.NegativeExterior, padding, computedPoints, out lowerMatrices))
                        return false;
                    if (!TryGetPlacementMatrices(presentationPlane, nominalText, horizontal, gridExtents, displayPlane, CarGridDescriptionSide.PositiveExterior, padding, computedPoints, out higherMatrices))
                        return false;

                    if (!(lowerMatrices.Length == higherMatrices.Length && lowerMatrices.Length == nominalText.Length))
                        return false;
                    break;
                default:
                    return false;
            }

            // This is reached only after the switch succeeded, which already required non-empty
            // text through TryGetPlacementMatrices.
            if (nominalText.Length < 1) return false;

            if (lowerMatrices != null)
            {
                var lowList = new List<Pair<IRegularTextRun, Matrix>>();
                for (int i = 0; i < nominalText.Length; i++)
                    lowList.Add(new Pair<IRegularTextRun, Matrix>(nominalText[i], lowerMatrices[i]));
                smallerSideText = lowList.ToArray();
            }
            if (higherMatrices != null)
            {
                var highList = new List<Pair<IRegularTextRun, Matrix>>();
                for (int i = 0; i < nominalText.Length; i++)
                    highList.Add(new Pair<IRegularTextRun, Matrix>(nominalText[i], higherMatrices[i]));
                biggerSideText = highList.ToArray();
            }
            return (smallerSideText.Length > 0 || biggerSideText.Length > 0);
        }

        /// <summary>
        /// The first point is repeated at the end, so five points form a closed loop.
        /// TryGetNegativeCorner requires at least five and reads sides 0 to 1 and 1 to 2.
        /// </summary>
        static Point3D[] GetContour(IPlane displayPlane, BoxUV extent)
        {
            // Contour is highV, highU; lowV, highU; lowV, lowU; highV, lowU; highV, highU
            // So that the extent can be calculated
            return new Point3D[] { displayPlane.Evaluate(extent[0, 1]).Point, displayPlane.Evaluate(extent[1, 1]).Point, displayPlane.Evaluate(extent[1, 0]).Point, displayPlane.Evaluate(extent[0, 0]).Point, displayPlane.Evaluate(extent[0, 1]).Point };
        }


    }
}
