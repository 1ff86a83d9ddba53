/*
 * Implements IPageSettings for PDF output, exposing paper size, margins, printable area, hard
 * margins and orientation as read-only values.
 */
using OblaLio;
using System.Drawing.Printing;
using System.Drawing;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Contains the page settings for PDF output.
    /// </summary>
    public class PdfPageSettings : IPageSettings
    {
        /// <summary>
        /// Each property returns the private field of the same name declared below, so its value is
        /// whatever that field holds.
        /// </summary>
        public PaperSize PaperSize { get { return paperSize; } }
        public Margins Margins { get { return margins; } }
        public RectangleF PrintableArea { get { return printableArea; } }
        public float HardMarginX { get { return hardMarginX; } }
        public float HardMarginY { get { return hardMarginY; } }
        public bool Landscape
        {
            get
            {
                return landscape;
            }
            set
            {
            }
        }

        PaperSize paperSize;
        RectangleF printableArea;
        Margins margins;
        float hardMarginX;
        float hardMarginY;
        bool landscape;
    }
}
