/*
 * Delegate type for journal label edits that carry JournalLabelEditEventArgs.
 */
namespace OblaLio.Journal
{
  public delegate void JournalLabelEditEventHandler(object sender, JournalLabelEditEventArgs e);
}
