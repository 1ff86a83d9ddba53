/*
 * Journal action with one shared instance that writes and replays a block's selected state. Record
 * writes the block index and the flag unless the journal runs. Executing the step accepts two or
 * three parameters, takes the index and the flag from the last two, and sets Selected on the block
 * found at that index.
 */
using System;

using OblaLio;
using OblaLio.Journal;
using OblaLio.UserInterface;

using RalvoLio.ViewModels.Script;

namespace Melmedex.HistoryTracking.Actions
{
  public class ReplaySelectAction : JournalExecutableAction
  {
    const string JournalName = "ReplaySelectAction";
    public static ReplaySelectAction Instance
    {
      get { return Singleton<ReplaySelectAction>.Instance; }
    }

    public static void Register()
    {
      JournalManager.Instance.JournalActionManager.Add(Instance);
    }

    private ReplaySelectAction()
       : base(JournalName, false)
    {
      this.Execute += new JournalActionEventHandler(DoExecute);
    }

    object[] CreateParameterList(params object[] objects)
    {
      return objects;
    }

    public void Record(int from, bool value)
    {
      if (JournalManager.Instance.IsJournalRunning)
      {
        return;
      }

      DoJournalOut(JournalName, string.Empty, CreateParameterList(from, value));
    }

    private void DoExecute(object sender, JournalActionEventArgs e)
    {
      int from;
      bool value;
      // With three parameters, the index and the flag come second and third. For example, "2",
      // "7", "True" selects block 7.
      if (e.Parameters.Length == 3)
      {
        int scriptingVersion = int.Parse(e.Parameters[0]);
        from = int.Parse(e.Parameters[1]);
        value = bool.Parse(e.Parameters[2]);
      }
      else if (e.Parameters.Length == 2)
      {
        // No scriptingVersion parameter specified
        from = int.Parse(e.Parameters[0]);
        value = bool.Parse(e.Parameters[1]);
      }
      else
      {
        // Any count other than two or three, including zero, throws before the feature track
        // manager is reached.
        throw new ArgumentException("Expecting 3 arguments.");
      }

      IFeatureTrackBlockViewModel block = (Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IFeatureTrackManager).GetFromIndex( from );
      // When no block exists at the index, the step does nothing.
      if( null != block )
      {
        block.Selected = value;
      }
    }
  }
}
