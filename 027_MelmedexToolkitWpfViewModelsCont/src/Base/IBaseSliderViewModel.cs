namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    /// <summary>
    /// A slider view-model.
    /// </summary>
    public interface IBaseSliderViewModel : IBaseOrientedViewModel
    {
        /// <summary>
        /// Gets or sets property indicating if control is currently sliding.
        /// </summary>
        bool Sliding { get; set; }

        /// <summary>
        /// Gets or sets value to more thumb.
        /// </summary>
        /// <remarks>
        /// Usually tied to an arrow key.
        /// </remarks>
        double LargeChange { get; set; }

        /// <summary>
        /// Gets or sets value to move thumb.
        /// </summary>
        /// <remarks>
        /// Usually tied to a home or page key.
        /// </remarks>
        double SmallChange { get; set; }
    }
}
