namespace OblaLio
{
    using System.Collections.Generic;
    using OblaLio.Annotations;
    using OblaLio.Geometry;

    /// <summary>
    /// The center-line handle of one member of a bolt circle: the polylines drawn for the member at
    /// <see cref="MemberIndex"/> and the polyline it is picked by.
    /// </summary>
    public interface IBoltCircleMemberCenterLineHandle : IEvaluation, IHasImplicitEvalIndex
    {
        new IBoltCircle Parent { get; set; }

        int MemberIndex { get; }

        List<List<Point3D[]>> Polylines { get; }

        List<Point3D[]> SelectionPolyline { get; }

        ICollection<ITrimmedCurve> TrimmedCurves { get; }

        bool IsValid { get; }
    }
}
