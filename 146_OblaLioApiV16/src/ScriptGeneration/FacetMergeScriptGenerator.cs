/*
 * Records a facet merge as script. GeneratePreScript builds and stores the selection line from the
 * initializer's points, and GenerateScript later writes an optional options block, that line and
 * the FacetMerge.Create call. Options are created and passed only during verbose recording or when
 * KeepTargetBody is true, which the script exposes as KeepOriginal.
 */
using System.Linq;
using System.Text;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Internal;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Api = global::OblaLio.Api;
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
	/// Generates script for the Facet Merge command.
	/// </summary>
	public class FacetMergeScriptGenerator : Api.Scripting.ScriptGenerator
		<MeshMergeCommandInitializer>
	{
		/// <summary>
		/// Only GeneratePreScript assigns this, so it must be called before GenerateScript for the
		/// selection variable to be defined.
		/// </summary>
		private string _selectString;

		public override void GeneratePreScript(
			MeshMergeCommandInitializer initializer)
		{
			_selectString = $"selection = {ScriptingHelper.GenerateSelection(initializer.Points.ToList())}";
		}

		/// <summary>
		/// Generate the script.
		/// </summary>
		/// <param name="initializer">The initializer.</param>
		/// <returns>A string with the generated script.</returns>
		public override string GenerateScript(MeshMergeCommandInitializer initializer)
        {
            var script = new StringBuilder();

            bool createOptions = Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord
                || initializer.KeepTargetBody;

  			if (createOptions)
			{
				script.AppendLine("options = FacetMergeOptions()");
				// Emitted with every options block, so KeepOriginal = false shows up only in a
				// verbose record.
				script.AppendLine($"options.KeepOriginal = {ScriptingHelper.GenerateCodeForBoolean(initializer.KeepTargetBody)}");
            }

			script.AppendLine(_selectString);
			script.AppendLine($"result = FacetMerge.Create(selection{(createOptions ? ", options" : string.Empty)})");

            return script.ToString();
		}
	}
}
