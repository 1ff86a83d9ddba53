namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Identifies the color resources used for highlighting and selection
    /// </summary>
    public enum ColorResourceKeys
    {
        /// <summary>
        /// The key for the primary highlight face brush
        /// </summary>
        PrimaryHighlightFaceBrush,
        /// <summary>
        /// The key for the primary highlight selected face brush
        /// </summary>
        PrimaryHighlightSelectedFaceBrush,
        /// <summary>
        /// The key for the primary selected face brush
        /// </summary>
        PrimarySelectedFaceBrush,
        /// <summary>
        /// The key for the secondary highlight face brush
        /// </summary>
        SecondaryHighlightFaceBrush,
        /// <summary>
        /// The key for the secondary highlight selected face brush
        /// </summary>
        SecondaryHighlightSelectedFaceBrush,
        /// <summary>
        /// The key for the secondary selected face brush
        /// </summary>
        SecondarySelectedFaceBrush,
        /// <summary>
        /// The same keys under the names of the face highlight and selection color settings they
        /// are filled from.
        /// </summary>
        FacePrimaryHighlightColor = PrimaryHighlightFaceBrush,
        FacePrimaryHighlightSelectColor = PrimaryHighlightSelectedFaceBrush,
        FacePrimarySelectColor = PrimarySelectedFaceBrush,
        FaceSecondaryHighlightColor = SecondaryHighlightFaceBrush,
        FaceSecondaryHighlightSelectColor = SecondaryHighlightSelectedFaceBrush,
        FaceSecondarySelectColor = SecondarySelectedFaceBrush,
    }
}
