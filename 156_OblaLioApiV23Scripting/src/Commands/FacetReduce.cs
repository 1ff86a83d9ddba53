using System;
using System.Collections.Generic;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using System.Linq;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Scripting.Helpers;
using OblaLio.UserInterface;
using OblaLio.Api.V23.Scripting.Internal;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
	/// Command to reduce facets of a faceted body
	/// </summary>
	public class FacetReduce
	{
		/// <summary>
		/// Execute the FacetReduce command.
		/// </summary>
		/// <param name="selection">Selection containing a faceted body</param>
		/// <param name="options">Object containing options for this command. If not supplied, defaults are used.</param>
		/// <param name="info">Object containing information about an executing script command, for logging</param>
		/// <returns>A FacetReduceResult object</returns>
		[SelectionValidation("FacetReduce", "selection", SelectionType.Any)]
		[LocalizedParameter("options", "ScriptOptions")]
		public static FacetReduceResult Create(ISelection selection, FacetReduceOptions options = null, ICommandInfo info = null)
		{
			var sel = SelectionValidation.SelectionValid(selection);

			info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

			if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
			{
				throw new Exception("Improper license");
			}
			
			IInteractionWindow iw = InteractionWindow.ActiveWindow;

			if (options == null)
				options = new FacetReduceOptions();

			// Whole meshes are added before mesh points, so the command receives them in that
			// order. Items of any other type are dropped.
			var meshes = sel.OfType<OblaLio.IMesh>().ToList();
			var meshPoints = sel.OfType<OblaLio.IMeshPoint>().ToList();
			ICollection<IEvaluation> evaluations = new List<IEvaluation> ();
			foreach (var mesh in meshes)
				evaluations.Add(mesh);
			foreach (var meshPoint in meshPoints)
				evaluations.Add(meshPoint);

			int outputMeshCount = 0;
			ICollection<OblaLio.IMeshPoint> createdMeshPoints = null;
			// The option gives the fraction of triangles to remove, while the command takes the
			// fraction to keep. For example, a TriangleReduction of 0.25 passes 0.75.
			var cmd = new MeshReduceCommandInitializer(iw, evaluations, 1.0 - options.TriangleReduction,options.MaxError, true, info);
			cmd.Execute();
			// Any non-null set of created meshes counts as one output, whatever its size.
			if (cmd.CreatedMeshes != null)
			    outputMeshCount += 1;
			createdMeshPoints = cmd.CreatedMeshePoints;
			if (createdMeshPoints != null)
			{
				// Each created mesh point adds one to the output count. Success below needs at
				// least one output.
				outputMeshCount += createdMeshPoints.Count;
				List<IEvaluation> selectionItems = null;
				if (createdMeshPoints.Count > 0)
				{
					// The new selection holds the created mesh points plus the original mesh
					// points that still exist. It is made active so later commands act on the
					// result.
					selectionItems = new List<IEvaluation>();
					selectionItems.AddRange(createdMeshPoints);
					selectionItems.AddRange(NominalHelper.GetAliveObjects(meshPoints));
				}
				if (createdMeshPoints.Count > 0 && selectionItems == null)
				{
					if (selectionItems == null)
						selectionItems = new List<IEvaluation>();
					selectionItems.AddRange(createdMeshPoints);
					selectionItems.AddRange(NominalHelper.GetAliveObjects(meshPoints));
				}
					
				if (selectionItems != null)
					Selection.Selection.Create(DocObjectGeneral.Wrap(selectionItems)).SetActive();
			}
			return new FacetReduceResult(outputMeshCount > 0, info);
		}

		/// <summary>
		/// Execute the FacetReduce command with the active selection available.
		/// </summary>
		/// <param name="options">Object containing options for this command. If not supplied, defaults are used.</param>
		/// <param name="info">Object containing information about an executing script command, for logging</param>
		/// <returns>A FacetReduceResult object</returns>
		public static FacetReduceResult Create(FacetReduceOptions options = null, ICommandInfo info = null)
		{
			info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

			if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
			{
				throw new Exception("Improper license");
			}
			// The licence is checked before the active selection is read. The overload called here
			// checks it again.
			return Create(Selection.Selection.GetActive(), options, info);
		}
	}
}
