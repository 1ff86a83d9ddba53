using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// One segment of a composite section line: where it breaks along the section line, its step
    /// type and arc radius, and how its line is found on the profile plane.
    /// </summary>
    public interface ISectionSegment
    {
        double? ArcRadius { get; }
        double BreakLocation { get; }
        SectionStepType StepType { get; }
        bool IsAssociative { get; }

        ISectionSegment GetPublishedCopy(IEvalContext targetSectionContext, IEvalContext rootPartMasterContext);
        bool TryCalculateData(
            Pair<Point3D, Point3D>? lastPoints,
            IEvalContext context, IPlane principalPlane, IPlane profilePlane, ILine paramLine,
            out ILine line, out Pair<Point3D, Point3D>? segmentPoints);
        ICollection<IEvaluation> Determinants(IEvalContext context);
        bool IsValid(IDocument doc);
        bool IsDependentOn(IEvaluation eval);
        ISectionSegment GetOffsetCopy(ILine paramLine, double offset);
        ISectionSegment GetCopy(double breakLocation, SectionStepType stepType, double? arcRadius);
        ISectionSegment GetReversedCopy();
    }
}
