/*
 * Describes a workpiece cushion as a low and high value on each of the X, Y and Z axes, held in
 * three read-only AxisCushion fields that only the constructor sets. An existing instance is never
 * changed: the CreateModified overloads build a new cushion that copies each end from the given
 * one except the ends being replaced. ConvertFrom turns cylinder or sphere cushions into a uniform
 * box.
 */
using System;

namespace OblaLio
{
    [Serializable]
    public class BoxWorkpieceCushion : IWorkpieceCushion
    {
        BoxWorkpieceCushion() { }

        /// <summary>
        /// Gives all six ends the same value, e.g. new BoxWorkpieceCushion(3) has X, Y and Z each
        /// at Low 3 and High 3.
        /// </summary>
        public BoxWorkpieceCushion(double value)
          : this( value, value, value, value, value, value )
        { }

        public BoxWorkpieceCushion( double xLow, double xHigh, double yLow, double yHigh, double zLow, double zHigh )
        {
            x = new AxisCushion( xLow, xHigh );
            y = new AxisCushion( yLow, yHigh );
            z = new AxisCushion( zLow, zHigh );
        }

        readonly AxisCushion x;
        readonly AxisCushion y;
        readonly AxisCushion z;

        public enum Axis
        {
            X,
            Y,
            Z
        }

        /// <summary>
        /// Negative and Min share the value of Low, and Positive and Max share the value of High,
        /// so the aliases compare equal and CreateModified treats them alike.
        /// </summary>
        public enum End
        {
            Low,
            High,
            Negative = Low,
            Positive = High,
            Min = Low,
            Max = High
        }

        /// <summary>
        /// Replaces one end of one axis; e.g. Axis.Y with End.Max and 5 sets only yHigh to 5, and
        /// the other five ends are copied from cushion.
        /// </summary>
        public static BoxWorkpieceCushion CreateModified( BoxWorkpieceCushion cushion, BoxWorkpieceCushion.Axis axis, BoxWorkpieceCushion.End end, double newValue )
        {
            var xLow = ( axis == Axis.X && end == End.Low ) ? newValue : cushion.X.Low;
            var xHigh = ( axis == Axis.X && end == End.High ) ? newValue : cushion.X.High;
            var yLow = ( axis == Axis.Y && end == End.Low ) ? newValue : cushion.Y.Low;
            var yHigh = ( axis == Axis.Y && end == End.High ) ? newValue : cushion.Y.High;
            var zLow = ( axis == Axis.Z && end == End.Low ) ? newValue : cushion.Z.Low;
            var zHigh = ( axis == Axis.Z && end == End.High ) ? newValue : cushion.Z.High;
            return new BoxWorkpieceCushion( xLow, xHigh, yLow, yHigh, zLow, zHigh );
        }

        /// <summary>
        /// Sets both ends of the chosen axis to newValue, e.g. Axis.Z with 2 gives Z Low 2 and High
        /// 2.
        /// </summary>
        public static BoxWorkpieceCushion CreateModified( BoxWorkpieceCushion cushion, BoxWorkpieceCushion.Axis axis, double newValue )
        {
            var xLow = ( axis == Axis.X ) ? newValue : cushion.X.Low;
            var xHigh = ( axis == Axis.X ) ? newValue : cushion.X.High;
            var yLow = ( axis == Axis.Y ) ? newValue : cushion.Y.Low;
            var yHigh = ( axis == Axis.Y ) ? newValue : cushion.Y.High;
            var zLow = ( axis == Axis.Z ) ? newValue : cushion.Z.Low;
            var zHigh = ( axis == Axis.Z ) ? newValue : cushion.Z.High;
            return new BoxWorkpieceCushion( xLow, xHigh, yLow, yHigh, zLow, zHigh );
        }

        public AxisCushion X { get => x; }

        public AxisCushion Y { get => y; }

        public AxisCushion Z { get => z; }

        /// <summary>
        /// A box is returned as it is; a cylinder or sphere becomes a uniform box with its Radius
        /// on all six ends; null or any other type gives null, because no pattern matches.
        /// </summary>
        public static BoxWorkpieceCushion ConvertFrom( IWorkpieceCushion other )
        {
            if( other is BoxWorkpieceCushion bwc )
                return bwc;

            if( other is CylinderWorkpieceCushion cwc )
                return new BoxWorkpieceCushion( cwc.Radius );

            if( other is SphereWorkpieceCushion swc )
                return new BoxWorkpieceCushion( swc.Radius );

            return null;
        }
    }
}
