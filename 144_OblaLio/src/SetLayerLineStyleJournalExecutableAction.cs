/*
 * A journal action that records layer line style changes as an XML argument and replays them on
 * the active window. Demand returns the action registered under the journal name, creating and
 * adding one if none is found. OnExecute packs the layers and style into
 * LayerLineStyleJournalArgs. DoExecute accepts either that XML form or two plain parameters, a
 * layer name and a style name.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class SetLayerLineStyleJournalExecutableAction : JournalExecutableAction
    {
        private const string JournalName = "SetLayerLineStyleCommand";

        private SetLayerLineStyleJournalExecutableAction()
            : base(JournalName, false)
        {
            Execute += DoExecute;
        }

        public static SetLayerLineStyleJournalExecutableAction Demand()
        {
            // The loop body returns on every path, so it runs once.
            for (;;)
            {
                var action = JournalManager.Instance.JournalActionManager.FindName(JournalName) as SetLayerLineStyleJournalExecutableAction;
                if (action != null)
                    return action;

                action = new SetLayerLineStyleJournalExecutableAction();
                JournalManager.Instance.JournalActionManager.Add(action);
                return action;
            }
        }

        public void OnExecute(ICollection<string> layers, ILineStyle lineStyle)
        {
            var changeLayers = new LayerLineStyleJournalArgs(layers, lineStyle);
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
                    var changeLayers = JournalArgumentXmlSerializer.FromString<LayerLineStyleJournalArgs>(e.Parameters[0]);
                    SetLayerLineStyleCommand.Execute(InteractionWindow.ActiveWindow, changeLayers.Layers, changeLayers.LineStyle);
                    break;
                }

                if (e.Parameters.Length < 2)
                    throw new ArgumentException("wrong argument count");

                ILineStyle changeToLineStyle = null;
                var layers = string.Empty;
                // EmptyType marks a missing value: a layer parameter equal to it becomes an empty
                // name, and a style parameter equal to it leaves the style null. For example, a
                // layer name followed by the marker applies a null style to that layer; parameters
                // after the second are ignored.
                if (e.Parameters[0] != LineStyle.EmptyType)
                    layers = e.Parameters[0];

                if (e.Parameters[1] != LineStyle.EmptyType)
                    changeToLineStyle = LineStyle.GetDefaultStyle(LineStyle.GetTranslatedLineStyleName(e.Parameters[1]));

                SetLayerLineStyleCommand.Execute(InteractionWindow.ActiveWindow, CollectionHelper.Collection(layers), changeToLineStyle);
                break;
            }
        }
    }
}
