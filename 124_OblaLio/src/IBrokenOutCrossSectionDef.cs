using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// The stored definition of a broken-out section.
    /// </summary>
    public interface IBrokenOutCrossSectionDef : IBasePlanarCrossSectionDef
    {
        new IBrokenOutCrossSection GetEvaluation(IEvalContext context);

        CompositeCurve BoundaryCurve { get; set; }
        IDerivedPointGeometry RegionAttachmentPoint { get; set; }
        IMoniker<ITransformInstance> OrientationMoniker { get; }
        double Depth { get; set; }
        Point3D? LastEvaluatedPoint { get; set; }
        IPlane LastEvaluatedPlane { get; set; }
        Matrix LastEvaluatedArrowViewOrientation { get; set; }
    }
}
