namespace OblaLio.UserInterface
{
    /// <summary>
    /// This enum defines the basic view ways in which the 3D graphics can be arranged.
    /// </summary>
    public enum ViewArrangement
    {
        /// <summary>
        /// One view.
        /// </summary>
        One,
        /// <summary>
        /// Two views side by side.
        /// </summary>
        TwoVertical,
        /// <summary>
        /// Two views above/below.
        /// </summary>
        TwoHorizontal,
        /// <summary>
        /// Four quadrent views.
        /// </summary>
        Four,
        Single = One
    }

    /// <summary>
    /// Receives the new arrangement after a change.
    /// </summary>
    public delegate void OnViewArrangementChanged(ViewArrangement arrangement);
}
