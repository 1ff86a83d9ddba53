/*
 * Offsets selected edges by a signed length. Each Execute overload checks the selection against
 * its own validation attributes, read through reflection, and keeps only the edges. It wraps each
 * edge as a selection point and runs an offset-edges command initializer in the active interaction
 * window, returning its outcome with the command info. A zero offset returns success before any
 * edge is checked. SetDimension turns a target ruler dimension into an offset distance and then
 * calls the overload without options.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Commands;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Collections;
using OblaLio.UserInterface;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Internal;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// Class containing extensions for Offset Edges command methods
    /// </summary>
    public class OffsetEdges
    {
        private OffsetEdges() { }
 
        /// <summary>
        /// Runs the offset with options from the caller. Options must be non-null, because its
        /// NaturalExtension is read directly.
        /// </summary>
        [SelectionValidationAttribute2("OffsetEdges", "selectObject", SelectionType.All)]
        [ValueParameter("offset", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptOffset")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static OffsetEdgesResult Execute(ISelection selectObject, double offset, OffsetEdgesOptions options, ICommandInfo info = null)
        {
            // GetCurrentMethod returns this overload, so only the attributes declared on it drive
            // the validation of selectObject.
            var editValid = SelectionValidation.SelectionValid(System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selectObject);

            //If offset is 0, tell command to do nothing
            if (Accuracy.EqualDoubles(offset, 0))
            {
                // This returns before the edge check, so a zero offset succeeds even when no
                // usable edge is selected, and no command info is created or attached.
                return new OffsetEdgesResult(true);
            }

            List<INominalEdge> selection = Walk.Filter<INominalEdge>(editValid).ToList();

            if (!selection.Any())
            {
                throw new ArgumentException("No edges selected");
            }

            // A temporary command info is created only when the caller passes none. The as cast
            // leaves info null if the created object is not an ICommandInfo. The same info goes to
            // the initializer and into the result.
            info = info ?? UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // Each edge becomes a SelectionPoint typed as ISelectionPoint, which is the list form
            // the initializer takes. The Execute outcome is paired with info in the result.
            return new OffsetEdgesResult(new OffsetEdgesCommandInitializer(InteractionWindow.ActiveWindow, offset, options.NaturalExtension, selection.Select(e => (ISelectionPoint) new UserInterface.SelectionPoint(e)).ToList(), true, info).Execute(), info);
        }

        [SelectionValidationAttribute2("OffsetEdges", "selectObject", SelectionType.All)]
        [ValueParameter("offset", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptOffset")]
        public static OffsetEdgesResult Execute(ISelection selectObject, double offset, ICommandInfo info = null)
        {
            var editValid = SelectionValidation.SelectionValid(System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selectObject);

            //If offset is 0, tell command to do nothing
            if (Accuracy.EqualDoubles(offset, 0))
            {
                return new OffsetEdgesResult(true);
            }

            List<INominalEdge> selection = Walk.Filter<INominalEdge>(editValid).ToList();

            if (!selection.Any())
            {
                throw new ArgumentException("No edges selected");
            }

            // With no options parameter, a default-constructed OffsetEdgesOptions supplies
            // NaturalExtension.
            var options = new OffsetEdgesOptions();

            info = info ?? UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;           

            return new OffsetEdgesResult(new OffsetEdgesCommandInitializer(InteractionWindow.ActiveWindow, offset, options.NaturalExtension, selection.Select(e => (ISelectionPoint)new UserInterface.SelectionPoint(e)).ToList(), true, info).Execute(), info);
        }

        /// <summary>
        /// Script method to set the offset dimension on a ruler dimension created by Offset Edges.
        /// </summary>
        /// <param name="selectObject">The edges to Offset</param>
        /// <param name="referenceObject">The ruler dimension to change</param>
        /// <param name="dimension">New value for the dimension</param>
        [SelectionValidationAttribute2("OffsetEdges", "selectObject", SelectionType.All)]
        [SelectionValidationAttribute2("OffsetEdges", "referenceObject", SelectionType.All, 0, ValidationComparer.Equal, "ScriptSecondarySelection")]
        [ValueParameter("dimension", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptDimension")]
        public static OffsetEdgesResult SetDimension(ISelection selectObject, ISelection referenceObject, double dimension, ICommandInfo info = null)
        {
            // GetDistance turns the requested dimension into an offset distance. It uses every
            // evaluation of the selection and the first evaluation of the reference, which is null
            // when the reference is empty.
            double? transformedDistance = TransformDistanceFromRulerDimension.GetDistance(selectObject.GetEvaluations().ToList(), referenceObject.GetEvaluations().FirstOrDefault(), dimension, TransformDistanceFromRulerDimension.TransformCommandType.OffsetEdge);
            
            if (!transformedDistance.HasValue || !transformedDistance.HasValue)
            {
                // When no distance can be derived, the result reports failure and no command runs.
                return new OffsetEdgesResult(false, info);
            }

            // This calls the overload without options, so default options apply, and a derived
            // distance of zero still ends as a success that does nothing.
            return Execute(selectObject, transformedDistance.Value, info);
        }        
    }    
}
