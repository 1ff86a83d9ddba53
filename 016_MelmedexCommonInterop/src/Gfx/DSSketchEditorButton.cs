/*
 * Buttons numbered 0 to 16 without gaps, followed by a count member.
 */
namespace Melmedex.Common.Interop.Gfx
{
    public enum DSSketchEditorButton
    {
        eSketchEditorButtonPlanarMode = 0,
        eSketchEditorButtonFreeformMode = 1,
        eSketchEditorButtonExit = 2,
        eSketchEditorButtonLineMode = 3,
        eSketchEditorButtonPolylineMode = 4,
        eSketchEditorButtonMoveVertexMode = 5,
        eSketchEditorButtonSplitSegmentMode = 6,
        eSketchEditorButtonFlipSegmentAction = 7,
        eSketchEditorButtonDeleteSegmentAction = 8,
        eSketchEditorButtonSegmentDirectionDisplayAction = 9,
        eSketchEditorButtonLassoMode = 10,
        eSketchEditorButtonOffsetMode = 11,
        eSketchEditorButtonNewSketchPlaneMode = 12,
        eSketchEditorButtonCoordinateSystemDisplayAction = 13,
        eSketchEditorButtonIncreaseGridSpacingAction = 14,
        eSketchEditorButtonDecreaseGridSpacingAction = 15,
        eSketchEditorButtonPlanView = 16,
        /// <summary>
        /// Equals the number of members before it (17), so it can size arrays or bound loops over
        /// the buttons; a new button must go before it and raise it by one.
        /// </summary>
        eSketchEditorButtonEnumCount = 17,
    }
}
