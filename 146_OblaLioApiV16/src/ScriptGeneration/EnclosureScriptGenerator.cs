/*
 * Builds the script text that recreates an enclosure: a new options object, its type, a cushion
 * line chosen by the cushion's runtime type, and then optional lines for custom body, frame and
 * cushion proportion. Each optional line is written only when verbose recording is on or the value
 * differs from the case the code treats as default. Body items and meshes are then merged into one
 * selection, and the script ends with the Enclosure.Create call that uses it. Unlike the beam-fix
 * generators, it reads the session's scripting context without checking it for null.
 */
using System.Text;
using OblaLio;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Collections;
using System.Collections.Generic;
using OblaLio.UserInterface;
using OblaLio.Geometry;


namespace OblaLio.Api.V16.ScriptGeneration
{
	using Api = global::OblaLio.Api;
	using Session = OblaLio.UserInterface.Session;
	public class EnclosureScriptGenerator : Api.Scripting.ScriptGenerator<CreateEnclosureCommandInitializer>
	{
		public override string GenerateScript(CreateEnclosureCommandInitializer initializer)
		{
			StringBuilder command = new StringBuilder();
			command.AppendLine("options = EnclosureOptions()");
			// The enclosure type is written by its enum name, so the script's EnclosureType must
			// have a member with that same name.
			command.AppendLine(string.Format("options.EnclosureType = EnclosureType.{0}", initializer.Enclosure.Type));
			// The three cushion checks run one after another; a cushion of none of these types
			// writes no cushion line at all.
			var boxEnclosure = initializer.Enclosure.Cushion as BoxEnclosureCushion;
			if (boxEnclosure != null)
			{
				// Arguments go in the order X low, X high, Y low, Y high, Z low, Z high, each
				// formatted as a length by the helper.
				command.AppendLine(string.Format("options.EnclosureCushion = BoxEnclosureCushion({0},{1},{2},{3},{4},{5})",
					ScriptingHelper.GenerateCodeForLength(boxEnclosure.X.Low),
					ScriptingHelper.GenerateCodeForLength(boxEnclosure.X.High),
					ScriptingHelper.GenerateCodeForLength(boxEnclosure.Y.Low),
					ScriptingHelper.GenerateCodeForLength(boxEnclosure.Y.High),
					ScriptingHelper.GenerateCodeForLength(boxEnclosure.Z.Low),
					ScriptingHelper.GenerateCodeForLength(boxEnclosure.Z.High)));
			}
			var cylEnclosure = initializer.Enclosure.Cushion as CylinderEnclosureCushion;
			if (cylEnclosure != null)
			{
				command.AppendLine(string.Format("options.EnclosureCushion = CylinderEnclosureCushion({0},{1},{2})",
					ScriptingHelper.GenerateCodeForLength(cylEnclosure.Axis.Low),
					ScriptingHelper.GenerateCodeForLength(cylEnclosure.Axis.High),
					ScriptingHelper.GenerateCodeForLength(cylEnclosure.Radius)));
			}
			var spheEnclosure = initializer.Enclosure.Cushion as SphereEnclosureCushion;
			if (spheEnclosure != null)
			{
				command.AppendLine(string.Format("options.EnclosureCushion = SphereEnclosureCushion({0})",
					ScriptingHelper.GenerateCodeForLength(spheEnclosure.Radius)));
			}

			// In verbose mode with no custom shape this writes "options.CustomBody = None";
			// otherwise the shape becomes a one-item selection and Items[0] picks that item.
			if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.Enclosure.CustomShape != null)
				command.AppendLine(string.Format("options.CustomBody = {0}", (initializer.Enclosure.CustomShape != null) ? ScriptingHelper.GenerateSelection(new List<IEvaluation>() { initializer.Enclosure.CustomShape }) + ".Items[0]" : "None"));
			// A null frame is not equal to Frame.World, so it enters this block and is written as
			// Frame.World by the branch below.
			if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.Enclosure.Frame != Frame.World)
			{
				if (initializer.Enclosure.Frame == null)
				{
					command.AppendLine("options.Frame = Frame.World");
				}
				else
				{
					command.AppendLine(string.Format("options.Frame = {0}", ScriptingHelper.GenerateCodeForParameter(initializer.Enclosure.Frame)));
				}
			}
			// A proportion equal to 0.25 within the tolerance of EqualDoubles gets no line unless
			// recording is verbose.
			if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !Accuracy.EqualDoubles(initializer.Cushion, 0.25))
				command.AppendLine(string.Format("options.CushionProportion = {0}", ScriptingHelper.GenerateCodeForPercent(initializer.Cushion)));
			ICommandInfo commandInfo = initializer.CommandInfo;
			// The leading comma lets the name be appended straight after the options argument, for
			// example "Enclosure.Create(selection, options, Name)".
			string name = (commandInfo == null) ? string.Empty : ", " + commandInfo.Name;

			// Either source may be null and is then skipped; the two are gathered in one Set
			// before being turned into the list that the selection is built from.
			var body = new Set<ISelectionPoint>();
			if (initializer.BodyItems != null)
				body.AddRange(initializer.BodyItems);
			if (initializer.Meshes != null)
				body.AddRange(initializer.Meshes);
			command.AppendLine(string.Format("selection = {0}", ScriptingHelper.GenerateSelection(body.ToList(), null, false)));
			command.AppendLine(string.Format("result = Enclosure.Create(selection{0}{1})", (command.Length == 0) ? string.Empty : ", options", name));

			return command.ToString();
		}
	}
}
