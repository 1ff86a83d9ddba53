/*
 * Three static scripting commands turn a script selection into a datum or sketch and run a command
 * initializer against the active window. Each method reads its own SelectionValidation attribute
 * through reflection, passes it with the selection to SelectionValid, and takes the first
 * evaluation returned. A non-null item of the wrong type yields a false result, while an empty
 * validation result leaves the target null and still runs the initializer. The boolean from
 * Execute becomes the CommandResult.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;

namespace OblaLio.Api.V18.Scripting.Commands
{
    using Api = global::OblaLio.Api;
    /// <summary>
    /// Commands for activating datums and sketches for sketching.
    /// </summary>
    public class SketchPlane
    {
        /// <summary>
        /// The private constructor stops instances from being created, so the commands are reached
        /// only through their static methods.
        /// </summary>
        private SketchPlane() { }

        /// <summary>
        /// Activate Datum
        /// </summary>
        /// <param name="selection">Datum to activate for sketching</param>
        /// <returns>Command return result</returns>
        [SelectionValidation("ActivateDatum", "selection", "Select a datum to activate", SelectionType.Datum, 1, ValidationComparer.Equal, "The ActivateDatum command can only be performed on one datum plane")]
        public static Api.V18.Scripting.Commands.CommandResults.CommandResult ActivateDatum(Api.V18.Scripting.Selection.ISelection selection)
        {
            // GetCurrentMethod resolves to ActivateDatum itself, so the rule read here is the one
            // declared above it: exactly one selected datum (count 1, ValidationComparer.Equal).
            ICollection<IEvaluation> selectionValid = Api.V18.Scripting.Internal.SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList(), selection, null);
            IDatum datum = null;
            // When the collection is empty this block is skipped, and datum stays null when it
            // reaches the initializer.
            if (selectionValid.Count > 0)
            {
                // Only the first member is used, and any further members are ignored.
                IEvaluation item = CollectionHelper.GetFirstMember(selectionValid);
                if (item == null)
                {
                    return new Api.V18.Scripting.Commands.CommandResults.CommandResult(false);
                }
                // The as cast gives null instead of throwing when the item is not an IDatum, so a
                // mismatch leads to the false result below.
                datum = item as IDatum;
                if (datum == null)
                {
                    return new Api.V18.Scripting.Commands.CommandResults.CommandResult(false);
                }
            }
            // ActiveWindow is read when the command runs, so the datum is activated in whichever
            // window is active at that moment.
            ActivateDatumForSketchingCommandInitializer activateDatumForSketchingCommandInitializer = new ActivateDatumForSketchingCommandInitializer(InteractionWindow.ActiveWindow, datum);
            // The initializer's Execute outcome is the success flag of the returned result.
            return new Api.V18.Scripting.Commands.CommandResults.CommandResult(activateDatumForSketchingCommandInitializer.Execute());
        }

        /// <summary>
        /// Create Sketch on Datum
        /// </summary>
        /// <param name="selection">Datum on which sketch needs to be created</param>
        /// <returns>Command return result</returns>
        [SelectionValidation("CreateSketch", "selection", "Select a datum, under which sketch needs to be created", SelectionType.Datum, 1, ValidationComparer.Equal, "The CreateSketch command can only be performed under a single datum plane")]
        public static Api.V18.Scripting.Commands.CommandResults.CommandResult CreateSketch(Api.V18.Scripting.Selection.ISelection selection)
        {
            // Reflection here finds CreateSketch's own attribute, which also requires exactly one
            // datum.
            ICollection<IEvaluation> selectionValid = Api.V18.Scripting.Internal.SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList(), selection, null);
            IDatum datum = null;
            if (selectionValid.Count > 0)
            {
                IEvaluation item = CollectionHelper.GetFirstMember(selectionValid);
                if (item == null)
                {
                    return new Api.V18.Scripting.Commands.CommandResults.CommandResult(false);
                }
                // As in ActivateDatum, a selected item that is not an IDatum ends the command with
                // a false result before any initializer is built.
                datum = item as IDatum;
                if (datum == null)
                {
                    return new Api.V18.Scripting.Commands.CommandResults.CommandResult(false);
                }
            }
            // The datum, or null after an empty validation result, is the plane the new sketch is
            // created under.
            DCMNewSuperSketchCommandInitializer dCMNewSuperSketchCommandInitializer = new DCMNewSuperSketchCommandInitializer(InteractionWindow.ActiveWindow, datum);
            return new Api.V18.Scripting.Commands.CommandResults.CommandResult(dCMNewSuperSketchCommandInitializer.Execute());
        }

        /// <summary>
        /// Activate Sketch
        /// </summary>
        /// <param name="selection">Sketch to activate for sketching</param>
        /// <returns>Command return result</returns>
        [SelectionValidation("ActivateSketch", "selection", "Select a sketch to activate", SelectionType.Sketch, 1, ValidationComparer.Equal, "The ActivateSketch command can only be performed on one sketch")]
        public static Api.V18.Scripting.Commands.CommandResults.CommandResult ActivateSketch(Api.V18.Scripting.Selection.ISelection selection)
        {
            // The rule read here asks for SelectionType.Sketch rather than a datum, with the same
            // count of exactly one.
            ICollection<IEvaluation> selectionValid = Api.V18.Scripting.Internal.SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList(), selection, null);
            OblaLio.Sketch.IDCMSketchCurveContainer dCMSketchCurveContainer = null;
            if (selectionValid.Count > 0)
            {
                IEvaluation item = CollectionHelper.GetFirstMember(selectionValid);
                if (item == null)
                {
                    return new Api.V18.Scripting.Commands.CommandResults.CommandResult(false);
                }
                // Any evaluation that does not implement IDCMSketchCurveContainer becomes null and
                // returns false below.
                dCMSketchCurveContainer = item as OblaLio.Sketch.IDCMSketchCurveContainer;
                if (dCMSketchCurveContainer == null)
                {
                    return new Api.V18.Scripting.Commands.CommandResults.CommandResult(false);
                }
            }
            // The container found above, or null, is handed to the activation initializer for the
            // active window.
            DCMActivateSuperSketchCommandInitializer dCMActivateSuperSketchCommandInitializer = new DCMActivateSuperSketchCommandInitializer(InteractionWindow.ActiveWindow, dCMSketchCurveContainer);
            return new Api.V18.Scripting.Commands.CommandResults.CommandResult(dCMActivateSuperSketchCommandInitializer.Execute());
        }
    }
}
