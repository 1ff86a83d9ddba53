/*
 * Deletes the objects a script selection resolves to, as one session command named "Delete" that
 * runs on the main thread. The selection is evaluated inside the task handed to the session, so it
 * is resolved when the command runs. The lambda always builds a success result, whatever the
 * delete did.
 */
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>This class contains the Delete Model Edit command.</summary>
    /// <intmlink target="T:OblaLio.Api.V16.Scripting.Commands.Delete" />
    public class Delete
    {
        #region progress_constructor
        /// <summary>
        /// A private constructor stops callers from creating instances, so the class is used only
        /// through its static Execute.
        /// </summary>
        private Delete() {} // never used
        #endregion

        #region progress_Execute
        /// <summary>Deletes entities from the model.</summary>
        /// <param name="entities">The entities to be deleted.</param>
        /// <returns>A result indicating whether or not the delete operation was successful</returns>
        /// <intmlink target="M:OblaLio.Api.V16.Scripting.Commands.Delete.Execute(OblaLio.Api.V16.Scripting.Selection.ISelection)" />
        public static CommandResult Execute(ISelection entities)
        {
            // Execute returns whatever ExecuteAllOnMainThread returns for the lambda, and that
            // lambda yields the CommandResult built below.
            return ScriptHelper.ExecuteAllOnMainThread(() =>
                                                           {
                                                               #region progress_ExecuteCommand
                                                               // The task wraps the evaluation of the selection and
                                                               // the delete, so both happen while the session runs
                                                               // the command, not when Execute is entered.
                                                               Session.Current.ExecuteCommand("Delete",
                                                                                              new OblaLio.Task(
                                                                                                  () =>
                                                                                                  OblaLio.Commands.DeleteHelper.DeleteObjects(
                                                                                                      SelectionMethods.
                                                                                                          GetEvaluations
                                                                                                          (entities))));

                                                               // The result of ExecuteCommand is not looked at, so
                                                               // an empty selection or a delete that did nothing
                                                               // still reports true.
                                                               return new CommandResult(true);
                                                               #endregion
                                                           });
        }
        #endregion
    }
}
