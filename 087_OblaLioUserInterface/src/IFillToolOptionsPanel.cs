using System;
using System.Drawing;

namespace OblaLio.UserInterface
{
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
    }
}
