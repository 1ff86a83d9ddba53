using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17.Scripting.Commands
{
    /// <summary>
    /// Command for the FacetCreate.Smooth
	/// Not for customer consumption. This class may change in future releases of OblaLio.
    /// </summary>
	public class FacetSmooth 
	{
		/// <summary>
		/// Execute the FacetSmooth command
		/// Not for customer consumption. This method may change or become unsupported in future releases of OblaLio.
		/// </summary>
		/// <returns>The result of executing the command</returns>
		public static FacetSmoothResult Create(global::OblaLio.Api.V17.Scripting.Selection.ISelection selection, global::OblaLio.Api.V17.Scripting.Commands.CommandOptions.FacetSmoothOptions options = null, ICommandInfo info = null)
	    {
            // A caller-supplied info is kept so the result reports on the same command context;
            // otherwise a temporary one is created for this call.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
			// The licence is checked before any selection is read, so an unlicensed call changes
			// nothing and throws a plain Exception.
			if (!License.Instance.IsAdditiveMfgLicenseConsumed)
			{
				throw new Exception("Improper license");
			}
			var activeWindow = InteractionWindow.ActiveWindow;
		    if (options == null)
		    {
		        options = new FacetSmoothOptions();
		    }

            var meshes = SelectionMethods.GetEvaluations(selection).OfType<IMesh>().ToList();
            var meshPoints = SelectionMethods.GetEvaluations(selection).OfType<IMeshPoint>().ToList();

            var count = 0;
            ICollection<IMeshPoint> createdPoints=null;

            // LocalSmoothing wins over Regularize: when both are set, the local curvature
            // diffusion type is used.
            MeshSmoothCommand.SmoothType smoothType =
                options.Regularize ? MeshSmoothCommand.SmoothType.Regularize : MeshSmoothCommand.SmoothType.Laplace;
            if (options.LocalSmoothing)
                smoothType = MeshSmoothCommand.SmoothType.LocalCurvatureDiffusion;

            // Whole meshes and mesh points are smoothed in separate passes. A selection holding
            // both runs the command twice with the same options and info.
            if (meshes.Count > 0)
            {
                var initializer = new MeshSmoothCommandInitializer(activeWindow, meshes, smoothType,  options.AngleTolerance, true, info);
                initializer.Execute();
                // A mesh pass adds at most one to count, however many meshes it produced.
                if (initializer.CreatedMeshes != null)
                    count++;
            }

            if (meshPoints.Count > 0)
            {
                var initializer = new MeshSmoothCommandInitializer(activeWindow, meshPoints,  smoothType, options.AngleTolerance, true, info);
                initializer.Execute();
                createdPoints = initializer.CreatedMeshePoints;
                if (createdPoints != null)
                {
                    // Each created point adds one to count. An empty but non-null collection adds
                    // nothing, so a point pass that creates no points leaves the result false.
                    count += createdPoints.Count;
                    List<IEvaluation> evaluations = null;
                    if (createdPoints.Count > 0)
                    {
                        // The new points and the input points still alive are gathered so they can
                        // become the active selection afterwards.
                        evaluations = new List<IEvaluation>();
                        evaluations.AddRange(createdPoints);
                        evaluations.AddRange(NominalHelper.GetAliveObjects(meshPoints));
                    }
                    // Runs only when the block above has not already built the list, so each point
                    // and each surviving input is added once.
                    if (evaluations == null && createdPoints.Count > 0)
                    {
                        if (evaluations == null)
                            evaluations = new List<IEvaluation>();
                        evaluations.AddRange(createdPoints);
                        evaluations.AddRange(NominalHelper.GetAliveObjects(meshPoints));
                    }
                    if (evaluations != null)
                    {
                        var selVertex = Selection.Selection.Create(DocObjectGeneral.Wrap(evaluations));
                        selVertex.SetActive();
                    }
                }
            }
            // Success means the mesh pass returned created meshes or the point pass created at
            // least one point; an empty selection returns false without throwing.
            return new FacetSmoothResult(count > 0, info);
	    }

        /// <summary>
        /// Execute the FacetSmooth command on the current selection
        /// Not for customer consumption. This method may change or become unsupported in future releases of OblaLio.
        /// </summary>
        /// <returns>The result of executing the command</returns>
        public static FacetSmoothResult Create(global::OblaLio.Api.V17.Scripting.Commands.CommandOptions.FacetSmoothOptions options = null, ICommandInfo info = null)
		{
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
			if (!License.Instance.IsAdditiveMfgLicenseConsumed)
			{
				throw new Exception("Improper license");
			}
			// The licence is checked here before the active selection is read, and checked again
			// inside the overload.
			return Create(Selection.Selection.GetActive(), options, info);
		}
    }
}
