/*
 * Declares a drag event delegate that COM clients can see, taking the sender and the drag
 * arguments.
 */
namespace OblaLio.UserInterface
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public delegate void DragEventHandler(object sender, DragEventArgs e);

}
