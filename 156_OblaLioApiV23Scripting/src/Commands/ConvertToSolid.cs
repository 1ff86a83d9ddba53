/*
 * Exposes conversion of faceted bodies into solid bodies to scripts. The method validates the
 * script selection against its own attribute and keeps only the IMesh evaluations. It then runs a
 * MeshToSolidCommandInitializer with the mergeFaces flag and wraps the initializer's boolean
 * outcome, together with the command info, in the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Commands;
using Script = OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands
{
	/// <summary>
	/// Contains commands for Convert to Solid.
	/// </summary>
	[OblaLio.Commands.ScriptGeneratorType(typeof(MeshToSolidCommandInitializer))]
	public class ConvertToSolid
	{
		/// <summary>
		/// Converts the selected user consume body to a solid body.
		/// </summary>
		/// <param name="selection">The faceted body to be converted.</param>
		/// <param name="mergeFaces">Merge neighboring planar faces.</param>
		[OblaLio.Scripting.LocalizedParameterAttribute("mergeFaces", "ScriptMergeFaces", null)]
		[OblaLio.Scripting.SelectionValidationAttribute2("ConvertToSolid", "selection", OblaLio.Scripting.SelectionType.Any, 0, OblaLio.Scripting.ValidationComparer.None, "ScriptSelection", null, "ScriptSelectionError")]
		public static CommandResults.ConvertToSolidResult Execute(Selection.ISelection selection, bool mergeFaces, Script.ICommandInfo info = null)
		{
			// The query is lazy. The attribute-driven validation runs here, but the OfType filter
			// is re-evaluated each time the sequence is enumerated.
			IEnumerable<IMesh> meshes = Internal.SelectionValidation.SelectionValid(System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(OblaLio.Scripting.SelectionValidationAttribute2)).Cast<OblaLio.Scripting.SelectionValidationAttribute2>().ToList(), selection, "selection").OfType<IMesh>();
			if (!meshes.Any())
			{
				// This check comes before the command info is created, so an empty or mesh-free
				// selection never allocates a temporary info.
				throw new ArgumentException("Invalid selection: expected at least one faceted body");
			}
			info = info ?? UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as Script.ICommandInfo;
			// The meshes are cast back to IEvaluation because the initializer takes a list of
			// evaluations.
			bool val = new OblaLio.Commands.MeshToSolidCommandInitializer(meshes.Cast<IEvaluation>().ToList(), mergeFaces, info).Execute();
			return new CommandResults.ConvertToSolidResult(val, info);
		}
	}
}
