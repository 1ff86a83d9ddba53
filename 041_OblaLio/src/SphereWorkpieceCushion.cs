/*
 * Holds a spherical cushion defined only by its radius, and converts other cushion shapes into
 * one.
 */
using System;

namespace OblaLio
{
    [Serializable]
    public class SphereWorkpieceCushion : IWorkpieceCushion
    {
        SphereWorkpieceCushion() { }

        public SphereWorkpieceCushion( double radius )
        {
            this.radius = radius;
        }

        readonly double radius;

        public double Radius { get => radius; }

        /// <summary>
        /// A box gives the smaller of its two Z ends, e.g. Z (4, 1) gives radius 1; a cylinder
        /// gives its Radius; null or any other type gives null.
        /// </summary>
        public static SphereWorkpieceCushion ConvertFrom( IWorkpieceCushion other )
        {
            if( other is BoxWorkpieceCushion bwc )
                return new SphereWorkpieceCushion( Math.Min( bwc.Z.Low, bwc.Z.High ) );

            if( other is CylinderWorkpieceCushion cwc )
                return new SphereWorkpieceCushion( cwc.Radius );

            if( other is SphereWorkpieceCushion swc )
                return swc;

            return null;
        }
    }
}
