using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets analysis mesh settings on parts, as AmiMeshFaceSettingsCommand does on faces: a part
    /// that has settings gets the values on them, else new settings holding the values, with the
    /// diagonal of the part's bodies' box for the defaults. Unless disableStateChange, the part's
    /// meshed bodies are marked out of date.
    /// </summary>
    public class AmiMeshPartSettingsCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IPart> parts;
        private readonly IDictionary<string, string> settings;
        private readonly bool disableStateChange;

        public AmiMeshPartSettingsCommand(IInteractionWindow window, ICollection<IPart> parts, IDictionary<string, string> settings, bool disableStateChange = false)
            : base(window)
        {
            Argument.IsNotNull("parts", parts);
            this.parts = parts;
            this.settings = settings ?? new Dictionary<string, string>();
            this.disableStateChange = disableStateChange;
        }

        /// <summary>The part settings made or changed, once the command has run.</summary>
        public ICollection<IAnalysisMeshPartSettings> ChangedSettings { get; private set; }

        public string Name
        {
            get { return "Part Mesh Settings"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IPart> live = parts.Where(p => p != null && !p.IsDeleted).Distinct().ToList();
            if (live.Count == 0)
                throw CommandException.Create(Name);

            var changed = new List<IAnalysisMeshPartSettings>();
            foreach (IPart part in live)
            {
                IAnalysisMeshPartSettings partSettings = AnalysisMeshPartSettings.GetSettings(part);
                if (partSettings != null)
                {
                    AmiMeshFaceSettingsCommand.SetParameters(partSettings, settings);
                }
                else
                {
                    Box box = Box.Empty;
                    foreach (INominalBody body in part.WalkAllBodies)
                        box = box + body.GetBoundingBox(Matrix.Identity);
                    double? diagonal = box.IsEmpty ? (double?)null : box.Diameter;
                    partSettings = AnalysisMeshPartSettings.Create(part, new List<IPart> { part }, null, diagonal);
                    AmiMeshFaceSettingsCommand.SetParameters(partSettings, settings);
                }
                changed.Add(partSettings);
            }
            ChangedSettings = changed;

            if (!disableStateChange)
                AmiMeshFaceSettingsCommand.MarkMeshDirty(live.SelectMany(p => p.WalkAllBodies).Cast<IEvaluation>());
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
