using SC=OblaLio.Api.V23;
using ISelection = OblaLio.Api.V23.Scripting.Selection.ISelection;
using SelectionMethods = OblaLio.Api.V23.Scripting.Selection.SelectionMethods;

using System.Linq;

using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using static OblaLio.Api.V23.Scripting.Selection.SelectionMethods;

namespace OblaLio.Api.V23.Scripting.Helpers
{
    [ScriptGeneratorType(typeof(SetAutoUpdateAttributeCommandInitializer))]
    public static class AutoUpdateHelper
    {
        /// <summary>
        /// Enable or disable automatic update for a collection of object selections.
        /// </summary>
        /// <param name="selection">A collection of object selections to modify</param>
        /// <param name="enableAutoUpdate">
        /// true if the evalution should be updated automatically, false if it should not.
        /// </param>
        [SelectionValidationAttribute2("AutoUpdateHelper", "selection")]
        [LocalizedParameter("enableAutoUpdate", "ScriptEnableAutoUpdate")]
        public static void SetAutoUpdateEnabled(ISelection selection, bool enableAutoUpdate)
        {
            // One selection point per evaluation; an empty selection gives an empty array, which
            // is still passed to the command.
            var points = selection.GetEvaluations().Select(e => new SelectionPoint(e)).ToArray();
            // Acts on the currently active interaction window.
            SetAutoUpdateAttributeCommandInitializer setAutoUpdateAttributeCommandInitializer = new SetAutoUpdateAttributeCommandInitializer(InteractionWindow.ActiveWindow, points, enableAutoUpdate);
            setAutoUpdateAttributeCommandInitializer.Execute();
        }
    }
}
