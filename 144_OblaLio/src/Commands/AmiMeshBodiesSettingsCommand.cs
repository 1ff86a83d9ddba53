using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets analysis mesh settings on bodies, as AmiMeshFaceSettingsCommand does on faces: bodies
    /// that have settings get the values on them; the rest of each part's bodies get new settings
    /// holding the values, with the diagonal of their box for the defaults. Sweep faces, when
    /// given, are the faces the blocking sweeps the bodies from: they are kept in the block
    /// modeler's sweep faces. The meshed bodies are marked out of date.
    /// </summary>
    public class AmiMeshBodiesSettingsCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalBody> bodies;
        private readonly IDictionary<string, string> settings;
        private readonly ICollection<IEvaluation> sweepFaces;

        public AmiMeshBodiesSettingsCommand(IInteractionWindow window, ICollection<INominalBody> bodies, IDictionary<string, string> settings,
            ICollection<IEvaluation> sweepFaces = null)
            : base(window)
        {
            Argument.IsNotNull("bodies", bodies);
            this.bodies = bodies;
            this.settings = settings ?? new Dictionary<string, string>();
            this.sweepFaces = sweepFaces;
        }

        /// <summary>The body settings made or changed, once the command has run.</summary>
        public ICollection<IAnalysisMeshBodySettings> ChangedSettings { get; private set; }

        public string Name
        {
            get { return "Body Mesh Settings"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<INominalBody> live = bodies.Where(b => b != null && !b.IsDeleted).Distinct().ToList();
            if (live.Count == 0)
                throw CommandException.Create(Name);

            var changed = new List<IAnalysisMeshBodySettings>();
            var withoutSettings = new List<INominalBody>();
            foreach (INominalBody body in live)
            {
                IAnalysisMeshBodySettings bodySettings = AnalysisMeshBodySettings.GetSettings(body);
                if (bodySettings == null)
                {
                    withoutSettings.Add(body);
                    continue;
                }
                if (!changed.Contains(bodySettings))
                {
                    AmiMeshFaceSettingsCommand.SetParameters(bodySettings, settings);
                    changed.Add(bodySettings);
                }
            }
            foreach (IGrouping<IPart, INominalBody> partBodies in withoutSettings.GroupBy(b => b.Parent))
            {
                Box box = Box.Empty;
                foreach (INominalBody body in partBodies)
                    box = box + body.GetBoundingBox(Matrix.Identity);
                double? diagonal = box.IsEmpty ? (double?)null : box.Diameter;
                IAnalysisMeshBodySettings created = AnalysisMeshBodySettings.Create(partBodies.Key, partBodies.ToList(), null, diagonal);
                AmiMeshFaceSettingsCommand.SetParameters(created, settings);
                changed.Add(created);
            }
            ChangedSettings = changed;

            IBlockModeler blockModeler = BlockingHelper.GetBlockModeler(Window);
            if (blockModeler != null && sweepFaces != null)
            {
                foreach (IEvaluation face in sweepFaces)
                {
                    if (!blockModeler.CachedBlockingSweepFaces.Contains(face))
                        blockModeler.CachedBlockingSweepFaces.Add(face);
                }
            }

            AmiMeshFaceSettingsCommand.MarkMeshDirty(live.Cast<IEvaluation>());
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
