namespace OblaLio.UserInterface
{
    /// <summary>
    /// Sets the creation mode for the insert datum target tool.
    /// </summary>
    public enum InsertDatumTargetToolMode
    {
        /// <summary>
        /// Creates both the callout and the new datum target point.
        /// </summary>
        CreateNewDatumTargetAndCallout,

        /// <summary>
        /// Creates only the callout, leaving the underlying datum target untouched.
        /// </summary>
        CreateNewDatumTargetCalloutOnly
    }
}
