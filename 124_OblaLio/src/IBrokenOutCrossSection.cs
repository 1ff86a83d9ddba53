using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// A broken-out section: a region bounded by a curve, cut to a depth below the parent section.
    /// </summary>
    public interface IBrokenOutCrossSection : IBasePlanarCrossSection, IHasMoniker<IBrokenOutCrossSection>
    {
        new IMoniker<IBrokenOutCrossSection> Moniker { get; }
        new IMoniker<IBrokenOutCrossSection> GetTargetMoniker(IEvalContext sourceContext);
        new IBrokenOutCrossSectionDef Definition { get; }

        CompositeCurve BoundaryCurve { get; set; }
        CompositeCurve BoundaryCurveProjectionInModelSpace { get; }
        IDerivedPointGeometry RegionAttachmentPoint { get; set; }
        ITransformInstance Orientation { get; }
        Matrix OrientationToPaper { get; }
        double Depth { get; set; }
    }
}
