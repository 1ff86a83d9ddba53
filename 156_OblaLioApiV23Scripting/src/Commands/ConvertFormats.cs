/*
 * Provides three script commands that convert geometry between formats: CAD body to subD cage,
 * mesh to subD, and subD body to solid. Each Execute reads the SelectionValidationAttribute2
 * declared on itself by reflection and validates the selection against it. It then filters or
 * checks the validated evaluations by kind, throwing ArgumentException on a rejected selection
 * before any initializer is built. Finally it obtains a temporary command info when none is given,
 * runs the matching command initializer, and wraps what it returns together with the info in a
 * result object.
 */
namespace OblaLio.Api.V23.Scripting.Commands
{
    using Commands.CommandResults;
    using OblaLio.Api.V23.Scripting.Internal;
    using OblaLio.Api.V23.Scripting.Selection;
    using OblaLio.Commands;
    using OblaLio.Commands.Script;
    using OblaLio.Modeler;
    using OblaLio.Scripting;
    using SelectionType = OblaLio.Scripting.SelectionType;
    using OblaLio.UserInterface;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Convert a cad body to subD cage
    /// </summary>
    [ScriptGeneratorType(typeof(ConvertCadToSubDCageCommandInitializer))]
    public class ConvertCadToSubDCage
    {
        /// <summary>
        /// Convert a cad body to subD cage
        /// </summary>
        /// <param name="selection">the selection of bodies</param>
        /// <param name="info">The command information.</param>
        /// <returns>The <see cref="ConvertCadToSubDCageResult"/> object.</returns>
        [SelectionValidationAttribute2("ConvertCadToSubDCage", "selection", SelectionType.All, 0, ValidationComparer.AtLeast, "ScriptSelection", null, "ScriptSelectionError")]
        public static ConvertCadToSubDCageResult Execute(ISelection selection, ICommandInfo info = null)
        {
            // GetCurrentMethod makes the accepted selection depend on the attribute on this very
            // Execute, so editing that attribute changes what passes; OfType then drops every
            // validated item that is not a nominal body.
            var evals = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection").OfType<INominalBody>();
            List<INominalBody> unwanted = new List<INominalBody>();
            foreach (var eval in evals)
            {
                if (eval.Form.Body is ISubDivBody)
                {
                    // this is not a cad body
                    unwanted.Add(eval);
                }
            }

            // A single subD body anywhere in the selection rejects the whole call, and the throw
            // comes before any conversion starts.
            if (unwanted.Any())
            {
                throw new ArgumentException("Invalid selection: expected no subD body");
            }

            // When the caller passes no info, a temporary one is taken from the current session's
            // script object manager.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // Every nominal body left in evals is passed on; the list can be empty, because only
            // subD bodies are rejected and the attribute allows zero items.
            return new ConvertCadToSubDCageResult((new ConvertCadToSubDCageCommandInitializer(evals.Cast<IEvaluation>().ToList(), info)).Execute(), info);
        }
    }

    [ScriptGeneratorType(typeof(ConvertMeshToSubDCommandInitializer))]
    public class ConvertMeshToSubD
    {
        /// <summary>
        /// Convert a mesh to subD
        /// </summary>
        /// <param name="selection">the selection of meshes</param>
        /// <param name="fitTol">the tolerance</param>
        /// <param name="info">The command information.</param>
        /// <returns>The <see cref="ConvertMeshToSubDResult"/> object.</returns>
        [SelectionValidationAttribute2("ConvertMeshToSubD", "selection", SelectionType.All, 0, ValidationComparer.AtLeast, "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("fitTol", "ScriptFitTol")]
        public static ConvertMeshToSubDResult Execute(ISelection selection, double fitTol, ICommandInfo info = null)
        {
            var valid = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection");
            List<IEvaluation> meshObj = new List<IEvaluation>();
            foreach (var eval in valid)
            {
                // Only IMesh evaluations are kept; other selected items are ignored rather than
                // rejected.
                if (eval is IMesh)
                {
                    meshObj.Add(eval);
                }
            }

            // Unlike the CAD conversion, an empty filtered list is an error here.
            if (meshObj.Count == 0)
            {
                throw new ArgumentException("Invalid selection: expected at least one faceted body");
            }

            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // fitTol reaches the initializer without any check in this method.
            return new ConvertMeshToSubDResult((new ConvertMeshToSubDCommandInitializer(meshObj, fitTol, info)).Execute(), info);
        }
    }

    [ScriptGeneratorType(typeof(ConvertSubDToCADCommandInitializer))]
    public class ConvertSubDToSolid
    {
        /// <summary>
        /// Convert a subD body to a solid
        /// </summary>
        /// <param name="selection">the selection of bodies</param>
        /// <param name="convertCage">Value to decide whether to convert to cage or not </param>
        /// <param name="info">The command information.</param>
        /// <returns>The <see cref="ConvertSubDToSolidResult"/> object.</returns>
        [SelectionValidationAttribute2("ConvertSubDToSolid", "selection", SelectionType.All, 0, ValidationComparer.AtLeast, "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("convertCage", "ScriptConvertCage")]
        public static ConvertSubDToSolidResult Execute(ISelection selection, bool convertCage, ICommandInfo info = null)
        {
            var evals = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection").OfType<INominalBody>();
            List<INominalBody> subDObj = new List<INominalBody>();
            foreach (var eval in evals)
            {
                // Bodies whose form holds a subdivision body are collected here only to count
                // them.
                if (eval.Form.Body is ISubDivBody)
                {
                    subDObj.Add(eval);
                }
            }

            // At least one subD body is required, but it need not be the only kind of body
            // selected.
            if (subDObj.Count == 0)
            {
                throw new ArgumentException("Invalid selection: expected at least one subD body");
            }

            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // The initializer receives every nominal body in evals, not only those in subDObj,
            // along with the convertCage flag.
            return new ConvertSubDToSolidResult((new ConvertSubDToCADCommandInitializer(evals.Cast<IEvaluation>().ToList(), convertCage, info)).Execute(), info);
        }
    }
}
