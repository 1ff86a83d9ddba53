namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// The context a run of smart variable resolves shares (SmartVariableResolveManager.CurrentContext).
    /// </summary>
    public interface ISmartVariableSearchContext
    {
    }
}
