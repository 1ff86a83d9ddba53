/*
 * Renames the objects in a selection by running a RenameCommand through the current session and
 * reporting whether the session executed it.
 */
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.UserInterface;
using System.Collections.Generic;

namespace OblaLio.Api.V16.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Renames an object.
    /// </summary>
    public class RenameObject
    {
        /// <summary>
        /// The private constructor prevents instances; callers use the static Execute.
        /// </summary>
        private RenameObject()
        { }

        /// <summary>
        /// Runs the RenameCommand.
        /// </summary>
        /// <param name="name">The name to set for the object.</param>
        public static CommandResult Execute(ISelection selection, string name)
        {
            // The hash set drops duplicate evaluations, so each object is handed to the command
            // once.
            HashSet<IEvaluation> evals = new HashSet<IEvaluation>();
            foreach (IEvaluation eval in SelectionMethods.GetEvaluations(selection))
            {
                evals.Add(eval);
            }

            RenameCommand rename = new RenameCommand(evals, "", name);
            // The session's boolean outcome becomes the result's success flag.
            bool result = Session.Current.ExecuteCommand(rename);
            return new CommandResult(result);
        }
    }
}
