/*
 * Records splitting a round as script. GeneratePreScript stores a selection line for the nominal
 * edges, and GenerateScript adds a SplitRound.Execute call with that selection, a point and a
 * width.
 */
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class SplitRoundsScriptGenerator: ScriptGenerator<CreateFilletVentCommandInitializer>
    {
        private string selectionString;

        public override void GeneratePreScript(CreateFilletVentCommandInitializer initializer)
        {
            selectionString = string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.NomEdges));
        }

        public override string GenerateScript(CreateFilletVentCommandInitializer initializer)
        {
            // The width value is placed by string.Format as it is, not through
            // GenerateCodeForLength, and the returned text has no trailing newline.
            return selectionString + "\n" + string.Format("result = SplitRound.Execute({0}, {1}, {2})",
                                                                                            "selection",
                                                                                            ScriptingHelper.GenerateCodeForParameter(initializer.Point),
                                                                                            initializer.InputWidthValue);
        }
    }
}
