using System.Linq;
using System.Text;

using OblaLio.Collections;
using OblaLio.Commands;

using OblaLio.UserInterface;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Internal;

namespace OblaLio.Api.V16.ScriptGeneration
{
	using Api = global::OblaLio.Api;
	/// <summary>
	/// Generates script for the Facet Connect command.
	/// </summary>
	public class FacetJoinScriptGenerator : Api.Scripting.ScriptGenerator<MeshStitchCommandInitializer>
	{
		/// <summary>
		/// The Evals are recorded as the selection for the join.
		/// </summary>
		private string _selectString;

		public override void GeneratePreScript(MeshStitchCommandInitializer initializer)
		{
			// Evaluated in GeneratePreScript; GenerateScript relies on it being set first.
			_selectString = $"selection = {ScriptingHelper.GenerateSelection(CollectionHelper.ToList<ISelectionPoint>(initializer.Evals))}";
		}

		/// <summary>
		/// Generate the script.
		/// </summary>
		/// <param name="initializer">The initializer.</param>
		/// <returns>A string with the generated script.</returns>
		public override string GenerateScript(MeshStitchCommandInitializer initializer)
        { 
            var script = new StringBuilder();

			script.AppendLine(_selectString);
			// Join records no options, so only the selection is replayed.
			script.AppendLine($"result = FacetJoin.Create(selection)");

            return script.ToString();
		}
    }
}
