/*
 * Sweeps block faces along a path or direction. Faces are filtered from the first selection, the
 * path is filtered to nominal edges, and only the first up-to evaluation is used. The direction
 * and the start point from options are unwrapped to internal geometry types. These go, with the
 * distance and projection flag from options, to a sweep command on the active window, whose result
 * is wrapped with the command info.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.BlockModeler;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// The API for sweeping block faces
    /// </summary>
    public class SweepBlockFaces
    {
        [SelectionValidation("SweepBlockFaces", "faceSelection", SelectionType.Faces, SelectionType.None, ValidationComparer.AnyAccept, "ScriptFaceSelection", null, "ScriptFaceSelectionError")]
        [SelectionValidation("SweepBlockFaces", "path", SelectionType.All, SelectionType.None, ValidationComparer.AnyAccept, "ScriptSecondarySelection", null, "ScriptSelectionError")]
        [LocalizedParameter("direction", "ScriptDirection")]
        [LocalizedParameter("UpToSelection", "ScriptUpToSelection")]
        [LocalizedParameter("options", "ScriptOptions")]        
        public static SweepBlockFacesResult Execute(ISelection faceSelection, ISelection path, Direction direction,
                                        ISelection UpToSelection,
                                        SweepBlockFacesOptions options, ICommandInfo info = null)
        {
            // Only block faces pass the filter, so a selection with no faces yields an empty list.
            IEnumerable<OblaLio.IBlockFace> select = from c in faceSelection.GetEvaluations().OfType<OblaLio.IBlockFace>() select c;
            List<OblaLio.IBlockFace> blocks = select.ToList();
            
            // Only nominal edges survive the filter; other items in the path selection are
            // dropped, so the list may be empty.
            IEnumerable<OblaLio.INominalEdge> pathSelect = from c in path.GetEvaluations().OfType<OblaLio.INominalEdge>() select c;
            List<OblaLio.INominalEdge> fixedEdge = pathSelect.ToList();
            // The value is null when the up-to selection is empty, and any further items are
            // ignored.
            OblaLio.IEvaluation upTo = UpToSelection.GetEvaluations().FirstOrDefault();
            info ??= Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            var dir = OblaLio.Api.V23.Geometry.Direction.Unwrap("direction", direction);
            // The start point comes from options rather than from a parameter, so options must not
            // be null; "start" is the name handed to Unwrap with the value.
            var start = OblaLio.Api.V23.Geometry.Point.Unwrap("start", options.Start);
            CommandInitializer command = new SweepBlockFacesCommandInitializer(
                InteractionWindow.ActiveWindow,
                blocks, 
                start,
                fixedEdge, 
                options.Distance, 
                dir, 
                upTo, 
                options.DoProjection, info);
            var result = command.Execute();
            return new SweepBlockFacesResult(result, info);
        }
    }
}
