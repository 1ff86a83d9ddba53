/*
 * Journal action with one shared instance. It writes a step for adding a parameter, and executing
 * that step calls AddParameterFromLine on the current feature track view model. Record writes
 * nothing while the journal runs. DoJournalOut drops the window name and writes the step line with
 * an empty first argument.
 */
using OblaLio;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Actions
{
  public class ParameterLineAddAction : JournalExecutableAction
  {
    const string JournalName = "ParameterLineAddAction";
    public static ParameterLineAddAction Instance
    {
      get { return Singleton<ParameterLineAddAction>.Instance; }
    }

    public static void Register()
    {
      JournalManager.Instance.JournalActionManager.Add(Instance);
    }

    private ParameterLineAddAction()
       : base(JournalName, false)
    {
      this.Execute += new JournalActionEventHandler(DoExecute);
    }

    object[] CreateParameterList(params object[] objects)
    {
      return objects;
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
