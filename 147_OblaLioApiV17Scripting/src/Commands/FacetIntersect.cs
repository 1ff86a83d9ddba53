/*
 * Exposes mesh intersection to scripting. After the license check, Create wraps each evaluation in
 * the selection as a selection point and runs MeshIntersectCommandInitializer with the
 * KeepOriginal option. It returns the initializer's success together with the command info.
 */
#region Using directives
using System;
using System.Linq;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
#endregion

namespace OblaLio.Api.V17.Scripting.Commands
{
   public class FacetIntersect
   {
      public static FacetIntersectResult Create (ISelection selection, FacetIntersectOptions options = null, ICommandInfo info = null)
      {
         if (!License.Instance.IsAdditiveMfgLicenseConsumed)
            throw new Exception("Improper license");

         var window = UserInterface.InteractionWindow.ActiveWindow;
         if (options == null) options = new FacetIntersectOptions();

         // When the caller passes no info, a temporary command info is created, so the result
         // always carries one.
         info = info ??
            UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

         var initializer = new MeshIntersectCommandInitializer(window,
            selection.GetEvaluations().Select(p => (ISelectionPoint)new UserInterface.SelectionPoint(p)).ToList(),
            options.KeepOriginal, true, info);
         return new FacetIntersectResult(initializer.Execute(), info);
      }
   }
}
