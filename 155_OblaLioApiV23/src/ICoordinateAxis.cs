
namespace OblaLio.Api.V23
{
    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.INCLUDE)]
    public interface ICoordinateAxis : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, OblaLio.Api.V23.Geometry.IHasCurveShape<OblaLio.Api.V23.Geometry.Line>, OblaLio.Api.V23.Geometry.IHasCurveShape, IHasShape
    {
        Moniker<ICoordinateAxis> Moniker { get; }
        CoordinateAxis Master { get; }
        ICoordinateAxis Original { get; }
        ICoordinateAxis GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        ICoordinateAxis GetOccurrence(Instance instance);
        ICoordinateAxis GetOccurrence(IDocObject companionOcc);
        ICoordinateSystem Parent { get; }
        AxisType AxisType { get; }
        /// <summary>
        /// Writable, unlike the read-only Label on IDatumFeature.
        /// </summary>
        string Label { get; set; }
    }
}
