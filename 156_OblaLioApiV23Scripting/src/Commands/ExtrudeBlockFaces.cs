/*
 * Extrudes block faces by a distance along a required direction, optionally up to a target. Every
 * evaluation in the first selection is passed as a face without type filtering, and only the first
 * up-to evaluation is used. The direction is unwrapped to the internal type before the command
 * runs on the active window.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// The API for extruding block faces
    /// </summary>
    public class ExtrudeBlockFaces
    {
        [SelectionValidation("ExtrudeBlockFaces", "selection", SelectionType.All, SelectionType.None, ValidationComparer.AnyAccept, "ScriptSelection", null, "ScriptSelectionError")]
        [SelectionValidation("ExtrudeBlockFaces", "upToEval", SelectionType.All, SelectionType.None, ValidationComparer.AnyAccept, "ScriptSecondarySelection", null, "ScriptSelectionError")]
        [LocalizedParameter("direction", "ScriptDirection")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static ExtrudeBlockFacesResult Execute(ISelection selection, ISelection upToEval, Geometry.Direction direction,
                                                ExtrudeBlockFaceOptions options, ICommandInfo info = null)
        {
            List<OblaLio.IEvaluation> faces = selection.GetEvaluations().ToList();
            // Extra up-to items are ignored, and an empty selection passes null.
            OblaLio.IEvaluation upTo = upToEval.GetEvaluations().FirstOrDefault();
            info ??= Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // Options are dereferenced for Distance and DoProjection, so options must not be null.
            CommandInitializer command = new ExtrudeBlockFacesCommandInitializer(InteractionWindow.ActiveWindow, faces, options.Distance,
                OblaLio.Api.V23.Geometry.Direction.Unwrap("direction", direction), upTo, options.DoProjection, info);
            var result = command.Execute();
            return new ExtrudeBlockFacesResult(result, info);
        }
    }
}
