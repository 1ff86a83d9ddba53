/*
 * Journal action with one shared instance that writes a parameter type change as a step. The step
 * holds a block id and the new type text. Register adds the instance to the journal action
 * manager, and Record writes nothing while the journal runs.
 */
using OblaLio;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Actions
{
  public class ReplayParameterTypeChange : JournalExecutableAction
  {
    const string JournalName = "ReplayParameterTypeChange";
    public static ReplayParameterTypeChange Instance
    {
      get { return Singleton<ReplayParameterTypeChange>.Instance; }
    }

    public static void Register()
    {
      JournalManager.Instance.JournalActionManager.Add(Instance);
    }

    private ReplayParameterTypeChange()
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
      // The parameters keep the order id then type, so Record(4, "Angle") writes the list {4,
      // "Angle"}.
      DoJournalOut(JournalName, string.Empty, CreateParameterList(id, to));
    }

    private void DoExecute(object sender, JournalActionEventArgs e)
    {
    }
  }
}
