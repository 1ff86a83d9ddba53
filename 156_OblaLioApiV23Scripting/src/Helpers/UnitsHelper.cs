/*
 * Finds the unit settings of the document in the active interaction window; every length, area and
 * volume conversion in Units multiplies by factors taken from them. Throws when there is no active
 * window or the document has no units.
 */
using OblaLio;
using OblaLio.UserInterface;
using OblaLio.Numeric;
using System;

namespace OblaLio.Api.V23.Scripting.Helpers
{
	public static class UnitsHelper
	{
		public static IUnits GetDocumentUnits()
		{
			if (InteractionWindow.ActiveWindow == null)
			{
				throw new Exception("No active design exists");
			}

			IDocument activeDoc = ((IHostWindow)InteractionWindow.ActiveWindow).Document;
			var units = OblaLio.DocumentUnitHelper.GetUnits(DocManager.Instance.GetContext(activeDoc));
			if (units == null)
			{
				throw new Exception("Document units are undefined");
			}
			return units;
		}
	}
}
