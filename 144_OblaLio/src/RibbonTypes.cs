namespace OblaLio
{
    /// <summary>
    /// Ribbon tabs the customized-tabs setting keys by name (the name of the tab's command).
    /// </summary>
    internal enum RibbonTypes
    {
        /// <summary>
        /// The tab of the RSRibbonTab command.
        /// </summary>
        RSRibbonTab,
    }
}
