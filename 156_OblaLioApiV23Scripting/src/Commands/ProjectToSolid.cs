using System.Linq;
using OblaLio.Commands;
using Script = OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands
{
	/// <summary>
	/// Edge projection command; no licence check is made here.
	/// </summary>
	public class ProjectToSolid
	{
		/// <summary>
		/// Projects a group of edge curves to either the backside of selected solid bodies or through a combination of solid bodies and the backside of faces in selected sheets into the faces of either the selected solid body or the selected faces that are intersected by the projection planes. Projection planes are defined by the planes located at the start and end of the extended edge curves with a normal along the selected direction or face.
		/// </summary>
		/// <param name="selection">The curved edges of the face(s) to project to the target face(s).</param>
		/// <param name="targetFaces">The target faces to project to. If it's a single solid body, the selection is the backside of the faces.</param>
		/// <param name="directionSelection">The directional selection to determine the planes from which the edges are projected. This can either be a valid planar edge, or a planar face.</param>
		/// <param name="options">Options.</param>
		[OblaLio.Scripting.SelectionValidationAttribute2("ProjectToSolid", "selection", OblaLio.Scripting.SelectionType.Any, 0, OblaLio.Scripting.ValidationComparer.None, "ScriptSelection", null, "ScriptSelectionError")]
		[OblaLio.Scripting.SelectionValidationAttribute2("ProjectToSolid", "targetFaces", OblaLio.Scripting.SelectionType.Face, 0, OblaLio.Scripting.ValidationComparer.None, "ScriptTargetFacesSelection", null, "ScriptFaceSelectionError")]
		[OblaLio.Scripting.SelectionValidationAttribute2("ProjectToSolid", "directionSelection", OblaLio.Scripting.SelectionType.Any, 0, OblaLio.Scripting.ValidationComparer.None, "ScriptDirectionSelection", null, "ScriptSelectionError")]
		[OblaLio.Scripting.LocalizedParameterAttribute("options", "ScriptOptions", null)]
		public static CommandResults.ProjectToSolidResult Execute(Selection.ISelection selection, Selection.ISelection targetFaces, Selection.ISelection directionSelection, Commands.CommandOptions.ProjectToSolidOptions options = null, Script.ICommandInfo info = null)
		{
			// None of the three selections is validated against the attributes here; they are read
			// directly.
			UserInterface.IInteractionWindow interactionWindow = UserInterface.InteractionWindow.ActiveWindow;
			if (options == null)
			{
				options = new Commands.CommandOptions.ProjectToSolidOptions();
			}
			info = info ?? UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as Script.ICommandInfo;

			// Only INominalFace targets are kept, and only the first direction item is used; an
			// empty direction selection passes null.
			OblaLio.Commands.ProjectToSolidCommandInitializer commandInitializer = new OblaLio.Commands.ProjectToSolidCommandInitializer(
				interactionWindow,
				Selection.SelectionMethods.GetEvaluations(selection),
				Selection.SelectionMethods.GetEvaluations(targetFaces).OfType<INominalFace>().ToList(),
				Selection.SelectionMethods.GetEvaluations(directionSelection).FirstOrDefault(),
				options.ExtendTargetFaces,
				options.ProjectThroughSolids,
				options.ExtendProjectedEdges,
				options.ProjectSilhouetteEdges,
				true,
				info);
			commandInitializer.Execute();
			// Success is judged by objects recorded as created in info, not by the initializer's
			// return value, so a run that creates nothing reports false.
			return new CommandResults.ProjectToSolidResult(info.Created.Count > 0, info);
		}
	}
}
