using System;
using System.Collections.Generic;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.ProblemAreas;
using OblaLio.UserInterface;
using OblaLio.Commands;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio;

namespace OblaLio.Api.V16.Scripting.Commands
{
    using Api = global::OblaLio.Api;
    /// <summary>
    /// Command to Find and Fix sharp edges on meshes.
    /// </summary>
    public class FacetFixSharps : FixCommand
    {
        /// <summary>
        /// Set once in the constructor and never null, because a missing argument becomes default
        /// options.
        /// </summary>
        readonly FacetFixSharpsOptions _opts;

        /// <summary>
        /// Performs the Find and Fix Sharps command.
        /// </summary>
        /// <param name="opts">Fix Sharps Options.</param>
        /// <returns>Result of the commmand: if any sharps need to be fixed and fixed meshes if were any found. 
        /// ProblemAreas.DocObjects each will contain 1 mesh point.</returns>
        /// <example>
        /// The simple example below shows find and fix command.
        /// <code>
        /// Documents.OpenFile(@"c:\data\testholder.scdoc");
        /// Selection active = Selection.SelectAll();
        /// 
        /// //Fixing directly
        /// FacetFixSharps.FindAndFix();
        /// 
        /// //changing options to fix on edges and prefer convex angle over concave
        /// FacetFixSharpsResult result1 = FacetFixSharps.FindAndFix(new FacetFixSharpsOptions() { FindVerticesEdgesOption = ExternalInfillType.On, FindConvexConcaveOption = ExternalInfillType.PreferConvexToConcave });
        /// 
        /// //Fix separately: Find problem areas, exclude any sharps from the list and fix
        /// FacetFixSharps fix = new FacetFixSharps();
        /// IList<ProblemArea> problems = fix.FindProblemAreas();
        /// if (problems.Count > 0)
        /// {
        ///    Selection select = Selection.Create(problems[0].DocObjects);
        ///    fix.ExcludeProblemArea(select);
        /// }
        /// FacetFixSharpsResult result2 = (FacetFixSharpsResult)fix.Fix();
        /// </code>
        /// For more examples visit thumbnail in SCAPI page.
        /// </example>
        public static FacetFixSharpsResult FindAndFix(FacetFixSharpsOptions opts = null)
        {
            if (opts == null)
            {
                opts = new FacetFixSharpsOptions();
            }
            
            // Problem areas must be found before Fix, since Fix only walks the list that
            // FindProblemAreas fills.
            FacetFixSharps fix = new FacetFixSharps(opts);
            fix.FindProblemAreas();
            // The as cast gives null if Fix returns some other CommandResult type.
            return fix.Fix() as FacetFixSharpsResult;
        }

        /// <summary>
        /// Performs the Find and Fix Sharps command. Selecting meshes will limit the search to them, 
        /// otherwise will search for sharps in all meshes in the document.
        /// </summary>
        /// <param name="selection">Optional parameter to limit the search for sharps to the meshes in the selection.</param>
        /// <param name="opts">Fix Sharps Options.</param>
        /// <returns>Result of the commmand: if any sharps need to be fixed and fixed meshes if were any found. 
        /// ProblemAreas.DocObjects each will contain 1 mesh point.</returns>
        /// <example>
        /// The simple example below shows find and fix command.
        /// <code>
        /// Documents.OpenFile("meter.scdoc");
        /// IDesignFace face = Window.ActiveWindow.Document.MainPart.Bodies[0].Faces[1];
        /// DesignMesh mesh = MeshMethodsTest.Convert(face);
        /// Selection active = Selection.SelectAll();
        /// FacetFixSharpsOptions opt = new FacetFixSharpsOptions() { FindVerticesEdgesOption = ExternalInfillType.On, FindConvexConcaveOption = ExternalInfillType.PreferConvexToConcave };
        /// FacetFixSharpsResult result = FacetFixSharps.FindAndFix(active, opt);
        /// </code>
        /// </example>
        public static FacetFixSharpsResult FindAndFix(ISelection selection, FacetFixSharpsOptions opts = null)
        {
            if (opts == null)
            {
                opts = new FacetFixSharpsOptions();
            }

            FacetFixSharps fix = new FacetFixSharps(selection, opts);
            fix.FindProblemAreas();
            return fix.Fix() as FacetFixSharpsResult;
        }

        /// <summary>
        /// Excludes the specified problem area.
        /// </summary>
        /// <param name="selectObject">An object from problemArea.DocObjects, were docObject is a mesh point.</param>
        public override void ExcludeProblemArea(ISelection selectObject)
        {
            // A problem area is excluded when any mesh item it holds is in the selection; the
            // areas are marked in place, not removed.
            ICollection<IDocObject> evals = selectObject.Items;

            foreach (var problem in ProblemAreas)
            {
                // Every problem area built here holds exactly one wrapped mesh point, so this
                // tests that single point.
                if (problem.DocObjects.OfType<IDesignMeshItem>().Any(n => evals.Contains(n)))
                    problem.Excluded = true;
            }
        }

        /// <summary>
        /// Instantiate FacetFixSharps command options.
        /// </summary>
        /// <param name="opts">FacetFixSharps options.</param>
        public FacetFixSharps(FacetFixSharpsOptions opts = null) : base()
        {
            if (!License.Instance.IsAdditiveMfgLicenseConsumed)
                throw new Exception("Improper license");
            _opts = opts ?? new FacetFixSharpsOptions();
        }

        /// <summary>
        /// Instantiate FacetFixSharps command options by absolute search area.
        /// If selection is null - search everything.
        /// If selection is not null - search only in the selected items.
        /// </summary>
        /// <param name="selection">Search only in the selected items.</param>
        /// <param name="opts">FacetFixSharps options.</param>
        public FacetFixSharps(ISelection selection, FacetFixSharpsOptions opts = null) : base(selection)
        {
            if (!License.Instance.IsAdditiveMfgLicenseConsumed)
                throw new Exception("Improper license");
            _opts = opts ?? new FacetFixSharpsOptions();
        }

        /// <summary>
        /// Finds problem areas in the selected objects.
        /// </summary>
        /// <returns>Discovered problem areas.</returns>
        public override IList<ProblemArea> FindProblemAreas()
        {            
            // MeshList comes from the base class and depends on the selection passed to the
            // constructor.
            foreach (IMesh mesh in MeshList)
            {
                var sharpMeshPointList = OblaLio.Commands.MeshBodyHelper.MeshFindSharps(mesh,
                    Scripting.Commands.CommandOptions.MeshFixSharpsHelper.GetExternalInfillType(_opts.FindVerticesEdgesOption),
                    Scripting.Commands.CommandOptions.MeshFixSharpsHelper.GetExternalInfillType(_opts.FindConvexConcaveOption),
                    _opts.MaxAngle, _opts.MaxEdgeAngle
                    );

                // A null result from the sharp search means that mesh has nothing to report and is
                // skipped.
                if (sharpMeshPointList != null)
                {
                    foreach (IMeshPoint meshPt in sharpMeshPointList)
                    {
                        // The point is mapped to its master occurrence so the problem area refers
                        // to the same point however the mesh is instanced.
                        var masterMeshPt = OblaLio.Occurrence.GetEquivalentOccurrence<IMeshPoint>(mesh, meshPt);

                        List<IDocObject> docObjectList = new List<IDocObject>();
                        docObjectList.Add(DocObjectGeneral.Wrap(masterMeshPt));

                        ProblemArea problemPt = new ProblemArea(docObjectList);
                        // Each sharp point becomes its own problem area, so it can be excluded on
                        // its own. Calling this twice adds the points again.
                        problemAreas.Add(problemPt);
                    }
                }
            }
            // Returns the base class list, which holds every area found so far, including any
            // added before this call.
            return this.ProblemAreas;
        }

        /// <summary>
        /// Fixes all problem areas.
        /// </summary>
        /// <returns>Result of the commmand: if any sharps needed to be fixed and fixed meshes.</returns>
        public override CommandResult Fix(ICommandInfo commandInfo = null)
        {
            System.Collections.ObjectModel.Collection<IMeshPoint> meshPointList = new System.Collections.ObjectModel.Collection<IMeshPoint>();
            foreach (ProblemArea problemArea in this.ProblemAreas)
            {
                if (!problemArea.Excluded)                
                {
                    foreach (IDocObject doc in problemArea.DocObjects)
                    {
                        // Points deleted since the search, for example by an earlier fix, are
                        // skipped so that only live points reach the command.
                        if (!doc.IsDeleted)
                        {
                            meshPointList.Add(Api.V16.Scripting.WrapperHelper.RemoveWrapper(doc) as IMeshPoint);
                        }
                    }
                }
            }
            // An empty list is still passed on; FixCollection then runs no command and reports
            // failure.
            return FixCollection(meshPointList, _opts);
        }

        /// <summary>
        /// Fix selected sharps.
        /// </summary>
        /// <param name="specifics">Sharps to be fixed.</param>
        /// <param name="opts">Fix options.</param>
        /// <returns>Result of the commmand: if any sharps needed to be fixed and fixed meshes.</returns>
        public static FacetFixSharpsResult FixSpecific(ISelection specifics, FacetFixSharpsOptions opts = null)
        {
            // Only mesh items in the selection are used; other items are ignored.
            return FixSpecific(specifics.Items.OfType<IDesignMeshItem>().ToList(), opts);
        }

        /// <summary>
        /// Fix sharps in selected meshes.
        /// </summary>
        /// <param name="specifics">Sharps to be fixed.</param>
        /// <param name="opts">Fix options.</param>
        /// <returns>Result of the commmand: if any sharps needed to be fixed and fixed meshes.</returns>
        public static FacetFixSharpsResult FixSpecific(IList<IDesignMeshItem> specifics, FacetFixSharpsOptions opts = null)
        {
            if (opts == null)
            {
                opts = new FacetFixSharpsOptions();
            }
            // The point is passed in as the label for the unwrap call.
            return FixCollection(DesignMeshItemGeneral.Unwrap("meshes", specifics).ToList(), opts);
        }

        private static FacetFixSharpsResult FixCollection(ICollection<IMeshPoint> collection, FacetFixSharpsOptions opts)
        {
            if (!License.Instance.IsAdditiveMfgLicenseConsumed)
                throw new Exception("Improper license");

            var success = false;
            // The tracker is set up before the command so that GetChanges later reports only what
            // the command changed.
            var tracker = new ObjectTracker<IEvaluation>(((IHostWindow)InteractionWindow.ActiveWindow).Document);
            tracker.Initialize();
            // With nothing to fix, no command runs, success stays false, and the result lists
            // whatever the tracker reports.
            if (collection.Any())
            {
                var command = new MeshFixSharpsCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow, collection, null,
                Scripting.Commands.CommandOptions.MeshFixSharpsHelper.GetExternalInfillType(opts.FindVerticesEdgesOption),
                Scripting.Commands.CommandOptions.MeshFixSharpsHelper.GetExternalInfillType(opts.FindConvexConcaveOption),
                opts.MaxAngle, opts.MaxEdgeAngle
                );
                try
                {
                    success = OblaLio.UserInterface.Session.Current.ExecuteCommand(command);
                }
                catch (ArgumentException)
                {
                    // An ArgumentException is rethrown to the caller as it is.
                    throw;
                }
                catch (Exception ex)
                {
                    // For any other exception, only a wrapped ArgumentException is rethrown; every
                    // other failure is swallowed and success stays false.
                    var inner = ex.InnerException;
                    if (inner is ArgumentException)
                        throw ex.InnerException;
                }
            }
            var changes1 = new List<IEvaluation>();
            var changes2 = new List<IEvaluation>();
            var changes3 = new List<IEvaluation>();
            // Only the first and third lists are read below: the first as created objects, the
            // third searched for changed components.
            tracker.GetChanges(changes1, changes2, changes3);
            ICollection<IMesh> createdObjects = new List<IMesh>();

            foreach (var a in changes1)
            {
                var mesh = a as IMesh;
                if (mesh != null)
                {
                    var isApartOfComponent = false;
                    // A new mesh that belongs to a changed component is reported as that
                    // component's instance rather than as the master mesh.
                    foreach (var component in changes3.OfType<OblaLio.Component>())
                    {
                        var instance = component.SourceOccurrence.GetChildren<IMesh>().FirstOrDefault(m => Occurrence.GetMaster(m) == mesh);
                        if (instance != null)
                        {
                            createdObjects.Add(instance);
                            isApartOfComponent = true;
                        }
                    }
                    if (!isApartOfComponent)
                        createdObjects.Add(mesh);
                }
            }

            return new FacetFixSharpsResult(success, createdObjects);
        }
    }
}
