/*
 * Records separating facet pieces as script. GeneratePreScript builds the selection line from the
 * initializer's Mesh, wrapped as a single-item list. GenerateScript writes an optional options
 * block, that line, then a FacetSeparate.Create call. The options object appears, and is passed,
 * only when recording is verbose or Manifold is false.
 */
using System.Text;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Internal;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Api = global::OblaLio.Api;
    using Session = OblaLio.UserInterface.Session;
    public class FacetSeparatePiecesScriptGenerator : Api.Scripting.ScriptGenerator<MeshDetachPiecesCommandInitializer>
    {
		/// <summary>
		/// Assigned only in GeneratePreScript, so that call must precede GenerateScript or the
		/// selection line comes out empty.
		/// </summary>
		private string _selectString;

		public override void GeneratePreScript(
			MeshDetachPiecesCommandInitializer initializer)
		{
			_selectString = $"selection = {ScriptingHelper.GenerateSelection(ListHelper.List<ISelectionPoint>(initializer.Mesh))}";
        }

		/// <summary>
		/// Generate the script.
		/// </summary>
		/// <param name="initializer">The initializer.</param>
		/// <returns>A string with the generated script.</returns>
		public override string GenerateScript(MeshDetachPiecesCommandInitializer initializer)
        {
            var script = new StringBuilder();

            bool createOptions = Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord
                || !initializer.Manifold;

  			if (createOptions)
			{
				script.AppendLine("options = FacetSeparateOptions()");
				// Present in every options block, so Manifold = true is written only when
				// recording is verbose.
				script.AppendLine($"options.Manifold = {ScriptingHelper.GenerateCodeForParameter(initializer.Manifold)}");
            }

            script.AppendLine(_selectString);
            script.AppendLine($"result = FacetSeparate.Create(selection{(createOptions ? ", options" : string.Empty)})");

            return script.ToString();
		}
    }
}
