/*
 * A cylinder-shaped workpiece cushion holds low and high margins along one axis plus a radius, and
 * is mirrored to and from the core OblaLio.CylinderWorkpieceCushion. Create copies a core cylinder
 * and returns null for any other core type. GetConvertedCushion builds a new core cylinder from
 * the same three values in axis-low, axis-high, radius order. ConvertFrom reshapes a scripting box
 * or sphere into a cylinder.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class CylinderWorkpieceCushion : IWorkpieceCushion
    {
        public CylinderWorkpieceCushion(double axisLow, double axisHigh, double radius)
        {
            Axis = new AxisCushion(axisLow, axisHigh);
            Radius = radius;
        }

        internal static IWorkpieceCushion Create(OblaLio.IWorkpieceCushion other)
        {
            OblaLio.CylinderWorkpieceCushion cushion = other as OblaLio.CylinderWorkpieceCushion;
            return cushion != null ? new CylinderWorkpieceCushion(cushion.Axis.Low, cushion.Axis.High, cushion.Radius) : null;
        }

        public AxisCushion Axis { get; set; }

        public double Radius { get; set; }

        /// <summary>
        /// The box test runs before the identity test, and a cylinder input comes back as the same
        /// instance. A sphere of radius r gives r for axis low, axis high and radius, so radius 2
        /// becomes a 2, 2, 2 cylinder. Null or other types return null.
        /// </summary>
        public static CylinderWorkpieceCushion ConvertFrom(IWorkpieceCushion other)
        {
            BoxWorkpieceCushion box = other as BoxWorkpieceCushion;
            if (box != null)
            {
                var maxR = Math.Min(box.ZAxis.Low, box.ZAxis.High);
                return new CylinderWorkpieceCushion(box.ZAxis.Low, box.ZAxis.High, maxR);
            }

            CylinderWorkpieceCushion self = other as CylinderWorkpieceCushion;
            if (self != null)
                return self;

            SphereWorkpieceCushion sphere = other as SphereWorkpieceCushion;
            return sphere != null ? new CylinderWorkpieceCushion(sphere.Radius, sphere.Radius, sphere.Radius) : null;
        }

        internal OblaLio.IWorkpieceCushion GetConvertedCushion()
        {
            return new OblaLio.CylinderWorkpieceCushion(Axis.Low, Axis.High, Radius);
        }
    }
}
