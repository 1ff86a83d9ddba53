/*
 * Page layout for printing: paper size, margins, printable area and hard margins, with Landscape
 * the only settable value.
 */
using Drawing = System.Drawing;
using Printing = System.Drawing.Printing;

namespace OblaLio {
	public interface IPageSettings {
		Printing.PaperSize PaperSize { get; }
		Printing.Margins Margins { get; }
		System.Drawing.RectangleF PrintableArea { get; }
		float HardMarginX { get; }
		float HardMarginY { get; }
		bool Landscape { get; set; }
	}
}
