using System;
using System.Drawing;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Exposes the UV scale and the deviation state to the fill tool. Deviation is meaningful only
    /// while UseEstimatedDeviation is false.
    /// </summary>
    public interface IFillToolOptionsPanel
    {
        Color DeviationColor { get; }
        Double Deviation { get; }
        bool UseEstimatedDeviation { get; }
        /// <summary>
        /// Settable so an estimate can be stored once it has been worked out.
        /// </summary>
        double EstimatedDeviation { get; set; }
        /// <summary>
        /// Scale applied to texture coordinates.
        /// </summary>
        float UVscale { get; }
        /// <summary>
        /// Sets the panel up for the tool being enabled or disabled; the dynamic panel is the one
        /// the tool is given.
        /// </summary>
        void Initialize(IDynamicToolOptionsPanel optionsPanel, bool enable);
    }
}
