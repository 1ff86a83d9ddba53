using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets analysis mesh settings on beams, as AmiMeshBodiesSettingsCommand does on bodies: beams
    /// that have settings get the values on them; the rest of each part's beams get new settings
    /// holding the values, with the diagonal of their box for the defaults. A mesh control
    /// (isMeshControl) defines the beams' settings whole: their settings are made anew from the
    /// values instead of being changed. The meshed beams are marked out of date.
    /// </summary>
    public class AmiMeshBeamBodySettingsCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IBeam> beams;
        private readonly IDictionary<string, string> settings;
        private readonly bool isMeshControl;

        public AmiMeshBeamBodySettingsCommand(IInteractionWindow window, ICollection<IBeam> beams, IDictionary<string, string> settings, bool isMeshControl)
            : base(window)
        {
            Argument.IsNotNull("beams", beams);
            this.beams = beams;
            this.settings = settings ?? new Dictionary<string, string>();
            this.isMeshControl = isMeshControl;
        }

        /// <summary>The beam settings made or changed, once the command has run.</summary>
        public ICollection<IAnalysisMeshBeamBodySettings> ChangedSettings { get; private set; }

        public string Name
        {
            get { return "Beam Mesh Settings"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IBeam> live = beams.Where(b => b != null && !b.IsDeleted).Distinct().ToList();
            if (live.Count == 0)
                throw CommandException.Create(Name);

            if (isMeshControl)
                AnalysisMeshBeamBodySettings.RemoveSettings(live);

            var changed = new List<IAnalysisMeshBeamBodySettings>();
            var withoutSettings = new List<IBeam>();
            foreach (IBeam beam in live)
            {
                IAnalysisMeshBeamBodySettings beamSettings = AnalysisMeshBeamBodySettings.GetSettings(beam);
                if (beamSettings == null)
                {
                    withoutSettings.Add(beam);
                    continue;
                }
                if (!changed.Contains(beamSettings))
                {
                    AmiMeshFaceSettingsCommand.SetParameters(beamSettings, settings);
                    changed.Add(beamSettings);
                }
            }

            foreach (IGrouping<IPart, IBeam> partBeams in withoutSettings.GroupBy(b => b.GetParent<IPart>()))
            {
                Box box = Box.Empty;
                foreach (IBeam beam in partBeams)
                    box = box + beam.GetBoundingBox(Matrix.Identity);
                double? diagonal = box.IsEmpty ? (double?)null : box.Diameter;
                IAnalysisMeshBeamBodySettings created = AnalysisMeshBeamBodySettings.Create(partBeams.Key, partBeams.ToList(), null, diagonal);
                AmiMeshFaceSettingsCommand.SetParameters(created, settings);
                changed.Add(created);
            }
            ChangedSettings = changed;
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
