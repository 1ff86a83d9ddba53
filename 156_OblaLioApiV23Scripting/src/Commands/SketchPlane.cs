/*
 * Exposes three static script commands that check a selection and then run a sketch command on the
 * active window. Each one reads the SelectionValidationAttribute2 on itself through reflection and
 * validates the selection against it. It then takes the first member of the result and casts it to
 * a datum or sketch. That target goes to a command initializer, and the Execute result is wrapped
 * in a CommandResult. An empty result leaves the target null, and the null is still passed on,
 * while a null or wrongly typed first member returns failure.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;

using OblaLio;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Selection;


using OblaLio.Collections;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// This class lets you perform sketch operations that are also available from the Design tab.
    /// </summary>
    public class SketchPlane
    {
        /// <summary>
        /// The private constructor keeps the class static-only, so callers use its members without
        /// creating an instance.
        /// </summary>
        private SketchPlane()
        {
        }

        /// <summary>
        /// Activate a datum plane for sketching.
        /// </summary>
        [SelectionValidationAttribute2("ActivateDatum", "selection", SelectionType.Datums, 1, ValidationComparer.Equal, "ScriptSelection", null, "ScriptDatumSelectionError")]
        public static CommandResult ActivateDatum(ISelection selection)
        {
            // GetCurrentMethod returns the method that contains this line, so the rules come from
            // the attribute just above, here exactly one datum; moving this call into a shared
            // helper would read the helper's attributes instead.
            var results = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection);

            // Stays null when validation yields no members, and null is then compared and passed
            // on as is.
            IDatum datum = null;

            if (results.Count > 0)
            {
                // Only the first member is used; any further members are ignored.
                var evaluation = results.GetFirstMember();

                if (evaluation == null)
                {
                    return new CommandResults.CommandResult(false);
                }

                // A member that is not an IDatum fails the command rather than being passed on.
                datum = evaluation as IDatum;

                if (datum == null)
                {
                    return new CommandResults.CommandResult(false);
                }
            }

            // Skips the command only when section mode is already on and this same datum is
            // already the sketching datum, so calling again with the same datum does nothing.
            if (InteractionWindow.ActiveWindow.SectionMode != SectionMode.On ||
                InteractionWindow.ActiveWindow.ActiveDatumForSketching != datum)
            {
                var commandInitializer = new ActivateDatumForSketchingCommandInitializer(InteractionWindow.ActiveWindow, datum);
                return new CommandResults.CommandResult(commandInitializer.Execute());
            }

            // Datum already active for sketching. Do nothing and return success.
            return new CommandResults.CommandResult(true);
        }

        /// <summary>
        /// Create a new sketch context on the selected or active datum.
        /// </summary>
        [SelectionValidationAttribute2("CreateSketch", "selection", SelectionType.Datums, 0, ValidationComparer.GreaterThanOrEqual, "ScriptSelection", null, "ScriptDatumSelectionError")]
        public static CommandResult CreateSketch(ISelection selection)
        {
            // The attribute here allows zero or more datums, so an empty selection is accepted.
            var results = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection);

            IDatum datum = null;

            if (results.Count > 0)
            {
                var evaluation = results.GetFirstMember();

                if (evaluation == null)
                {
                    return new CommandResults.CommandResult(false);
                }

                datum = evaluation as IDatum;

                if (datum == null)
                {
                    return new CommandResults.CommandResult(false);
                }
            }

            // The datum may still be null at this point if the selection yielded nothing.
            var commandInitializer = new DCMNewSuperSketchCommandInitializer(InteractionWindow.ActiveWindow, datum);
            return new CommandResults.CommandResult(commandInitializer.Execute());
        }

        /// <summary>
        /// Activate sketch for editing.
        /// </summary>
        [SelectionValidationAttribute2("ActivateSketch", "selection", SelectionType.Sketches, 0, ValidationComparer.GreaterThanOrEqual, "ScriptSelection", null, "ScriptSketchSelectionError")]
        public static CommandResult ActivateSketch(ISelection selection)
        {
            // Validates against sketches with zero or more allowed, so an empty selection reaches
            // the command with a null sketch.
            var results = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection);

            IDCMSketchCurveContainer sketch = null;

            if (results.Count > 0)
            {
                var evaluation = results.GetFirstMember();

                if (evaluation == null)
                {
                    return new CommandResults.CommandResult(false);
                }

                // A member that is not an IDCMSketchCurveContainer returns failure before any
                // command runs.
                sketch = evaluation as IDCMSketchCurveContainer;

                if (sketch == null)
                {
                    return new CommandResults.CommandResult(false);
                }
            }

            // Unlike ActivateDatum, this command runs every time, with no check for a sketch that
            // is already active.
            var commandInitializer = new DCMActivateSuperSketchCommandInitializer(InteractionWindow.ActiveWindow, sketch);
            return new CommandResults.CommandResult(commandInitializer.Execute());
        }
    }
}
