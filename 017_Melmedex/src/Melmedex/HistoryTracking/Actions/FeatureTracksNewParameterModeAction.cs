/*
 * Journal action with one shared instance. It writes a step with no parameters, and executing that
 * step sets the scripting context's journal feature-track version to 4. Register must add the
 * instance before the journal manager holds it. Record writes nothing while the journal is
 * running.
 */
using OblaLio;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Actions
{
  public class FeatureTracksNewParameterModeAction : JournalExecutableAction
  {
    const string JournalName = "FeatureTracksNewParameterModeAction";

    public static FeatureTracksNewParameterModeAction Instance
    {
      get { return Singleton<FeatureTracksNewParameterModeAction>.Instance; }
    }

    public static void Register()
    {
      JournalManager.Instance.JournalActionManager.Add(Instance);
    }

    private FeatureTracksNewParameterModeAction() : base(JournalName, false)
    {
      this.Execute += new JournalActionEventHandler(DoExecute);
    }

    public void Record()
    {
      if (JournalManager.Instance.IsJournalRunning)
      {
        return;
      }
      // No parameters follow the name, and the override below writes the line with an empty first
      // argument, so the window name is dropped.
      DoJournalOut(JournalName, string.Empty);
    }

    private void DoExecute(object sender, JournalActionEventArgs e)
    {
      Session.Current.ScriptingContext.JournalFeatureTrackVersion = 4;
    }

    public override void DoJournalOut(string name, string winName, params object[] parameters)
    {
      JournalManager.Instance.WriteJournalStepLine(string.Empty, name, parameters );
    }
  }
}
