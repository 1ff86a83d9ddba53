/*
 * Placement that computes a location point from dimension geometry, with overloads for extension,
 * circle and arc-length geometry, and can be copied under a matrix.
 */
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;
using System;

namespace OblaLio
{
    [XmlFallback(typeof(StubDimensionPosition))]
    public interface IDimensionPosition : IEquatable<IDimensionPosition>, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// preferredIndex may be omitted. The overload is picked from the argument's static type,
        /// so an IDimensionGeometryData reference reaches this overload even when the object
        /// implements a narrower geometry interface.
        /// </summary>
        Point3D CalculateLocation(IDimensionGeometryData geometry, IDetailSettings settings, int? preferredIndex = null);
        Point3D CalculateLocation(IHasExtensionGeometry geometry, IDetailSettings settings, int? preferredIndex = null);
        Point3D CalculateLocation(IHasCircleDimensionGeometry geometry, IDetailSettings settings, int? preferredIndex = null);
        Point3D CalculateLocation(IArcLengthDimensionGeometry geometry, IDetailSettings settings, int? preferredIndex = null);
        IDimensionPosition CreateTransformedCopy(Matrix matrix);
    }
}
