/*
 * Deletes a script-supplied selection from the active window's design as a single session command
 * named "Delete". If the part that was current before the deletion is gone afterwards, the root
 * becomes active. Execute reads its own SelectionValidationAttribute2 by reflection. It validates
 * the selection with that attribute inside a delegate run through
 * ScriptHelper.ExecuteAllOnMainThread, and the resulting evaluations feed
 * DeleteSelectedHelper.DeleteSelection.
 */
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Helpers;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Commands;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    public class Delete
    {
        private Delete()
        { }

        [SelectionValidationAttribute2("Delete", "selection", SelectionType.Any, 0,
            ValidationComparer.Require, "ScriptSelection", hint: null,
            errorMessage: "ScriptSelectionError")]
        public static CommandResults.CommandResult Execute(global::OblaLio.Api.V23.Scripting.Selection.ISelection selection)
        {
            // The current part is captured before anything is deleted, so it can be tested with
            // IsDeleted once the command has run.
            var activePart = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().CurrentPart;
            // Validation uses the attribute declared on this very method, so changing that
            // attribute changes what selections are accepted.
            List<SelectionValidationAttribute2> attributes =
                MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>()
                    .ToList();
            return ScriptHelper.ExecuteAllOnMainThread(() =>
            {
                var entityEvals = SelectionValidation.SelectionValid(attributes, selection);
                Session.Current.ExecuteCommand("Delete", () => DeleteSelectedHelper.DeleteSelection(InteractionWindow.ActiveWindow, entityEvals));
                // If reading IsDeleted throws, the root is activated anyway, exactly as when the
                // part reports itself deleted.
                try
                {
                    if (activePart.IsDeleted)
                    {
                        Helpers.ComponentHelper.SetRootActive(null);
                    }
                }
                catch
                {
                    Helpers.ComponentHelper.SetRootActive(null);
                }
                // The delegate returns true whenever no exception escapes it.
                return new CommandResult(true);
            });
        }
    }
}
