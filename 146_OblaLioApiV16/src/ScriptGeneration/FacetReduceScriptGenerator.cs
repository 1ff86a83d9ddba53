/*
 * Records a facet reduce as script. GeneratePreScript stores a selection line built from the prime
 * selection points, and GenerateScript emits an optional options block followed by the
 * FacetReduce.Create call. Each option is written during verbose recording or when it differs from
 * its FacetReduceOptions default. The options object is created and passed only when one of those
 * lines can appear.
 */
using System.Linq;
using System.Text;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Internal;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Api = global::OblaLio.Api;
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
	/// Generates script for the Facet Reduce command.
	/// </summary>
	public class FacetReduceScriptGenerator : Api.Scripting.ScriptGenerator<MeshReduceCommandInitializer>
	{
		/// <summary>
		/// Null until GeneratePreScript runs; GenerateScript checks it and drops the selection
		/// argument while it is null.
		/// </summary>
		private string _selectString;

		public override void GeneratePreScript(
			MeshReduceCommandInitializer initializer)
		{
			_selectString = $"selection = {ScriptingHelper.GenerateSelection(initializer.PrimeSelectionPoints.Cast<ISelectionPoint>().ToList())}";
		}

		/// <summary>
		/// Generate the script.
		/// </summary>
		/// <param name="initializer">The initializer.</param>
		/// <returns>A string with the generated script.</returns>
		public override string GenerateScript(MeshReduceCommandInitializer initializer)
        {
            var script = new StringBuilder();

            // FacetPercentage is turned into 1 - FacePercentage both for the default comparison
            // and for the output, so 0.3 gives a TriangleReduction of 0.7.
            bool createOptions = Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord
                || !Accuracy.EqualAngles(1-initializer.FacePercentage, FacetReduceOptions.DefaultTriangleReduction)
                || !Accuracy.EqualAngles(initializer.MaxError, FacetReduceOptions.DefaultMaxError);

            if (createOptions)
			{
				script.AppendLine("options = FacetReduceOptions()");
			}

			if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord
				|| !Accuracy.EqualAngles(1-initializer.FacePercentage, FacetReduceOptions.DefaultTriangleReduction))
			{
				script.AppendLine($"options.TriangleReduction = {ScriptingHelper.GenerateCodeForParameter(1-initializer.FacePercentage)}");
            }

			if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord
				|| !Accuracy.EqualAngles(initializer.MaxError, FacetReduceOptions.DefaultMaxError))
			{
				script.AppendLine($"options.MaxError = {ScriptingHelper.GenerateCodeForParameter(initializer.MaxError)}");
            }

			// With a stored selection line, selection is passed first and options second;
			// otherwise Create gets only options, or no argument at all.
			if(_selectString != null)
            {
                script.AppendLine(_selectString);
                script.AppendLine($"result = FacetReduce.Create(selection{(createOptions ? ", options" : string.Empty)})");
            }
            else
            {
                script.AppendLine($"result = FacetReduce.Create({(createOptions ? "options" : string.Empty)})");
            }

            return script.ToString();
		}
	}
}
