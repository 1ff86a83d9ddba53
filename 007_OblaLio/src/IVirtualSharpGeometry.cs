/*
 * Declares the computed geometry of an IVirtualSharp, queried per side through an isLeft flag or
 * per index for extension lines, reference intervals and reference points.
 */
namespace OblaLio
{
    using OblaLio.Geometry;
    using System;

    public interface IVirtualSharpGeometry
    {
        bool HasSideParam(bool isLeft);
        double GetActualParam(bool isLeft);
        /// <summary>
        /// The point and snap parameter come back nullable, so callers must handle a side with
        /// neither.
        /// </summary>
        Nullable<Point3D> GetActualPoint(bool isLeft);
        Nullable<double> GetSnapParam(bool isLeft);
        bool IsValid { get; }
        bool TryGetPlane(out IPlane plane);
        ILine GetExtensionLine(int index);
        Interval GetExtensionReferenceInterval(int index);
        Point3D CenterPoint { get; }
        Point3D GetRefeferencePoint(int index);
    }
}
