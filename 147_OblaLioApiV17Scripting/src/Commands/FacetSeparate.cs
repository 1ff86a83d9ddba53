#region Using directives
using System;
using System.Linq;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Commands.AdditiveManufacturing;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
#endregion

namespace OblaLio.Api.V17.Scripting.Commands
{
   public class FacetSeparate
   {
      /// <summary>
      /// Separates mesh pieces into individual components.  The selection must be
      /// a single mesh or a single mesh point.
      /// </summary>
      /// <param name="selection">the selection containing one mesh or one mesh point</param>
      /// <param name="options">options to use during the separate</param>
      /// <returns>
      /// The result of the separate.
      /// </returns>
      public static FacetSeparateResult Create (ISelection selection, FacetSeparateOptions options = null, ICommandInfo info = null)
      {
         info = info ??
            UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

         var window = UserInterface.InteractionWindow.ActiveWindow;
         // Exactly one item is required. Null or multiple items throw before any options or
         // command are used.
         if (selection == null || selection.Items.Count != 1)
            throw new ArgumentException("Selection parameter must contain a single mesh or mesh point");
         if (options == null) options = new FacetSeparateOptions();

         // A whole mesh is split into all of its pieces, while a single mesh point detaches only
         // its own piece.
         IMesh mesh = selection.GetEvaluations().First() as IMesh;
         bool success = false;
         if (mesh != null)
         {
            success = new MeshDetachPiecesCommandInitializer(window, new UserInterface.SelectionPoint(mesh),
               options.Manifold, true, info).Execute();
         }
         else
         {
            IMeshPoint mp = selection.GetEvaluations().First() as IMeshPoint;
            // A single item that is neither a mesh nor a mesh point is rejected with the same
            // message.
            if (mp == null)
               throw new ArgumentException("Selection parameter must contain a single mesh or mesh point");

            success = new MeshDetachPieceCommandInitializer(window, new UserInterface.SelectionPoint(mp),
               options.Manifold, true, info).Execute();
         }

         return new FacetSeparateResult(success, info);
      }

      /// <summary>
      /// Separates all mesh pieces into individual components.
      /// </summary>
      /// <param name="info"></param>
      /// <returns></returns>
      public static FacetSeparateResult All (ICommandInfo info = null)
      {
         // This entry point has no licence check, unlike most commands here.
         info = info ??
            UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

         // Acts on the active window with no selection, covering every mesh piece in it.
         return new FacetSeparateResult(
            new MeshDetachAllPiecesCommandInitializer(UserInterface.InteractionWindow.ActiveWindow, true, info).Execute(),
            info);
      }
   }
}
