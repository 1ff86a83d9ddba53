/*
 * Holds a cylindrical cushion as low and high ends along an axis plus a radius, and converts other
 * cushion shapes into this form.
 */
using System;

namespace OblaLio
{
    [Serializable]
    public class CylinderWorkpieceCushion : IWorkpieceCushion
    {
        CylinderWorkpieceCushion() { }

        public CylinderWorkpieceCushion( double axisLow, double axisHigh, double radius )
        {
            axis = new AxisCushion( axisLow, axisHigh );
            this.radius = radius;
        }

        readonly AxisCushion axis;
        readonly double radius;

        public AxisCushion Axis { get => axis; }

        public double Radius { get => radius; }

        /// <summary>
        /// A box maps its Z ends to the axis ends and the smaller Z end to the radius, e.g. Z (2,
        /// 5) gives axis (2, 5) and radius 2; a sphere of radius r gives r for all three values;
        /// null or other types give null.
        /// </summary>
        public static CylinderWorkpieceCushion ConvertFrom( IWorkpieceCushion other )
        {
            if( other is BoxWorkpieceCushion bwc )
            {
                var boxRadius = Math.Min( bwc.Z.Low, bwc.Z.High );
                return new CylinderWorkpieceCushion( bwc.Z.Low, bwc.Z.High, boxRadius );
            }

            if( other is CylinderWorkpieceCushion cwc )
                return cwc;

            if( other is SphereWorkpieceCushion swc )
                return new CylinderWorkpieceCushion( swc.Radius, swc.Radius, swc.Radius );

            return null;
        }
    }
}
