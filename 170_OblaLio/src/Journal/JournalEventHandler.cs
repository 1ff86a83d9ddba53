/*
 * Delegate type for journal events that carry JournalEventArgs.
 */
namespace OblaLio.Journal
{
  public delegate void JournalEventHandler(object sender, JournalEventArgs e);
}
