using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
	/// <summary>
	/// <see cref="ScriptGenerator{T}"/> for <see cref="FixExtendableSketchCurvesCommandInitializer"/>
	/// </summary>
	public class FixExtendableCurvesScriptGenerator : ScriptGenerator<FixExtendableSketchCurvesCommandInitializer>
	{
		private string _selectionString;

		/// <summary>
		/// Prepare script parameters before the editor exits recording mode. Use this method to save parameters that will be
		/// used in the script generation to ensure that parameters relevant to the operation, such as the state of the
		/// cancellable thumbnail editor are processed and ignored when the script is later generated.
		/// </summary>
		/// <param name="initializer">The initializer passed through to <see cref="GenerateScript(FixExtendableSketchCurvesCommandInitializer)"/>.</param>
		public override void GeneratePreScript(FixExtendableSketchCurvesCommandInitializer initializer)
		{
			var selection = new List<ISelectionPoint>();
			selection.AddRange(initializer.SelectionPoints.Cast<ISelectionPoint>());
			_selectionString = ScriptingHelper.GenerateSelection(selection, orderDependent: false);
		}

		/// <summary>
		/// Generates a command sequence equivalent to manually activating the command.
		/// </summary>
		/// <param name="initializer">The initializer for the command.</param>
		/// <returns>The generated command sequence</returns>
		public override string GenerateScript(FixExtendableSketchCurvesCommandInitializer initializer)
		{
			var script = new StringBuilder();

			// Extending to curves is always passed as false, so that option is never written for
			// sketch curves.
			string options = FixAllExtendableSurfacesScriptGenerator.GetOptions(initializer.MaxDistance ?? FixExtendableSurfacesOptions.DefaultMaxEdgeDistance, initializer.AllowPartialIntersection, initializer.IsDoMerge, !initializer.Forward, initializer.SameBody, false);
			script.AppendLine(options);
			script.AppendLine(string.Format("selection = {0}", _selectionString));
			if (string.IsNullOrEmpty(options))
			{
				script.AppendLine(string.Format("result = FixExtendableSurfaces.FixSpecific(selection)"));
			}
			else
			{
				script.AppendLine(string.Format("result = FixExtendableSurfaces.FixSpecific(selection, options)"));
			}

			return script.ToString();
		}
	}
}
