
namespace OblaLio.Api.V23
{
    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.INCLUDE)]
    public interface IDatumPlane : IAnnotationParent, IDesignCurveParent, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, OblaLio.Api.V23.Geometry.IHasSurfaceShape<OblaLio.Api.V23.Geometry.Plane>, OblaLio.Api.V23.Geometry.IHasSurfaceShape, IHasShape, ITransformable, IHasVisibility, IHasSuppressState
    {
        Moniker<IDatumPlane> Moniker { get; }
        DatumPlane Master { get; }
        IDatumPlane Original { get; }
        IDatumPlane GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IDatumPlane GetOccurrence(Instance instance);
        IDatumPlane GetOccurrence(IDocObject companionOcc);
        IPart Parent { get; }
        bool Pinned { get; }
        System.Collections.Generic.ICollection<IDocObject> Determinants { get; }
        /// <summary>
        /// Distinguishes a reference plane from a regular datum plane; it is read-only here.
        /// </summary>
        bool IsReference { get; }
    }
}
