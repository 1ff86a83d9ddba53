/*
 * Turns blocking command initializers into script text, with one generator per command. Each
 * GenerateScript fills a StringBuilder. It first assigns a selection variable from the
 * initializer's selection, then appends a line that passes that variable to the command's static
 * Execute and stores the return in result. The validation generator also writes every expected
 * count, the quality and the tolerance as named variables before the call, so the Execute line can
 * refer to them by name. None of these three generators checks whether recording is on; each
 * returns its script regardless.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    /// <summary>
    /// ScriptGenerator for ValidateBlockingCommand
    /// </summary>
    public class ValidateBlockingScriptGenerator : ScriptGenerator<ValidateBlockingCommandInitializer>
    {
        public override string GenerateScript(ValidateBlockingCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();

            ICommandInfo commandInfo = initializer.CommandInfo;
            string name = commandInfo != null ? ", " + commandInfo.Name : string.Empty;
            
            // The selection variable is written first because the Execute line below refers to
            // blockingSelection by name.
            sb.AppendLine("blockingSelection = " + initializer.BlockingSelection.GenerateSelection(false));
            
            // Each value is placed with string.Format and no culture argument, so it appears in
            // the script in its default string form under the current culture.
            sb.AppendLine(string.Format("nFreeBlocks = {0}", initializer.NumberFree));
            sb.AppendLine(string.Format("nSweptBlocks = {0}", initializer.NumberSwept));
            sb.AppendLine(string.Format("nMappedBlocks = {0}", initializer.NumberMapped));            
            sb.AppendLine(string.Format("nSingleEdges = {0}", initializer.NumberSingleEdges));
            sb.AppendLine(string.Format("nDoubleEdges = {0}", initializer.NumberDoubleEdges));
            sb.AppendLine(string.Format("nMultipleEdges = {0}", initializer.NumberMultipleEdges));
            sb.AppendLine(string.Format("nSingleFaces = {0}", initializer.NumberSingleFaces));
            sb.AppendLine(string.Format("nDoubleFaces = {0}", initializer.NumberDoubleFaces));
            sb.AppendLine(string.Format("nMultipleFaces = {0}", initializer.NumberMultipleFaces));
            sb.AppendLine(string.Format("nNodes = {0}", initializer.NumberNodes));
            sb.AppendLine(string.Format("nElements = {0}", initializer.NumberElements));
            sb.AppendLine(string.Format("quality = {0}", initializer.Quality));
            sb.AppendLine(string.Format("tolerance = {0}", initializer.Tolerance));
                        
            // The argument order must match the variables written above, since each name is bound
            // only by one of the preceding assignment lines.
            sb.AppendLine("result = ValidateBlocking.Execute(blockingSelection, nFreeBlocks, nSweptBlocks, nMappedBlocks, nSingleEdges, nDoubleEdges, nMultipleEdges, nSingleFaces, nDoubleFaces, nMultipleFaces, nNodes, nElements, quality, tolerance)");
            // The leading # makes this line a comment in the recorded script, so the testing call
            // is kept for reference but never runs. It passes a shorter argument list without the
            // edge and face counts.
            sb.AppendLine("#OblaLioTesting.ValidateBlocking(blockingSelection, nFreeBlocks, nSweptBlocks, nMappedBlocks, nNodes, nElements, quality, tolerance, \"Blocking\")");
            return sb.ToString();
        }
    }

    /// <summary>
    /// ScriptGenerator for SplitBlockFaceCommand
    /// </summary>
    public class SplitBlockFaceScriptGenerator : ScriptGenerator<SplitBlockFaceCommandInitializer>
    {
        public override string GenerateScript(SplitBlockFaceCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();

            ICommandInfo commandInfo = initializer.CommandInfo;
            string name = commandInfo != null ? ", " + commandInfo.Name : string.Empty;
            
            // vertexSelection is assigned on its own line so that the Execute call below can take
            // it by name.
            sb.AppendLine("vertexSelection = " + initializer.BlockVertexSelection.GenerateSelection(false));
                        
            sb.AppendLine("result = SplitBlockFace.Execute(vertexSelection)");

            return sb.ToString();
        }
    }

    /// <summary>
    /// ScriptGenerator for InvertSelectedBlocksCommand
    /// </summary>
    public class InvertSelectedBlocksScriptGenerator : ScriptGenerator<InvertSelectedBlocksCommandInitializer>
    {
        public override string GenerateScript(InvertSelectedBlocksCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("blockSelection = " + initializer.BlockSelection.GenerateSelection(false));
            sb.AppendLine("result = InvertSelectedBlocks.Execute(blockSelection)");

            return sb.ToString();
        }
    }
}
