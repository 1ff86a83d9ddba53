/*
 * Creates face size controls on nominal faces. Execute filters the selection down to INominalFace
 * evaluations, defaults missing options and command info, and copies every option onto a
 * SizeControlInputs record. It then runs an AmiCreateFaceSizeControlCommandInitializer in the
 * active window and returns its outcome with the info in a CreateFaceSizeControlResult.
 */
using System.Linq;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Commands;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using OblaLio.Commands.Script;
using OblaLio.Api.V23.Scripting.Selection;

namespace OblaLio.Api.V23.Scripting.Commands
{
   using Session = OblaLio.UserInterface.Session;
   public class CreateFaceSizeControl
   {
       /// <summary>
       /// The selection is declared with SelectionType.Faces, which differs from the AnyEvalEntity
       /// used by the other selection-validated commands here.
       /// </summary>
       [SelectionValidationAttribute2("CreateFaceSizeControl", "faces", SelectionType.Faces, 0, ValidationComparer.AtLeast,
            "ScriptFaceSelection", null, "ScriptFaceSelectionError")]
        [LocalizedParameter("options", "ScriptOptions")]   
       public static CreateFaceSizeControlResult Execute(ISelection faces, CreateFaceSizeControlOptions options = null, ICommandInfo info = null)
       {          
            // Only INominalFace evaluations are kept. An input with none gives an empty list, and
            // the command still runs with it.
            var nominalFaces =
               faces.GetEvaluations().OfType<OblaLio.INominalFace>()
                    .ToList();

            var inputs = new SizeControlInputs();
            // The size mode is fixed to MeshSizeControl whatever the options say.
            inputs.SizeMode = BriveVik.MeshModeler.AnalysisEdgeControlSizeMode.MeshSizeControl;
            // Options is replaced by defaults when omitted, so these reads always have an
            // object.
            options = options ?? new CreateFaceSizeControlOptions();
            inputs.ElementSize = options.ElementSize;
            inputs.DefeatureSize = options.DefeatureSize;
            inputs.GrowthRate = options.GrowthRate;
            inputs.GrowthHeight = options.GrowthHeight;
            // Unset enum options stay null after these nullable casts. Set values map by their
            // underlying numbers.
            inputs.SizeFunction = (OblaLio.SizeFunctionType?)options.SizeFunction;
            inputs.CurvatureMinSize = options.CurvatureMinSize;
            inputs.CurvatureNormalAngle = options.CurvatureNormalAngle;
            inputs.ProximityDirection = (OblaLio.ProximityDirectionType?)options.ProximityDirection;
            inputs.ProximityMinSize = options.ProximityMinSize;
            inputs.NumCellsAcrossGap = options.NumCellsAcrossGap;
            inputs.ProximitySizeFunctionSource = (OblaLio.ProximitySizeFunctionSourcesType?)options.ProximitySizeFunctionSource;

            // A missing info is replaced with a temporary one from the current session. That same
            // instance is returned in the result.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;

           return new CreateFaceSizeControlResult(new AmiCreateFaceSizeControlCommandInitializer(InteractionWindow.ActiveWindow,
                nominalFaces,
                inputs,
                info).Execute(), info);
       }
   }
}
