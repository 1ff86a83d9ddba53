/*
 * A point used by loft sections and mapping curves: it stores a position, a type, a flag for user
 * edits and, once located, the index of the curve it lies on and its parameter there. Copies come
 * from Clone, and LoopParameterComparison orders points for sorting.
 */
#region Using directives

using System;
using OblaLio.Geometry;
#endregion

namespace OblaLio.Modeler
{
    public class BlendPoint : ICloneable<BlendPoint>, System.ICloneable
    {
        private Point3D point;
        private bool userModified;
        private BlendPointType type;
        /// <summary>
        /// Null means the point has not yet been located on a curve; FillMissingBreakPointData
        /// fills it by projection.
        /// </summary>
        private double? param;
        private int crvIdx;

        public BlendPoint Clone()
        {
            BlendPoint newOne = (BlendPoint)this.MemberwiseClone();
            newOne.param = this.param;
            return newOne;
        }

        object System.ICloneable.Clone()
        {
            return Clone();
        }

        public BlendPointType Type
        {
            get { return type; }
            set { type = value; }
        }

        public bool UserModified
        {
            get { return userModified; }
            set { userModified = value; }
        }

        /// <summary>
        /// Leaves Param null and CurveIndex at 0, so the point counts as not yet located.
        /// </summary>
        public BlendPoint(Point3D pt, BlendPointType type)
        {
            this.point = pt;
            UserModified = false;
            this.type = type;
        }

        public BlendPoint(int finIdx, double param, Point3D point, BlendPointType type, bool modified)
        {
            this.UserModified = modified;
            this.Type = type;
            this.Param = param;
            this.CurveIndex = finIdx;
            this.Point = point;
        }

        public Point3D Point
        {
            get { return point; }
            set { point = value; }
        }

        public double? Param
        {
            get { return param; }
            set { param = value; }
        }

        public int CurveIndex
        {
            get { return crvIdx; }
            set { crvIdx = value; }
        }

        /// <summary>
        /// Sorts by CurveIndex ascending and then by Param descending, for example (0, 0.2), (1,
        /// 0.1), (0, 0.7) becomes (0, 0.7), (0, 0.2), (1, 0.1). Both points must have Param set,
        /// because Param.Value is read without a check.
        /// </summary>
        public static Comparison<BlendPoint> LoopParameterComparison = delegate (BlendPoint a, BlendPoint b)
        {
            if (a.CurveIndex != b.CurveIndex)
                return a.CurveIndex - b.CurveIndex;

            //We return in descending order because we will be deleting from the end of the list.
            if (a.Param.Value > b.Param.Value) return -1;
            if (a.Param.Value < b.Param.Value) return 1;
            return 0;
        };
    }
}
