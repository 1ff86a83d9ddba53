namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    /// <summary>
    /// An integer slider view-model.
    /// </summary>
    public interface IBaseIntegerSliderViewModel : IBaseOrientedViewModel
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
        int LargeChange { get; set; }

        /// <summary>
        /// Gets or sets value to move thumb.
        /// </summary>
        /// <remarks>
        /// Usually tied to a home or page key.
        /// </remarks>
        int SmallChange { get; set; }
    }
}
