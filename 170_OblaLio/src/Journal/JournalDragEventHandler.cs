/*
 * Delegate type for journal drag events that carry JournalDragEventArgs.
 */
namespace OblaLio.Journal
{
  public delegate void JournalDragEventHandler(object sender, JournalDragEventArgs e);
}
