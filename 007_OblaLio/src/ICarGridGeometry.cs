namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using OblaLio.Annotations;
    using OblaLio.Collections;
    using OblaLio.Geometry;

    /// <summary>
    /// The evaluated lines, labels and arrows of a car grid on its display plane. An invalid grid
    /// (<see cref="InvalidCarGridGeometry"/>) answers every member with an empty value.
    /// </summary>
    public interface ICarGridGeometry : IEquatable<ICarGridGeometry>
    {
        bool IsValid { get; }

        double Interval { get; }

        int[] BaselineIndexes { get; }

        bool IsUniDirectional { get; }

        Pair<IRegularTextRun, Matrix>[] ArrowWidgetText { get; }

        LineSegment[] Arrows { get; }

        IEnumerable<IEllipse> AllEllipses { get; }

        Point3D[] FullContour { get; }

        Point3D LowerLeftMostCrossingPoint { get; }

        Box BoundingBox { get; }

        BoxUV GridExtents { get; }

        IFrame PresentationFrame { get; }

        IPlane DisplayPlane { get; }

        IEnumerable<Pair<IRegularTextRun, Matrix>> GridLabelText { get; }

        bool TryGetTextForSide(LocationUV location, out Pair<IRegularTextRun, Matrix>[] text);

        bool TryGetSidePoints(bool ignoreUniDirection, LocationUV location, out Point3D[] sideLines);

        bool TryGetSideLines(LocationUV location, out Point3D[] sideLines);
    }
}
