namespace OblaLio
{
    /// <summary>
    /// How hits on a custom object rank against other hits in selection.
    /// </summary>
    public enum CustomObjectSelectionOrder
    {
        /// <summary>
        /// Ranked at the custom-object priority, ahead of the geometry behind it.
        /// </summary>
        MiddleOfPack = 0,
        /// <summary>
        /// Ranked at the default priority, with the other hits by distance.
        /// </summary>
        FrontOfPack = 1,
        ForceTop = MiddleOfPack,
        ByDistance = FrontOfPack
    }
}
