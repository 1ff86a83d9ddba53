/*
 * Builds a blocking from an optional bodies selection and optional source faces. Execute splits
 * the bodies selection into nominal bodies, meshes and nominal faces. It then copies only the
 * CreateBlockingOptions values the caller set onto a new AmiAddModifyMeshOptions and hands
 * everything to a CreateBlockingCommandInitializer in the active window. Options left unset keep
 * whatever the new AmiAddModifyMeshOptions holds by default. The initializer's outcome and the
 * command info are returned together in a CreateBlockingResult.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using OblaLio.Commands.Script;
using OblaLio.Collections;
using OblaLio.Api.V23.Scripting.Selection;

namespace OblaLio.Api.V23.Scripting.Commands
{
   using Session = OblaLio.UserInterface.Session;
   public class CreateBlocking
   {
       [LocalizedParameter("bodies", "ScriptBodies")]
       [LocalizedParameter("sourceFaces", "ScriptSourceFaces")]
       [LocalizedParameter("options", "ScriptOptions")]
       public static CreateBlockingResult Execute(
           Selection.ISelection bodies = null, Selection.ISelection sourceFaces = null,
           CreateBlockingOptions options = null, ICommandInfo info = null)
       {
            
            // Each of these three lists filters the same selection by a different type and calls
            // GetEvaluations again for each one. A null selection yields empty lists rather than
            // null, so the Any calls below never see null.
            var nomBodies = bodies == null ? new List<OblaLio.INominalBody>() : bodies.GetEvaluations().OfType<OblaLio.INominalBody>().ToList();
            var meshes = bodies == null ? new List<OblaLio.IMesh>() : bodies.GetEvaluations().OfType<OblaLio.IMesh>().ToList();
            var nominalFaces = bodies == null ? new List<OblaLio.INominalFace>() : bodies.GetEvaluations().OfType<OblaLio.INominalFace>().ToList();

            // The parents of the faces are added only when faces were picked without any body. If
            // bodies were also selected, the face parents are not added. The faces themselves are
            // still passed to the initializer as nominalFaces either way.
            if(nominalFaces.Any() && !nomBodies.Any())
            {
                foreach(var nomFace in nominalFaces)
                {
                    nomBodies.AddUnique<OblaLio.INominalBody>(nomFace.Parent);
                }
            }

            // Unlike the lists above, intFaces stays null when sourceFaces is null. The
            // initializer therefore receives null here rather than an empty list.
            var intFaces = sourceFaces == null ? null : (sourceFaces.GetEvaluations().OfType<OblaLio.INominalFace>().ToList());

            if(options == null)
            {
                options = new CreateBlockingOptions();
            }
            // The fallback is a temporary command info from the current session's script object
            // manager. The same object is handed to the initializer and to the result.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;

            var options2 = new OblaLio.AmiAddModifyMeshOptions();

            // Each option is copied only when it has a value. The null check matters because
            // reading Value on an empty nullable would throw InvalidOperationException.
            if(options.SolidElementShape != null) options2.SolidElementShape = (OblaLio.ElementShapeType)options.SolidElementShape.Value;
            if(options.SurfaceElementShape != null) options2.SurfaceElementShape = (OblaLio.ElementShapeType)options.SurfaceElementShape.Value;
            // This is a nullable-to-nullable enum cast, so it converts by underlying number. For
            // example, a BlockingType whose underlying value is 1 becomes the
            // BlockingDecompositionType member with value 1.
            if(options.BlockingType != null) options2.BlockingType = (OblaLio.BlockingDecompositionType?)options.BlockingType;
            if(options.ElementSize != null) options2.ElementSize = options.ElementSize;
            if(options.DefeatureSize != null) options2.DefeatureSize = options.DefeatureSize;
            if(options.ConnectTolerance != null) options2.ConnectTolerance = options.ConnectTolerance;
            if(options.GrowthRate != null) options2.GrowthRate = options.GrowthRate;
            if(options.SizeFunctionType != null) options2.SizeFunctionType = (OblaLio.SizeFunctionType?)options.SizeFunctionType;
            if(options.CurvatureMinimumSize != null) options2.CurvatureMinimumSize = options.CurvatureMinimumSize;
            if(options.CurvatureNormalAngle != null) options2.CurvatureNormalAngle = options.CurvatureNormalAngle;
            if(options.ProximityMinimumSize != null) options2.ProximityMinimumSize = options.ProximityMinimumSize;
            if(options.NumberOfCellsAcrossGap != null) options2.NumberOfCellsAcrossGap = options.NumberOfCellsAcrossGap;
            if(options.ProximitySizeFunctionSources != null) options2.ProximitySizeFunctionSources = (OblaLio.ProximitySizeFunctionSourcesType)options.ProximitySizeFunctionSources.Value;
            if(options.MidsideNodes != null) options2.MidsideNodes = (OblaLio.MidsideNodesType)options.MidsideNodes.Value;


            // The three boolean arguments are fixed at false and one further argument at null.
            // BlockFileName is passed exactly as the options hold it, including null when it was
            // never set.
            return new CreateBlockingResult(new CreateBlockingCommandInitializer(InteractionWindow.ActiveWindow,
                nomBodies,
                meshes,
                nominalFaces,
                intFaces,
                false,
                options.BlockFileName,
                false,
                null,
                false,
                options2,
                info).Execute(), info);
       }
   }
}
