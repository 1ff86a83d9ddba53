using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Converts selection order between API and internal enums; unknown values on either side fall
    /// back to ForceTop.
    /// </summary>
    static class SelectionOrderHelper
    {
        public static SelectionOrder ToExternal(this CustomObjectSelectionOrder selectionOrder)
        {
            switch(selectionOrder)
            {
                case CustomObjectSelectionOrder.ForceTop:
                    return SelectionOrder.ForceTop;
                case CustomObjectSelectionOrder.ByDistance:
                    return SelectionOrder.ByDistance;
                default:
                    return SelectionOrder.ForceTop;
            }
        }

        public static CustomObjectSelectionOrder ToInternal(this SelectionOrder selectionOrder)
        {
            switch(selectionOrder)
            {
                case SelectionOrder.ForceTop:
                    return CustomObjectSelectionOrder.ForceTop;
                case SelectionOrder.ByDistance:
                    return CustomObjectSelectionOrder.ByDistance;
                default:
                    return CustomObjectSelectionOrder.ForceTop;
            }
        }
    }
}
