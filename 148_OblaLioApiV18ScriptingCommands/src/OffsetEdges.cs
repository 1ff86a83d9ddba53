/*
 * Scripting entry point that offsets selected edges. Execute validates the selection, returns
 * success for a zero offset, keeps only edges, and wraps each edge in a selection point for an
 * OffsetEdgesCommandInitializer. That initializer runs in the active window with a caller-supplied
 * or temporary command info.
 */
namespace OblaLio.Api.V18.Scripting.Commands
{
using System;
using System.Linq;
using System.Reflection;

using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Api.V18.Scripting.Selection;

using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.ScriptObject;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using OblaLio.Modeler;
using OblaLio.Sketch;

    /// <summary>
    /// Holds only the static Execute; the private constructor prevents instances.
    /// </summary>
    public class OffsetEdges
    {
        private OffsetEdges()
        {
        }
        
        /// <summary>
        /// Offsets the selected edges.
        /// </summary>
        /// <param name="selectObject">Edges to offset.</param>
        /// <param name="offset">The distance to offset.</param>
        /// <param name="info">Specifies a command info to use. If not specified, a new command info is created.</param>
        /// <returns>A CommandResult object indicating whether the command completed.</returns>
        [SelectionValidation("OffsetEdges", "selectObject", "Select Edges to offset", SelectionType.Edge, 0, ValidationComparer.GreaterThanOrEqualTo, "The OffsetEdges command must include an Edge selection")]
        public static OffsetEdgesResult Execute(ISelection selectObject, double offset, ICommandInfo info = null)
        {
            // Looks up this overload's own SelectionValidation attribute by exact parameter types,
            // so the type array must match the signature or GetMethod returns null.
            var selectObjectAttributes = typeof(OffsetEdges).GetMethod("Execute", BindingFlags.Static | BindingFlags.Public, null, new Type[] { typeof(ISelection), typeof(double), typeof(ICommandInfo) }, null).GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
            var selectObjectEvals = SelectionValidation.SelectionValid(selectObjectAttributes, selectObject, null);

            // A zero offset within Accuracy tolerance succeeds without creating a command info.
            if (Accuracy.EqualDoubles(offset, 0))
                return new OffsetEdgesResult(true);
            // The attribute admits edges only; the filter keeps the INominalEdge evaluations.
            var localSelectObject = selectObjectEvals.Filter<INominalEdge>().ToList();

            if (!localSelectObject.Any())
                throw new ArgumentException("No edges selected");
            // Created only once the selection is known to hold edges, so failed calls leave no
            // temporary info.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // Each edge becomes a SelectionPoint with a null second argument. Unlike
            // MoveImprintEdges, the offset is passed without negation.
            CommandInitializer initialize = new OffsetEdgesCommandInitializer(InteractionWindow.ActiveWindow, offset, localSelectObject.Select(e => (ISelectionPoint)new OblaLio.UserInterface.SelectionPoint(e, null)).ToList(), true, info);

            return new OffsetEdgesResult(initialize.Execute(), info);
        }
    }
}
