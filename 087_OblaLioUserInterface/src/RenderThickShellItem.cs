/*
 * Keeps the display state of a thick shell body tied to one render part item, with read-only
 * public access to its display mode and visibility.
 */
using System.Drawing;

namespace OblaLio.UserInterface
{
    public class RenderThickShellItem
    {
        #region fields
        internal RenderPartItem item;
        internal INominalMidsurfaceBody thickShell; // hold the original thick shell body
        internal INominalMidsurfaceBody thickShellMaster;
        internal Color bodyColor;
        internal ThickShellDisplay display;
        internal bool visible;
        #region public properties
        public ThickShellDisplay Display
        {
            get { return display; }
        }
        public bool IsVisible
        {
            get { return visible; }
        }
        #endregion
        #endregion

        #region constructor
        /// <summary>
        /// Only the part item is set here, so visibility starts false and the other fields keep
        /// their defaults.
        /// </summary>
        internal RenderThickShellItem(RenderPartItem item)
        {
            this.item = item;
        }
        #endregion

        internal void SetColors(Color color)
        {
            // Keeps the given colour's RGB but sets alpha to 70 of 255, about 27% opaque, so the
            // body draws translucent.
            bodyColor = Color.FromArgb(70, color);
        }
    }
}
