/*
 * Adapts a System.Drawing.Printing.PageSettings object to the IPageSettings interface by passing
 * each property read straight through to the wrapped instance; Landscape is the only property that
 * can be written, and writing it changes the wrapped settings themselves.
 */
using System.Drawing.Printing;
using OblaLio;
using Drawing = System.Drawing;

namespace OblaLio.UserInterface
{
    public class GdiPageSettings : IPageSettings
    {
        /// <summary>
        /// Held by reference, so changes made elsewhere to the same PageSettings object show
        /// through these properties.
        /// </summary>
        private PageSettings pageSettings;

        public GdiPageSettings(PageSettings ps)
        {
            pageSettings = ps;
        }

        public PaperSize PaperSize
        {
            get { return pageSettings.PaperSize; }
        }
        public Margins Margins
        {
            get { return pageSettings.Margins; }
        }
        public System.Drawing.RectangleF PrintableArea
        {
            get { return pageSettings.PrintableArea; }
        }
        public float HardMarginX
        {
            get { return pageSettings.HardMarginX; }
        }
        public float HardMarginY
        {
            get { return pageSettings.HardMarginY; }
        }
        public bool Landscape
        {
            get { return pageSettings.Landscape; }
            set { pageSettings.Landscape = value; }
        }
    }
}
