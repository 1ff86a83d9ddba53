namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    /// <summary>
    /// A watermark visibility view-model.
    /// </summary>
    public interface IBaseWatermarkVisibilityViewModel : IBaseWatermarkViewModel
    {
        /// <summary>
        /// Gets or sets whether watermark is visible.
        /// </summary>
        bool WatermarkVisible { get; set; }
    }
}
