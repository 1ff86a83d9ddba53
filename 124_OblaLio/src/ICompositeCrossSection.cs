using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// A cross section whose section line is made of several segments (stepped, aligned or
    /// slanted) about a principal plane.
    /// </summary>
    public interface ICompositeCrossSection : IBasePlanarCrossSection, IValidEvaluation, IHasMoniker<ICompositeCrossSection>
    {
        new IMoniker<ICompositeCrossSection> Moniker { get; }
        new IMoniker<ICompositeCrossSection> GetTargetMoniker(IEvalContext sourceContext);
        new ICompositeCrossSectionDef Definition { get; }

        bool IsFrozen { get; }
        Pair<Point3D, Point3D>?[] LastEvaluatedValidSegmentPoints { get; set; }
        double?[] LastEvaluatedValidIntersections { get; set; }
        bool IsAligned { get; }
        bool HasSlantedSections { get; }
        IDerivedPlanarGeometry PrincipalPlanarGeometry { get; set; }
        ISectionSegment[] Segments { get; set; }
        IDictionary<int, Pair<int, int>> SectionChunksDictionary { get; }
        IDictionary<int, Matrix> CombinedAlignmentTransforms { get; }
        IDictionary<int, Matrix> OrientationAlignmentTransforms { get; }
        ILine ParamLine { get; }
        IPlane ProfilePlane { get; }

        bool GetClosedLoopCurves(bool generateExclusionClipping, int? position, Box box, IPlane sectionPlane, out ITrimmedCurve[] loopCurves, out ITrimmedCurve[] exclusionCurves, out bool fullClip);
        CompositeSegment[] GetCompositeSegments(Box box, IPlane sectionPlane);
    }
}
