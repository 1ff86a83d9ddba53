/*
 * Records a fix of specific extendable surfaces in the same way as the sketch-curve generator. The
 * selection holds the edges plus, when given, the up-to sketch curves, and ExtendToCurves is
 * passed through to the shared options builder. GeneratePreScript must run before GenerateScript,
 * which reads the stored selection.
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
	public class FixExtendableSurfacesScriptGenerator : ScriptGenerator<FixExtendableSurfacesCommandInitializer>
	{
		private string _selectionString;

		public override void GeneratePreScript(FixExtendableSurfacesCommandInitializer initializer)
		{
			List<ISelectionPoint> selections = new List<ISelectionPoint>();
			selections.AddRange(initializer.Edges.Cast<ISelectionPoint>());
			if (initializer.UptoSketchCurves != null)
			{
				// Each up-to curve contributes only its First element, wrapped in a SelectionPoint
				// with a null second argument and placed after all edges.
				selections.AddRange(initializer.UptoSketchCurves
					.Select(u => (ISelectionPoint)new SelectionPoint(u.First, null)).ToList());
			}

			_selectionString = ScriptingHelper.GenerateSelection(selections, null, true);
		}

		public override string GenerateScript(FixExtendableSurfacesCommandInitializer initializer)
		{
			StringBuilder builder = new StringBuilder();

			// A null MaxDistance falls back to
			// FixExtendableSurfacesOptions.DefaultMaxEdgeDistance, and Forward is passed inverted.
			var options = FixAllExtendableSurfacesScriptGenerator.GetOptions(initializer.MaxDistance ?? FixExtendableSurfacesOptions.DefaultMaxEdgeDistance,
				initializer.AllowPartialIntersection, initializer.IsDoMerge,
				!initializer.Forward, initializer.SameBody, initializer.ExtendToCurves);

			builder.AppendLine(options);

			builder.AppendLine(string.Format("selection = {0}", _selectionString));


			// The options variable is passed only when GetOptions returned text.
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
