/*
 * Journal action with one shared instance that writes a parameter name change as a step. The step
 * holds a block id and the new name. Register adds the instance to the journal action manager, and
 * Record writes nothing while the journal runs.
 */
using OblaLio;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Actions
{
  public class ReplayParameterNameChange : JournalExecutableAction
  {
    const string JournalName = "ReplayParameterNameChange";
    public static ReplayParameterNameChange Instance
    {
      get { return Singleton<ReplayParameterNameChange>.Instance; }
    }

    public static void Register()
    {
      JournalManager.Instance.JournalActionManager.Add(Instance);
    }

    private ReplayParameterNameChange()
       : base(JournalName, false)
    {
      this.Execute += new JournalActionEventHandler(DoExecute);
    }

    object[] CreateParameterList(params object[] objects)
    {
      return objects;
    }

    public void Record(int id, string to)
    {
      if (JournalManager.Instance.IsJournalRunning)
      {
        return;
      }
      // The parameters keep the order id then name, so Record(3, "Depth") writes the list {3,
      // "Depth"}.
      DoJournalOut(JournalName, string.Empty, CreateParameterList(id, to));
    }

    private void DoExecute(object sender, JournalActionEventArgs e)
    {
    }
  }
}
