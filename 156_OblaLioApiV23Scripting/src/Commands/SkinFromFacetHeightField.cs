using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Commands;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// A class used to run interactive commands.
    /// </summary>
    public class SkinFromFacetHeightField
    {
        /// <summary>
        /// Performs a skin surface from height field creation.
        /// </summary>
        /// <param name="selection">The selection containing a mesh.</param>
        /// <param name="options">The command options.</param>
        /// <returns>Creation result indicating the command's success/failure.</returns>
        /// <exception cref="System.ArgumentException">
        /// Selection parameter must contain a single mesh or mesh point
        /// </exception>
        [SelectionValidationAttribute2("SkinFromFacetHeightField", "selection", SelectionType.All, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static CommandResult Create(ISelection selection, CommandOptionsBase options = null)
        {
            // Validation runs before the null and count check, so its own rules apply first; its
            // evaluations are what supply the mesh further down.
            var eval = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection");
            var window = InteractionWindow.ActiveWindow;
            // Exactly one selected item is accepted. Both an empty selection and a selection of
            // several items throw here, before any tracker or command is created.
            if (selection == null || selection.Items.Count != 1)
            {
                throw new ArgumentException("Selection parameter must contain a single mesh or mesh point");
            }
            // A null options argument is replaced with defaults, so later code never has to handle
            // it being missing.
            if (options == null)
            {
                options = new CommandOptionsBase();
            }
            var objectTracker = new OblaLio.ObjectTracker<OblaLio.IMesh>(window.Document);
            objectTracker.Initialize();

            // The cast uses "as", so a first evaluation that is not a mesh becomes null rather
            // than throwing, and the null is passed on to the command.
            var mesh = eval.First() as OblaLio.IMesh;

            var command = new SkinSurfaceFromHeightFieldCommand(window,
                new Collection<OblaLio.IMesh> { mesh },
                PartGeneral.Unwrap("", Window.ActiveWindow.ActiveContext.ActivePart) as OblaLio.Part);
            // The result only carries whether the session ran the command.
            return new CommandResult(OblaLio.UserInterface.Session.Current.ExecuteCommand(command));
        }
    }
}
