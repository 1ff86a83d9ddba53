/*
 * Converts script fill modes to and from the command layer's modes, and runs a fill command on the
 * active window from script selections. Fill.Execute turns each selection into a list of selection
 * points, converts the mode and options, and runs FillCommandInitializer. It reports the outcome
 * as a CommandResult, while argument errors still reach the caller as exceptions.
 */
using System;
using System.Linq;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
using FillOptions = OblaLio.Api.V16.Scripting.Commands.CommandOptions.FillOptions;

namespace OblaLio.Api.V16.Scripting.Commands
{
    [ScriptEnumConverter]
    static class FillModeHelper
    {
        /// <summary>
        /// Each of the four modes maps to the value of the same name; any other value throws
        /// ArgumentOutOfRangeException naming "Mode".
        /// </summary>
        public static FillMode GetExternal(this OblaLio.Commands.FillMode mode)
        {
            switch (mode)
            {
                case OblaLio.Commands.FillMode.Sketch: return FillMode.Sketch;
                case OblaLio.Commands.FillMode.Section: return FillMode.Section;
                case OblaLio.Commands.FillMode.Layout: return FillMode.Layout;
                case OblaLio.Commands.FillMode.ThreeD: return FillMode.ThreeD;
                default: throw new ArgumentOutOfRangeException("Mode", (object)mode, null);
            }
        }

        /// <summary>
        /// This is the reverse of GetExternal, so adding a mode means adding it to both switches.
        /// </summary>
        public static OblaLio.Commands.FillMode GetInternal(this FillMode mode)
        {
            switch (mode)
            {
                case FillMode.Sketch: return OblaLio.Commands.FillMode.Sketch;
                case FillMode.Section: return OblaLio.Commands.FillMode.Section;
                case FillMode.Layout: return OblaLio.Commands.FillMode.Layout;
                case FillMode.ThreeD: return OblaLio.Commands.FillMode.ThreeD;
                default: throw new ArgumentOutOfRangeException("Mode", (object)mode, null);
            }
        }
    }

    /// <summary>
    /// The fill command based on the provided inputs.
    /// </summary>
    [ScriptGeneratorType(typeof(FillCommandInitializer))]
    public class Fill
    {
        private Fill() { }

        /// <summary>
        /// The entry point to execute the command.
        /// </summary>
        /// <returns>The result of the command.</returns>
        public static CommandResult Execute(ISelection selection, ISelection secondarySelection = null,
            FillOptions options = null, FillMode mode = FillMode.ThreeD,
            ICommandInfo info = null)
        {
            try
            {
                // Each evaluation becomes a SelectionPoint with a null second argument. A null
                // secondary selection is passed as null, not as an empty list, and null options
                // fall back to the command's default fill options.
                new FillCommandInitializer(
                    InteractionWindow.ActiveWindow,
                    SelectionMethods.GetEvaluations(selection).Select(eval => new SelectionPoint(eval, null)).ToList<SelectionPoint>(),
                    secondarySelection == null
                        ? null
                        : SelectionMethods.GetEvaluations(secondarySelection).Select(eval => new SelectionPoint(eval, null)).ToList<SelectionPoint>(),
                    mode.GetInternal(),
                    options != null ? options.GetOptions() : OblaLio.Commands.FillOptions.Default,
                    info
                    ).Execute();
            }
            catch (ArgumentException)
            {
                // Argument errors are rethrown unchanged so that a caller's bad input is not
                // hidden as a plain failed result.
                throw;
            }
            catch (Exception ex)
            {
                // Non-argument failures are reported as an unsuccessful result; a wrapped
                // argument error is rethrown.
                if (ex.InnerException is ArgumentException)
                    throw ex.InnerException;
                return new CommandResult(false);
            }
            // The value returned by the initializer's Execute is not checked; true here means only
            // that no exception escaped.
            return new CommandResult(true);
        }
    }
}
