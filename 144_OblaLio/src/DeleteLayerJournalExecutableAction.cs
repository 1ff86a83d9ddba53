using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Journal;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;

namespace OblaLio
{

    /// <summary>
    /// Moves all objects on the layer (or layers) to the default layer, and then removes the layer(s)
    /// </summary>
    class DeleteLayerJournalExecutableAction : JournalExecutableAction
    {
        /// <summary>
        /// Singleton static method to cache this one journalable action for your plug-in
        /// </summary>
        /// <returns>the single instance of this plugin journal action</returns>
        public static DeleteLayerJournalExecutableAction Demand()
        {
            // The loop body always returns on its first pass. The lookup by journal name means
            // only one instance is ever registered, even when Demand is called many times.
            while (true)
            {
                if (JournalManager.Instance.JournalActionManager.FindName(JournalName) is DeleteLayerJournalExecutableAction journalAction)
                {
                    return journalAction;
                }
                DeleteLayerJournalExecutableAction deleteLayerAction = new DeleteLayerJournalExecutableAction();
                JournalManager.Instance.JournalActionManager.Add(deleteLayerAction);
                return deleteLayerAction;
            }
        }

        /// <summary>
        /// Journalable Action Name
        /// </summary>
        private const string JournalName = "DeleteLayerCommand";

        /// <summary>
        /// Construct it - but only through the singleton interface
        /// </summary>
        private DeleteLayerJournalExecutableAction()
            : base(JournalName, false)
        {
            // The handler is attached in the private constructor, so replaying the journal name
            // runs DoExecute on the single registered instance.
            Execute += DoExecute;
        }

        /// <summary>
        /// Build the string args for this command and play it in the console.
        /// </summary>
        public void OnExecute(ICollection<string> layers )
        {
            var args = new LayerJournalArgs(layers);
            // Recording as a single XML argument keeps a whole list of layer names together as one
            // journal parameter.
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
                // Replay without an active window does nothing and raises no error.
                if (InteractionWindow.ActiveWindow == null)
                    return;
                if (e.Parameters.Length == 0)
                    throw new ArgumentException("wrong argument count");

                // An XML argument holds a list of names. A single plain argument is treated as one
                // layer name. More than one parameter is rejected.
                if (e.Parameters.Length == 1 && JournalArgumentXmlSerializer.IsXmlArgument(e.Parameters[0]))
                {
                    var args = JournalArgumentXmlSerializer.FromString<LayerJournalArgs>(e.Parameters[0]);
                    DeleteLayerCommand.Execute(InteractionWindow.ActiveWindow, args.Layers);
                }
                else
                {
                    if (e.Parameters.Length != 1)
                        throw new ArgumentException("wrong argument count");

                    DeleteLayerCommand.Execute(InteractionWindow.ActiveWindow, e.Parameters[0].Collection());
                }

                // Leaves the loop after one pass.
                break;
            }
        }
    }

}
