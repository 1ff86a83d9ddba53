using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Creates or modifies the analysis mesh of bodies, meshes, faces and beams: the settings given (every value the
    /// mesh settings hold, and over them the settings the user set) become the mesh settings of the bodies (of the faces' bodies when only faces are given; AmiMeshBodiesSettingsCommand,
    /// with the sweep faces), the block modeler records how each body is blocked when the settings give a blocking
    /// decomposition (and the blocking file to load for it), and everything given is meshed (AmiMeshBodiesCommand).
    /// </summary>
    public class AmiCreateMeshModifyCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalBody> bodies;
        private readonly ICollection<IMesh> meshes;
        private readonly ICollection<INominalFace> faces;
        private readonly ICollection<IBeam> beams;
        private readonly ICollection<IEvaluation> sweepFaces;
        private readonly AnalysisMeshValidationSettings settings;
        private readonly IDictionary<string, string> userOptions;
        private readonly MeshingType meshType;
        private readonly string blockFileName;

        public AmiCreateMeshModifyCommand(IInteractionWindow window, ICollection<INominalBody> bodies, ICollection<IMesh> meshes, ICollection<INominalFace> faces,
            ICollection<IBeam> beams, ICollection<IEvaluation> sweepFaces, AnalysisMeshValidationSettings settings, IDictionary<string, string> userOptions,
            MeshingType meshType, string blockFileName)
            : base(window)
        {
            this.bodies = (bodies ?? new List<INominalBody>()).Where(b => b != null).ToList();
            this.meshes = (meshes ?? new List<IMesh>()).Where(m => m != null).ToList();
            this.faces = (faces ?? new List<INominalFace>()).Where(f => f != null).ToList();
            this.beams = (beams ?? new List<IBeam>()).Where(b => b != null).ToList();
            this.sweepFaces = sweepFaces ?? new List<IEvaluation>();
            this.settings = settings ?? new AnalysisMeshValidationSettings();
            this.userOptions = userOptions ?? new Dictionary<string, string>();
            this.meshType = meshType;
            this.blockFileName = blockFileName;
        }

        public string Name
        {
            get { return "Create Mesh"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            bool isFaceSelection = bodies.Count == 0 && faces.Count > 0;
            List<INominalBody> settingBodies = (isFaceSelection ? faces.Select(f => f.Parent) : bodies).Where(b => b != null && !b.IsDeleted).Distinct().ToList();
            List<IEvaluation> topologies = bodies.Cast<IEvaluation>().Concat(meshes.Cast<IEvaluation>()).Concat(faces.Cast<IEvaluation>())
                .Concat(beams.Cast<IEvaluation>()).Where(e => !e.IsDeleted).ToList();
            if (topologies.Count == 0)
                throw CommandException.Create(Name);

            IDictionary<string, string> values = GetSettingValues();
            if (values.Count > 0 && settingBodies.Count > 0)
                new AmiMeshBodiesSettingsCommand(Window, settingBodies, values, sweepFaces).Apply();
            if (settings.BlockingDecomposition.HasValue)
            {
                IBlockModeler blockModeler = BlockingHelper.GetBlockModeler(Window);
                if (blockModeler != null && !string.IsNullOrEmpty(blockFileName))
                {
                    blockModeler.DoCacheBlkFileName = true;
                    blockModeler.CachedBlkFileName = blockFileName;
                }
                AmiMeshHelper.ApplyInitBlocking(Window, settingBodies, meshes, faces, settings, userOptions, meshType, isFaceSelection);
            }
            new AmiMeshBodiesCommand(Window, topologies).Apply();
        }

        /// <summary>
        /// The values the mesh settings hold (their properties named after the mesh parameters; enumerations as
        /// their numbers), then the settings the user set over them.
        /// </summary>
        private IDictionary<string, string> GetSettingValues()
        {
            var values = new Dictionary<string, string>();
            foreach (PropertyInfo property in typeof(AnalysisMeshValidationSettings).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                AnalysisMeshSettingsParameterType parameterType;
                if (property.GetIndexParameters().Length > 0 || !Enum.TryParse(property.Name, out parameterType))
                    continue;
                object value = property.GetValue(settings, null);
                if (value == null)
                    continue;
                values[property.Name] = value is Enum ? Convert.ToInt32(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)
                    : Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            foreach (KeyValuePair<string, string> option in userOptions)
                values[option.Key] = option.Value;
            return values;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
