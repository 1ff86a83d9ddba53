/*
 * Creates a full round from the faces in a script selection. Nominal faces are pulled from the
 * selection, and a fillet command initializer built on the active window runs on them. Its success
 * flag is wrapped in a CommandResult. Argument errors reach the caller, whether thrown directly or
 * wrapped as an inner exception, while any other exception gives a false result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V16;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// The main class from which all the methods are called
    /// </summary>
    public class FullRound
    {
        private FullRound()
        {
        }

        /// <summary>
        /// Create a full round
        /// </summary>
        /// <param name="selFaces">The chosen faces as a selection</param>
        /// <returns>The commandresult object</returns>
        public static CommandResult Execute(ISelection selFaces)
        {
            // Stays false unless Execute returns, so a swallowed exception yields a failed result.
            bool result = false;
            try
            {                
                // Items that are not nominal faces are dropped silently, so a selection of only
                // edges counts as empty.
                List<OblaLio.INominalFace> enumerable1 = System.Linq.Enumerable.ToList(SelectionMethods.GetEvaluations(selFaces).Filter<OblaLio.INominalFace>());
                if (!enumerable1.Any<OblaLio.INominalFace>())
                    throw new ArgumentException("No faces selected");
                result = new FullFilletCommandInitializer(InteractionWindow.ActiveWindow, enumerable1.Cast<OblaLio.IEvaluation>().ToList<OblaLio.IEvaluation>()).Execute();
            }
            catch (ArgumentException)
            {
                // Rethrown as is so the general handler below cannot swallow it.
                throw;
            }
            catch (Exception ex)
            {
                // Only the inner exception is thrown, so the caller sees the argument error rather
                // than its wrapper.
                ArgumentException innerException = ex.InnerException as ArgumentException;
                if (innerException != null)
                    throw innerException;
            }
            return new CommandResult(result);
        }
    }
}
