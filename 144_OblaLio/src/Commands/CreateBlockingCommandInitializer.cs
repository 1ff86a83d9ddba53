using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.BlockModeler;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the blocking of bodies as the CreateBlocking script does it: the bodies, meshes and
    /// faces and the sweep source faces (as script selections), the blocking file, the mesh options of the blocking
    /// (element shapes, decomposition, sizes, tolerances, thickness, sweep divisions), whether an annulus (O-grid)
    /// mesh is made and the blocking is incremental, and the mapped faces. Replayed, the options become the bodies'
    /// mesh settings (AmiMeshBodiesSettingsCommand) and the bodies are blocked (CreateBlockingCommand) with the
    /// init and mapping types of the decomposition, the blocking file loaded for the load decomposition.
    /// </summary>
    public class CreateBlockingCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<INominalBody> bodies;
        private readonly ICollection<IMesh> meshes;
        private readonly ICollection<INominalFace> faces;
        private readonly ICollection<INominalFace> sweepFaces;
        private readonly bool generateAnnulusMesh;
        private readonly bool incremental;
        private readonly ICollection<INominalFace> mappedFaces;
        private readonly bool mappedFacesSetByUser;
        private readonly AmiAddModifyMeshOptions options;

        public CreateBlockingCommandInitializer(IInteractionWindow window, ICollection<INominalBody> bodies, ICollection<IMesh> meshes, ICollection<INominalFace> faces,
            ICollection<INominalFace> sweepFaces, bool generateAnnulusMesh, string blockFileName, bool incremental, ICollection<INominalFace> mappedFaces,
            bool mappedFacesSetByUser, AmiAddModifyMeshOptions options, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.bodies = bodies ?? new List<INominalBody>();
            this.meshes = meshes ?? new List<IMesh>();
            this.faces = faces ?? new List<INominalFace>();
            this.sweepFaces = sweepFaces;
            this.generateAnnulusMesh = generateAnnulusMesh;
            this.incremental = incremental;
            this.mappedFaces = mappedFaces;
            this.mappedFacesSetByUser = mappedFacesSetByUser;
            this.options = options;
            BlockFileName = blockFileName;

            var generator = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger;
            BodySelection = generator.GenerateSelection(this.bodies.Cast<IEvaluation>().Concat(this.meshes.Cast<IEvaluation>()).Concat(this.faces.Cast<IEvaluation>()).ToList());
            SweepFaceSelection = generator.GenerateSelection((sweepFaces ?? new List<INominalFace>()).Cast<IEvaluation>().ToList());
        }

        /// <summary>The bodies, meshes and faces blocked, as the script selects them.</summary>
        public IScriptSelectionObject BodySelection { get; private set; }

        /// <summary>The sweep source faces, as the script selects them.</summary>
        public IScriptSelectionObject SweepFaceSelection { get; private set; }

        /// <summary>The blocking file loaded for the load decomposition.</summary>
        public string BlockFileName { get; private set; }

        public ElementShapeType? SolidElementShape { get { return options.SolidElementShape; } }
        public ElementShapeType? SurfaceElementShape { get { return options.SurfaceElementShape; } }
        public BlockingDecompositionType? BlockingType { get { return options.BlockingType; } }
        public double? ElementSize { get { return options.ElementSize; } }
        public double? DefeatureSize { get { return options.DefeatureSize; } }
        public double? ConnectTolerance { get { return options.ConnectTolerance; } }
        public double? GrowthRate { get { return options.GrowthRate; } }
        public SizeFunctionType? SizeFunctionType { get { return options.SizeFunctionType; } }
        public double? CurvatureMinimumSize { get { return options.CurvatureMinimumSize; } }
        public double? CurvatureNormalAngle { get { return options.CurvatureNormalAngle; } }
        public double? ProximityMinimumSize { get { return options.ProximityMinimumSize; } }
        public int? NumberOfCellsAcrossGap { get { return options.NumberOfCellsAcrossGap; } }
        public ProximitySizeFunctionSourcesType? ProximitySizeFunctionSources { get { return options.ProximitySizeFunctionSources; } }
        public MidsideNodesType? MidsideNodes { get { return options.MidsideNodes; } }
        public double? Thickness { get { return options.Thickness; } }
        public int? SweepNumDivisions { get { return options.SweepNumDivisions; } }

        public override ICommand GetCommand()
        {
            IInteractionWindow target = window ?? InteractionWindow.ActiveWindow;
            var commands = new List<ICommand>();
            IDictionary<string, string> settings = GetSettings();
            List<INominalBody> settingBodies = bodies.Concat(faces.Select(f => f.Parent)).Where(b => b != null).Distinct().ToList();
            if (settings.Count > 0 && settingBodies.Count > 0)
                commands.Add(new AmiMeshBodiesSettingsCommand(target, settingBodies, settings, sweepFaces == null ? null : sweepFaces.Cast<IEvaluation>().ToList()));

            BlockingInitType initType = BlockingHelper.GetBlockingInitType(settingBodies.FirstOrDefault(), options.BlockingType);
            MappingType mappingType = BlockingHelper.GetMappingType(options.BlockingType);
            commands.Add(new CreateBlockingCommand(target, bodies, meshes, faces, sweepFaces, initType, mappingType, generateAnnulusMesh,
                BlockingDebugOptions.CreateLogFile, BlockFileName, options.DefeatureSize ?? 0.0, incremental, mappedFaces, mappedFacesSetByUser,
                options.Thickness ?? 0.0, options.SweepNumDivisions ?? 0, sweepFaces != null && sweepFaces.Count > 0));
            return CommandArrayCommand.MakeCommandFromCommands(commands, "Create Blocking");
        }

        /// <summary>The options given, as mesh settings (parameter name, value).</summary>
        private IDictionary<string, string> GetSettings()
        {
            var settings = new Dictionary<string, string>();
            Action<AnalysisMeshSettingsParameterType, object> add = (type, value) =>
            {
                if (value == null)
                    return;
                string text = value is Enum ? Convert.ToInt32(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)
                    : Convert.ToString(value, CultureInfo.InvariantCulture);
                settings[type.ToString()] = text;
            };
            add(AnalysisMeshSettingsParameterType.SolidElementShape, options.SolidElementShape);
            add(AnalysisMeshSettingsParameterType.ElementShape, options.SurfaceElementShape);
            add(AnalysisMeshSettingsParameterType.BlockingDecomposition, options.BlockingType);
            add(AnalysisMeshSettingsParameterType.MaximumSize, options.ElementSize);
            add(AnalysisMeshSettingsParameterType.DefeaturingTolerance, options.DefeatureSize);
            add(AnalysisMeshSettingsParameterType.ConnectTolerance, options.ConnectTolerance);
            add(AnalysisMeshSettingsParameterType.GrowthRate, options.GrowthRate);
            add(AnalysisMeshSettingsParameterType.SizeFunction, options.SizeFunctionType);
            add(AnalysisMeshSettingsParameterType.MinimumSize, options.CurvatureMinimumSize);
            add(AnalysisMeshSettingsParameterType.CurvatureNormalAngle, options.CurvatureNormalAngle);
            add(AnalysisMeshSettingsParameterType.ProximityMinimumSize, options.ProximityMinimumSize);
            add(AnalysisMeshSettingsParameterType.NumberOfCellsAcrossGap, options.NumberOfCellsAcrossGap);
            add(AnalysisMeshSettingsParameterType.ProximitySizeFunctionSources, options.ProximitySizeFunctionSources);
            add(AnalysisMeshSettingsParameterType.MidsideNodes, options.MidsideNodes);
            add(AnalysisMeshSettingsParameterType.Thickness, options.Thickness);
            add(AnalysisMeshSettingsParameterType.SweepNumDivisions, options.SweepNumDivisions);
            return settings;
        }
    }
}
