using System;
using System.Drawing.Printing;
using OblaLio;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// ValidatePrintCommandData is an implementation of EventArgs.  It contains all of the parameters needed to perform a print
	/// operation.
	/// </summary>
	[Serializable]
	public class ValidatePrintCommandData : EventArgs
	{
		/// <summary>
		/// Specifies the content to be printed; either the entire canvas or the area visible 
		/// on the screen.
		/// </summary>
		public PrintContent PrintContent;

		/// <summary>
		/// Specifies the print scale, either FitToPage or FixedScale.
		/// </summary>
		public PrintScale PrintScale;

		/// <summary>
		/// Specifies whether to preserve 0.5 inch (.127m) margins, or to disregard margins and 
		/// print to the actual margins defined in the printer.
		/// </summary>
		public PrintMargins PrintMargins;

		/// <summary>
		/// Paper size and margins are copied into the arguments so the print validation can read
		/// them without a printer object.
		/// </summary>
		public System.Drawing.Printing.PaperSize PaperSize;
		public System.Drawing.Printing.Margins Margins;

		/// <summary>
		/// Specifies the print orientation, either portrait or landscape.
		/// </summary>
		public PrintOrientation PrintOrientation;

		/// <summary>
		/// Shading quality used for the printed image.
		/// </summary>
		public ShadedQuality ShadedQuality;

		/// <summary>
		/// Basic constructor; nothing being initialized here.
		/// </summary>
		public ValidatePrintCommandData()
		{
		}
	}
}
