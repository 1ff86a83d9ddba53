/*
 * Delegate for events that pass a sender and a ToolMouseEventArgs.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public delegate void ToolMouseEventHandler(object sender, ToolMouseEventArgs e);
}
