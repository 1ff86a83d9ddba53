/*
 * Declares an interaction context tied to one drawing sheet, exposing that sheet and its
 * DrawingSheetContextKey alongside presentation, selection and units contracts.
 */
namespace OblaLio.Drawing
{
    public interface IContextWithinDrawingSheet : OblaLio.UserInterface.IInteractionContext, OblaLio.UserInterface.IHasPresentation, INominalBodyCreationContext, IHasVisualOverrideProvider, OblaLio.UserInterface.IHasSelection, OblaLio.Numeric.IHasUnits, IDebugPrint, IDebugToString
    {
        DrawingSheetContextKey Key
        {
            get;
        }

        IDrawingSheet Sheet
        {
            get;
        }
    }

}
