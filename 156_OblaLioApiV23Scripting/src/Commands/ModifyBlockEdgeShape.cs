/*
 * Modifies the shape of the selected block edges. The selection is filtered to block edges, and
 * the percent value plus the segment, automatic and all-edges settings from options are forwarded.
 * The mode and curve type from options are cast to the block modeler's enums before a command runs
 * on the active window.
 */
using System.Collections.Generic;
using System.Linq;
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
    /// The API for modifying block edge shape
    /// </summary>
    public class ModifyBlockEdgeShape
    {
        [SelectionValidation("ModifyBlockEdgeShape", "edges", SelectionType.Curves, SelectionType.None, ValidationComparer.AnyAccept, "ScriptEdgesSelection", null, "ScriptSelectionError")]
        [ValueParameter("percent", ScriptValueType.Real, double.MinValue, double.MaxValue, true, "ScriptPercent", null)]
        [LocalizedParameter("options", "ScriptOptions")]
        public static ModifyBlockEdgeShapeResult Execute(ISelection edges, double percent, ModifyBlockEdgeShapeOptions options, ICommandInfo info = null)
        {
            var element = new List<OblaLio.IBlockEdge>(from c in edges.GetEvaluations().OfType<OblaLio.IBlockEdge>() select c);
            info ??= Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // Direct casts map by numeric value, so ModifyMode and CurveType must line up
            // numerically with the internal enums; an unmatched number still casts without error.
            OblaLio.BlockModeler.EdgeShapeOrLinkEdgeMode mode = (OblaLio.BlockModeler.EdgeShapeOrLinkEdgeMode)options.ModifyMode;
            OblaLio.BlockModeler.HexaEdgeCurveType curveType = (OblaLio.BlockModeler.HexaEdgeCurveType)options.CurveType;
            CommandInitializer command = new ModifyBlockEdgeShapeCommandInitializer(
                InteractionWindow.ActiveWindow, 
                element, 
                percent, 
                options.Segment,
                mode,
                curveType,
                options.Automatic,
                options.AllEdges, info);
            var result = command.Execute();
            return new ModifyBlockEdgeShapeResult(result, info);
        }
    }
}
