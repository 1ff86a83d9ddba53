/*
 * Shows a tooltip for a subject control by listening to its container's MouseMove and checking
 * which child lies under the pointer, rather than using the subject's own events. The toolTipShown
 * flag keeps the tip from being shown again on each move while the pointer stays over the subject.
 */
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio
{
    public class DisabledToolTip : Disposable
    {
        #region Private Fields

        private readonly ContainerControl container;
        private readonly Control subject;
        private readonly ToolTip toolTip;
        private readonly string toolTipText;
        private bool toolTipShown;

        #endregion

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            // Unhooks from the container so it no longer calls into this object after disposal.
            container.MouseMove -= container_MouseMove;

            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        //Check if the tooltip has to be hidden/shown
        private void container_MouseMove(object sender, MouseEventArgs e)
        {
            if (container.GetChildAtPoint(e.Location) == subject)
            {
                if (!toolTipShown)
                {
                    // X is the pointer's offset from the subject's left edge and Y is the
                    // subject's height, placing the tip below the subject; with the subject at X
                    // 20 and the mouse at 50, the tip sits 30 pixels in.
                    Point point = new Point(e.Location.X - subject.Location.X, subject.Height);
                    toolTip.Show(toolTipText, subject, point);
                    toolTipShown = true;
                }
            }
            else
            {
                toolTipShown = false;
                toolTip.Hide(subject);
            }
        }

        #endregion
    }
}
