/*
 * Delete.Execute removes every object in a selection by running one session command named "Delete"
 * on the main thread. The private constructor means the class only offers its static method.
 */
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
using OblaLio.Internal.Scripting.Attributes;
using CommandAttribute = OblaLio.Internal.Scripting.Attributes.CommandAttribute;

namespace OblaLio.Api.V17.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Delete command class
    /// </summary>
    public class Delete
    {
        private Delete()
        { }

        /// <summary>
        /// Delete the selected objects
        /// </summary>
        /// <param name="selection">the selection to be deleted</param>
        [Command(specialObjectOrder: new[] { typeof(IDesignCurve), typeof(IDesignBody), typeof(IDesignSurface), typeof(IDesignFace), typeof(IDesignPattern)})]
        public static CommandResults.CommandResult Execute(ISelection selection)
        {
                // The whole body, including building the result, runs through the main-thread
                // helper, and its return value is passed straight back.
                return ScriptHelper.ExecuteAllOnMainThread(() =>
                {
                    // Reading the selection's evaluations and deleting them both happen inside the
                    // command delegate, so the deletion is recorded under the "Delete" command
                    // name.
                    Session.Current.ExecuteCommand("Delete", () => DeleteHelper.DeleteObjects(selection.GetEvaluations()));
                    return new CommandResults.CommandResult(true);
                });
        }
    }
}
