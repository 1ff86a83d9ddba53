using OblaLio.Api.Scripting;
using OblaLio.Commands;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
	/// <summary>
	/// <see cref="ScriptGenerator{T}"/> for <see cref="CreateFilletVentCommandInitializer"/>
	/// </summary>
	public class SplitRoundsScriptGenerator : ScriptGenerator<CreateFilletVentCommandInitializer>
	{
		private string selectionString;

		/// <summary>
		/// Prepare script parameters before the editor exits recording mode. Use this method to save parameters that will be
		/// used in the script generation to ensure that parameters relevant to the operation, such as the state of the
		/// cancellable thumbnail editor are processed and ignored when the script is later generated.
		/// </summary>
		/// <param name="initializer">The initializer passed through to <see cref="GenerateScript(CreateFilletVentCommandInitializer)"/>.</param>
		public override void GeneratePreScript(CreateFilletVentCommandInitializer initializer)
		{
			// The whole assignment line is stored here, which GenerateScript joins to the Execute
			// call with a newline.
			selectionString = string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.NomEdges));
		}

		/// <summary> Generates a command sequence equivalent to manually activating the command. </summary>
		/// <param name="initializer">The initializer for the command.</param>
		/// <returns>The generated command sequence</returns>
		public override string GenerateScript(CreateFilletVentCommandInitializer initializer)
		{
			return selectionString + "\n" + string.Format("result = SplitRound.Execute({0}, {1}, {2})", "selection",
				ScriptingHelper.GenerateCodeForParameter(initializer.Point), initializer.InputWidthValue);
		}	
	}
}
