/*
 * Exposes facet remeshing to scripts. The main overload validates the selection, defaults the
 * options and checks the license. It then passes the selected meshes and mesh points to a
 * MeshRemeshCommandInitializer using the option tolerances. Afterwards it counts what was created.
 * When new mesh points exist, it makes them and the surviving original mesh points the active
 * selection. The parameterless overload feeds the current active selection into the main one.
 */
using System;
using System.Linq;
using System.Reflection;
using OblaLio.Commands;
using Script = OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands
{
	using License = OblaLio.License;
	public class FacetRemesh
	{
		/// <summary>
		/// Creates a new regular mesh.
		/// </summary>
		[OblaLio.Scripting.LocalizedParameterAttribute("options", "ScriptOptions", null)]
		[OblaLio.Scripting.SelectionValidationAttribute2("FacetRemesh", "selection", OblaLio.Scripting.SelectionType.Any, 0, OblaLio.Scripting.ValidationComparer.None, "ScriptSelection", null, "ScriptSelectionError")]
		public static CommandResults.FacetRemeshResult Create(OblaLio.Api.V23.Scripting.Selection.ISelection selection, OblaLio.Api.V23.Scripting.Commands.CommandOptions.FacetRemeshOptions options = null, Script.ICommandInfo info = null)
		{
			// Selection validation runs before the license check, so an invalid selection fails
			// first even without a license.
			System.Collections.Generic.ICollection<OblaLio.IEvaluation> selarray = Internal.SelectionValidation.SelectionValid(System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(OblaLio.Scripting.SelectionValidationAttribute2)).Cast<OblaLio.Scripting.SelectionValidationAttribute2>().ToList(), selection, "selection");
			info = info ?? UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as Script.ICommandInfo;


			if (!License.Instance.IsAdditiveMfgLicenseConsumed)
			{
				throw new Exception("Improper license");
			}
			UserInterface.IInteractionWindow interactionWindow = UserInterface.InteractionWindow.ActiveWindow;

			// A null options argument is replaced by default remesh options.
			if (options == null)
			{
				options = new Commands.CommandOptions.FacetRemeshOptions();
			}
			// Only meshes and mesh points are forwarded, meshes first. Any other selected
			// evaluation type is dropped.
			System.Collections.Generic.List<IMesh> meshlist = selarray.OfType<IMesh>().ToList();
			System.Collections.Generic.List<IMeshPoint> meshpointlist = selarray.OfType<IMeshPoint>().ToList();
			System.Collections.Generic.List<IEvaluation> evallist = new System.Collections.Generic.List<IEvaluation>();
			evallist.AddRange(meshlist);
			evallist.AddRange(meshpointlist);
			int numberCreated = 0;
			var commandInitializer = new MeshRemeshCommandInitializer(interactionWindow, evallist, options.AngleTolerance, options.Deviation, options.MaxEdgeLength, -1, options.CurvatureDependent, true, info);
			commandInitializer.Execute();
			// A non-null CreatedMeshes collection adds exactly one to the count, whatever its
			// size.
			if (commandInitializer.CreatedMeshes != null)
			{
				numberCreated++;
			}
			System.Collections.Generic.ICollection<IMeshPoint> newMeshPoints = commandInitializer.CreatedMeshePoints;
			if (newMeshPoints != null)
			{
				// Each created mesh point adds one. For example, non-null CreatedMeshes plus 3 new
				// points gives numberCreated = 4.
				numberCreated += newMeshPoints.Count;
				System.Collections.Generic.List<IEvaluation> newSelList = null;
				if (newMeshPoints.Count > 0)
				{
					newSelList = new System.Collections.Generic.List<IEvaluation>();
					newSelList.AddRange(newMeshPoints);
					// The original mesh points are filtered through GetAliveObjects, so only those
					// still present after remeshing join the new selection.
					newSelList.AddRange(NominalHelper.GetAliveObjects(meshpointlist));
				}
				// Runs only when the block above has not already built the list, so each point is
				// added once to the selection.
				if (newSelList == null && newMeshPoints.Count > 0)
				{
					if (newSelList == null)
					{
						newSelList = new System.Collections.Generic.List<IEvaluation>();
					}
					newSelList.AddRange(newMeshPoints);
					newSelList.AddRange(NominalHelper.GetAliveObjects(meshpointlist));
				}
				// The active selection is replaced only when mesh points were created. Otherwise
				// it is left untouched.
				if (newSelList != null)
				{
					Selection.Selection.Create(DocObjectGeneral.Wrap(newSelList)).SetActive();
				}
			}
			// Success means at least one mesh or mesh point was created.
			return new CommandResults.FacetRemeshResult(numberCreated > 0, info);
		}

		/// <summary>
		/// Creates a new regular mesh.
		/// </summary>
		public static CommandResults.FacetRemeshResult Create(OblaLio.Api.V23.Scripting.Commands.CommandOptions.FacetRemeshOptions options = null, Script.ICommandInfo info = null)
		{
			// The command info is created before the license check here. The check repeats inside
			// the main overload.
			info = info ?? UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as Script.ICommandInfo;
			if (!License.Instance.IsAdditiveMfgLicenseConsumed)
			{
				throw new Exception("Improper license");
			}
			// Uses whatever is currently actively selected as the remesh input.
			return Create(Selection.Selection.GetActive(), options, info);
		}
	}
}
