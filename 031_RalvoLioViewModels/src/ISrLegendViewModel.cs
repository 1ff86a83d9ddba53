using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Represents the special results legend.
    /// </summary>
    public interface ISrLegendViewModel
    {
        /// <summary>
        /// Gets the format provider for the slider text.
        /// </summary>
        IFormatProvider FormatProvider { get; }
        /// <summary>
        /// Gets or sets the Width
        /// </summary>
        double Width { get; set; }
        /// <summary>
        /// Gets or sets the Height
        /// </summary>
        double Height { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the legend is visible
        /// </summary>
        bool IsVisible { get; set; }

        /// <summary>
        /// Sets the legend background color
        /// </summary>
        /// <param name="mouseIn">true if the mouse is in legend, false if it is out</param>
        void SetBackgroundColor(bool mouseIn);

        /// <summary>
        /// Gets or sets the legend location
        /// </summary>
        Point Location { get ; set; }
        /// <summary>
        /// Gets or sets whether the legend uses a smooth contour or faceted to match underlying mesh
        /// </summary>
        /// <remarks>This is override by any user modification. Users can also set this property and it will apply to the current display</remarks>
        bool IsSmooth { get; set; }

        /// <summary>
        /// Gets the values of the current results being shown
        /// </summary>
        IEnumerable<double> ResultValues { get; }

        /// <summary>
        /// Gets or sets the minimum value to use for the contours
        /// </summary>
        /// <remarks>This is override by any user modification (e.g. LowVale, HighValue). Users can also set this property and it will apply to the current display</remarks>
        double Minimum { get; set; }
        /// <summary>
        /// Gets or sets the maximum value to use for the contours
        /// </summary>
        /// <remarks>This is override by any user modification (e.g. LowVale, HighValue). Users can also set this property and it will apply to the current display</remarks>
        double Maximum { get; set; }
        /// <summary>
        /// Gets or sets the value at which the legend colors are white
        /// </summary>
        /// <remarks>Usually this last value on the legend (value at bottom of the legend). Clamps contours below this value, but colors truncate at this value exactly</remarks>
        double LowValue { get; set; }
        /// <summary>
        /// Gets or sets the value at which the legend colors are black
        /// </summary>
        /// <remarks>Usually this last value on the legend (value at the top of the legend). Clamps contours above this value, but colors truncate at this value exactly</remarks>
        double HighValue { get; set; }
        /// <summary>
        /// Gets a value indicating whether the user has overridden the minimum value
        /// </summary>
        /// <remarks>In certain cases you'll want to know this, because setting the <see cref="Minimum"/> value wont update the UI</remarks>
        bool IsUserDefinedMin { get; }
        /// <summary>
        /// Gets a value indicating whether the user has overridden the maximum value
        /// </summary>
        /// <remarks>In certain cases you'll want to know this, because setting the <see cref="Maximum"/> value wont update the UI</remarks>
        bool IsUserDefinedMax { get; }
        /// <summary>
        /// Gets the gradient for the legend.
        /// </summary>
        GradientStopCollection Gradient { get; }
        /// <summary>
        /// Gets the Result option (e.g. stress, strain, deformation).
        /// </summary>
        IOptionDropdownViewModel Result { get; }
        /// <summary>
        /// Gets the component option of the legend
        /// </summary>
        IOptionDropdownViewModel Component { get; }
        /// <summary>
        /// Gets the rendering method option.
        /// </summary>
        /// <remarks>Use this to set the render method to Contour, ContourLines, IsoSurfaces, or IsoValue</remarks>
        IOptionDropdownViewModel RenderingMethod { get; }

        /// <summary>
        /// Gets an mode selection option.
        /// </summary>
        IOptionDropdownViewModel Modes { get; }

        /// <summary>
        /// Initializes the object model.
        /// </summary>
        /// <remarks>Must be called after construction on the UI thread</remarks>
        void Initialize();
        /// <summary>
        /// Reset the legend values to default.
        /// </summary>
        void Reset();

        /// <summary>
        /// Update the UI
        /// </summary>
        void UpdateUI();

        /// <summary>
        /// Called when the session is changing.
        /// </summary>
        void OnSessionChanging();

        /// <summary>
        /// Called when the active solver changes.
        /// </summary>
        void OnSolverChanged();

        /// <summary>
        /// Called when the solution changes.
        /// </summary>
        void OnSolveRequestUpdate();
    }
}
