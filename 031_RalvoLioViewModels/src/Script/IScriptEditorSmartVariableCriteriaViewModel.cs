namespace RalvoLio.ViewModels.Script
{
    using System.Collections.Generic;
    using System.Windows.Controls.Primitives;

    /// <summary>
    /// A class for managing a criteria line in the smart variable window.
    /// </summary>
    public interface IScriptEditorSmartVariableCriteriaViewModel : IBaseViewModel
    {
        /// <summary>
        /// A list of the order buttons to show. This simplifies the XAML.
        /// </summary>
        List<int> OrderList { get; }

        /// <summary>
        /// Which order this critter occupies. The lower the number, the higher the priority.
        /// </summary>
        int SearchOrder { get; }

        /// <summary>
        /// Determines if this critera is unbound.
        /// </summary>
        bool UnBound { get; set; }

        /// <summary>
        /// The width of the internal hyperlink.
        /// </summary>
        double InternalWidth { get; }

        /// <summary>
        /// The title of the internal hyperlink.
        /// </summary>
        string InternalTitle { get; }

        /// <summary>
        /// Determines if a given hyperlink has a child. Hyperlinks without (i.e., those that only ever contain primitives)
        /// will have no chevron.
        /// </summary>
        bool HasInternal { get; set; }

        /// <summary>
        /// Simple version of UnBound.
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// The title of the form this collection belongs to (for when it's seen as a result).
        /// </summary>
        string Title { get; }

        /// <summary>
        /// The weight of the variable. Corresponds to the slider.
        /// </summary>
        int Weight { get; set; }

        /// <summary>
        /// The maximum weight.
        /// </summary>
        int MaxWeight { get; }

        /// <summary>
        /// The minimum weight.
        /// </summary>
        int MinWeight { get; }

        /// <summary>
        /// Determines if this criteria is currently highlighted.
        /// </summary>
        bool Previewing { get; set; }

        /// <summary>
        /// The hint to show on hover.
        /// </summary>
        string Hint { get; set; }

        /// <summary>
        /// Which group this critera belongs to.
        /// </summary>
        string Group { get; }

        /// <summary>
        /// Occurs when the user releases the slider.
        /// </summary>
        void Slider_DragCompleted(object sender, DragCompletedEventArgs e);

        /// <summary>
        /// Sets a boolean value determining if the criteria is enabled.
        /// </summary>
        void SetEnabled(bool value);

        /// <summary>
        /// Opens the internal window, if there is one.
        /// </summary>
        void OpenInternal();

        /// <summary>
        /// Highlights the internal hyperlink.
        /// </summary>
        void HighlightInternal();

        /// <summary>
        /// Removes the highlight from the internal hyperlink.
        /// </summary>
        void UnHighLight();
    }
}
