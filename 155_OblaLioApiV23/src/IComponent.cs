namespace OblaLio.Api.V23
{
    /// <summary>
    /// A component occurrence: an instance of a part inside another part.
    /// </summary>
    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.INCLUDE)]
    public interface IComponent : IInstance, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, ITransformable
    {
        Moniker<IComponent> Moniker { get; }
        Component Master { get; }
        IComponent Original { get; }
        IComponent GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IComponent GetOccurrence(Instance instance);
        IComponent GetOccurrence(IDocObject companionOcc);
        IPart Parent { get; }
        new IPart Content { get; }
        System.Collections.Generic.ICollection<IComponent> Components { get; }
        [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.EXCLUDE)]
        string Name { get; }
    }
}
