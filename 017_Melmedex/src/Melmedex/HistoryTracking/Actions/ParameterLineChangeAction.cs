/*
 * Records and replays edits to the feature track parameter line as a single journal step. Record
 * flattens line breaks to spaces and encodes commas as a marker, and writes a clear token when the
 * result is empty. DoExecute decodes the marker and passes the text to SetParameterLine, or an
 * empty string when it finds the token.
 */
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Actions
{
    public class ParameterLineChangeAction : JournalExecutableAction
    {
        private const string JournalName = "ParameterLineChangeAction";

        public static ParameterLineChangeAction Instance => OblaLio.Singleton<ParameterLineChangeAction>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ParameterLineChangeAction() : base(JournalName, false)
        {
            Execute += DoExecute;
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        public void Record(string code)
        {
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }

            // Line breaks are not restored on replay, so "a,b\r\nc" is written as "a~!@~!b c" and
            // replays as "a,b c".
            var sanitizedCode = code
                .Replace("\r\n", " ")
                .Replace("\r", " ")
                .Replace("\n", " ")
                .Replace(",", "~!@~!");
            DoJournalOut(JournalName, string.Empty, string.IsNullOrEmpty(sanitizedCode) ?
                CreateParameterList("~~~CLEAR~~~") : CreateParameterList(sanitizedCode));
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            var code = e.Parameters[0]?.Replace("~!@~!", ",");
            // The token replays as an empty parameter line rather than as its own text.
            if (code == "~~~CLEAR~~~")
            {
                Session.Current.ScriptingContext.FeatureTrackViewModel.SetParameterLine(string.Empty);
                return;
            }

            Session.Current.ScriptingContext.FeatureTrackViewModel.SetParameterLine(code);
        }

        public override void DoJournalOut(string name, string winName, params object[] parameters)
        {
            JournalManager.Instance.WriteJournalStepLine(string.Empty, name, parameters);
        }
    }
}
