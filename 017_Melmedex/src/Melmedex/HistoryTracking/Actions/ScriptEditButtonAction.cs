/*
 * Journal action with one shared instance that writes the name of a script button to edit.
 * Executing the step finds the first button with that name. It then opens the button as a
 * published script through the script button manager, cast to IPublishedScriptManager.
 */
using System;
using System.Linq;

using OblaLio;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Actions
{
  public class ScriptEditButtonAction : JournalExecutableAction
  {
    const string JournalName = "ScriptEditButtonAction";
    public static ScriptEditButtonAction Instance
    {
      get { return Singleton<ScriptEditButtonAction>.Instance; }
    }

    public static void Register()
    {
      JournalManager.Instance.JournalActionManager.Add(Instance);
    }

    private ScriptEditButtonAction()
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
        // The step must hold exactly one parameter, the button name. Any other count throws
        // ArgumentException.
        throw new ArgumentException("Expecting 3 arguments.");
      }
      // The match is an ordinal, case-sensitive comparison, and with duplicate names the first
      // button is the one opened.
      OblaLio.IScriptButton button = Session.Current.ScriptingContext.ScriptButtonManager.GetScriptButtons().FirstOrDefault(b => b.Name == e.Parameters[0]);

      ((IPublishedScriptManager)Session.Current.ScriptingContext.ScriptButtonManager).OpenPublishedScript((OblaLio.IPublishedScript)button);
    }
  }
}
