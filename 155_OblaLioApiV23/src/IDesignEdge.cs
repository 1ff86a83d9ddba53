namespace OblaLio.Api.V23
{
    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.INCLUDE)]
    public interface IDesignEdge : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, OblaLio.Api.V23.Geometry.IHasTrimmedCurve, OblaLio.Api.V23.Geometry.IHasTrimmedGeometry, IHasShape, OblaLio.Api.V23.Geometry.IHasCurveShape
    {
        Moniker<IDesignEdge> Moniker { get; }
        DesignEdge Master { get; }
        IDesignEdge Original { get; }
        IDesignEdge GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IDesignEdge GetOccurrence(Instance instance);
        IDesignEdge GetOccurrence(IDocObject companionOcc);
        IDesignBody Parent { get; }
        System.Collections.Generic.ICollection<IDesignFace> Faces { get; }
    }
}
