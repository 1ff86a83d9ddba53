/*
 * Records a fix of specific extendable sketch curves. GeneratePreScript converts the selection
 * points into a selection string held in a field for GenerateScript. GenerateScript writes the
 * options text from FixAllExtendableSurfacesScriptGenerator.GetOptions, a selection line, and a
 * FixSpecific call that passes options only when that text is not empty.
 */
using System.Linq;
using System.Collections.Generic;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using FixExtendableSurfacesOptions = OblaLio.Api.V16.Scripting.Commands.CommandOptions.FixExtendableSurfacesOptions;

namespace OblaLio.Api.V16.ScriptGeneration
{
	public class FixExtendableCurvesScriptGenerator : ScriptGenerator<FixExtendableSketchCurvesCommandInitializer>
	{
		private string _selectionString;

		public override void GeneratePreScript(FixExtendableSketchCurvesCommandInitializer initializer)
		{
			List<ISelectionPoint> selections = new List<ISelectionPoint>();
			selections.AddRange(initializer.SelectionPoints.Cast<ISelectionPoint>());

			_selectionString = ScriptingHelper.GenerateSelection(selections, null, true);
		}

		public override string GenerateScript(FixExtendableSketchCurvesCommandInitializer initializer)
		{
			StringBuilder builder = new StringBuilder();

			// A null MaxDistance falls back to
			// FixExtendableSurfacesOptions.DefaultMaxEdgeDistance, Forward is passed inverted, and
			// the last flag is always false here.
			var options = FixAllExtendableSurfacesScriptGenerator.GetOptions(initializer.MaxDistance ?? FixExtendableSurfacesOptions.DefaultMaxEdgeDistance,
				initializer.AllowPartialIntersection, initializer.IsDoMerge,
				!initializer.Forward, initializer.SameBody, false);

			builder.AppendLine(options);

			builder.AppendLine(string.Format("selection = {0}", _selectionString));
			
			if (string.IsNullOrEmpty(options))
			{
				builder.AppendLine(string.Format("result = FixExtendableSurfaces.FixSpecific(selection)"));
			}
			else
			{
				builder.AppendLine(string.Format("result = FixExtendableSurfaces.FixSpecific(selection, options)"));
			}
			return builder.ToString();
		}
	}
}
