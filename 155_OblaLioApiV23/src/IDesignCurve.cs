
namespace OblaLio.Api.V23
{
    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.INCLUDE)]
    public interface IDesignCurve : IWireCurve, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, OblaLio.Api.V23.Geometry.IHasTrimmedCurve, OblaLio.Api.V23.Geometry.IHasTrimmedGeometry, IHasShape, OblaLio.Api.V23.Geometry.IHasCurveShape, ITransformable, IHasVisibility, IHasSuppressState, IScalable
    {
        Moniker<IDesignCurve> Moniker { get; }
        DesignCurve Master { get; }
        IDesignCurve Original { get; }
        IDesignCurve GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IDesignCurve GetOccurrence(Instance instance);
        IDesignCurve GetOccurrence(IDocObject companionOcc);
        IDesignCurveParent Parent { get; }
        /// <summary>
        /// Settable, unlike most Shape members here, and typed as a trimmed curve, so a replacement
        /// carries its bounds.
        /// </summary>
        OblaLio.Api.V23.Geometry.ITrimmedCurve Shape { get; set; }
        /// <summary>
        /// Copy takes no substrate or frame, unlike the sheet-metal form copies.
        /// </summary>
        IDesignCurve Copy();
    }
}
