namespace OblaLio.Api.V23
{
    /// <summary>
    /// A design body occurrence; V19's interface without the style members, whose types V23 does
    /// not hold.
    /// </summary>
    public interface IDesignBody : IHasVisibility, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, ITransformable, IScalable, OblaLio.Api.V23.Geometry.IHasTrimmedSpace, OblaLio.Api.V23.Geometry.IHasTrimmedGeometry, IHasShape, IHasMassProperties, IHasSuppressState
    {
        Moniker<IDesignBody> Moniker { get; }
        DesignBody Master { get; }
        IDesignBody Original { get; }
        IDesignBody GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IDesignBody GetOccurrence(Instance instance);
        IDesignBody GetOccurrence(IDocObject companionOcc);
        IPart Parent { get; }
        System.Collections.Generic.ICollection<IDesignFace> Faces { get; }
        System.Collections.Generic.ICollection<IDesignEdge> Edges { get; }
        [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.EXCLUDE)]
        string Name { get; }
    }
}
