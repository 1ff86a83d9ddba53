/*
 * Creates or edits a volume mesh. Execute gathers nominal bodies, meshes, nominal faces and beams
 * from the bodies selection, and nominal faces from sourceFaces. It translates each
 * CreateMeshOptions value the caller set into an AnalysisMeshValidationSettings object, under the
 * settings' own property names. It then runs an AmiCreateEditMeshCommandInitializer in the active
 * window. A few choices are also written into the settings' UserModified map, and the defeature
 * size's sign decides the mesh-based defeaturing mode unless that mode is given directly.
 */
using System.Collections.Generic;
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
    public class CreateMesh
    {
        [LocalizedParameter("options", "ScriptOptions")]
        [SelectionValidationAttribute2("CreateMesh", "bodies", SelectionType.AnyEvalEntity, 0, ValidationComparer.AtLeast,
            "ScriptBodies", null, "ScriptSelectionError")]
        [SelectionValidationAttribute2("CreateMesh", "sourceFaces", SelectionType.AnyEvalEntity, 0, ValidationComparer.AtLeast,
            "ScriptSourceFaces", null, "ScriptSelectionError")]
        public static CreateMeshResult Execute(
            Selection.ISelection bodies = null, Selection.ISelection sourceFaces = null,
            CreateMeshOptions options = null, ICommandInfo info = null)
        {
            // A null selection gives empty lists, never null. Each list filters the evaluations by
            // one type, so a single selection can feed bodies, meshes, faces and beams at once.
            var nomBodies = bodies == null ? new List<OblaLio.INominalBody>() : bodies.GetEvaluations().OfType<OblaLio.INominalBody>().ToList();
            var meshes = bodies == null ? new List<OblaLio.IMesh>() : bodies.GetEvaluations().OfType<OblaLio.IMesh>().ToList();
            var nominalFaces = bodies == null ? new List<OblaLio.INominalFace>() : bodies.GetEvaluations().OfType<OblaLio.INominalFace>().ToList();
            var beams = bodies == null ? new List<OblaLio.IBeam>() : bodies.GetEvaluations().OfType<OblaLio.IBeam>().ToList();
            var sFaces = sourceFaces == null ? new List<OblaLio.INominalFace>() : sourceFaces.GetEvaluations().OfType<OblaLio.INominalFace>().ToList();


            if (options == null)
            {
                options = new CreateMeshOptions();
            }
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;

            var options2 = new AnalysisMeshValidationSettings();
            // userOptions is passed to the initializer empty. Nothing in this method adds entries
            // to it.
            var userOptions = new Dictionary<string, string>();

            if (options.SolidElementShape != null) options2.SolidElementShape = (OblaLio.ElementShapeType)options.SolidElementShape.Value;
            // SurfaceElementShape lands on the property named ElementShape, not on a
            // surface-specific one.
            if (options.SurfaceElementShape != null) options2.ElementShape = (OblaLio.ElementShapeType)options.SurfaceElementShape.Value;
            if (options.BlockingType != null)
            {
                options2.BlockingDecomposition = (OblaLio.BlockingDecompositionType)options.BlockingType.Value;
                // UserModified records the enum as the decimal string of its integer; an
                // underlying value of 2 is stored as "2". This entry reads the value back from
                // options2, whereas the SizeFunction entry below reads it from options.
                options2.UserModified["BlockingDecomposition"] = System.Convert.ToString((int)options2.BlockingDecomposition.Value);
            }
            // ElementSize maps to MaximumSize, and further down CurvatureMinimumSize maps to
            // MinimumSize.
            if (options.ElementSize != null) options2.MaximumSize = options.ElementSize;
            if (options.DefeatureSize != null)
            {
                options2.DefeaturingTolerance = options.DefeatureSize;
                // DefeatureSize is known to be non-null here. Its sign picks the defeaturing mode:
                // 0.5 gives On, -1 gives Off, and exactly 0 falls to Automatic. The raw value is
                // kept as DefeaturingTolerance in every case.
                switch (options.DefeatureSize > 0)
                {
                    case true:
                        options2.MeshBasedDefeaturing = OblaLio.MeshBasedDefeaturingType.On;
                        break;
                    default:
                    {
                        switch (options.DefeatureSize < 0)
                        {
                            case true:
                                options2.MeshBasedDefeaturing = OblaLio.MeshBasedDefeaturingType.Off;
                                break;
                            default:
                                options2.MeshBasedDefeaturing = OblaLio.MeshBasedDefeaturingType.Automatic;
                                break;
                        }

                        break;
                    }
                }
            }

            // This runs after the sign-based choice, so an explicit MeshBasedDefeaturing overrides
            // it. For example, DefeatureSize 0.5 with MeshBasedDefeaturing Off ends with tolerance
            // 0.5 and mode Off.
            if (options.MeshBasedDefeaturing != null) options2.MeshBasedDefeaturing = (OblaLio.MeshBasedDefeaturingType)options.MeshBasedDefeaturing.Value;
            if (options.ConnectTolerance != null) options2.ConnectTolerance = options.ConnectTolerance;
            if (options.GrowthRate != null) options2.GrowthRate = options.GrowthRate;
            if (options.SizeFunctionType != null)
            {
                options2.SizeFunction = (OblaLio.SizeFunctionType?)options.SizeFunctionType;
                options2.UserModified["SizeFunction"] = System.Convert.ToString((int)options.SizeFunctionType.Value);
            }
            if (options.CurvatureMinimumSize != null) options2.MinimumSize = options.CurvatureMinimumSize;
            if (options.CurvatureNormalAngle != null) options2.CurvatureNormalAngle = options.CurvatureNormalAngle;
            if (options.ProximityMinimumSize != null) options2.ProximityMinimumSize = options.ProximityMinimumSize;
            // The cell count is converted to a nullable unsigned integer to match the settings
            // property.
            if (options.NumberOfCellsAcrossGap != null) options2.NumberOfCellsAcrossGap = (uint?)options.NumberOfCellsAcrossGap;
            if (options.ProximitySizeFunctionSources != null) options2.ProximitySizeFunctionSources = (OblaLio.ProximitySizeFunctionSourcesType)options.ProximitySizeFunctionSources.Value;
            if (options.MidsideNodes != null)
            {
                // One MidsideNodes option sets both the solid and the sheet midside-node settings
                // to the same value.
                options2.MidsideNodes = (OblaLio.MidsideNodesType)options.MidsideNodes.Value;
                options2.SheetMidsideNodes = (OblaLio.MidsideNodesType)options.MidsideNodes.Value;
            }
            if (options.CartesianSizeType != null) options2.CartesianSizeType = (OblaLio.CartesianSizeType)options.CartesianSizeType.Value;
            if (options.GridSpacing != null) options2.CartesianGridSpacing = (OblaLio.CartesianGridSpacingType)options.GridSpacing.Value;
            if (options.KeyPointTolerance != null) options2.KeyPointTolerance = options.KeyPointTolerance;
            if (options.CartesianSize != null) options2.CartesianSize = options.CartesianSize;
            if (options.BlockMaterialOption != null) options2.BlockMaterialOption = (OblaLio.BlockMaterialOptionType)options.BlockMaterialOption.Value;
            if (options.ImproveAssociation != null) options2.ImproveAssociation = options.ImproveAssociation;
            if (options.MeshMethod != null) options2.MeshMethod = (OblaLio.MeshMethod?)options.MeshMethod;
            if (options.Thickness != null) options2.Thickness = options.Thickness;
            if (options.SweepNumDivisions != null) options2.SweepNumDivisions = options.SweepNumDivisions;
            if (options.AssociateInner != null) options2.AssociateInner = options.AssociateInner;
            if (options.NormalProjection != null) options2.NormalProjection = options.NormalProjection;
            if (options.SplitAngle != null) options2.SplitAngle = options.SplitAngle;


            // evals is empty when sourceFaces was null, because sFaces defaults to an empty list;
            // this differs from CreateBlocking, which passes null.
            var evals = sFaces.Cast<IEvaluation>().ToList();
            // The meshing type is always volume for this command.
            var meshType = OblaLio.MeshingType.volume;

            // BlockFileName is passed as given. The initializer's outcome and the same info form
            // the result.
            return new CreateMeshResult(new AmiCreateEditMeshCommandInitializer(InteractionWindow.ActiveWindow,
                nomBodies,
                meshes,
                nominalFaces,
                beams,
                evals,
                options2,
                userOptions,
                meshType,
                options.BlockFileName,
                info).Execute(), info);
        }
    }
}
