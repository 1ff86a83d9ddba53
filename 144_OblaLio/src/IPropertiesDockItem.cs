namespace OblaLio
{
    /// <summary>
    /// The properties dock item as the main form drives it: refresh its grid, or rebuild its
    /// enhanced panel.
    /// </summary>
    internal interface IPropertiesDockItem
    {
        void TryRefreshPropertyGrid();

        void TryUpdateEnhancedPropertiesPanel();
    }
}
