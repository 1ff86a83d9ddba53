/*
 * Journal action with one shared instance that writes a step holding a block id and two positions,
 * unless the journal runs. Executing the step accepts exactly three parameters and parses each of
 * them as an int.
 */
using System;

using OblaLio;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Actions
{
  public class ReplayPrependAction : JournalExecutableAction
  {
    const string JournalName = "ReplayPrependAction";
    public static ReplayPrependAction Instance
    {
      get { return Singleton<ReplayPrependAction>.Instance; }
    }

    public static void Register()
    {
      JournalManager.Instance.JournalActionManager.Add(Instance);
    }

    private ReplayPrependAction()
       : base(JournalName, false)
    {
      this.Execute += new JournalActionEventHandler(DoExecute);
    }

    object[] CreateParameterList(params object[] objects)
    {
      return objects;
    }

    public void Record(int id, int from, int to)
    {
      if( JournalManager.Instance.IsJournalRunning )
      {
        return;
      }
      DoJournalOut( JournalName, string.Empty, CreateParameterList( id, from, to ) );
    }

    private void DoExecute(object sender, JournalActionEventArgs e)
    {
      // Any other parameter count, including none, throws ArgumentException before any value is
      // parsed.
      if( e.Parameters.Length != 3 )
      {
        throw new ArgumentException( "Expecting 3 arguments." );
      }
      // Each of the three strings must be an integer, or int.Parse throws FormatException.
      int scriptingVersion = int.Parse( e.Parameters[0] );
      int id = int.Parse( e.Parameters[1] );
      int from = int.Parse( e.Parameters[2] );
    }
  }
}
