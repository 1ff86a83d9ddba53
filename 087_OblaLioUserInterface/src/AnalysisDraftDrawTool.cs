/*
 * Declares what a draft analysis reads: the draft direction's origin and vector, and the options
 * for drawing it. The positive and negative colors each come as three read-only members: an
 * IsDefault flag, the default color and the set color.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using System.Drawing;

namespace OblaLio.UserInterface
{
    public interface IAnalysisDraftTool
    {
        IAnalysisDraftOptions DraftToolOptions { get; }
        IAnalysisDraftDirectionDrawInfo DraftDirectionDrawInfo { get; }
    }
    public interface IAnalysisDraftDirectionDrawInfo
    {
        Point3D Origin { get; }
        Direction Direction { get; }
    }
    public interface IAnalysisDraftOptions
    {
        /// <summary>
        /// Every member is get-only, so code holding these options cannot change them. The angle is
        /// a double; the color transition is a float.
        /// </summary>
        bool DraftDirectionBoth { get; }
        double DraftDirectionAngle { get; }
        float DraftColorTransition { get; }

        bool IsDefaultDraftPositiveColor { get; }
        Color DefaultDraftPositiveColor { get; }
        Color DraftPositiveColor { get; }

        bool IsDefaultDraftNegativeColor { get; }
        Color DefaultDraftNegativeColor { get; }
        Color DraftNegativeColor { get; }
        bool ComputeDraftCurves { get; }
    }
}
