using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Serialization;
using System.Runtime.Serialization;
using Direction = OblaLio.Geometry.Direction;

namespace OblaLio
{
    /// <summary>
    /// A linear dimension definition that can be saved and reloaded; it adds no fields beyond
    /// DimensionDef.
    /// </summary>
    [Serializable]
    public abstract class LinearDimensionDef : DimensionDef, ILinearDimensionDef, ISerializable
    {
        #region public members
        public LinearDimensionDef(IDefinition parent)
            : base(parent, DimensionTolerance.None)
        {
        }

        protected LinearDimensionDef(LinearDimensionDef other)
            : base(other)
        {
        }

        new public ILinearDimension GetEvaluation(IEvalContext context)
        {
            return (ILinearDimension)base.GetEvaluation(context);
        }
        #endregion
        #region serialization
        protected internal LinearDimensionDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Records the v1 proxy type so deserialization goes through LinearDimensionDef_v1
            // instead of this abstract class.
            DeserializationProxy.SetType(info, typeof(LinearDimensionDef_v1));
        }

        internal void SetObjectData(LinearDimensionDef_v1 data)
        {
        }
        #endregion
    }
    #region Helper Classes

    public class AnnotationGeometryHelper
    {
        #region public members

        /// <summary>
        /// Return the coordinates of the 2D line chain which outline the arrow
        /// </summary>
        /// <param name="tipPoint">Arrow tip coordinate</param>
        /// <param name="arrowDir">Direction of the arrow</param>
        /// <param name="arrowPerpendicularDir">Direction perpendicular to the arrow direction</param>
        /// <param name="arrowLength">Length of the arrow</param>
        /// <param name="arrowWidth">Width of the arrown</param>
        public static Point3D[][] GetAnnotationArrowPoints(Point3D tipPoint, Direction arrowDir, Direction arrowPerpendicularDir, double arrowLength, double arrowWidth)
        {
            // The base centre lies arrowLength along arrowDir from the tip, so arrowDir must point
            // from the tip back into the shaft. With length 3 and width 1, the base corners sit 3
            // along and 1 either side of the axis.
            Point3D end = tipPoint + (arrowLength * arrowDir);
            Point3D arrowUp = end + (arrowWidth * arrowPerpendicularDir);
            Point3D arrowBottom = end - (arrowWidth * arrowPerpendicularDir);
            // Three two-point segments: the two sides from the tip and the closing base, which
            // together form a triangle outline.
            Point3D[][] chains = new Point3D[3][];
            chains[0] = new Point3D[2] { tipPoint, arrowUp };
            chains[1] = new Point3D[2] { tipPoint, arrowBottom };
            chains[2] = new Point3D[2] { arrowUp, arrowBottom };
            return chains;
        }

        /// <summary>
        /// Return the left up point of the jog from its position vector
        /// </summary>
        public static Point3D GetJogLocation(Direction dirX, Direction dirY, Vector v, Point3D basePosition)
        {
            // Maps the stored (X, Y) offset onto the given axes; v.Z is ignored.
            Vector rot90 = v.X * dirX + v.Y * dirY;
            return basePosition + rot90;
        }


        /// <summary>
        /// Generate the line chain of what is needed to draw the jogged extension line
        /// </summary>
        /// <param name="vectorPositions">The positioning of the jog relative to the original extension line in order starting from measurement point</param>
        /// <param name="startExtensionLinePoint">Original beggining of the extension line</param>
        /// <param name="endExtensionLinePoint">Original end of the extension line</param>
        /// <param name="projectionLine">Line representing the direction of the edited extension line </param>
        /// <param name="extensionExtend">Length of the extension line after the end of the dimension line</param>
        public static Point3D[] GetJoggedExtensionLineChain(Direction dirY, Point3D[] vectorPositions, Point3D startExtensionLinePoint, Point3D endExtensionLinePoint, ILine projectionLine, double extensionExtend)
        {
            //extension line = | startExtensionLinePoint | JogEdited(0...n) | dimLinePoint | projectionLine | endExtensionLinePoint | extensionExtend |

            List<Point3D> adjustedVectorPositions = new List<Point3D>(vectorPositions);
            // The result holds the start point, one point per jog, and one final point past the
            // dimension line, so n jogs give n + 2 points.
            Point3D[] jogPositionsWithProjection = new Point3D[adjustedVectorPositions.Count + 2];
            //adding start of the extension line
            jogPositionsWithProjection[0] = startExtensionLinePoint;
            //adding jog points
            for (int i = 0; i < adjustedVectorPositions.Count; i++)
            {
                Point3D vector = adjustedVectorPositions[i];
                if (i == 0)
                {
                    //Project the first point of the line chain
                    vector = projectionLine.ProjectPoint(vector).Point;
                }
                jogPositionsWithProjection[i + 1] = vector;
            }
            //adding dimension line leader
            ILine end = new Line(jogPositionsWithProjection[adjustedVectorPositions.Count], projectionLine.Direction);
            // The final point lies where the end point projects onto a line through the last jog,
            // parallel to the projection line.
            jogPositionsWithProjection[adjustedVectorPositions.Count + 1] = end.ProjectPoint(endExtensionLinePoint).Point;
            //adding last part of the extension line beyond the dimension line
            Direction lastPartLine = (jogPositionsWithProjection[adjustedVectorPositions.Count + 1] - jogPositionsWithProjection[adjustedVectorPositions.Count]).Direction;
            // When the last jog already sits on that projection the segment has zero length, so
            // dirY is used as the extension direction.
            if (lastPartLine.IsZero)
            {
                lastPartLine = dirY;
            }
            // Pushes the end point extensionExtend beyond the dimension line along the last
            // segment's direction.
            jogPositionsWithProjection[adjustedVectorPositions.Count + 1] += (extensionExtend * lastPartLine);
            return jogPositionsWithProjection;
        }

        /// <summary>
        /// Try and get the jog's direction and distance from the tip of the jog
        /// </summary>
        public static bool TryGetExtensionJogVector(bool isStart, ILinearDimensionDisplay linearDisplay,
            Point3D pt, out Vector v)
        {
            v = Vector.Zero;
            // False with a zero vector when there is no display or it is not valid.
            if (linearDisplay == null ||
                !linearDisplay.IsValid)
                return false;
            Point3D start = isStart ? linearDisplay.MeasurementStartPoint : linearDisplay.MeasurementEndPoint;
            Direction dir = isStart ? linearDisplay.StartExtensionDirection : linearDisplay.EndExtensionDirection;
            Point3D point = linearDisplay.Geometry.GetExtensionLine(isStart ? 0 : 1).ProjectPoint(pt).Point;
            // Y holds the distance along the extension direction from the measurement point to
            // pt's projection onto the extension line.
            double dist = Vector.Dot(dir, point - start);
            // X holds pt's sideways offset from the extension line, measured along the measurement
            // direction.
            double shift = Vector.Dot(linearDisplay.Geometry.MeasurementDirection, pt - point);
            v = new Vector(shift, dist, 0);
            return true;
        }
        #endregion
    }
    #endregion
}
