using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using OblaLio.Api.V23;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.ProblemAreas;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// Find auto-fixable holes in the active part, then fix them.
    /// This is a two-step process. For human interaction, result from <see cref="FindAndFix"/> may be presented
    /// to the user for selection, then the return value from <see cref="FacetFixHoles"/> may be used
    /// to complete the fix.<para>FIND</para><list type="bullet"><item>SelectionPoints are selected on hole loops.</item>
    /// <item>Hole loops are selected in problemAreas collection. </item>
    /// </list>
    /// <para>FIX</para><list type="bullet"><item>Fix returns an immediate FacetFixHoles.Result with the fill outcome.</item>
    /// <item>Result.Success with one item in the Result.CreateList indicates good repair with an active strong fill patch.</item>
    /// <item>Result.Success with zero items in the Result.CreateList may indicate that the patch weak or a simple repair, or 
    /// the initial auto-fix operation was stopped by the user during preview.</item></list>
    /// </example>
    /// <example>
    /// <para>The example below opens an assembly with unfixed facets from a tesselated 
    ///        body, then finds the hole problem areas. Finally, it resolves the holes.</para>
    /// <code language="python">
    /// <![CDATA[
    /// Window.ActiveWindow.Close()
    /// skippedFiles = []
    /// result = Documents.Open(r"TestFiles\DMExport.scdoc", skippedFiles)
    /// 
    /// FacetFinder.Activate()
    /// FacetFinder.CanvasToolbox.FacetFixHolesButton.PerformClick()
    /// 
    /// problems = Window.ActiveWindow.FacetFixHolesProblemAreas
    /// 
    /// selection = Selection.Create(problems[0].DocObjects)
    /// nominalOptions = FacetFixHolesOptions(NominalOptions(FacetFixHolesOptions.SelectionPointsType.HollowPatch, FacetFixHolesOptions.FillMesh.Lofted, FacetFixHolesOptions.FillRelationships.Concatenate))
    /// FacetFixHoles.FixSpecific(selection, nominalOptions)
    /// ]]>
    /// </code>
    /// </example>
    /// <since>21.2</since>
    public class FacetFixHoles : FixCommand
    {
        /// <summary>
        /// Fill options used by Fix; never null after construction.
        /// </summary>
        private readonly FacetFixHolesOptions _opts;


        /// <summary>
        /// Find problematic holes and fix as known mesh faults detailed in result. If no options supplied, will try SurfaceCheckType.BoundedPatch.
        /// </summary>
        /// <param name="opts">See FacetFindAndFixHolesOptions() or NominalOptions().</param>
        /// <param name="info">Command info to log to, or none to log to the most recent command.</param>
        /// <returns>IResult</returns>
        /// <since>21.2</since>
        public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.FacetFixHolesResult FindAndFix(FacetFixHolesOptions opts = null, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // The licence is checked before the options are defaulted or any search starts.
            if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new Exception("Improper license");
            }

            // Null options fall back to the defaults.
            if (opts == null)
            {
                opts = new FacetFixHolesOptions();
            }

            // The no-selection constructor is used, so the meshes searched come from the base
            // class defaults.
            var fixHoles = new FacetFixHoles(opts);
            // Find must run before Fix, because Fix only acts on the ProblemAreas gathered here.
            fixHoles.FindProblemAreas();
            return fixHoles.Fix(info) as global::OblaLio.Api.V23.Scripting.Commands.CommandResults.FacetFixHolesResult;
        }

        /// <summary>
        /// Find problematic holes and fix as known mesh faults detailed in result. If no options supplied, will try SurfaceCheckType.BoundedPatch.
        /// </summary>
        /// <param name="selection">Mesh bodies, or none to use all mesh bodies in the active part.</param>
        /// <param name="opts">See FacetFindAndFixHolesOptions() or NominalOptions().</param>
        /// <param name="info">Command info to log to, or none to log to the most recent command.</param>
        /// <returns><see cref="IResult"/></returns>
        /// <exception cref="SelectionTypeException">Invalid type(s) of objects supplied to selection.</exception>
        /// <exception cref="SelectionEmptyException">No objects supplied to selection.</exception>
        /// <since>21.2</since>
        [SelectionValidationAttribute2("FacetFixHoles", "selection", SelectionType.Any)]
        [LocalizedParameter("opts", "ScriptOptions", null)]
        public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.FacetFixHolesResult FindAndFix(ISelection selection, FacetFixHolesOptions opts = null, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // Validation runs before the licence check, so a bad selection raises a selection
            // error even without a licence.
            var validated = new Selection.Selection(DocObjectGeneral.Wrap(SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection")));

            if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new Exception("Improper license");
            }

            if (opts == null)
            {
                opts = new FacetFixHolesOptions();
            }

            // The validated selection limits the search to the chosen items.
            var fixHoles = new FacetFixHoles(validated, opts);
            fixHoles.FindProblemAreas();
            return fixHoles.Fix(info) as global::OblaLio.Api.V23.Scripting.Commands.CommandResults.FacetFixHolesResult;
        }

        /// <summary>
        /// The method is used to initialize the FacetFixHoles class.
        /// If there is only one item in the ObjectSelection 
        /// but you need ITestPart.Instance, use <see cref="FacetFixHoles(ISelection, FacetFixHolesOptions)"/>.
        /// </summary>
        /// <param name="opts">(optional) Options dictionary should be provided. If not provided, FacetFindAndFixHolesOptions() will be used.</param>
        /// <since>21.2</since>
        public FacetFixHoles(FacetFixHolesOptions opts = null)
            : base()
        {
            // Checked here as well, so a script that builds the object directly and calls Find and
            // Fix still needs the licence.
            if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new Exception("Improper license");
            }

            _opts = opts ?? new FacetFixHolesOptions();
        }

        /// <summary>
        /// The method is used to initialize the FacetFixHoles class.
        /// Use this constructor if there is only one item in the docObjects but you need ITestPart.Instance
        /// </summary>
        /// <param name="selection">List of items to check. Can also pass in Window.ActiveWindow.Selection.ToList()</param>
        /// <param name="opts">(optional) Options dictionary should be provided. If not provided, FacetFindAndFixHolesOptions() will be used.</param>
        /// <since>21.2</since>
        public FacetFixHoles(ISelection selection, FacetFixHolesOptions opts = null)
            : base(selection)
        {
            if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new Exception("Improper license");
            }

            _opts = opts ?? new FacetFixHolesOptions();
        }

        /// <summary>
        /// Remove a non-manifold edge from the problemAreas list.
        /// </summary>
        /// <param name="excluded">ISelection;</param>
        /// <since>21.2</since>
        public override void ExcludeProblemArea(ISelection excluded)
        {
            // The cast assumes the selection is a script selection; any other ISelection
            // implementation throws an InvalidCastException.
            var evals = ((global::OblaLio.Api.V23.Unsupported.IScriptSelection)excluded).Items;

            // Every problem area touching any excluded mesh item is marked, not just the first.
            // Excluded areas stay in the list but Fix skips them.
            foreach (var problem in ProblemAreas)
            {
                if (problem.DocObjects.OfType<IDesignMeshItem>().Any(ob => evals.Contains(ob)))
                {
                    problem.Excluded = true;
                }

            }
        }

        /// <summary>
        /// Performs the appropriate mesh fault analysis and creates a list of ProblemArea objects for the collection and selection in the UI and scripting.
        /// </summary>
        /// <return>Return to Fix method.</return>
        /// <since>21.2</since>
        public override IList<ProblemArea> FindProblemAreas()
        {
            // Each boundary loop of each mesh becomes one problem area holding one mesh point.
            foreach (var mesh in MeshList)
            {
                ICollection<OblaLio.Collections.Pair<int[], Point3D[]>> boundaryLoops;
                // A mesh with no loops, or where the lookup returns false, adds no problem areas.
                if (OblaLio.Commands.MeshBodyHelper.GetAllBoundaryLoops(mesh, out boundaryLoops))
                {
                    foreach (var boundaryLoop in boundaryLoops)
                    {
                        OblaLio.IMeshPoint point = OblaLio.MeshPoint.Create(mesh, boundaryLoop.First, boundaryLoop.Second);
                        // Maps the point to the occurrence matching the mesh, so it refers to the
                        // same instance the mesh came from.
                        point = OblaLio.Occurrence.GetEquivalentOccurrence<OblaLio.IMeshPoint>(mesh, point);

                        ProblemArea problemArea = new ProblemArea(new List<IDocObject>() { DocObjectGeneral.Wrap(point) });
                        MergeProblemArea(problemArea, problemAreas);
                    }
                }
            }
            // Returns the merged list, the same one Fix reads.
            return ProblemAreas;
        }

        /// <summary>
        /// Fixes the selected problems. If the result is success with no items in the create list, it is possible that the fill failed.
        /// </summary>
        /// <param name="info">Command info to log to, or none to log to the most recent command.</param>
        /// <return>Return to Fix method.</return>
        /// <since>21.2</since>
        public override global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult Fix(OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // Fix is public and can be called on its own, so it repeats the licence check.
            if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new Exception("Improper license");
            }

            var cmdSuccess = false;

            // Only non-excluded points that have not been deleted are sent to the fill. A point
            // can be deleted after Find by earlier edits.
            var included = new Collection<OblaLio.IMeshPoint>();
            foreach (var problem in ProblemAreas)
            {
                if (problem.Excluded)
                {
                    continue;
                }

                foreach (var ob in problem.DocObjects)
                {
                    if (!ob.IsDeleted)
                    {
                        // Removes the script wrapper to reach the core mesh point. Anything that
                        // is not an IMeshPoint is added as null.
                        included.Add(WrapperHelper.RemoveWrapper(ob) as OblaLio.IMeshPoint);
                    }
                }
            }

            // A temporary info is created when none is given, so the result always carries one.
            info = info ?? UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
            // Nothing included means no command runs, and the result reports false.
            if (included.Any())
            {
                // The options' fill type and relationship are converted to the command's infill
                // types. This call passes true for the first flag, where FixSpecific passes false.
                var cmd = new OblaLio.Commands.AdditiveManufacturing.MeshFixHolesCommandInitializer(InteractionWindow.ActiveWindow, included, MeshFixHolesHelper.GetExternalInfillType(_opts.FillType), MeshFixHolesHelper.GetExternalInfillType(_opts.FillRelationship), null, true, true, info);
                try
                {
                    cmdSuccess = cmd.Execute();
                }
                catch (ArgumentException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    // Only argument errors, direct or wrapped once, reach the script. Other
                    // failures return cmdSuccess false.
                    if (ex.InnerException is ArgumentException)
                        throw ex.InnerException;
                }
            }

            return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.FacetFixHolesResult(cmdSuccess, info);
        }

        /// <summary>
        /// Fix specific facet problem areas.
        /// </summary>
        /// <param name="specifics">ISelection of ProblemArea items.</param>
        /// <param name="opts">FacetFindAndFixHolesOptions() or NominalOptions().</param>
        /// <param name="info">Command info to log to, or none to log to the most recent command.</param>
        /// <return>FacetFindAndFixHolesResult object.</return>
        /// <exception cref="SelectionTypeException">Invalid type(s) of objects supplied to selection.</exception>
        /// <exception cref="SelectionEmptyException">No objects supplied to selection.</exception>
        /// <since>21.2</since>
        [SelectionValidationAttribute2("FacetFixHoles", "specifics", SelectionType.Any)]
        [LocalizedParameter("opts", "ScriptOptions", null)]
        public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.FacetFixHolesResult FixSpecific(ISelection specifics, FacetFixHolesOptions opts = null, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // Validates against this overload's attribute before the licence check.
            var validated = new Selection.Selection(DocObjectGeneral.Wrap(SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), specifics, "specifics")));

            if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new Exception("Improper license");
            }

            // Only IDesignMeshItem entries are kept; other validated items are silently dropped.
            return FixSpecific(validated.Items.OfType<IDesignMeshItem>().ToList(), opts, info);
        }

        /// <summary>
        /// Fix specific facet problem areas.
        /// </summary>
        /// <param name="specifics">List of ProblemArea items.</param>
        /// <param name="opts">FacetFindAndFixHolesOptions() or NominalOptions().</param>
        /// <param name="info">Command info to log to, or none to log to the most recent command.</param>
        /// <return>FacetFindAndFixHolesResult object.</return>
        /// <exception cref="SelectionTypeException">Invalid type(s) of objects supplied to selection.</exception>
        /// <exception cref="SelectionEmptyException">No objects supplied to selection.</exception>
        /// <since>21.2</since>
        public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.FacetFixHolesResult FixSpecific(IList<IDesignMeshItem> specifics, FacetFixHolesOptions opts = null, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // Checked again because this overload is public and callable directly from scripts.
            if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new Exception("Improper license");
            }

            var cmdSuccess = false;

            if (opts == null)
            {
                opts = new FacetFixHolesOptions();
            }

            info = info ?? UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
            // The cast assumes every unwrapped item is a mesh point; an item that is not fails
            // when the list is built.
            var included = ((IEnumerable<OblaLio.IMeshPoint>)DesignMeshItemGeneral.Unwrap("meshes", specifics)).ToList();
            if (included.Any())
            {
                // Unlike Fix, the first flag is false here; the last flag and info are passed the
                // same way as in Fix.
                var cmd = new OblaLio.Commands.AdditiveManufacturing.MeshFixHolesCommandInitializer(InteractionWindow.ActiveWindow, included, MeshFixHolesHelper.GetExternalInfillType(opts.FillType), MeshFixHolesHelper.GetExternalInfillType(opts.FillRelationship), null, false, true, info);

                try
                {
                    cmdSuccess = cmd.Execute();
                }
                catch (ArgumentException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    if (ex.InnerException is ArgumentException)
                        throw ex.InnerException;
                }
            }

            return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.FacetFixHolesResult(cmdSuccess, info);
        }

        /// <summary>
        /// Keeps areas from overlapping. A new area whose items all lie in an existing area is not
        /// added. An existing area whose items all lie in the new one is replaced by it. Example:
        /// new {a} with existing {a,b} is dropped, and new {a,b,c} replaces existing {a,b}.
        /// </summary>
        private void MergeProblemArea(OblaLio.Api.V23.Scripting.Commands.ProblemAreas.ProblemArea problemArea, ICollection<ProblemArea> existingProblemAreas)
        {
            IList<IEvaluation> list1ob = DocObjectGeneral.Unwrap("ob", problemArea.DocObjects);
            foreach (var item in existingProblemAreas)
            {
                IList<IEvaluation> list2ob = DocObjectGeneral.Unwrap("ob", item.DocObjects);
                // The first match wins and the method returns straight away, so the loop never
                // continues after changing the collection.
                if (IsASubsetOfB(list1ob, list2ob))
                {
                    existingProblemAreas.Remove(problemArea);
                    return;
                }

                if (IsASubsetOfB(list2ob, list1ob))
                {
                    existingProblemAreas.Remove(item);
                    existingProblemAreas.Add(problemArea);
                    return;
                }
            }

            existingProblemAreas.Add(problemArea);
        }

        /// <summary>
        /// True when every item of A is in B. Example: A {a,b} and B {a,b,c} leave an empty
        /// remainder, so the result is true.
        /// </summary>
        private static bool IsASubsetOfB(ICollection<IEvaluation> listA, ICollection<IEvaluation> listB)
        {
            // An empty side never counts as a subset, so an empty area never causes a merge or a
            // replacement.
            if (listA.Count == 0 || listB.Count == 0)
            {
                return false;
            }

            // A larger A cannot be a subset, so the set work is skipped.
            if (listA.Count > listB.Count)
            {
                return false;
            }

            // Removes B's items from a copy of A; whatever remains is in A but not in B.
            var set = new OblaLio.Collections.Set<IEvaluation>(listA);
            set.RemoveRange(listB);
            return (set.Count == 0);
        }
    }
}
