/*
 * Finds sharp points on meshes and repairs them for scripting. The constructors check the additive
 * manufacturing license and store the options. FindProblemAreas asks MeshBodyHelper.MeshFindSharps
 * for the sharp points of each mesh in MeshList and records each point as its own ProblemArea.
 * ExcludeProblemArea can mark areas to skip. Fix then gathers the remaining points and passes them
 * to FixCollection, which runs MeshFixSharpsCommand and reports the meshes it created. FindAndFix
 * runs the find step before the fix step, as Fix needs, while FixSpecific skips the find step.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Api.V17.Scripting.Commands.ProblemAreas;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.Commands.Script;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
#endregion

namespace OblaLio.Api.V17.Scripting.Commands
{
   using Session = OblaLio.UserInterface.Session;
   public class FacetFixSharps : FixCommand
   {
      /// <summary>
      /// Never null after construction, because both constructors fall back to default options.
      /// </summary>
      private readonly FacetFixSharpsOptions _opts;

      /// <summary>
      /// Performs both the find and fix of facet sharps.
      /// </summary>
      /// <param name="opts">The options for fixing.</param>
      /// <returns></returns>
      public static FacetFixSharpsResult FindAndFix (FacetFixSharpsOptions opts = null)
      {
         if (opts == null)
            opts = new FacetFixSharpsOptions();

         FacetFixSharps fs = new FacetFixSharps(opts);
         fs.FindProblemAreas();
         // Fix returns the FacetFixSharpsResult built by FixCollection, so the cast does not yield
         // null.
         return fs.Fix() as FacetFixSharpsResult;
      } // FindAndFix

      /// <summary>
      /// Performs both the find and fix of facet sharps on a selection.
      /// </summary>
      /// <param name="selection">selection of meshes</param>
      /// <param name="opts">The options for fixing.</param>
      /// <returns></returns>
      public static FacetFixSharpsResult FindAndFix (ISelection selection, FacetFixSharpsOptions opts = null)
      {
         if (opts == null)
            opts = new FacetFixSharpsOptions();

         FacetFixSharps fs = new FacetFixSharps(selection, opts);
         fs.FindProblemAreas();
         return fs.Fix() as FacetFixSharpsResult;
      } // FindAndFix

      public override void ExcludeProblemArea (ISelection selectObject)
      {
         // An area is excluded when any of its design mesh items also appears among the
         // selection's design mesh items; objects of other types are ignored on both sides.
         ICollection<IDocObject> evals = selectObject.Items;
         foreach (ProblemArea pa in ProblemAreas)
         {
            // if any of the evaluations of the problem area is included in the 
            // exclusion selection then mark that problem area to be excluded
            if (pa.DocObjects.OfType<IDesignMeshItem>().Any(o => evals.OfType<IDesignMeshItem>().Contains(o)))
               pa.Excluded = true;
         }
      }
      public FacetFixSharps(FacetFixSharpsOptions opts = null)
         : base()
      {
         // The license is checked before the options are stored, so an instance never exists
         // without a consumed license.
         if (!License.Instance.IsAdditiveMfgLicenseConsumed)
            throw new Exception("Improper license");
         _opts = opts ?? new FacetFixSharpsOptions();
      }
      public FacetFixSharps(ISelection selection, FacetFixSharpsOptions opts = null)
         : base(selection)
      {
         if (!License.Instance.IsAdditiveMfgLicenseConsumed)
            throw new Exception("Improper license");
         _opts = opts ?? new FacetFixSharpsOptions();
      }
      public override IList<ProblemArea> FindProblemAreas()
      {
         foreach (IMesh mesh in MeshList)
         {
            // Both search options go through the same GetExternalInfillType conversion, and the
            // two angle limits are passed unchanged.
            ICollection<IMeshPoint> sharpPoints = OblaLio.Commands.MeshBodyHelper.MeshFindSharps(mesh, MeshFixSharpsHelper.GetExternalInfillType(_opts.FindVerticesEdgesOption),
               MeshFixSharpsHelper.GetExternalInfillType(_opts.FindConvexConcaveOption), _opts.MaxAngle, _opts.MaxEdgeAngle);

            // A null result means this mesh has no sharps, and it adds no areas.
            if (sharpPoints != null)
            {
               foreach (IMeshPoint meshPoint in sharpPoints)
               {
                  // Maps the found point to its equivalent occurrence relative to this mesh, so
                  // the area refers to the point in the same context as the mesh in MeshList.
                  IMeshPoint equiv = Occurrence.GetEquivalentOccurrence<IMeshPoint>(mesh, meshPoint);
                  // Each sharp point gets its own single-object area, so points can be excluded
                  // one by one.
                  ProblemArea pa = new ProblemArea(new List<IDocObject>() { DocObjectGeneral.Wrap(equiv) });
                  problemAreas.Add(pa);
               }
            }
         }

         return ProblemAreas;
      }

      public override CommandResult Fix (ICommandInfo commandInfo = null)
      {
         // only go through problem areas where we haven't determined the points to be excluded
         Collection<IMeshPoint> points = new Collection<IMeshPoint>();
         foreach (ProblemArea pa in ProblemAreas)
         {
            if (pa.Excluded)
               continue;
            foreach (IDocObject docObject in pa.DocObjects)
            {
               // Points deleted since the find, for example by an earlier fix, are left out.
               if (!docObject.IsDeleted)
               {
                  // Unwraps the point back to the raw IMeshPoint that the command works on.
                  points.Add(WrapperHelper.RemoveWrapper(docObject) as IMeshPoint);
               }
            }
         }

         return FixCollection(points, _opts);
      }

      /// <summary>
      /// Repair sharps for the selected meshes and/or mesh points
      /// </summary>
      /// <param name="specifics"></param>
      /// <param name="opts"></param>
      /// <returns></returns>
      public static FacetFixSharpsResult FixSpecific (ISelection specifics, FacetFixSharpsOptions opts = null)
      {
         // Only design mesh items are kept; any other objects in the selection are dropped.
         return FixSpecific(specifics.Items.OfType<IDesignMeshItem>().ToList(), opts);
      }

      /// <summary>
      /// Repair sharps for the selected meshes and/or mesh points
      /// </summary>
      /// <param name="specifics"></param>
      /// <param name="opts"></param>
      /// <returns></returns>
      public static FacetFixSharpsResult FixSpecific (IList<IDesignMeshItem> specifics, FacetFixSharpsOptions opts = null)
      {
         if (opts == null)
            opts = new FacetFixSharpsOptions();

         return FixCollection(DesignMeshItemGeneral.Unwrap("meshes", specifics).ToList(), opts);
      }


      /// <summary>
      ///Repair sharps for a collection of mesh points
      /// </summary>
      /// <param name="collection"></param>
      /// <param name="opts"></param>
      /// <returns></returns>
      private static FacetFixSharpsResult FixCollection (ICollection<IMeshPoint> collection, FacetFixSharpsOptions opts)
      {
         // The check is repeated here because the static FixSpecific paths never run a
         // constructor.
         if (!License.Instance.IsAdditiveMfgLicenseConsumed)
            throw new Exception("Improper license");

         bool success = false;
         // The tracker is initialized before the command runs, so GetChanges reports only what the
         // fix created, deleted or updated.
         ObjectTracker<IEvaluation> tracker = new ObjectTracker<IEvaluation>(InteractionWindow.ActiveWindow.Document);
         tracker.Initialize();

         // For an empty collection no command runs, and the result reports failure.
         if (collection.Any())
         {
            MeshFixSharpsCommand command = new MeshFixSharpsCommand(InteractionWindow.ActiveWindow, collection, null,
               MeshFixSharpsHelper.GetExternalInfillType(opts.FindVerticesEdgesOption), MeshFixSharpsHelper.GetExternalInfillType(opts.FindConvexConcaveOption), opts.MaxAngle, opts.MaxEdgeAngle);
            try
            {
               success = Session.Current.ExecuteCommand(command);
            }
            catch (ArgumentException)
            {
               // An ArgumentException is rethrown as is. Another exception is rethrown as its
               // inner exception when that is an ArgumentException; otherwise it is swallowed and
               // success stays false.
               throw;
            }
            catch (Exception ex)
            {
               if (ex.InnerException is ArgumentException)
                  throw ex.InnerException;
            }
         }

         List<IEvaluation> created = new List<IEvaluation>();
         List<IEvaluation> deleted = new List<IEvaluation>();
         List<IEvaluation> updated = new List<IEvaluation>();
         tracker.GetChanges(created, deleted, updated);

         ICollection<IMesh> meshes = new List<IMesh>();
         // A created mesh whose master has a child occurrence in an updated component is reported
         // as that child occurrence. For example, a fix inside a component creates a master mesh,
         // and the component's occurrence of it is returned. Otherwise the created mesh itself is
         // reported, and one mesh can be added once for each matching component.
         foreach (IEvaluation eval in created)
         {
            if (eval is IMesh)
            {
               IMesh mesh = eval as IMesh;
               bool inComponent = false;
               foreach (OblaLio.Component component in updated.OfType<OblaLio.Component>())
               {
                  IMesh mesh2 = component.SourceOccurrence.GetChildren<IMesh>().FirstOrDefault(m => Occurrence.GetMaster<IMesh>(m) == mesh);
                  if (mesh2 != null)
                  {
                     meshes.Add(mesh2);
                     inComponent = true;
                  }
               }
               if (!inComponent) meshes.Add(mesh);
            }
         }
         return new FacetFixSharpsResult(success, meshes);
      }
   }
}
