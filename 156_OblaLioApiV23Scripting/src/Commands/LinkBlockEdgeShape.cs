/*
 * Links the shape of one or more source block edges to a single target edge. Both selections are
 * filtered to block edges; the whole source list is kept, but only the first target edge is used.
 * The factor and unlink flag from options go to a command run on the active window.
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
    /// The API for associating block edge shape to the target edge
    /// </summary>
    public class LinkBlockEdgeShape
    {
        [SelectionValidation("LinkBlockEdgeShape", "sourceEdges", SelectionType.Curves, SelectionType.None, ValidationComparer.AnyAccept, "ScriptSourceEdges", null, "ScriptEdgeSelectionError")]
        [SelectionValidation("LinkBlockEdgeShape", "targetEdge", SelectionType.All, SelectionType.None, ValidationComparer.AnyAccept, "ScriptTargetEdge", null, "ScriptSelectionError")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static LinkBlockEdgeShapeResult Execute(ISelection sourceEdges, ISelection targetEdge, LinkBlockEdgeShapeOptions options, ICommandInfo info = null)
        {
            IEnumerable<OblaLio.IBlockEdge> select = from c in sourceEdges.GetEvaluations().OfType<OblaLio.IBlockEdge>() select c;
            // ToList fixes the source edges before the same variable is reused below for the
            // target query.
            var edges = select.ToList();
            select = from c in targetEdge.GetEvaluations().OfType<OblaLio.IBlockEdge>() select c;
            // Later block edges in the target selection are ignored, and null is passed when the
            // selection holds none.
            OblaLio.IBlockEdge targetEdge1 = select.FirstOrDefault();
            info ??= Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // Options are dereferenced for Factor and UnlinkFlag, so options must not be null.
            CommandInitializer command = new LinkBlockEdgeShapeCommandInitializer(
                InteractionWindow.ActiveWindow, 
                edges, 
                targetEdge1, 
                options.Factor, 
                options.UnlinkFlag, info);
            var result = command.Execute();
            return new LinkBlockEdgeShapeResult(result, info);
        }
    }
}
