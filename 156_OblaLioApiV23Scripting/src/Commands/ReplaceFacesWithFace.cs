// ReSharper disable All

namespace OblaLio.Api.V23.Scripting.Commands
{
	using Session = OblaLio.UserInterface.Session;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using System.Reflection;
	using System.Windows.Forms;
	using OblaLio.Api.V23;
	using OblaLio.Api.V23.Scripting;
	using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
	using OblaLio.Api.V23.Scripting.Commands.CommandResults;
	using OblaLio.Api.V23.Scripting.Helpers;
	using OblaLio.Api.V23.Scripting.Internal;
	using OblaLio.Api.V23.Scripting.Selection;
	using OblaLio.Commands;
	using OblaLio.Commands.Script;
	using OblaLio.Geometry;
	using OblaLio.Scripting;
	using OblaLio.UserInterface;

	/// <summary>
	/// Will remove all selected faces, replacing them with a single face based upon the boundary edges of the selected faces.
	/// </summary>
	public class ReplaceFacesWithFace
	{
		/// <summary>
		/// Will remove all selected faces, replacing them with a single face based upon the boundary edges of the selected faces.
		/// </summary>
		/// <param name="faces">Faces.</param>
		/// <param name="options">Optional: Command options.</param>
		/// <returns>ReplaceFacesWithFaceResult</returns>
		public static ReplaceFacesWithFaceResult Execute(ICollection faces, ReplaceFacesWithFaceOptions options = default)
		{
			// Every input item ends up here as a raw evaluation, so both Execute overloads reach
			// RunCommand with the same kind of collection.
			ICollection<IEvaluation> evalsToKeep = new List<IEvaluation>();

			foreach (object face in faces)
			{
				// Items that are already evaluations are used as they are. Anything else is
				// treated as a wrapped document object and unwrapped.
				if (face is IEvaluation wrappedObject)
				{
					evalsToKeep.Add(wrappedObject);
				}
				else
				{
					// A non-IDocObject item becomes null through the "as" cast, and Unwrap is
					// given that null under the label "object".
					evalsToKeep.Add(DocObjectGeneral.Unwrap("object", face as IDocObject));
				}
			}
			return ReplaceFacesWithFace.RunCommand(evalsToKeep, options);
		}

		/// <summary>
		/// Will remove all selected faces, replacing them with a single face based upon the boundary edges of the selected faces.
		/// </summary>
		/// <param name="selection">Faces to delete.</param>
		/// <param name="options">Optional: Command options.</param>
		/// <param name="info">Optional: interface for accessing internal script information from the UI.</param>
		/// <returns>ReplaceFacesWithFaceResult</returns>
		[SelectionValidationAttribute2("ReplaceFacesWithFace", "selection", OblaLio.Scripting.SelectionType.Body | OblaLio.Scripting.SelectionType.Face | OblaLio.Scripting.SelectionType.Curve | OblaLio.Scripting.SelectionType.Edge, default(int), default(OblaLio.Scripting.ValidationComparer), "ScriptSelection", default(string), "ScriptBodyFaceCurveEdgeSelectionError")]
		[LocalizedParameter("options", "ScriptOptions", null)]
		public static ReplaceFacesWithFaceResult Execute(ISelection selection, ReplaceFacesWithFaceOptions options = default, ICommandInfo info = null)
		{
			// The validation rules are read from this method's own attributes, so changing the
			// attribute above changes which selection types are accepted.
			return ReplaceFacesWithFace.RunCommand(SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList<SelectionValidationAttribute2>(), selection, null), options, info);
		}

		private static ReplaceFacesWithFaceResult RunCommand(ICollection<IEvaluation> evals, ReplaceFacesWithFaceOptions options = default, ICommandInfo info = null)
		{
			// With no caller-supplied info, a temporary one is created so the result can still
			// report created and modified objects.
			info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
			if (options == null)
			{
				options = new ReplaceFacesWithFaceOptions();
			}
			ICollection<IEvaluation> tangentFaces;
			// Tangent faces are optional. An empty list stands in for null so the initializer
			// never receives null.
			if (options.TangentFaces != null)
			{
				tangentFaces = SelectionMethods.GetEvaluations(options.TangentFaces);
			}
			else
			{
				ICollection<IEvaluation> collection = new List<IEvaluation>();
				tangentFaces = collection;
			}
			// The original evaluations are passed to the result together with info, so the result
			// can refer to the faces that were replaced.
			ReplaceFacesWithFaceResult result = new ReplaceFacesWithFaceResult(new ReplaceFaceSingleFaceInitializer(((IHasRootContext)InteractionWindow.ActiveWindow).RootContext, evals, tangentFaces, false, false, false, info, true).Execute(), info, evals);
			return result;
		}
	}
}
