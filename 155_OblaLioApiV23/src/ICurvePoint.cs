namespace OblaLio.Api.V23
{
    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.INCLUDE)]
    public interface ICurvePoint : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<ICurvePoint> Moniker { get; }
        CurvePoint Master { get; }
        ICurvePoint Original { get; }
        ICurvePoint GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        ICurvePoint GetOccurrence(Instance instance);
        ICurvePoint GetOccurrence(IDocObject companionOcc);
        /// <summary>
        /// The parent is any object with a trimmed curve, not only a design curve, so the point may
        /// lie on an edge as well.
        /// </summary>
        OblaLio.Api.V23.Geometry.IHasTrimmedCurve Parent { get; }
        OblaLio.Api.V23.Geometry.Point Position { get; }
    }
}
