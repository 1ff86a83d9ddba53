/*
 * Delegate type for file drag-drop events that carry DragDropFileEventArgs.
 */
namespace OblaLio.UserInterface
{
  public delegate void DragDropFileEventHandler(object sender, DragDropFileEventArgs e);

}
