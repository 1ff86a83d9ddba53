using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Journal;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;

namespace OblaLio
{

    /// <summary>
    /// Hides all layers but shows the ones that are named.
    /// </summary>
    class HideOtherLayersJournalExecutableAction : JournalExecutableAction
    {
        /// <summary>
        /// Singleton static method to cache this one journalable action for your plug-in
        /// </summary>
        /// <returns>the single instance of this plugin journal action</returns>
        public static HideOtherLayersJournalExecutableAction Demand()
        {
            // The loop body always returns on its first pass. Looking up by name first prevents a
            // second registration under the same journal name.
            while (true)
            {
                if (JournalManager.Instance.JournalActionManager.FindName(JournalName) is HideOtherLayersJournalExecutableAction journalAction)
                {
                    return journalAction;
                }
                HideOtherLayersJournalExecutableAction selectObjectsOnLayerJournalAction = new HideOtherLayersJournalExecutableAction();
                JournalManager.Instance.JournalActionManager.Add(selectObjectsOnLayerJournalAction);
                return selectObjectsOnLayerJournalAction;
            }
        }

        /// <summary>
        /// Journalable Action Name
        /// </summary>
        private const string JournalName = "HideOtherLayersCommand";

        /// <summary>
        /// Construct it - but only through the singleton interface
        /// </summary>
        private HideOtherLayersJournalExecutableAction()
            : base(JournalName, false)
        {
            // Attached only once, because instances are created only through Demand.
            Execute += DoExecute;
        }

        /// <summary>
        /// Build the string args for this command and play it in the console.
        /// </summary>
        public void OnExecute(ICollection<string> layers)
        {
            var args = new LayerJournalArgs(layers);
            // The names are serialized into one XML argument so the whole list replays as a single
            // parameter.
            OnExecute(JournalArgumentXmlSerializer.ToString(args));
        }

        /// <summary>
        /// Executes a layer journal
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">journal action event args</param>
        void DoExecute(object sender, JournalActionEventArgs e)
        {
            while (true)
            {
                // With no active window, replay is skipped quietly. Note that the command below is
                // not passed the window.
                if (InteractionWindow.ActiveWindow == null)
                    return;
                if (e.Parameters.Length == 0)
                    throw new ArgumentException("wrong argument count");

                // Accepts either one XML list of names or one plain name. Zero parameters, or more
                // than one non-XML parameter, throws ArgumentException.
                if (e.Parameters.Length == 1 && JournalArgumentXmlSerializer.IsXmlArgument(e.Parameters[0]))
                {
                    var args = JournalArgumentXmlSerializer.FromString<LayerJournalArgs>(e.Parameters[0]);
                    HideOtherLayersCommand.Execute(args.Layers);
                }
                else
                {
                    if (e.Parameters.Length != 1)
                        throw new ArgumentException("wrong argument count");

                    HideOtherLayersCommand.Execute(e.Parameters[0].Collection());
                }

                // Leaves the loop after one pass.
                break;
            }
        }
    }
}
