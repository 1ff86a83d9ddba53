/*
 * A journal action that records layer line weight changes as an XML argument and replays them on
 * the active window. Demand returns the action registered under the journal name, creating and
 * adding one if none is found. OnExecute packs the layers and weight into
 * LayerLineWeightJournalArgs. DoExecute accepts either that XML form or two plain parameters, a
 * layer name and a weight string.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class SetLayerLineWeightJournalExecutableAction : JournalExecutableAction
    {
        private const string JournalName = "SetLayerLineWeightCommand";

        private SetLayerLineWeightJournalExecutableAction()
            : base(JournalName, false)
        {
            Execute += DoExecute;
        }

        public static SetLayerLineWeightJournalExecutableAction Demand()
        {
            // Every path of the loop body returns, so it runs once and adds at most one action per
            // call.
            for (;;)
            {
                var action = JournalManager.Instance.JournalActionManager.FindName(JournalName) as SetLayerLineWeightJournalExecutableAction;
                if (action != null)
                    return action;

                action = new SetLayerLineWeightJournalExecutableAction();
                JournalManager.Instance.JournalActionManager.Add(action);
                return action;
            }
        }

        public void OnExecute(ICollection<string> layers, LineWeight lineWeight)
        {
            var changeLayers = new LayerLineWeightJournalArgs(layers, lineWeight);
            var argString = JournalArgumentXmlSerializer.ToString(changeLayers);
            base.OnExecute(argString);
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            for (;;)
            {
                if (e.Parameters.Length == 0)
                    throw new ArgumentException("wrong argument count");

                // The single XML parameter is checked before the count test below, which would
                // otherwise reject it.
                if (e.Parameters.Length == 1 && JournalArgumentXmlSerializer.IsXmlArgument(e.Parameters[0]))
                {
                    var changeLayers = JournalArgumentXmlSerializer.FromString<LayerLineWeightJournalArgs>(e.Parameters[0]);
                    SetLayerLineWeightCommand.Execute(InteractionWindow.ActiveWindow, changeLayers.Layers, changeLayers.LineWeight);
                    break;
                }

                if (e.Parameters.Length < 2)
                    throw new ArgumentException("wrong argument count");

                var changeToLineWeight = LineWeight.None;
                var layers = string.Empty;
                // Properties.Resources.Empty marks a missing value: a layer parameter equal to it
                // becomes an empty name, and a weight equal to it keeps LineWeight.None. For
                // example, a layer name followed by the marker applies LineWeight.None to that
                // layer; parameters after the second are ignored.
                if (e.Parameters[0] != Properties.Resources.Empty)
                    layers = e.Parameters[0];

                if (e.Parameters[1] != Properties.Resources.Empty)
                    changeToLineWeight = LineWeight.GetDefaultLineWeight(e.Parameters[1]);

                SetLayerLineWeightCommand.Execute(InteractionWindow.ActiveWindow, CollectionHelper.Collection(layers), changeToLineWeight);
                break;
            }
        }
    }
}
