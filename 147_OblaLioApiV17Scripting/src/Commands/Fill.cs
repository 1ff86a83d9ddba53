using System;
using System.Linq;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Internal;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.UserInterface;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V17.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Maps between the scripting FillMode and the internal OblaLio.Commands.FillMode. Both
    /// switches must list the same four values; any other value throws ArgumentOutOfRangeException.
    /// </summary>
    [ScriptEnumConverter()]
    static class FillModeHelper
    {
        public static FillMode GetExternal(this OblaLio.Commands.FillMode mode)
        {
            switch (mode)
            {
                case OblaLio.Commands.FillMode.Sketch:
                    return FillMode.Sketch;
                case OblaLio.Commands.FillMode.Section:
                    return FillMode.Section;
                case OblaLio.Commands.FillMode.Layout:
                    return FillMode.Layout;
                case OblaLio.Commands.FillMode.ThreeD:
                    return FillMode.ThreeD;
                default:
                    throw new ArgumentOutOfRangeException("Mode", mode, null);
            }
        }
        public static OblaLio.Commands.FillMode GetInternal(this FillMode mode)
        {
            switch (mode)
            {
                case FillMode.Sketch:
                    return OblaLio.Commands.FillMode.Sketch;
                case FillMode.Section:
                    return OblaLio.Commands.FillMode.Section;
                case FillMode.Layout:
                    return OblaLio.Commands.FillMode.Layout;
                case FillMode.ThreeD:
                    return OblaLio.Commands.FillMode.ThreeD;
                default:
                    throw new ArgumentOutOfRangeException("Mode", mode, null);
            }
        }
    }

    /// <summary>
    /// Represents the command for creating a fill in the active document.
    /// </summary>
    [ScriptGeneratorType(typeof(FillCommandInitializer))]
    public class Fill
    {
        private Fill()
        {
        }
        /// <summary>
        /// Builds and runs a fill. The secondary selection may be null, and it stays null in the
        /// command rather than becoming an empty list.
        /// </summary>
        public static FillResult Execute(ISelection selection, ISelection secondarySelection = null, CommandOptions.FillOptions options = null, FillMode mode = FillMode.ThreeD, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            try
            {
                // With no info passed in, a temporary command info is created, so the result
                // always carries one.
                info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
                // A null options argument means the internal FillOptions.Default.
                var command = new FillCommandInitializer(InteractionWindow.ActiveWindow, selection.GetEvaluations().Select(eval => new SelectionPoint(eval)).ToList(), secondarySelection?.GetEvaluations().Select(eval => new SelectionPoint(eval)).ToList(), FillModeHelper.GetInternal(mode), options == null ? OblaLio.Commands.FillOptions.Default : options.GetOptions(), info);

                command.Execute();
            }
            catch (ArgumentException)
            {
                //rethrow argument exceptions so they can be caught in script
                throw;
            }
            catch (Exception ex)
            {
                // might be wrapped argument exception
                if (ex.InnerException is ArgumentException)
                {
                    //rethrow argument exceptions so they can be caught in script
                    throw ex.InnerException;
                }

                return new FillResult(false, info);
            }

            // Reached only when the fill ran without an exception.
            return new FillResult(true, info);
        }

    }
}
