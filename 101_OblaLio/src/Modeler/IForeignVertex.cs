/*
 * Foreign vertex with a settable position and a read-only tolerance, identified by its Id.
 */
using System;
using OblaLio.Geometry;
using Geometry = OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public interface IForeignVertex : IForeignTopology, IEquatable<IForeignVertex>
    {
        Point3D Position { get; set; }
        double Tolerance { get; }
    }
}
