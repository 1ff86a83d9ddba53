/*
 * Maps CustomObjectSelectionOrder to SelectionOrder and back for the two values they share,
 * ForceTop and ByDistance.
 */
namespace OblaLio.Api.V17
{
    internal static class SelectionOrderHelper
    {
        public static SelectionOrder ToExternal(this CustomObjectSelectionOrder selectionOrder)
        {
            switch (selectionOrder)
            {
                case CustomObjectSelectionOrder.ForceTop:
                    return SelectionOrder.ForceTop;
                case CustomObjectSelectionOrder.ByDistance:
                    return SelectionOrder.ByDistance;
            }
            // Any other value falls back to ForceTop instead of throwing, and ToInternal below
            // does the same, so neither direction raises an error.
            return SelectionOrder.ForceTop;
        }

        public static CustomObjectSelectionOrder ToInternal(this SelectionOrder selectionOrder)
        {
            switch (selectionOrder)
            {
                case SelectionOrder.ForceTop:
                    return CustomObjectSelectionOrder.ForceTop;
                case SelectionOrder.ByDistance:
                    return CustomObjectSelectionOrder.ByDistance;
            }
            return CustomObjectSelectionOrder.ForceTop;
        }
    }
}
