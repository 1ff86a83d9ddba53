#region Using directives
using System;
using System.Linq;
using OblaLio.Api.V17.Scripting.Commands;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Commands.AdditiveManufacturing;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
#endregion


namespace OblaLio.Api.V17.Scripting.Commands
{
   /// <summary>
   /// This class exposes mesh shelling to scripting.
   /// </summary>
   public class FacetShell
   {
      /// <summary>
      /// Executes the shell command.  The largest closed body is made into a shell.
      /// </summary>
      /// <param name="bodies">The bodies to shell</param>
      /// <param name="openFaces">The open faces where the infill should cross.</param>
      /// <param name="options">Options for the command</param>
      /// <param name="info">The information regarding the command.</param>
      /// <returns></returns>
      public static FacetShellResult Execute (ISelection bodies, ISelection openFaces, FacetShellOptions options = null, ICommandInfo info = null)
      {
         if (!License.Instance.IsAdditiveMfgLicenseConsumed)
            throw new Exception("Improper license");

         var window = UserInterface.InteractionWindow.ActiveWindow;
         if (options == null) options = new FacetShellOptions();

         info = info ??
            UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

         // Only the first nominal body in the custom pattern selection is used. A null pattern, or
         // one with no nominal body, passes null.
         INominalBody customPattern = options.CustomPattern == null ? null : options.CustomPattern.GetEvaluations().OfType<INominalBody>().FirstOrDefault();
         // Direction is expressed through the sign of the thickness: outward keeps it positive,
         // and any other direction negates it, so 2 becomes -2. A null openFaces passes null
         // rather than an empty list.
         var initializer = new MeshShellCommandInitializer(window,
            bodies.GetEvaluations().Select(e => new UserInterface.SelectionPoint(e)).ToList(),
            null, openFaces == null ? null : openFaces.GetEvaluations().Select(e => new UserInterface.SelectionPoint(e)).ToList(),
            options.Direction == ThickenDirection.Outward ? options.Thickness : options.Thickness * -1, options.InfillIncrement,
            options.InfillThickness, 0, options.InfillType.GetInternalInfillType(), options.KeepOriginal, customPattern, options.ScaleToFit, false, true, info);

         return new FacetShellResult(initializer.Execute(), info);
      }
   }
}
