using System;
using OblaLio.Numeric;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Helpers
{
    /// <summary>
    /// The units of the design a script works in, which the unit functions of <see cref="Units"/>
    /// convert from (as the later API's scripting helpers find them).
    /// </summary>
    public static class UnitsHelper
    {
        /// <summary>
        /// The units of the active window's document. Throws when no design is open or the
        /// document has no units, so a unit conversion never goes on without them.
        /// </summary>
        public static IUnits GetDocumentUnits()
        {
            if (InteractionWindow.ActiveWindow == null)
            {
                throw new Exception("No active design exists");
            }

            IDocument activeDoc = ((IHostWindow)InteractionWindow.ActiveWindow).Document;
            IUnits units = DocumentUnitHelper.GetUnits(DocManager.Instance.GetContext(activeDoc));
            if (units == null)
            {
                throw new Exception("Document units are undefined");
            }
            return units;
        }
    }
}
