namespace RalvoLio.ViewModels.Options
{
    /// <summary>
    /// Provides non-generic access to the methods found on sliders.
    /// </summary>
    public interface IToolOptionsSliderBaseViewModel
    {
        /// <summary>
        /// Should be called when the user grabs the slider thumb. This activates fast mode.
        /// </summary>
        void BeginSlide();

        /// <summary>
        /// Should be called when the user releases the slider thumb.
        /// </summary>
        void EndSlide();

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="IToolOptionsSliderViewModel{T}" /> is infinite.
        /// </summary>
        /// <value>
        /// <c>true</c> if infinite; otherwise, <c>false</c>.
        /// </value>
        bool Infinite { get; set; }
    }
}
