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

        /// <summary>
        /// Searches for the variable's object again: its earlier search is cleared and it is matched
        /// under the criteria, so its search info and matches are those of the model as it is now.
        /// </summary>
        public ISmartVariableMatch Resolve(ISmartVariable variable, ISmartVariableAcceptanceCriteria criteria)
        {
            variable.ClearSearchInfo();
            return variable.Match(criteria);
        }

        /// <summary>
        /// The script editor's form: the three further arguments (passed null) carry nothing the
        /// search uses; with clearSearchInfo the variable is searched again as above, otherwise it is
        /// matched on its earlier search.
        /// </summary>
        public ISmartVariableMatch Resolve(ISmartVariable variable, ISmartVariableAcceptanceCriteria criteria, object arg3, object arg4, object arg5, bool clearSearchInfo)
        {
            return clearSearchInfo ? Resolve(variable, criteria) : variable.Match(criteria);
        }
    }
}
