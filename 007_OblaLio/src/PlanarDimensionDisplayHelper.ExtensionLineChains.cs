/*
 * Builds the point chain for one extension line of a planar dimension and returns it through
 * joggedExtensionArray. It first picks a start and end point: in R1 rendering they come from the
 * gap or an absolute offset, and in the other mode from the gap or a relative offset along
 * extensionLine. AnnotationGeometryHelper.GetJoggedExtensionLineChain then turns the two points
 * into a jogged chain. When neither offset is given, the chain's first segment is clipped against
 * the extension interval widened by the gap.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio
{
    public static partial class PlanarDimensionDisplayHelper
    {


        #region Private Methods)


        ///<summary>
        ///Returns chains of points
        ///</summary>
        static void GetChainsForExtensionLine(
            OblaLio.Geometry.Point3D measurementPoint,
            OblaLio.Geometry.Point3D dimensionCurveEndPoint,
            OblaLio.Geometry.Direction sideSpecificExtensionDirection,
            OblaLio.Geometry.Direction dimDirection,
            OblaLio.Geometry.Interval extensionInterval,
            ILine extensionLine,
            Direction jogExtensionDirection,
            Point3D[] vectorPositions,
            bool useR1Offsetrendering,
            double? extensionLineOffset,
            double? extensionLineOffsetR2,
            double extensionGap,
            double extensionExtend,
            out Point3D[] joggedExtensionArray)
        {
            // Every branch below overwrites both origins, so these starting values are never
            // passed on.
            var extensionStartPoint = Point3D.Origin;
            var extensionEndPoint = Point3D.Origin;
            var isDegenerateAndLeftIntact = false;

            if (useR1Offsetrendering)
            {
                if (!extensionLineOffset.HasValue)
                {
                    // Without an explicit offset, the start is pushed off the measured point by
                    // extensionGap, and the end runs extensionExtend past the dimension curve end.
                    extensionStartPoint = measurementPoint + extensionGap * sideSpecificExtensionDirection;
                    extensionEndPoint = dimensionCurveEndPoint + extensionExtend * sideSpecificExtensionDirection;
                }
                else
                {
                    // The offset is an absolute distance along the side direction and takes the
                    // place of extensionGap.
                    extensionStartPoint = measurementPoint + extensionLineOffset.Value * sideSpecificExtensionDirection;
                    extensionEndPoint = dimensionCurveEndPoint + extensionExtend * sideSpecificExtensionDirection;

                    // check if extensionEndPoint is 'beyond' extension line.
                    var extensionDirection = (extensionStartPoint - extensionEndPoint).Direction;
                    // A zero or same-side direction from end to start means the offset start sits
                    // at or beyond the extended end. The end is then mirrored to the other side,
                    // for example curve end at 0 and extend 2 gives -2 instead of 2.
                    if (extensionDirection.IsZero || extensionDirection.IsSameAs(sideSpecificExtensionDirection))
                        extensionEndPoint = dimensionCurveEndPoint - extensionExtend * sideSpecificExtensionDirection;
                }
            }
            else
            {
                if (!extensionLineOffsetR2.HasValue)
                {
                    // A zero-length line keeps both points and is flagged, so the jog call below
                    // gets 0 instead of extensionExtend.
                    if (measurementPoint == dimensionCurveEndPoint)
                    {
                        extensionStartPoint = measurementPoint;
                        extensionEndPoint = dimensionCurveEndPoint;
                        isDegenerateAndLeftIntact = true;
                    }
                    else
                    {
                        // For example, with points 3 apart and a gap of 5, the gap would overshoot
                        // the curve end, so the start snaps onto the curve end.
                        if ((measurementPoint - dimensionCurveEndPoint).Magnitude < extensionGap)
                            extensionStartPoint = dimensionCurveEndPoint;
                        else
                            extensionStartPoint = measurementPoint + extensionGap * sideSpecificExtensionDirection;
                        
                        extensionEndPoint = dimensionCurveEndPoint;
                    }
                }
                else
                {
                    // The relative offset is mapped to a parameter within extensionInterval, and
                    // the start is evaluated on extensionLine itself rather than offset from
                    // measurementPoint.
                    var evaluatedParameter = SymmetricIntervalOffset.ConvertRelativeOffsetToParameter(extensionInterval, extensionLineOffsetR2.Value);
                    extensionStartPoint = ((IHasCurve)extensionLine).Evaluate(evaluatedParameter).Point;
                    extensionEndPoint = dimensionCurveEndPoint;

                    //check if relative offset is ow '1' ~ extension line is within dimension curve line. And if so, align it with dimension curve
                    var extensionDirection = (extensionStartPoint - extensionEndPoint).Direction;
                    if (extensionDirection.IsZero || extensionDirection.IsSameAs(sideSpecificExtensionDirection))
                    {
                        extensionEndPoint = dimensionCurveEndPoint; // fix wrong direction
                    }
                    else if (!new OblaLio.Geometry.LineSegment(extensionStartPoint, extensionEndPoint).ContainsPoint(dimensionCurveEndPoint))
                    {
                        extensionEndPoint = dimensionCurveEndPoint;
                    }
                }
            }
            
            joggedExtensionArray = AnnotationGeometryHelper.GetJoggedExtensionLineChain(jogExtensionDirection,
                vectorPositions, extensionStartPoint, extensionEndPoint, extensionLine, isDegenerateAndLeftIntact ? 0 : extensionExtend);

            // Clipping runs only for gap-based chains that have more than two points.
            if (joggedExtensionArray.Length > 2 && !extensionLineOffsetR2.HasValue && !extensionLineOffset.HasValue)
            {
                #region Clip-cross extensionLine
                // The first two chain points are projected to parameters on extensionLine, and
                // CreatePositive orders them into an increasing interval.
                double paramEnd1 = ((IHasCurve)extensionLine).ProjectPoint(joggedExtensionArray[0]).Param;
                double paramEnd2 = ((IHasCurve)extensionLine).ProjectPoint(joggedExtensionArray[1]).Param;
                var intervalFi = Interval.CreatePositive(paramEnd1, paramEnd2);
                // Inflating by extensionGap makes a segment that comes within the gap of the
                // interval count as overlapping.
                var extensionIntervalOffset =  extensionInterval.Inflate(extensionGap);

                var resultantInterval = Interval.Intersect(intervalFi, extensionIntervalOffset, Accuracy.LengthAccuracy);
                if(!resultantInterval.IsEmpty)
                {
                    var listOfPoints = new List<Point3D>(joggedExtensionArray);
                    // If the whole first segment lies inside the widened interval, the first point
                    // is dropped and the chain starts at its second point.
                    if (resultantInterval == intervalFi)
                    {
                        //completely clipped extension line
                        listOfPoints.RemoveAt(0); //remove the crossing point from the extension line.
                        joggedExtensionArray = listOfPoints.ToArray();
                    }
                    else if(((intervalFi.End == resultantInterval.Start)) || (intervalFi.Start == resultantInterval.Start))
                    {
                        listOfPoints[0] = (extensionLine as IHasCurve).Evaluate(resultantInterval.End).Point;
                        joggedExtensionArray = listOfPoints.ToArray();
                    }
                    else
                    {
                        // For example, a segment [2,6] against [4,10] intersects in [4,6], which
                        // matches neither test above, so point 0 moves to parameter 4.
                        listOfPoints[0] = (extensionLine as IHasCurve).Evaluate(resultantInterval.Start).Point;
                        joggedExtensionArray = listOfPoints.ToArray();
                    }
                }
                #endregion
            }
        }
        #endregion
    }
}
