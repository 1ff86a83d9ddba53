/*
 * Journal action with one shared instance whose step holds no parameters. Executing the step casts
 * the active interaction window to IHostWindow and resets its selection. Record writes nothing
 * while the journal runs.
 */
using OblaLio;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Actions
{
  public class SelectionClearAction : JournalExecutableAction
  {
    const string JournalName = "SelectionClearAction";
    public static SelectionClearAction Instance
    {
      get { return Singleton<SelectionClearAction>.Instance; }
    }

    public static void Register()
    {
      JournalManager.Instance.JournalActionManager.Add(Instance);
    }

    public void Record()
    {
      if (JournalManager.Instance.IsJournalRunning)
      {
        return;
      }
      DoJournalOut(JournalName, string.Empty);
    }

    private SelectionClearAction()
       : base(JournalName, false)
    {
      this.Execute += new JournalActionEventHandler(DoExecute);
    }

    private void DoExecute(object sender, JournalActionEventArgs e)
    {
      ((IHostWindow)InteractionWindow.ActiveWindow).ResetSelection();
    }
  }
}
