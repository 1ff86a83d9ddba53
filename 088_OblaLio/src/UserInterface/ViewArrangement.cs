namespace OblaLio.UserInterface
{
    /// <summary>
    /// This enum defines the basic view ways in which the 3D graphics can be arranged.
    /// </summary>
    public enum ViewArrangement
    {
        OneView = One,
        OneUp = One,
        TwoViewVertical = TwoVertical,
        /// <summary>
        /// One view.
        /// </summary>
        One = 0,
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
        // Four views in one row across, and in one column down.
        FourAcross = 4,
        FourDown = 5,
        Single = One,
        SingleView = One,
        TwoUp = TwoVertical,
        TwoViewHorizontal = TwoHorizontal,
        FourView = Four,
        FourViews = Four,
        FourWay = Four,
        /// <summary>
        /// API V19's spellings: two panes side by side (split by a vertical line), two panes one above the other.
        /// </summary>
        RightTwo = TwoVertical,
        BottomTwo = TwoHorizontal,
        /// <summary>
        /// The design window's spellings of the two-view splits: one above the other, side by side.
        /// </summary>
        TopAndBottom = TwoHorizontal,
        LeftAndRight = TwoVertical
    }

    /// <summary>
    /// Receives the new arrangement after a change.
    /// </summary>
    public delegate void OnViewArrangementChanged(ViewArrangement arrangement);
}
