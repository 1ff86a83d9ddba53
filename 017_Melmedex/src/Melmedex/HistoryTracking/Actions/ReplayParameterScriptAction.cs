/*
 * Journal action with one shared instance that writes and replays whether a block's parameter area
 * is open. Record writes the block index and the flag unless the journal runs. Executing the step
 * parses both values back and applies them to the block that the feature track manager returns for
 * that index.
 */
using System;

using OblaLio;
using OblaLio.Journal;
using OblaLio.UserInterface;

using RalvoLio.ViewModels.Script;

namespace Melmedex.HistoryTracking.Actions
{
  public class ReplayParameterScriptAction : JournalExecutableAction
  {
    const string JournalName = "ReplayParameterScriptAction";
    public static ReplayParameterScriptAction Instance
    {
      get { return Singleton<ReplayParameterScriptAction>.Instance; }
    }

    public static void Register()
    {
      JournalManager.Instance.JournalActionManager.Add(Instance);
    }

    private ReplayParameterScriptAction()
       : base(JournalName, false)
    {
      this.Execute += new JournalActionEventHandler(DoExecute);
    }

    object[] CreateParameterList(params object[] objects)
    {
      return objects;
    }

    public void Record(int id, bool on)
    {
      if (JournalManager.Instance.IsJournalRunning)
      {
        return;
      }
      DoJournalOut(JournalName, string.Empty, CreateParameterList(id, on));
    }

    private void DoExecute(object sender, JournalActionEventArgs e)
    {
      if( e.Parameters.Length != 2 )
      {
        throw new ArgumentException( "Expecting 2 arguments." );
      }
      // Parameters arrive as strings. The first must parse as an int, and the second must be
      // "true" or "false" in any case, or Parse throws FormatException.
      int id = int.Parse( e.Parameters[0] );
      bool on = bool.Parse( e.Parameters[1] );

      var block = (Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IFeatureTrackManager).GetFromIndex( id );
      // When no block exists at the index, the step does nothing.
      if( block != null )
      {
        block.ParameterOpen = on;
      }
    }
  }
}
