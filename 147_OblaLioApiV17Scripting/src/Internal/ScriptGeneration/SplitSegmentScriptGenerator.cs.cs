/*
 * Builds the script text for splitting segments, in two calls that share one StringBuilder.
 * GeneratePreScript appends a selection line and, for proportion or length splits, a
 * referencePoint line. GenerateScript then appends one split call, chosen by the dimension info,
 * returns the whole buffer and replaces it with an empty one. GeneratePreScript must run first,
 * because the split lines use the selection and referencePoint variables.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Collections;
using OblaLio.Commands;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    public class SplitSegmentScriptGenerator : ScriptGenerator<SplitSegmentCommandInitializer>
    {
        /// <summary>
        /// Holds the pre-script lines between the two calls; only GenerateScript empties it.
        /// </summary>
        StringBuilder command;
        public SplitSegmentScriptGenerator()
        {
            command = new StringBuilder();
        }

        public override void GeneratePreScript(SplitSegmentCommandInitializer initializer)
        {
            command.AppendFormat("selection = {0}\n", ScriptingHelper.GenerateSelection(initializer.Segments));
            // Only proportion and length splits measure from a reference point, so count splits
            // and point splits get no referencePoint line.
            if (initializer.dimensionInfo.Value.type == SplitEdgeDimensionType.Proportion ||
                initializer.dimensionInfo.Value.type == SplitEdgeDimensionType.Length)
            {
                // With no anchor, referencePoint is set to None for this command.
                if (initializer.anchorEdgePoint != null)
                    command.AppendFormat("referencePoint = {0}\n", ScriptingHelper.GenerateSelection(ListHelper.List(initializer.anchorEdgePoint)));
                else
                    command.Append("referencePoint = None\n");
            }
        }

        public override string GenerateScript(SplitSegmentCommandInitializer initializer)
        {
            // With no dimension value the split goes by the target point, and the dimension type
            // is not read at all.
            if (!initializer.dimensionInfo.Value.hasValue)
                command.AppendFormat("result = SplitEdge.SplitByPoint(selection, {0})\n",
                    ScriptingHelper.GenerateCodeForParameter(initializer.targetPoint));
            else
            {
                if (initializer.dimensionInfo.Value.type == SplitEdgeDimensionType.Proportion)
                {
                    command.AppendFormat("result = SplitEdge.SplitByProportion(selection, referencePoint, {0})\n",
                        ScriptingHelper.GenerateCodeForPercent(initializer.dimensionInfo.Value.value));
                }
                if (initializer.dimensionInfo.Value.type == SplitEdgeDimensionType.Length)
                {
                    command.AppendFormat("result = SplitEdge.SplitByLength(selection, referencePoint, {0})\n",
                        ScriptingHelper.GenerateCodeForLength(initializer.dimensionInfo.Value.value));
                }
                // The count is written straight into the call with no unit helper. If the type
                // matches none of the three branches, no result line is added and the returned
                // text holds only the pre-script lines.
                if (initializer.dimensionInfo.Value.type == SplitEdgeDimensionType.Count)
                {
                    command.AppendFormat("result = SplitEdge.SplitByCount(selection, {0})\n",
                        initializer.dimensionInfo.Value.value);
                }
            }

            string output = command.ToString();
            // Replacing the buffer keeps this command's lines out of the next command's script
            // when the generator is reused.
            command = new StringBuilder();
            return output;
        }
    }
}
