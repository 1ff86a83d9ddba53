namespace OblaLio.MenuValidation
{
    /// <summary>
    /// The comparison of the context menu shown on replay with the one the journal holds: items
    /// missing from the menu, items it has beyond the journal's, and items whose enabled state
    /// differs.
    /// </summary>
    public class MenuValidationResults : MiniToolbarValidation.MiniToolbarValidationResults
    {
        public MenuValidationResults(MenuValidationInfo actual, MenuValidationInfo journal)
            : base(actual?.Items, journal?.Items, "Context menu validation (" + actual?.MenuName + "):", "Context menu validation: no context menu is shown.")
        {
        }
    }
}
