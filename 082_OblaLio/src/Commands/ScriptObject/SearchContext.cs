namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// The context one run of smart variable resolves shares (SmartVariableResolveManager.CurrentContext);
    /// a new one starts a run with nothing carried over from earlier runs.
    /// </summary>
    public class SearchContext : ISmartVariableSearchContext
    {
    }
}
