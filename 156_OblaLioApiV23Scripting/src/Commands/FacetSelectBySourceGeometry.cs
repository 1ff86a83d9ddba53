using System;
using System.Linq;
using System.Reflection;
using OblaLio.Commands;
using Script = OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands
{
	using License = OblaLio.License;
	/// <summary>
	/// Narrows a mesh selection to facets near the reference geometry.
	/// </summary>
	public class FacetSelectBySourceGeometry
	{
		/// <summary>
		/// Choosing the facets in the secondary selection that have any triangle vertices that are near the 
		/// reference geometry. To maintain consistency with what the user sees, this function only considers 
		/// the visible triangles within each facet. 
		/// </summary>
		/// <param name="referenceGeometry">The primary selected planar face(s) and/or planar body(ies) whose bounding box will determine which facets to select.</param>
		/// <param name="meshes">The secondary selected facets, which will be trimmed to the facets that are within the bounding box.</param>
		[OblaLio.Scripting.SelectionValidationAttribute2("FacetSelectBySourceGeometry", "referenceGeometry", OblaLio.Scripting.SelectionType.Any, 0, OblaLio.Scripting.ValidationComparer.None, "ScriptSelection", null, "ScriptSelectionError")]
		[OblaLio.Scripting.SelectionValidationAttribute2("FacetSelectBySourceGeometry", "meshes", OblaLio.Scripting.SelectionType.Any, 0, OblaLio.Scripting.ValidationComparer.None, "ScriptSecondarySelectionSelection", null, "ScriptSelectionError")]
		public static OblaLio.Api.V23.Scripting.Selection.ISelection Create(OblaLio.Api.V23.Scripting.Selection.ISelection referenceGeometry, OblaLio.Api.V23.Scripting.Selection.ISelection meshes, Script.ICommandInfo info = null)
		{
			// Only the meshes parameter is validated; referenceGeometry is read directly through
			// GetEvaluations.
			System.Collections.Generic.ICollection<OblaLio.IEvaluation> selarray = Internal.SelectionValidation.SelectionValid(System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(OblaLio.Scripting.SelectionValidationAttribute2)).Cast<OblaLio.Scripting.SelectionValidationAttribute2>().ToList(), meshes, "meshes");
			info = info ?? UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as Script.ICommandInfo;

			if (!License.Instance.IsAdditiveMfgLicenseConsumed)
			{
				throw new Exception("Improper license");
			}
			UserInterface.IInteractionWindow interactionWindow = UserInterface.InteractionWindow.ActiveWindow;
			// The HashSet drops duplicate reference items.
			System.Collections.Generic.HashSet<IEvaluation> refGeom = new System.Collections.Generic.HashSet<IEvaluation>();
			foreach (IEvaluation geom in Selection.SelectionMethods.GetEvaluations(referenceGeometry))
			{
				refGeom.Add(geom);
			}
			System.Collections.Generic.ICollection<IMesh> meshCol = new System.Collections.Generic.List<IMesh>();
			foreach (IEvaluation item in selarray)
			{
				// Non-mesh items in the secondary selection are ignored.
				if (item is IMesh)
				{
					meshCol.Add(item as IMesh);
				}
			}
			MeshSelectBySourceGeometryCommand command = new OblaLio.Commands.MeshSelectBySourceGeometryCommand(interactionWindow, refGeom, meshCol);
			// Running through the session's ExecuteCommand, rather than an initializer, means the
			// result is read from command.Selection afterwards.
			OblaLio.UserInterface.Session.Current.ExecuteCommand(command);
			return new OblaLio.Api.V23.Scripting.Selection.Selection(DocObjectHelper.CreateWrapper(command.Selection));
		}
	}
}
