/*
 * Journal action with one shared instance that writes the name of a script button to run.
 * Executing the step passes that name to the scripting context's RunScriptButton. Record writes
 * nothing while the journal runs.
 */
using System;

using OblaLio;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Actions
{
  public class ScriptRunButtonAction : JournalExecutableAction
  {
    const string JournalName = "ScriptRunButtonAction";
    public static ScriptRunButtonAction Instance
    {
      get { return Singleton<ScriptRunButtonAction>.Instance; }
    }

    public static void Register()
    {
      JournalManager.Instance.JournalActionManager.Add(Instance);
    }

    private ScriptRunButtonAction()
       : base(JournalName, false)
    {
      this.Execute += new JournalActionEventHandler(DoExecute);
    }

    object[] CreateParameterList(params object[] objects)
    {
      return objects;
    }

    public void Record(string name)
    {
      if (JournalManager.Instance.IsJournalRunning)
      {
        return;
      }

      DoJournalOut(JournalName, string.Empty, CreateParameterList(name));
    }

    private void DoExecute(object sender, JournalActionEventArgs e)
    {
      if (e.Parameters.Length != 1)
      {
        // A step with zero or several parameters throws here, so RunScriptButton is only ever
        // called with one name.
        throw new ArgumentException("Expecting 3 arguments.");
      }
      Session.Current.ScriptingContext.RunScriptButton(e.Parameters[0]);
    }
  }
}
