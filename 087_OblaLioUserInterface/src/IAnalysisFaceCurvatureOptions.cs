/*
 * Face curvature options, all read and write: an on/off switch, and for the min and max colors
 * each, an IsDefault flag, a default color and a set color.
 */
using System.Drawing;

namespace OblaLio.UserInterface
{
    public interface IAnalysisFaceCurvatureOptions
    {
        bool ShowFaceCurvature { get; set; }
        bool IsDefaultFaceCurvMinColor { get; set; }
        Color DefaultFaceCurvMinColor { get; set; }
        Color FaceCurvMinColor { get; set; }
        bool IsDefaultFaceCurvMaxColor { get; set; }
        Color DefaultFaceCurvMaxColor { get; set; }
        Color FaceCurvMaxColor { get; set; }
    }
}
