namespace OblaLio.UserInterface
{
    /// <summary>
    /// Identifies the cursor's selection state relative to anchors,
    /// used for toggling between anchor and target selection
    /// </summary>
    public enum CursorSelectionState
    {
        /// <summary>
        /// The targets should be selected
        /// </summary>
        Target,

        /// <summary>
        /// The anchors should be selected
        /// </summary>
        Anchor,
    }
}
