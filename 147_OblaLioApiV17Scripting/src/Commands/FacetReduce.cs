#region Using directives
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
#endregion

namespace OblaLio.Api.V17.Scripting.Commands
{
   public class FacetReduce
   {
      /// <summary>
      /// Reduce the number of facets in a mesh, or a mesh in a body.
      /// </summary>
      /// <param name="selection">The meshes and/or bodies to reduce.</param>
      /// <param name="options">Options for the reduction.</param>
      /// <returns></returns>
      public static FacetReduceResult Create (ISelection selection, FacetReduceOptions options = null, ICommandInfo info = null)
      {
         info = info ??
            UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

         if (!License.Instance.IsAdditiveMfgLicenseConsumed)
            throw new Exception("Improper license");
         var window = UserInterface.InteractionWindow.ActiveWindow;
         if (options == null) options = new FacetReduceOptions();

         // Meshes are added before mesh points, so the reduce receives whole meshes first.
         List<IMesh> meshes = selection.GetEvaluations().OfType<IMesh>().ToList();
         List<IMeshPoint> meshPoints = selection.GetEvaluations().OfType<IMeshPoint>().ToList();

         List<IEvaluation> selectionList = new List<IEvaluation>();
         selectionList.AddRange(meshes);
         selectionList.AddRange(meshPoints);


         int created = 0;
         // first reduce whole meshes
         ICollection<IMeshPoint> createdMeshes = null;
            // TriangleReduction is turned into the fraction to keep: 0.3 passes 0.7, so about 70%
            // of the triangles would remain.
            var initializer = new MeshReduceCommandInitializer(window, selectionList,
            1 - options.TriangleReduction, options.MaxError, true, info);
         initializer.Execute();
         // Creating any whole mesh counts as one success, however many meshes were made.
         if (initializer.CreatedMeshes != null)
            created++;

         createdMeshes = initializer.CreatedMeshePoints;
         if (createdMeshes != null)
         {
            created += createdMeshes.Count;
            List<IEvaluation> newSelection = null;
            // any time a new bounded mesh was created remove the old one from the selection and
            // add the new one
            if (createdMeshes.Count > 0)
            {
               newSelection = new List<IEvaluation>();
               newSelection.AddRange(createdMeshes);
               // Only mesh points still alive after the reduce are reselected, because the reduce
               // may have replaced some of them.
               newSelection.AddRange(NominalHelper.GetAliveObjects<IMeshPoint>(meshPoints));
            }

            // any time a new bounded mesh was created remove the need for the reduce to gather up any
            // new bounded meshes
            if (createdMeshes.Count > 0 && newSelection == null)
            {
               // This block only runs when the one above has not already built the new
               // selection, so each point is added once.
               if (newSelection == null)
                  newSelection = new List<IEvaluation>();

               newSelection.AddRange(createdMeshes);
               newSelection.AddRange(NominalHelper.GetAliveObjects<IMeshPoint>(meshPoints));
            }

            // Reductions that create new meshes replace the active selection, so later script
            // commands act on the results.
            if (newSelection != null)
               Selection.Selection.Create(newSelection.Wrap()).SetActive();
         }
         // Success is true when either whole meshes or mesh points were created.
         return new FacetReduceResult(created > 0, info);
      }

      /// <summary>
      /// Reduce the number of facets in a mesh, or a mesh in a body.
      /// </summary>
      /// <param name="options">Options for the reduction.</param>
      /// <returns></returns>
      public static FacetReduceResult Create (FacetReduceOptions options = null, ICommandInfo info = null)
      {
         info = info ??
            UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

         if (!License.Instance.IsAdditiveMfgLicenseConsumed)
            throw new Exception("Improper license");

         // Acts on whatever selection is currently active.
         return Create(Selection.Selection.GetActive(), options, info);
      }
   }
}
