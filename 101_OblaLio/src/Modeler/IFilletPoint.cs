/*
 * Fillet point with a read-only radius and a settable signed radius, proportion and reference
 * point.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public interface IFilletPoint
    {
        Double Radius { get; }
        Double SignedRadius { get; set; }
        Double Proportion { get; set; }
        Point3D RefPoint { get; set; }
        String ToString();
    }
}
