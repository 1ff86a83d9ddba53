/*
 * Journal action with one shared instance that writes a step for adding a parameter from the line.
 * Executing the step calls AddParameterFromLine on the current feature track view model. Record
 * writes nothing while the journal runs, and DoJournalOut drops the window name.
 */
using OblaLio;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Actions
{
  public class VariablesLineAddAction : JournalExecutableAction
  {
    const string JournalName = "VariablesLineAddAction";
    public static VariablesLineAddAction Instance
    {
      get { return Singleton<VariablesLineAddAction>.Instance; }
    }

    public static void Register()
    {
      JournalManager.Instance.JournalActionManager.Add(Instance);
    }

    private VariablesLineAddAction()
       : base(JournalName, false)
    {
      this.Execute += new JournalActionEventHandler(DoExecute);
    }

    public void Record()
    {
      if (JournalManager.Instance.IsJournalRunning)
      {
        return;
      }
      // The step holds a single parameter, which is an empty string.
      DoJournalOut(JournalName, string.Empty, string.Empty);
    }

    private void DoExecute(object sender, JournalActionEventArgs e)
    {
      ((RalvoLio.ViewModels.Script.IFeatureTrackViewModel)Session.Current.ScriptingContext.FeatureTrackViewModel).AddParameterFromLine();
    }

    public override void DoJournalOut(string name, string winName, params object[] parameters)
    {
      JournalManager.Instance.WriteJournalStepLine(string.Empty, name, parameters );
    }
  }
}
