/*
 * Records an edge-split command through one StringBuilder shared by both steps. GeneratePreScript
 * appends the selection and, for proportion and length splits, a reference point. GenerateScript
 * appends the SplitEdge call, returns the whole text and clears the builder for the next command.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting;
using OblaLio.Api.V16.Scripting.Commands;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Collections;
using OblaLio.Commands;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class SplitSegmentScriptGenerator : ScriptGenerator<SplitSegmentCommandInitializer>
    {
        public override void GeneratePreScript(SplitSegmentCommandInitializer initializer)
        {
            command.AppendFormat("selection = {0}\n", ScriptingHelper.GenerateSelection(initializer.Segments));
            // referencePoint is defined only for the two split types whose calls use it, and it is
            // None when there is no anchor point.
            if (initializer.dimensionInfo.Value.type == SplitEdgeDimensionType.Proportion ||
                initializer.dimensionInfo.Value.type == SplitEdgeDimensionType.Length)
                if (initializer.anchorEdgePoint != null)
                    command.AppendFormat("referencePoint = {0}\n", ScriptingHelper.GenerateSelection(ListHelper.List(initializer.anchorEdgePoint)));
                else
                    command.Append("referencePoint = None\n");
        }
        public override string GenerateScript(SplitSegmentCommandInitializer initializer)
        {
            // Without a dimension value the edge is split at the target point; otherwise the
            // dimension type picks the call.
            if (!initializer.dimensionInfo.Value.hasValue)
                command.AppendFormat("result = SplitEdge.SplitByPoint(selection, {0})\n", ScriptingHelper.GenerateCodeForParameter(initializer.targetPoint));
            else
            {
                if (initializer.dimensionInfo.Value.type == SplitEdgeDimensionType.Proportion)
                    command.AppendFormat("result = SplitEdge.SplitByProportion(selection, referencePoint, {0})\n", ScriptingHelper.GenerateCodeForPercent(initializer.dimensionInfo.Value.value));
                if (initializer.dimensionInfo.Value.type == SplitEdgeDimensionType.Length)
                    command.AppendFormat("result = SplitEdge.SplitByLength(selection, referencePoint, {0})\n", ScriptingHelper.GenerateCodeForLength(initializer.dimensionInfo.Value.value));
                if (initializer.dimensionInfo.Value.type == SplitEdgeDimensionType.Count)
                    command.AppendFormat("result = SplitEdge.SplitByCount(selection, {0})\n", initializer.dimensionInfo.Value.value);
            }
            var s = command.ToString();
            // A fresh builder keeps this command's lines out of the next recording.
            command = new StringBuilder();
            return s;
        }

        private StringBuilder command = new StringBuilder();
    }
}
