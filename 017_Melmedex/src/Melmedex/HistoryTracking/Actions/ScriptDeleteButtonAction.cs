/*
 * Journal action with one shared instance that writes the name of a script button to delete.
 * Executing the step looks up the script button with that name and removes it through the script
 * gallery manager, passing null as the second argument. When no button has the name, the step
 * returns quietly.
 */
using System;
using System.Linq;

using OblaLio;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Actions
{
  public class ScriptDeleteButtonAction : JournalExecutableAction
  {
    const string JournalName = "ScriptDeleteButtonAction";
    public static ScriptDeleteButtonAction Instance
    {
      get { return Singleton<ScriptDeleteButtonAction>.Instance; }
    }

    public static void Register()
    {
      JournalManager.Instance.JournalActionManager.Add(Instance);
    }

    private ScriptDeleteButtonAction()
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
      // The step must hold exactly one parameter, the button name. Any other count throws
      // ArgumentException.
      if (e.Parameters.Length != 1)
      {
        throw new ArgumentException("Expecting 3 arguments.");
      }
      // Names are compared with ==, which is ordinal and case-sensitive. "Run" does not match
      // "run", and with duplicate names only the first button is removed.
      OblaLio.IScriptButton button = Session.Current.ScriptingContext.ScriptButtonManager.GetScriptButtons().FirstOrDefault(b => b.Name == e.Parameters[ 0 ]);

      if (null == button)
      {
        return;
      }
      Session.Current.ScriptingContext.ScriptGalleryManager.RemoveButton(button, null);
    }
  }
}
