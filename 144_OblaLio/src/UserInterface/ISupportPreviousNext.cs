namespace OblaLio.UserInterface
{
    /// <summary>
    /// Lets a tool step to the next and previous items.
    /// </summary>
    interface ISupportPreviousNext
    {
        void Next();

        void Previous();

        /// <summary>
        /// Whether Next and Previous can be used.
        /// </summary>
        bool IsPreviousNextEnabled { get; }

// ReSharper disable InconsistentNaming
        bool ZoomToFit { get; set; }
// ReSharper restore InconsistentNaming
    }
}
