/*
 * A view handler that records the cursor's screen point on mouse down, unless the press lands on a
 * MarkupDisplay, and always shows the size-all cursor.
 */
using System;
using System.Windows.Forms;
using OblaLio.Geometry;
using System.Diagnostics.CodeAnalysis;   // for SuppressMessage

namespace OblaLio.UserInterface.Implementation
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class RotateView : ViewHandler
    {
        /// <summary>
        /// Stays null until a press lands away from markup; a press on a MarkupDisplay leaves the
        /// earlier value unchanged.
        /// </summary>
        private Vector2? _last;

        public override void MouseDown(ICursorRay cursorRay, EventArgs args)
        {
            // The base handler sees every press first, including presses on markup.
            base.MouseDown(cursorRay, args);
            var display = cursorRay.EventLocation as MarkupDisplay;
            if (display == null)
            {
                _last = cursorRay.EventScreenPoint;
            }
        }

        public override Cursor Cursor
        {
            get
            {
                return Cursors.SizeAll;
            }
        }
    }
}
