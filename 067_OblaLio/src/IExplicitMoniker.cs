/*
 * A moniker that resolves to a definition in a document; it returns a status enum and gives the
 * definition through an out parameter.
 */
namespace OblaLio
{
    public interface IExplicitMoniker : IMoniker
    {
        ExplicitMonikerResolveStatus TryResolveDefinition(IDocument doc, out IDefinition def);
    }
}
