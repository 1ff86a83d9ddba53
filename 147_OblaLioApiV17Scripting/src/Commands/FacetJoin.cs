/*
 * Exposes mesh stitching to scripting. Create wraps each selected evaluation as a selection point
 * and runs MeshStitchCommandInitializer. Success is judged by whether a result mesh was produced.
 */
#region Using directives
using System;
using System.Linq;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
#endregion

namespace OblaLio.Api.V17.Scripting.Commands
{
   public class FacetJoin
   {
      public static FacetJoinResult Create (ISelection selection, ICommandInfo info = null)
      {
         // This runs before the license check, so a temporary info is created even when the check
         // then throws.
         info = info ??
            UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

         if (!License.Instance.IsAdditiveMfgLicenseConsumed)
            throw new Exception("Improper license");

         MeshStitchCommandInitializer initializer = new OblaLio.Commands.MeshStitchCommandInitializer(UserInterface.InteractionWindow.ActiveWindow,
            selection.GetEvaluations().Select(e => (ISelectionPoint)new UserInterface.SelectionPoint(e)).ToList(), true, info);
         // The return value of Execute is not used; ResultMesh alone decides success below.
         initializer.Execute();

         return new FacetJoinResult(initializer.ResultMesh != null, info);
      }
   }
}
