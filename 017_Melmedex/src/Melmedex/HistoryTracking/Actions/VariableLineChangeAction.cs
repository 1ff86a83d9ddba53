/*
 * Journal action with one shared instance that writes the text of a parameter line as a step.
 * Executing the step puts that text back into the feature track view model's parameter line.
 * Record flattens line breaks and writes a marker for empty text.
 */
using OblaLio;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Actions
{
  public class VariableLineChangeAction : JournalExecutableAction
  {
    const string JournalName = "VariableLineChangeAction";
    public static VariableLineChangeAction Instance
    {
      get { return Singleton<VariableLineChangeAction>.Instance; }
    }

    public static void Register()
    {
      JournalManager.Instance.JournalActionManager.Add(Instance);
    }

    private VariableLineChangeAction()
       : base(JournalName, false)
    {
      this.Execute += new JournalActionEventHandler(DoExecute);
    }

    object[] CreateVariableList(params object[] objects)
    {
      return objects;
    }

    public void Record(string code)
    {
      if (JournalManager.Instance.IsJournalRunning)
      {
        return;
      }
      // Code must not be null, because Replace is called on it first. Each kind of line break
      // becomes one space, so "a\r\nb\nc" becomes "a b c".
      string codeWithoutEnter = code.Replace("\r\n", " ").Replace("\r", " ").Replace("\n", " ");
      // Empty text is written as ~~~CLEAR~~~, and DoExecute maps that marker back to an empty
      // string.
      DoJournalOut(JournalName, string.Empty, string.IsNullOrEmpty(codeWithoutEnter) ? CreateVariableList("~~~CLEAR~~~") : CreateVariableList(codeWithoutEnter));
    }

    private void DoExecute(object sender, JournalActionEventArgs e)
    {
      // Only the first parameter is read, so a step with none throws IndexOutOfRangeException.
      string parameterLine = e.Parameters[0];
      ((RalvoLio.ViewModels.Script.IFeatureTrackViewModel)Session.Current.ScriptingContext.FeatureTrackViewModel).SetParameterLine(parameterLine == "~~~CLEAR~~~" ? string.Empty : parameterLine);
    }

    public override void DoJournalOut(string name, string winName, params object[] Variables)
    {
      JournalManager.Instance.WriteJournalStepLine(string.Empty, name, Variables);
    }
  }
}
