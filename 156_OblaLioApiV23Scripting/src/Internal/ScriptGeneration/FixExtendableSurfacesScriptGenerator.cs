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
	/// <see cref="ScriptGenerator{T}"/> for <see cref="FixExtendableSurfacesCommandInitializer"/>
	/// </summary>
	public class FixExtendableSurfacesScriptGenerator : ScriptGenerator<FixExtendableSurfacesCommandInitializer>
	{
		private string _selectionString;

		/// <summary>
		/// Prepare script parameters before the editor exits recording mode. Use this method to save parameters that will be
		/// used in the script generation to ensure that parameters relevant to the operation, such as the state of the
		/// cancellable thumbnail editor are processed and ignored when the script is later generated.
		/// </summary>
		/// <param name="initializer">The initializer passed through to <see cref="GenerateScript(FixExtendableSurfacesCommandInitializer)"/>.</param>
		public override void GeneratePreScript(FixExtendableSurfacesCommandInitializer initializer)
		{
			var selection = new List<ISelectionPoint>();
			selection.AddRange(initializer.Edges.Cast<ISelectionPoint>());
			if (initializer.UptoSketchCurves != null)
			{
				// Only the first element of each up-to sketch curve pair goes into the selection,
				// with no selection info attached.
				selection.AddRange(initializer.UptoSketchCurves.Select(u => (ISelectionPoint)new SelectionPoint((IEvaluation)u.First, (ISelectionInfo)null)).ToList());
			}
			// Edges and up-to curves are merged into one selection that does not depend on order.
			_selectionString = ScriptingHelper.GenerateSelection(selection, orderDependent: false);
		}

		/// <summary>
		/// Generates a command sequence equivalent to manually activating the command.
		/// </summary>
		/// <param name="initializer">The initializer for the command.</param>
		/// <returns>The generated command sequence</returns>
		public override string GenerateScript(FixExtendableSurfacesCommandInitializer initializer)
		{
			var script = new StringBuilder();

			// A null maximum distance falls back to the default. The trim flag is the inverse of
			// Forward.
			string options = FixAllExtendableSurfacesScriptGenerator.GetOptions(initializer.MaxDistance ?? FixExtendableSurfacesOptions.DefaultMaxEdgeDistance, initializer.AllowPartialIntersection,
				initializer.IsDoMerge, !initializer.Forward, initializer.SameBody, initializer.ExtendToCurves);
			// When GetOptions returns empty, this writes a blank line before the selection.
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
