namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// Holds the search context smart variables are resolved under; the script selections swap in a
    /// fresh one while they read their variables' items and put the earlier one back afterwards.
    /// </summary>
    public class SmartVariableResolveManager
    {
        public static SmartVariableResolveManager Instance { get; } = new SmartVariableResolveManager();

        public ISmartVariableSearchContext CurrentContext { get; set; } = new SearchContext();
    }
}
