#region Using directives
using System;
using System.Linq;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
#endregion

namespace OblaLio.Api.V17.Scripting.Commands
{
   public class FacetMerge
   {
      /// <summary>
      /// Combines adjoining mesh faces having similar surface normals.
      /// </summary>
      /// <param name="selection">The bodies and/or mesh faces to merge.  The
      /// selection can also contain design bodies.</param>
      /// <param name="options">Merge options</param>
      /// <returns></returns>
      public static FacetMergeResult Create (ISelection selection, FacetMergeOptions options = null, ICommandInfo info = null)
      {
         info = info ??
            UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

         if (!License.Instance.IsAdditiveMfgLicenseConsumed)
            throw new Exception("Improper license");
         var window = UserInterface.InteractionWindow.ActiveWindow;
         if (options == null) options = new FacetMergeOptions();

         // The literal 0 is passed as a fixed argument; the options only set KeepOriginal.
         var initializer = new MeshMergeCommandInitializer(window,
            selection.GetEvaluations().Select(e => (ISelectionPoint)new UserInterface.SelectionPoint(e)).ToList(), options.KeepOriginal, 0, true, info);
         initializer.Execute();

         // Success means the initializer produced a mesh result. A null or non-mesh ResultMesh
         // counts as failure.
         return new FacetMergeResult(initializer.ResultMesh is IMesh, info);
      }
   }
}
