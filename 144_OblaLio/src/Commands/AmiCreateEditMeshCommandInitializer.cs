using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an AmiCreateMeshModifyCommand as the CreateMesh script makes it: the bodies, meshes,
    /// faces and beams and the sweep source faces (as script selections), the mesh settings and the settings the
    /// user set, the meshing type and the blocking file.
    /// </summary>
    public class AmiCreateEditMeshCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<INominalBody> bodies;
        private readonly ICollection<IMesh> meshes;
        private readonly ICollection<INominalFace> faces;
        private readonly ICollection<IBeam> beams;
        private readonly ICollection<IEvaluation> sweepFaces;

        public AmiCreateEditMeshCommandInitializer(IInteractionWindow window, ICollection<INominalBody> bodies, ICollection<IMesh> meshes, ICollection<INominalFace> faces,
            ICollection<IBeam> beams, ICollection<IEvaluation> sweepFaces, AnalysisMeshValidationSettings settings, IDictionary<string, string> userOptions,
            MeshingType meshType, string blockFileName, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.bodies = bodies ?? new List<INominalBody>();
            this.meshes = meshes ?? new List<IMesh>();
            this.faces = faces ?? new List<INominalFace>();
            this.beams = beams ?? new List<IBeam>();
            this.sweepFaces = sweepFaces ?? new List<IEvaluation>();
            Settings = settings ?? new AnalysisMeshValidationSettings();
            UserOptions = userOptions ?? new Dictionary<string, string>();
            MeshType = meshType;
            BlockFileName = blockFileName;

            var generator = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger;
            BodySelection = generator.GenerateSelection(this.bodies.Cast<IEvaluation>().Concat(this.meshes.Cast<IEvaluation>())
                .Concat(this.faces.Cast<IEvaluation>()).Concat(this.beams.Cast<IEvaluation>()).ToList());
            SweepFaceSelection = generator.GenerateSelection(this.sweepFaces.ToList());
        }

        /// <summary>The bodies, meshes, faces and beams meshed, as the script selects them.</summary>
        public IScriptSelectionObject BodySelection { get; private set; }

        /// <summary>The sweep source faces, as the script selects them.</summary>
        public IScriptSelectionObject SweepFaceSelection { get; private set; }

        /// <summary>The mesh settings, as the script's options give them.</summary>
        public AnalysisMeshValidationSettings Settings { get; private set; }

        /// <summary>The settings the user set (parameter name, value).</summary>
        public IDictionary<string, string> UserOptions { get; private set; }

        public MeshingType MeshType { get; private set; }

        /// <summary>The blocking file loaded for a blocking that is loaded.</summary>
        public string BlockFileName { get; private set; }

        public override ICommand GetCommand()
        {
            return new AmiCreateMeshModifyCommand(window ?? InteractionWindow.ActiveWindow, bodies, meshes, faces, beams, sweepFaces, Settings, UserOptions,
                MeshType, BlockFileName);
        }
    }
}
