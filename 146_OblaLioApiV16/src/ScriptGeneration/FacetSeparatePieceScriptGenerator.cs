/*
 * Records separating a facet piece as script. GeneratePreScript wraps the initializer's Mesh in a
 * one-element list to build the selection line, and GenerateScript emits an optional options
 * block, that line and the FacetSeparate.Create call. Options are created and passed only during
 * verbose recording or when Manifold is false.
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
    public class FacetSeparatePieceScriptGenerator : Api.Scripting.ScriptGenerator<MeshDetachPieceCommandInitializer>
    {
		/// <summary>
		/// Set by GeneratePreScript; if GenerateScript ran first, an empty line would be written in
		/// place of the selection.
		/// </summary>
		private string _selectString;

		public override void GeneratePreScript(
			MeshDetachPieceCommandInitializer initializer)
		{
			_selectString = $"selection = {ScriptingHelper.GenerateSelection(ListHelper.List<ISelectionPoint>(initializer.Mesh))}";
		}

		/// <summary>
		/// Generate the script.
		/// </summary>
		/// <param name="initializer">The initializer.</param>
		/// <returns>A string with the generated script.</returns>
		public override string GenerateScript(MeshDetachPieceCommandInitializer initializer)
        {
            var script = new StringBuilder();

            bool createOptions = Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord
                || !initializer.Manifold;

  			if (createOptions)
			{
				script.AppendLine("options = FacetSeparateOptions()");
				// Written whenever options exist, so a true Manifold appears only in a verbose
				// record.
				script.AppendLine($"options.Manifold = {ScriptingHelper.GenerateCodeForParameter(initializer.Manifold)}");
            }

            script.AppendLine(_selectString);
			script.AppendLine($"result = FacetSeparate.Create(selection{(createOptions ? ", options" : string.Empty)})");

            return script.ToString();
		}
    }
}
