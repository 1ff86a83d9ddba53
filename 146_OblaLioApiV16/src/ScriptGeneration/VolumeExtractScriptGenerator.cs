/*
 * Records a volume-extract command as a script. Primary and secondary selections are turned into
 * text. A seed point with a refined position on a nominal face is converted to proportional UV
 * values on that face and written as an EvalProportion expression, whose receiver depends on the
 * recording's selection mode. An options block is written when verbose recording is on, a seed
 * line exists, or merging or capping-edge imprinting is enabled. The script ends with
 * VolumeExtract.Create, with empty selections written as None.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
	using Session = OblaLio.UserInterface.Session;
	public class VolumeExtractScriptGenerator : ScriptGenerator<CreateVolumeExtractBodyCommandInitializer>
	{
		public override string GenerateScript(CreateVolumeExtractBodyCommandInitializer initializer)
		{
			// Generate selections
			var selectionString = ScriptingHelper.GenerateSelection(initializer.SelectionPoints.Cast<ISelectionPoint>().ToList());
			var secondaryString = ScriptingHelper.GenerateSelection(initializer.SecondaryPoints.Cast<ISelectionPoint>().ToList());

			// Process Seed Point
			string seedPointLine = null;
			var seedPointForScript = initializer.SeedPoint.RefinedPoint;

			if (seedPointForScript != null)
			{
				var face = (initializer.SeedPoint.Target as INominalFace);

				// A seed whose target is not a nominal face leaves seedPointLine null, so only
				// verbose recording writes a seed line, as None.
				if (face != null)
				{
					ISurfaceEvaluation proj = face.ModelerFace.ProjectPoint(seedPointForScript.Value);
					// Each parameter is normalized to its range: with a U range starting at 2 and
					// spanning 4, a projected U of 3 gives (3 - 2) / 4 = 0.25.
					double percentU = (proj.Param.U - face.ModelerFace.ParameterizationU.Range.Start) / face.ModelerFace.ParameterizationU.Range.Span;
					double percentV = (proj.Param.V - face.ModelerFace.ParameterizationV.Range.Start) / face.ModelerFace.ParameterizationV.Range.Span;

					// Targets and None both name the face by index, Pick uses a selection ray, and
					// Variables uses the object's Item; any other mode throws.
					switch (Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode)
					{
						case ScriptSelectionMode.Targets:
						case ScriptSelectionMode.None:
							var name = ScriptingHelper.ToIndex(initializer.SeedPoint.Target);
							// InvariantCulture keeps the decimal separator a period whatever the
							// locale.
							seedPointLine = string.Format(CultureInfo.InvariantCulture, "options.SeedPoint = {0}.EvalProportion({1}, {2})", name, percentU, percentV);
							break;
						case ScriptSelectionMode.Pick:
							var selectionRay = ScriptingHelper.GetSelectionRay(new List<ISelectionPoint> { initializer.SeedPoint }, true, false);
							seedPointLine = string.Format(CultureInfo.InvariantCulture, "options.SeedPoint = {0}.EvalProportion({1}, {2})", selectionRay, percentU, percentV);
							break;
						case ScriptSelectionMode.Variables:
							var seed = ScriptingHelper.ToObject(initializer.SeedPoint);
							seedPointLine = string.Format(CultureInfo.InvariantCulture, "options.SeedPoint = {0}.Item.EvalProportion({1}, {2})", seed.Name, percentU, percentV);
							break;
						default:
							throw new ArgumentOutOfRangeException();
					}
				}
			}

			StringBuilder builder = new StringBuilder();

			var commandInfo = initializer.CommandInfo;
			var commandName = commandInfo == null ? string.Empty : ", " + commandInfo.Name;

			if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
				!string.IsNullOrEmpty(seedPointLine) ||
				initializer.MergeCreatedVolume ||
				initializer.ImprintCappingEdges)
			{
				builder.AppendLine("options = VolumeExtractOptions()");
				if (!string.IsNullOrEmpty(seedPointLine))
				{
					builder.AppendLine(seedPointLine);
				}
				else if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
				{
					builder.AppendLine(string.Format("options.SeedPoint = {0}", "None" ));
				}
				if (initializer.MergeCreatedVolume || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
				{
					// The boolean is appended in its .NET form, True or False.
					builder.AppendLine("options.MergeCreatedVolume = " + initializer.MergeCreatedVolume);
				}

				if (initializer.ImprintCappingEdges || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
				{
					builder.AppendLine("options.ImprintCappingEdges = " + initializer.ImprintCappingEdges);
				}

				// Empty selection text is written as None so the Create call always gets both
				// arguments.
				builder.AppendLine(string.Format("selection = {0}", string.IsNullOrEmpty(selectionString) ? "None" : selectionString ));
				builder.AppendLine(string.Format("secondarySelection = {0}", string.IsNullOrEmpty(secondaryString) ? "None" : secondaryString ));
				builder.AppendLine(string.Format("result = VolumeExtract.Create(selection, secondarySelection, options{0})", commandName ));
			}
			else
			{
				builder.AppendLine(string.Format("selection = {0}", string.IsNullOrEmpty(selectionString) ? "None" : selectionString ));
				builder.AppendLine(string.Format("secondarySelection = {0}", string.IsNullOrEmpty(secondaryString) ? "None" : secondaryString ));
				builder.AppendLine(string.Format("result = VolumeExtract.Create(selection, secondarySelection{0})", commandName ));
			}

			return builder.ToString();
		}
	}
}
