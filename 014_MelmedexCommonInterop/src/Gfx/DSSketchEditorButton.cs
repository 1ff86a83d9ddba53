/*
 * The buttons take each value from 0 to 16 exactly once and are listed alphabetically rather than
 * by number.
 */
namespace Melmedex.Common.Interop.Gfx
{
    public enum DSSketchEditorButton
    {
        eSketchEditorButtonCoordinateSystemDisplayAction = 13,
        eSketchEditorButtonDecreaseGridSpacingAction = 15,
        eSketchEditorButtonDeleteSegmentAction = 8,
        /// <summary>
        /// This equals 17, the number of button members, so it can size per-button arrays or bound
        /// a loop. Keeping that true means a new button takes value 17 and this count rises to 18.
        /// </summary>
        eSketchEditorButtonEnumCount = 0x11,
        eSketchEditorButtonExit = 2,
        eSketchEditorButtonFlipSegmentAction = 7,
        eSketchEditorButtonFreeformMode = 1,
        eSketchEditorButtonIncreaseGridSpacingAction = 14,
        eSketchEditorButtonLassoMode = 10,
        eSketchEditorButtonLineMode = 3,
        eSketchEditorButtonMoveVertexMode = 5,
        eSketchEditorButtonNewSketchPlaneMode = 12,
        eSketchEditorButtonOffsetMode = 11,
        eSketchEditorButtonPlanarMode = 0,
        eSketchEditorButtonPlanView = 0x10,
        eSketchEditorButtonPolylineMode = 4,
        eSketchEditorButtonSegmentDirectionDisplayAction = 9,
        eSketchEditorButtonSplitSegmentMode = 6
    }
}
