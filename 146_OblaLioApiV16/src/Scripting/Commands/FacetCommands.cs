/*
 * Exposes mesh ("facet") operations to scripts: shelling, smoothing, splitting, subtracting and
 * thickening. Each entry point checks the license first and throws a plain Exception if it fails,
 * then takes the active interaction window and replaces null options with a default options
 * object. It resolves the script selection into document objects through
 * SelectionMethods.GetEvaluations, usually wrapping each in a SelectionPoint for a command
 * initializer, and runs that initializer with Execute. The produced meshes are then wrapped in a
 * result object whose success flag only says whether anything came out; an empty outcome returns a
 * failed result rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Commands.AdditiveManufacturing;
using OblaLio.Commands.Script;
using OblaLio.Commands.ScriptObject.Legacy;
using OblaLio.UserInterface;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Selection;
using Platform = OblaLio.License;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Script implementation fof the ApplyCap command
    /// </summary>
    public class FacetShell
    {
        /// <summary>
        /// Apply a closing cap to a model. Similar functionality to FacetThicken but more flexible
        /// </summary>
        /// <param name="bodies">Selection of bodies to thicken</param>
        /// <param name="openFaces">the caps to apply. If passed null the command will intelligently figure out the approriate caps for you</param>
        /// <param name="options">Any additional options. See FacetShellOptions for defaults</param>
        /// <returns>A wrapper around a mesh result</returns>
        public static FacetShellResult Execute(ISelection bodies, ISelection openFaces, FacetShellOptions options = null)
        {
            // Shelling requires the additive manufacturing license to be consumed; the check runs
            // before the window or selection is touched.
            if (!License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new Exception("Improper license");
            }

            var window = InteractionWindow.ActiveWindow;

            if (options == null)
            {
                options = new FacetShellOptions();
            }

            // Only the first nominal body found in the custom pattern selection is used; a pattern
            // with no nominal body yields null, the same as no pattern at all.
            var customPattern = options.CustomPattern == null ? null : SelectionMethods.GetEvaluations(options.CustomPattern).OfType<INominalBody>().FirstOrDefault();

            // The thickness sign carries the direction: Outward keeps it as given, any other
            // direction negates it, so a thickness of 2 with Inward becomes -2. A null openFaces
            // stays null so the command works out the caps itself.
            MeshShellCommandInitializer cmdInit = new MeshShellCommandInitializer(
                window,
                SelectionMethods.GetEvaluations(bodies).Select(e => new SelectionPoint(e)).ToList(),
                null,
                openFaces == null ? null : SelectionMethods.GetEvaluations(openFaces).Select(e => new SelectionPoint(e)).ToList(),
                (options.Direction == ThickenDirection.Outward) ? options.Thickness : (options.Thickness * -1),
                options.InfillIncrement,
                options.InfillThickness,
                0,
                MeshInfillTypeHelper.GetInternalInfillType(options.InfillType),
                options.KeepOriginal,
                customPattern,
                options.ScaleToFit,
                false,
                false);
            cmdInit.Execute();
            // A null or empty mesh list both count as failure and the result carries no meshes.
            if (cmdInit.ResultMeshes == null || cmdInit.ResultMeshes.Count == 0)
            {
                return new FacetShellResult(false, null);
            }

            // Only results that are IMesh are returned; other objects in ResultMeshes are dropped.
            return new FacetShellResult(true, cmdInit.ResultMeshes.OfType<IMesh>().ToList());
        }
    }

    /// <summary>
    /// Script implementation of the SmoothMesh command
    /// </summary>
    public class FacetSmooth        
    {
        /// <summary>
        /// Create a FacetSmooth command
        /// </summary>
        /// <param name="selection">The selection of items to smooth</param>
        /// <param name="options">Any additional options. See FacetSmoothOptions for defaults</param>
        /// <returns>A wrapper around a mesh result</returns>
        public static FacetSmoothResult Create(ISelection selection, FacetSmoothOptions options = null)
        {
            if (!License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new Exception("Improper license");
            }

            var window = InteractionWindow.ActiveWindow;

            if (options == null)
            {
                options = new FacetSmoothOptions();
            }

            // The selection is split by type: meshes get a whole-mesh smooth, mesh points a local
            // one, and anything else is ignored.
            var selections = SelectionMethods.GetEvaluations(selection).ToList();

            List<IMesh> meshes = selections.OfType<IMesh>().ToList();
            List<IMeshPoint> points = selections.OfType<IMeshPoint>().ToList();
            // The mesh pass adds one when CreatedMeshes is non-null, even if it is empty; the
            // point pass adds the number of smoothed points. For example, no meshes and 3 smoothed
            // points gives 3, which marks success.
            int totalSmoothCount = 0;
            ICollection<IMesh> smoothedMeshes = null;
            ICollection<IMeshPoint> smoothedPoints = null;

            // LocalSmoothing takes precedence over Regularize: with both set, the smooth type ends
            // up as Area.
            MeshSmoothCommand.SmoothType smoothType = options.Regularize ? MeshSmoothCommand.SmoothType.Regularize : MeshSmoothCommand.SmoothType.Filter;

            if (options.LocalSmoothing)
            {
                smoothType = MeshSmoothCommand.SmoothType.Area;
            }

            //***Smooth MeshFaces***
            if (meshes.Count > 0)
            {
                MeshSmoothCommandInitializer meshSmoothCommand =
                    new MeshSmoothCommandInitializer(window, meshes,
                        smoothType,
                        options.AngleTolerance, false);
                meshSmoothCommand.Execute();

                // Left null when there are no meshes, so the result can hold null for either
                // collection.
                smoothedMeshes = meshSmoothCommand.CreatedMeshes;

                if (smoothedMeshes != null)
                {
                    totalSmoothCount++;
                }
            }

            //***Smooth MeshPoints***
            if (points.Count > 0)
            {
                MeshSmoothCommandInitializer pointSmoothCommand =
                    new MeshSmoothCommandInitializer(window, points,
                        smoothType,
                        options.AngleTolerance, false);
                pointSmoothCommand.Execute();

                smoothedPoints = pointSmoothCommand.CreatedMeshePoints;

                if (smoothedPoints != null)
                {
                    totalSmoothCount = totalSmoothCount + smoothedPoints.Count;

                    // After smoothing points, the active selection becomes the new smoothed points
                    // plus those original points that are still alive; with no smoothed points the
                    // selection is left unchanged.
                    List<IEvaluation> activeSelection = null;
                    if (smoothedPoints.Count > 0)
                    {
                        activeSelection = new List<IEvaluation>();
                        activeSelection.AddRange(smoothedPoints.OfType<IEvaluation>());
                        activeSelection.AddRange(points.GetAliveObjects());
                    }

                    if (smoothedPoints.Count > 0 && activeSelection == null)
                    {
                        if (activeSelection == null)
                        {
                            activeSelection = new List<IEvaluation>();
                        }
                        activeSelection.AddRange(smoothedPoints.OfType<IEvaluation>());
                        activeSelection.AddRange(points.GetAliveObjects());
                    }
                            
                    if (activeSelection != null)
                    {
                        // Setting the active selection here changes what a later Create call
                        // without a selection will act on.
                        Scripting.Selection.Selection.Create(DocObjectGeneral.Wrap(activeSelection)).SetActive();
                    }
                }
            }

            return new FacetSmoothResult((totalSmoothCount > 0), smoothedMeshes, smoothedPoints);
        }

        /// <summary>
        /// Create a FacetSmooth command
        /// </summary>
        /// <param name="options">Any additional options. See FacetSmoothOptions for defaults</param>
        /// <returns>A wrapper around a mesh result</returns>
        public static FacetSmoothResult Create(FacetSmoothOptions options = null)
        {
            if (!License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new Exception("Improper license");
            }

            // Delegates to the selection overload using whatever selection is currently active in
            // the script context.
            return Create(Scripting.Selection.Selection.GetActive(), options);
        }
    }

    /// <summary>
    /// Script implementation of the SplitAtMesh and SplitAtMeshDatum commands
    /// </summary>
    public class FacetSplit
    {            
        /// <summary>
        /// Create a FacetSplit command
        /// </summary>
        /// <param name="selection">The selection of items to split</param>
        /// <param name="options">Any additional options. See FacetSplitOptions for defaults</param>
        public static FacetSplitResult Create(ISelection selection, FacetSplitOptions options = null)
        {
            // Splitting uses a different gate from the other commands: it is refused only for a
            // student license and does not require the additive manufacturing license.
            if (Platform.Instance.IsStudent)
            {
                throw new Exception("Improper license");
            }

            var window = InteractionWindow.ActiveWindow;

            if (options == null)
            {
                options = new FacetSplitOptions();
            }

            // A datum switches to slicing: only mesh objects from the selection are passed, and
            // only the first datum in SplitDatum is used as the cutting plane.
            if (options.SplitDatum != null)
            {
                SliceMeshByDatumCommandInitializer cmdInit = new SliceMeshByDatumCommandInitializer(
                    SelectionMethods.GetEvaluations(selection).OfType<IMesh>().Select(m => (ISelectionPoint)new SelectionPoint(m)).ToList(),
                    options.Cap, new SelectionPoint(SelectionMethods.GetEvaluations(options.SplitDatum).OfType<IDatum>().FirstOrDefault()),
                    options.CapWithInteriorPoints);
                cmdInit.Execute();

                if (cmdInit.ResultMesh == null)
                {
                    return new FacetSplitResult(false, null);
                }

                // The datum path yields a single mesh, which is wrapped in an array so both paths
                // return a collection.
                return new FacetSplitResult(true, new[] { cmdInit.ResultMesh });
            }

            

            // Without a datum every evaluated object is passed, not only meshes, and the command
            // splits them among themselves.
            MeshSplitCommandInitializer initializer =
                new MeshSplitCommandInitializer(window,
                    SelectionMethods.GetEvaluations(selection).Select(e => (ISelectionPoint)new SelectionPoint(e)).ToList(),
                    options.Cap, false);
            initializer.Execute();

            if (initializer.ResultMesh == null)
            {
                return new FacetSplitResult(false, null);
            }

            return new FacetSplitResult(true, initializer.ResultMesh);
        }
    }

    /// <summary>
    /// Script implementation of the SubtractMesh command
    /// </summary>
    public class FacetSubtract
    {
        /// <summary>
        /// Create a FacetSubtract command
        /// </summary>
        /// <param name="selection">The selection of items to subtract. This selection will include both the base body, and the selections to subtract thereafter</param>
        /// <param name="options">Any additional options. See FacetSubtractOptions for defaults</param>
        public static FacetSubtractResult Create(ISelection selection, FacetSubtractOptions options = null)
        {
            // Subtraction requires the additive manufacturing license to be consumed.
            if (!License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new Exception("Improper license");
            }

            var window = InteractionWindow.ActiveWindow;

            if (options == null)
            {
                options = new FacetSubtractOptions();
            }

            // The selection order matters: it holds the base body followed by the cutters, and it
            // is passed in the order given.
            var subtractCmd =
                new MeshSubtractCommandInitializer(window,
                    SelectionMethods.GetEvaluations(selection).Select(e => (ISelectionPoint)new SelectionPoint(e)).ToList(),
                    options.KeepOriginal, options.KeepCutter, false);
            subtractCmd.Execute();

            // A result that is not an IMesh is treated like no result, so success is false and the
            // returned mesh is null.
            var returnMesh = subtractCmd.ResultMesh as IMesh;
            return new FacetSubtractResult(returnMesh != null, returnMesh);
        }
    }

    /// <summary>
    /// Script implementation of the MeshThicken command
    /// </summary>
    public class FacetThicken
    {
        /// <summary>
        /// Create a FacetThicken
        /// </summary>
        /// <param name="selection">A mesh selection to offset</param>
        /// <param name="options">Any additional options. See FacetThickenOptions for defaults</param>
        /// <returns>A wrapper around a a mesh result</returns>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static FacetThickenResult Execute(ISelection selection, FacetThickenOptions options = null)
        {
            // Thickening requires the additive manufacturing license to be consumed.
            if (!License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new Exception("Improper license");
            }

            var window = InteractionWindow.ActiveWindow;

            if (options == null)
            {
                options = new FacetThickenOptions();
            }

            // Only the first evaluated object of the selection is thickened; any further selected
            // items are ignored.
            var cmdInit = new MeshThickenCommandInitializer(window, new SelectionPoint(SelectionMethods.GetEvaluations(selection).FirstOrDefault()),
                                                            options.Thickness, options.FixSelfIntersections, false, false);

            // The tracker must be created before Execute so it can compare the document's meshes
            // before and after the command.
            ObjectTracker<IMesh> tracker = new ObjectTracker<IMesh>(window.Document);
            cmdInit.Execute();

            List<IMesh> createdMeshes = new List<IMesh>();
            List<IMesh> modifiedMeshes = new List<IMesh>();
            List<IMesh> deletedMeshes = new List<IMesh>();

            // GetChanges fills the three lists with the meshes created, modified and deleted since
            // the tracker was made.
            tracker.GetChanges(createdMeshes, modifiedMeshes, deletedMeshes);
            // The three lists are merged with Union, so a mesh in more than one list appears once;
            // success means at least one mesh changed in any way.
            var results = createdMeshes.Union(modifiedMeshes.Union(deletedMeshes)).ToList();
            return new FacetThickenResult(results.Count > 0, results);
        }
    }
}
