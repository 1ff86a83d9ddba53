using OblaLio.Journal;
using OblaLio.ViewModels;

namespace OblaLio
{
    /// <summary>
    /// Journal action that closes a document or console tab.
    /// </summary>
    internal class TabChangeAction : JournalExecutableAction
    {
        /// <summary>
        /// The journal name.
        /// </summary>
        private const string JournalName = "TabChangeAction";

        /// <summary>
        /// Gets the single instance.
        /// </summary>
        public static TabChangeAction Instance => Singleton<TabChangeAction>.Instance;

        /// <summary>
        /// Registers this action.
        /// </summary>
        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TabChangeAction"/> class.
        /// </summary>
        private TabChangeAction() : base(JournalName, false)
        {
            this.Execute += DoExecute;
        }

        /// <summary>
        /// Creates the parameter list.
        /// </summary>
        /// <param name="objects">The objects.</param>
        /// <returns>The created parameter list.</returns>
        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        /// <summary>
        /// Records the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="isDoc">if set to <c>true</c> [is doc].</param>
        public void Record(int id, bool isDoc)
        {
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }
            // The id is an index into the document tabs or console tabs, chosen by isDoc, so both
            // values must be written in this order.
            DoJournalOut(JournalName, string.Empty, id, isDoc);
        }

        /// <summary>
        /// Does the execute.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="JournalActionEventArgs"/> instance containing the event data.</param>
        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            // Exactly two parameters are required, the id and the isDoc flag, even though the
            // message text mentions three.
            if (e.Parameters.Length != 2)
            {
                throw new System.ArgumentException("Expecting 3 arguments.");
            }
            var id = int.Parse(e.Parameters[0]);
            var isDoc = bool.Parse(e.Parameters[1]);

            // The index is taken from the current tab lists, so a replay with fewer open tabs than
            // at recording throws when the index is out of range.
            ScriptIDEViewModel.Instance.CloseTab(isDoc ? ScriptIDEViewModel.Instance.DocumentTabs[id] :
                ScriptIDEViewModel.Instance.ConsoleTabs[id], false);
        }
    }
}
