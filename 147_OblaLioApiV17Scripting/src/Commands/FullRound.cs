using System;
using System.Linq;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Script wrapper around the full-fillet command; only the static Execute is used.
    /// </summary>
    public class FullRound
    {
        private FullRound()
        {
        }

        /// <summary>
        /// Fully rounds the selected faces. In order to select faces a round object need to be selected, which can be by starting the command
        /// from the round context with an execute round command and then canceling it.
        /// </summary>
        /// <param name="selFaces">A selection of faces</param>
        /// <returns>Whether the command completed and the command used.</returns>
        public static FullRoundResult Execute(ISelection selFaces, ICommandInfo info = null)
        {
            var commandResult = false;
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            try
            {
                // Only faces are kept from the selection; edges and other entities are dropped.
                var faces = selFaces.GetEvaluations().Filter<global::OblaLio.INominalFace>().ToList();
                if (!faces.Any())
                    throw new ArgumentException("No faces selected");

                commandResult = new FullFilletCommandInitializer(InteractionWindow.ActiveWindow, faces.Cast<IEvaluation>().ToList(), info).Execute();
            }
            catch (ArgumentException)
            {
                // Argument errors, including the empty-selection one above, pass straight to the
                // script caller.
                throw;
            }
            catch (Exception e)
            {
                // A wrapped argument error is unwrapped so scripts see it directly. Any other
                // failure is swallowed and returns a result with commandResult still false.
                if (e.InnerException as ArgumentException != null)
                    throw e.InnerException;
            }

            return new FullRoundResult(commandResult, info);
        }
    }
}
