namespace RalvoLio.ViewModels.Overlay
{
    using System.Windows;

    /// <summary>
    /// Interface that allows views like what's shown by <c>PointOfInterest</c> to interact with a view model about
    /// poinsts of interest.
    /// </summary>
    public interface IPointOfInterestViewModel : IBaseViewModel
    {
        /// <summary>
        /// The location of the POI on the screen relative to canvas coordinates.
        /// </summary>
        Point Point { get; set; }

        /// <summary>
        /// The text of the POI.
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// Determines if the POI is secondary. If it is secondary, then it is grey, not red.
        /// </summary>
        bool IsSecondary { get; set; }

        /// <summary>
        /// Internal-use only for tracking.
        /// </summary>
        object Tag { get; set; }
    }
}
