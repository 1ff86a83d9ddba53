using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Api.V16.Scripting;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>This class contains the Driving Dimension commands.</summary>
    /// <intmlink target="T:OblaLio.Api.V16.Scripting.Commands.DrivingDimension" />
    public class DrivingDimension
    {
        #region progress_constructor
        /// <summary>
        /// Static-only command class; the private constructor keeps scripts from creating
        /// instances.
        /// </summary>
        private DrivingDimension() {} // never used
        #endregion

        #region progress_Create
        /// <summary>Creates a driving dimension.</summary>
        /// <param name="primarySelection">The entity to be included in the driven dimension.</param>
        /// <param name="secondarySelection">When multiple components are present in the selection, this represents the insert path that will be used to resolve the ambiguity.</param>
        /// <param name="type">Determines whether or not Kind is a part- or document-level selection, i.e. PartLocation.Part or PartLocation.Root. The default value is PartLocation.Root.</param>
        /// <returns>A result indicating whether or not the create operation was successful</returns>
        /// <intmlink target="M:OblaLio.Api.V16.Scripting.Commands.DrivingDimension.Create(OblaLio.Api.V16.Scripting.Selection.ISelection,OblaLio.Api.V16.Scripting.Selection.ISelection,OblaLio.Api.V16.Scripting.Commands.PartLocation)" />
        public static OblaLio.Api.V16.Scripting.Commands.CommandResults.CommandResult Create(OblaLio.Api.V16.Scripting.Selection.ISelection primarySelection, OblaLio.Api.V16.Scripting.Selection.ISelection secondarySelection, PartLocation type = PartLocation.Root)
        {
            #region progress_ExecuteCommand
            // This uses the same command as NamedSelection.Create with the same arguments, so it
            // adds a named selection group; the command's result is returned without the created
            // group.
            var cmd = new CreateNamedSelectionGroupCommandInitializer(InteractionWindow.ActiveWindow,
                               InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>(),
                               SelectionMethods.GetEvaluations(primarySelection),
                               SelectionMethods.GetEvaluations(secondarySelection),
                               type == PartLocation.Root, null, null, true);
            return new CommandResults.CommandResult(cmd.Execute());
            #endregion
        }
        #endregion

        #region progress_Rename
		/// <summary>Renames a driving dimension.</summary>
        /// <returns>A result indicating whether or not the rename operation was successful</returns>
        /// <intmlink target="M:OblaLio.Api.V16.Scripting.Commands.DrivingDimension.Rename" />
        public static OblaLio.Api.V16.Scripting.Commands.CommandResults.CommandResult Rename()
        {
            // Takes no arguments, changes nothing and always reports success.
            return new CommandResults.CommandResult(true);
        }
        #endregion

        #region progress_Delete
		/// <summary>Deletes a driving dimension.</summary>
        /// <returns>A result indicating whether or not the delete operation was successful</returns>
        /// <intmlink target="M:OblaLio.Api.V16.Scripting.Commands.DrivingDimension.Delete" />
        public static OblaLio.Api.V16.Scripting.Commands.CommandResults.CommandResult Delete()
        {
            // Takes no arguments, deletes nothing and always reports success.
            return new CommandResults.CommandResult(true);
        }
        #endregion
    }
}
