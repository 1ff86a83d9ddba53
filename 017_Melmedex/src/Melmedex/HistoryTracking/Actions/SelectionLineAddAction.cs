/*
 * Journal action with one shared instance that writes a step for creating a selection parameter.
 * Executing the step calls CreateSelectionParameter on the current feature track view model.
 * Record writes nothing while the journal runs, and DoJournalOut drops the window name.
 */
using OblaLio;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Actions
{
  public class SelectionLineAddAction : JournalExecutableAction
  {
    /// <summary>
    /// Steps are written under this exact string, and the same string is passed to the base
    /// constructor.
    /// </summary>
    const string JournalName = "SelectionineAddAction";

    public static SelectionLineAddAction Instance
    {
      get { return Singleton<SelectionLineAddAction>.Instance; }
    }

    public static void Register()
    {
      JournalManager.Instance.JournalActionManager.Add(Instance);
    }

    private SelectionLineAddAction()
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
      DoJournalOut(JournalName, string.Empty, string.Empty);
    }

    private void DoExecute(object sender, JournalActionEventArgs e)
    {
      ((RalvoLio.ViewModels.Script.IFeatureTrackViewModel)Session.Current.ScriptingContext.FeatureTrackViewModel).CreateSelectionParameter();
    }

    public override void DoJournalOut(string name, string winName, params object[] parameters)
    {
      JournalManager.Instance.WriteJournalStepLine(string.Empty, name, parameters );
    }
  }
}
