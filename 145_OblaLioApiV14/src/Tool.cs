using System.Windows.Forms;
using Line = OblaLio.Api.V14.Geometry.Line;
using Point = System.Drawing.Point;

namespace OblaLio.Api.V14
{
    /// <summary>
    /// Provides the base implementation for OblaLio tools (as V20's is written), with the members
    /// V14's tool plumbing calls: the mouse events. Each answers false (the event goes on to the
    /// default behavior) unless the add-in's tool overrides it.
    /// </summary>
    public abstract class Tool : KeepAliveObject
    {
        /// <summary>
        /// Called when a mouse button is depressed in the 3D window.
        /// </summary>
        /// <param name="cursorPos">The 2D screen position of the mouse when OnMouseDown was called.</param>
        /// <param name="cursorRay">The 3D ray (going from the eye through the mouse point) when OnMouseDown is called.</param>
        /// <param name="button">The button that the user has depressed.</param>
        /// <returns>True will indicate that this is the end of the event, no default behavior will invoke.</returns>
        protected internal virtual bool OnMouseDown(Point cursorPos, Line cursorRay, MouseButtons button)
        {
            return false;
        }

        /// <summary>
        /// Called when the mouse is moved in the 3D window.
        /// </summary>
        /// <returns>True would indicate that this is the end of the event, no default behavior will invoke.</returns>
        protected internal virtual bool OnMouseMove(Point cursorPos, Line cursorRay, MouseButtons button)
        {
            return false;
        }

        /// <summary>
        /// Called when a mouse button is released in the 3D window.
        /// </summary>
        /// <returns>True would indicate that this is the end of the event, no default behavior will invoke.</returns>
        protected internal virtual bool OnMouseUp(Point cursorPos, Line cursorRay, MouseButtons button)
        {
            return false;
        }
    }
}
