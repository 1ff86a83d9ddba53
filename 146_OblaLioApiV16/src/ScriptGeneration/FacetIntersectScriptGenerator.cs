/*
 * Records a facet intersect as script. GeneratePreScript stores the selection line built from the
 * initializer's points, and GenerateScript later emits an optional options block, that line and
 * the FacetIntersect.Create call. The options object is created and passed only during verbose
 * recording or when KeepTargetBody is true; it then carries that flag under the script name
 * KeepOriginal.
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
	/// Generates script for the Facet Intersect command.
	/// </summary>
	public class FacetIntersectScriptGenerator : Api.Scripting.ScriptGenerator
		<MeshIntersectCommandInitializer>
	{
		/// <summary>
		/// Set by GeneratePreScript, which has to run first so that the selection variable exists
		/// before Create reads it.
		/// </summary>
		private string _selectString;

		public override void GeneratePreScript(
			MeshIntersectCommandInitializer initializer)
		{
			_selectString = $"selection = {ScriptingHelper.GenerateSelection(initializer.Points.ToList())}";
		}

		/// <summary>
		/// Generate the script.
		/// </summary>
		/// <param name="initializer">The initializer.</param>
		/// <returns>A string with the generated script.</returns>
		public override string GenerateScript(MeshIntersectCommandInitializer initializer)
        {
            var script = new StringBuilder();

            bool createOptions = Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord
                || initializer.KeepTargetBody;

  			if (createOptions)
			{
				script.AppendLine("options = FacetIntersectOptions()");
				// Written whenever options exist, so a false value appears only in verbose mode.
				script.AppendLine($"options.KeepOriginal = {ScriptingHelper.GenerateCodeForBoolean(initializer.KeepTargetBody)}");
            }

			script.AppendLine(_selectString);
			script.AppendLine($"result = FacetIntersect.Create(selection{(createOptions ? ", options" : string.Empty)})");

            return script.ToString();
		}
	}
}
