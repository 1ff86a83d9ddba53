namespace OblaLio.Api.V23
{
    /// <summary>
    /// A component occurrence: an instance of a part inside another part.
    /// </summary>
    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.INCLUDE)]
    public interface IComponent : IInstance, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, ITransformable
    {
        IPart Parent { get; }
        new IPart Content { get; }
        System.Collections.Generic.ICollection<IComponent> Components { get; }
        [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.EXCLUDE)]
        string Name { get; }
    }
}
