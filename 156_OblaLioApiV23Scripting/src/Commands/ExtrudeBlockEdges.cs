/*
 * Extrudes block edges up to target bodies or by a distance. Edges are filtered from the first
 * selection, each up-to evaluation is wrapped as a selection point, and the secondary selection is
 * passed unfiltered. An optional direction plus the extrude type, distance and projection flag
 * from options complete the input. Unlike the other commands here, it is built on the active
 * window's root context rather than on the window itself.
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
    using SelectionPoint = OblaLio.UserInterface.SelectionPoint;
    /// <summary>
    /// The API for extruding block edges
    /// </summary>
    public class ExtrudeBlockEdges
    {
        [SelectionValidation("ExtrudeBlockEdges", "blockEdges", SelectionType.All, SelectionType.None, ValidationComparer.AnyAccept, "ScriptBlockEdges", null, "ScriptEdgeSelectionError")]
        [SelectionValidation("ExtrudeBlockEdges", "upToEvals", SelectionType.All, SelectionType.None, ValidationComparer.AnyAccept, "ScriptUpToEvals", null, "ScriptSelectionError")]
        [SelectionValidation("ExtrudeBlockEdges", "secondarySelection", SelectionType.All, SelectionType.None, ValidationComparer.AnyAccept, "ScriptSecondarySelection", null, "ScriptSelectionError")]
        [LocalizedParameter("direction", "ScriptDirection")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static ExtrudeBlockEdgesResult Execute(ISelection blockEdges, ISelection upToEvals, ISelection secondarySelection,
                                                Geometry.Direction? direction, ExtrudeBlockEdgeOptions options, ICommandInfo info = null)
        {
            // Items that are not edges are dropped, so the list may be empty.
            List<OblaLio.IBlockEdge> block = (from c in blockEdges.GetEvaluations().OfType<OblaLio.IBlockEdge>() select c).ToList();
            IEnumerable<OblaLio.IEvaluation> upTo = upToEvals.GetEvaluations();
            List<OblaLio.IEvaluation> sec = secondarySelection.GetEvaluations().ToList();
            ICollection<SelectionPoint> selectionPoint = new List<SelectionPoint>();
            // One selection point is made per up-to evaluation, in selection order; an empty up-to
            // selection gives an empty collection.
            foreach (var eval in upTo)
                selectionPoint.Add(new SelectionPoint(eval));
            info ??= Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            OblaLio.Geometry.Direction? directionUnw = null;
            // The direction is optional: it is unwrapped to the internal type only when supplied,
            // and otherwise null reaches the command.
            if (direction != null)
                directionUnw = OblaLio.Api.V23.Geometry.Direction.Unwrap("direction", direction.Value);
            // The conversion goes by enum member name rather than by numeric value, so each API
            // extrude type needs an internal member with the same name; otherwise Enum.Parse
            // throws ArgumentException.
            var extType = (OblaLio.Commands.ExtrudeType)System.Enum.Parse(typeof(OblaLio.Commands.ExtrudeType), options.ExtrudeType.ToString());
            double distance = options.Distance;
            CommandInitializer command = new ExtrudeBlockEdgesUpToBodyCommandInitializer(
                ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext,
                block,
                selectionPoint, 
                sec, 
                directionUnw,
                extType, 
                distance, 
                options.DoProjection, info);
            var result = command.Execute();
            return new ExtrudeBlockEdgesResult(result, info);
        }
    }
}
