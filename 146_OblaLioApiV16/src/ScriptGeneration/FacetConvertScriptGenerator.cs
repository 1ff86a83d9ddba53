/*
 * Records a facet convert as script text in two calls. GeneratePreScript turns the initializer's
 * points into a selection assignment kept in _selectString. GenerateScript later emits an optional
 * options block, then that stored line, then the FacetConvert.Create call. Each option line is
 * written only during verbose recording or when its value differs from the FacetConvertOptions
 * default, and the options object is created and passed only when at least one such line can
 * appear.
 */
using System.Linq;
using System.Text;
using OblaLio.Collections;
using OblaLio.Commands.AdditiveManufacturing;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Internal;

namespace OblaLio.Api.V16.ScriptGeneration
{
	using Api = global::OblaLio.Api;
	using Session = OblaLio.UserInterface.Session;
	/// <summary>
	/// Generates script for the Facet Convert command.
	/// </summary>
	public class FacetConvertScriptGenerator : Api.Scripting.ScriptGenerator
		<MeshConvertCommandInitializer>
	{
		/// <summary>
		/// Holds the full "selection = ..." line, and only GeneratePreScript sets it, so that call
		/// has to come before GenerateScript on the same instance.
		/// </summary>
		private string _selectString;

		public override void GeneratePreScript(
			MeshConvertCommandInitializer initializer)
		{
			_selectString = $"selection = {ScriptingHelper.GenerateSelection(initializer.Points.Cast<ISelectionPoint>().ToList())}";
		}

		/// <summary>
		/// Generate the script.
		/// </summary>
		/// <param name="initializer">The initializer.</param>
		/// <returns>A string with the generated script.</returns>
		public override string GenerateScript(MeshConvertCommandInitializer initializer)
        {
            var script = new StringBuilder();

            // This is the OR of every per-option condition below, so the options variable is
            // defined whenever any options line is written, and the Create call passes it exactly
            // then.
            bool createOptions = Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord
                || !Accuracy.EqualLengths(initializer.Deviation, FacetConvertOptions.DefaultDeviation)
                || !Accuracy.EqualAngles(initializer.Angle, FacetConvertOptions.DefaultAngle)
                || initializer.KeepOriginal
                || initializer.AspectRatio >= 0.0
                || initializer.MaxEdgeLength >= 0.0;

  			if (createOptions)
			{
				script.AppendLine("options = FacetConvertOptions()");
			}

			if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord
				|| !Accuracy.EqualLengths(initializer.Deviation, FacetConvertOptions.DefaultDeviation))
			{
				script.AppendLine($"options.Deviation = {ScriptingHelper.GenerateCodeForLength(initializer.Deviation)}");
            }

			if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord
				|| !Accuracy.EqualAngles(initializer.Angle, FacetConvertOptions.DefaultAngle))
			{
				script.AppendLine($"options.Angle = {ScriptingHelper.GenerateCodeForAngle(initializer.Angle)}");
            }

			// Outside verbose mode only a true KeepOriginal is written; a false value appears only
			// in a verbose record.
			if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord
				|| initializer.KeepOriginal)
			{
				script.AppendLine($"options.KeepOriginal = {ScriptingHelper.GenerateCodeForBoolean(initializer.KeepOriginal)}");
            }

			// A negative AspectRatio means it is unset: it is skipped normally and written as None
			// in verbose mode, so -1 gives "options.AspectRatio = None" while 2.5 gives the
			// formatted number.
			if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord
				|| initializer.AspectRatio >= 0)
			{
				script.AppendLine($"options.AspectRatio = {(initializer.AspectRatio >= 0 ? ScriptingHelper.GenerateCodeForDouble(initializer.AspectRatio) : "None")}");
            }

			// Follows the same negative-means-unset rule as AspectRatio, but a set value is
			// formatted as a length.
			if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord
				|| initializer.MaxEdgeLength >= 0)
			{
				script.AppendLine($"options.MaxEdgeLength = {(initializer.MaxEdgeLength >= 0 ? ScriptingHelper.GenerateCodeForLength(initializer.MaxEdgeLength) : "None")}");
            }

			// The selection line must precede the Create call, which reads the selection variable
			// it defines.
			script.AppendLine(_selectString);
			script.AppendLine($"result = FacetConvert.Create(selection{(createOptions ? ", options" : string.Empty)})");

            return script.ToString();
		}
	}
}
