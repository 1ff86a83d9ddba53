using System;
using System.Collections.Generic;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// Deleting the currently slected text or objects and copy to the system clipboard.
    /// </summary>
    /// <example>
    /// <para>The example below selects an Extrude feature and cuts it.</para>
    /// <code language="python">
    /// <![CDATA[
    /// ExtrudeFeature.Create(DesignPlane.XYPlane, "Active", 6, False)
    /// extrude = ActiveContext.Document.MainPart.Features[0]
    /// 
    /// selection = Selection.Create(extrude)
    /// Cut.ToClipboard(selection)
    /// ]]>
    /// </code>
    /// </example>
    /// <since>21.2</since>
    public class Cut
    {
        /// <summary>
        /// Private constructor: Cut only exposes static script entry points.
        /// </summary>
        private Cut()
        {
        }

        /// <summary>
        /// (Ctrl+X) Cut the selected text or objects and copy to the system clipboard.
        /// </summary>
        /// <param name="selection"> An ISelection object of supported selection types. </param>
        /// <returns><see cref="CommandResults.CommandResult"/></returns>
        /// <exception cref="SelectionTypeException">Invalid type(s) of objects supplied to selection.</exception>
        /// <exception cref="SelectionEmptyException">No objects supplied to selection.</exception>
        [SelectionValidationAttribute2("Cut", "selection", SelectionType.Any)]
        public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult ToClipboard(ISelection selection)
        {
            bool cmdSuccess = false;
            // Materialised once so the main-thread assignment below uses a stable list.
            IList<OblaLio.IEvaluation> objects = SelectionMethods.GetEvaluations(selection).ToList();
            // The cut command acts on the root context's current selection, so the selection must
            // be set on the main thread before the command is built.
            UserInterface.ScriptHelper.ExecuteAllOnMainThread(() =>
            {
                return ((UserInterface.IHasRootContext)UserInterface.InteractionWindow.ActiveWindow).RootContext.Selection = objects;
            });
            // No objects are passed here; the command relies on the selection set above, which is
            // why that step has to come first.
            var cmd = new CutToClipboardCommand(((UserInterface.IHasRootContext)UserInterface.InteractionWindow.ActiveWindow).RootContext, false, null);

            try
            {
                cmdSuccess = UserInterface.Session.Current.ExecuteCommand(cmd);
            }
            catch (ArgumentException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // Argument errors, direct or wrapped once, are rethrown. Anything else is
                // swallowed and reported as an unsuccessful cut.
                if (ex.InnerException is ArgumentException)
                    throw ex.InnerException;
            }

            return new CommandResults.CommandResult(cmdSuccess);
        }
    }
}
