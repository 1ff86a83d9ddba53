using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using System.Linq;
using OblaLio;
using System.Collections.Generic;
using System;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Command to reduce number of triangles in a mesh selection.
    /// </summary>
    public class FacetReduce
    {
        /// <summary>
        /// Performs the Facet Reduce command. Reduces the number of triangles in the selected meshes.
        /// </summary>
        /// <param name="selection">Select any mesh bodies, mesh bits, or mesh points. 
        /// If no meshes are selected, all meshes in the design will be updated.</param>
        /// <param name="options">FacetReduce command options.</param>
        /// <returns>Result of the commmand: success, mesh and/or mesh point.</returns>
        /// <example>
        /// The simple example below shows facet reduce command:
        /// <code>
        /// Documents.OpenFile(@"c:\data\testholder.scdoc");
        /// var design = Window.ActiveWindow.Document.MainPart.Bodies[0];
        /// DesignMesh mesh = Api.V16.Scripting.MeshMethodsTest.Convert(design);
        /// Selection active = Selection.Create(mesh);
        /// FacetReduceOptions options = new FacetReduceOptions();
        ///options.MaxError = 0.3;
        ///options.TriangleReduction = 0.5;
        ///OblaLio.Api.V16.Scripting.Commands.FacetReduce.Create(active, options);
        /// </code>
        /// For more examples visit thumbnail in SCAPI page.
        /// </example>
        public static FacetReduceResult Create(ISelection selection, FacetReduceOptions options = null)
        {
            if (!License.Instance.IsAdditiveMfgLicenseConsumed)
                throw new Exception("Improper license");

            IInteractionWindow window = InteractionWindow.ActiveWindow;

            // The selection is evaluated twice, once for whole meshes and once for mesh points;
            // other item types are dropped.
            List<IMesh> meshesToReduce = OblaLio.Api.V16.Scripting.Selection.SelectionMethods.GetEvaluations(selection).OfType<IMesh>().ToList();
            List<IMeshPoint> pointsToReduce = OblaLio.Api.V16.Scripting.Selection.SelectionMethods.GetEvaluations(selection).OfType<IMeshPoint>().ToList();

            if (options == null)
            {
                options = new FacetReduceOptions();
            }

            List<IEvaluation> evaluations = new List<IEvaluation>();
            evaluations.AddRange(meshesToReduce);
            evaluations.AddRange(pointsToReduce);
            // count only decides success: it rises by one for a non-null mesh collection plus the
            // number of created points.
            int count = 0;

            ICollection<IMesh> createdMeshes = null;
            ICollection<IMeshPoint> createdMeshPoints = null;

            // The option gives the fraction of triangles to remove, while the initializer takes
            // the fraction to keep; for example TriangleReduction 0.5 gives 0.5, and 0.3 gives
            // 0.7.
            MeshReduceCommandInitializer command = new MeshReduceCommandInitializer(window, evaluations, 1 - options.TriangleReduction, options.MaxError, true);
            ((CommandInitializer)command).Execute();

            createdMeshes = command.CreatedMeshes;
            // A non-null collection counts as success even if it is empty.
            if (createdMeshes != null)
                count ++;
            createdMeshPoints = command.CreatedMeshePoints;
            if (createdMeshPoints != null)
            {
                count += createdMeshPoints.Count;
                List<IEvaluation> createdAndUpdatedEvals = null;
                if (createdMeshPoints.Count > 0)
                {
                    createdAndUpdatedEvals = new List<IEvaluation>();
                    createdAndUpdatedEvals.AddRange(createdMeshPoints);
                    // Only points that are still alive after the reduction are added to the new
                    // selection.
                    createdAndUpdatedEvals.AddRange(pointsToReduce.GetAliveObjects());
                }
                // Runs only when the block above has not already built the list, so each point is
                // added once to the selection.
                if (createdAndUpdatedEvals == null && createdMeshPoints.Count > 0)
                {
                    if (createdAndUpdatedEvals == null)
                        createdAndUpdatedEvals = new List<IEvaluation>();
                    createdAndUpdatedEvals.AddRange(createdMeshPoints);
                    createdAndUpdatedEvals.AddRange(pointsToReduce.GetAliveObjects());
                }
                if (createdAndUpdatedEvals != null)
                {
                    // The created points and the surviving original points become the active
                    // selection.
                    var select = OblaLio.Api.V16.Scripting.Selection.Selection.Create(DocObjectGeneral.Wrap(createdAndUpdatedEvals));
                    select.SetActive();
                }
            }

            return new FacetReduceResult(count > 0 , createdMeshes, createdMeshPoints);
        }

        /// <summary>
        /// Performs the Facet Reduce command on the active selection. Reduces the number of triangles in the selected meshes.
        /// </summary>
        /// <param name="options">FacetReduce command options.</param>
        /// <returns>Result of the commmand: success, mesh and/or mesh point.</returns>
        /// <example>
        /// The simple example below shows facet reduce command:
        /// <code>
        /// Documents.OpenFile(@"c:\data\testholder.scdoc");
        /// var design = Window.ActiveWindow.Document.MainPart.Bodies[0];
        /// DesignMesh mesh = Api.V16.Scripting.MeshMethodsTest.Convert(design);
        /// FacetReduceOptions options = new FacetReduceOptions();
        ///options.MaxError = 0.3;
        ///options.TriangleReduction = 0.5;
        ///OblaLio.Api.V16.Scripting.Commands.FacetReduce.Create(options);
        /// </code>
        /// For more examples visit thumbnail in SCAPI page.
        /// </example>
        public static FacetReduceResult Create(FacetReduceOptions options = null)
        {
            if (!License.Instance.IsAdditiveMfgLicenseConsumed)
                throw new Exception("Improper license");

            // Uses the active selection, which the overload above evaluates as its input.
            return Create(OblaLio.Api.V16.Scripting.Selection.Selection.GetActive() as OblaLio.Api.V16.Scripting.Selection.ISelection, options);
        }

    }
}
