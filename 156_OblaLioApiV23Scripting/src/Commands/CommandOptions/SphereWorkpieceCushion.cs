/*
 * A sphere workpiece cushion holds a single radius. Create copies it from a core
 * OblaLio.SphereWorkpieceCushion and returns null for other types, and GetConvertedCushion copies
 * it back. ConvertFrom reshapes a box or cylinder cushion into a sphere.
 */
using System;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class SphereWorkpieceCushion : IWorkpieceCushion
    {
        public SphereWorkpieceCushion(double radius)
        {
            Radius = radius;
        }

        internal static IWorkpieceCushion Create(OblaLio.IWorkpieceCushion other)
        {
            OblaLio.SphereWorkpieceCushion cushion = other as OblaLio.SphereWorkpieceCushion;
            return cushion != null ? new SphereWorkpieceCushion(cushion.Radius) : null;
        }

        public double Radius { get; set; }

        /// <summary>
        /// A cylinder keeps only its radius, so a cylinder of radius 3 gives a sphere of radius 3.
        /// A sphere input comes back as the same instance, and null or other types give null.
        /// </summary>
        public static SphereWorkpieceCushion ConvertFrom(IWorkpieceCushion other)
        {
            BoxWorkpieceCushion box = other as BoxWorkpieceCushion;
            if (box != null)
                return new SphereWorkpieceCushion(Math.Min(box.ZAxis.Low, box.ZAxis.High));

            CylinderWorkpieceCushion cylinder = other as CylinderWorkpieceCushion;
            if (cylinder != null)
                return new SphereWorkpieceCushion(cylinder.Radius);

            SphereWorkpieceCushion self = other as SphereWorkpieceCushion;
            return self != null ? self : null;
        }

        internal OblaLio.IWorkpieceCushion GetConvertedCushion()
        {
            return new OblaLio.SphereWorkpieceCushion(Radius);
        }
    }
}
