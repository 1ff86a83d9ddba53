using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a CreateVolumeExtractBodyCommand in the active window: the cap
    /// selection, the seed selection, the seed (its face and point), and the merge, imprint and
    /// share-topology options. The window is the one the command was made in; replay runs in the
    /// active window.
    /// </summary>
    public class CreateVolumeExtractBodyCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly bool select;
        private readonly bool createVolume;
        private readonly Point3D? seedPoint;
        private CreateVolumeExtractBodyCommand command;

        public CreateVolumeExtractBodyCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> selectionPoints, ICollection<SelectionPoint> secondaryPoints,
            bool mergeCreatedVolume, bool imprintCappingEdges, bool createShareTopology, bool select, bool createVolume, Point3D? seedPoint, ICommandInfo info = null)
            : base(true, info)
        {
            SelectionPoints = selectionPoints ?? new List<SelectionPoint>();
            SecondaryPoints = secondaryPoints ?? new List<SelectionPoint>();
            MergeCreatedVolume = mergeCreatedVolume;
            ImprintCappingEdges = imprintCappingEdges;
            CreateShareTopology = createShareTopology;
            this.select = select;
            this.createVolume = createVolume;
            this.seedPoint = seedPoint;

            // The seed: the first seed face picked, with the seed point given (or the point it was
            // picked at).
            SelectionPoint seedFace = SecondaryPoints.FirstOrDefault(p => p.Target is INominalFace);
            if (seedPoint.HasValue && !seedFace.IsEmpty)
                SeedPoint = new SelectionPoint(seedFace.Target, seedPoint, seedFace.SelectionInfo);
            else
                SeedPoint = seedFace;
        }

        /// <summary>The cap edges, cap faces and cap bodies, as picked.</summary>
        public ICollection<SelectionPoint> SelectionPoints { get; private set; }

        /// <summary>The seed faces, as picked.</summary>
        public ICollection<SelectionPoint> SecondaryPoints { get; private set; }

        /// <summary>The seed face and the point of it the volume is seeded at (empty without a seed face).</summary>
        public SelectionPoint SeedPoint { get; private set; }

        /// <summary>Whether the volumes are made one body.</summary>
        public bool MergeCreatedVolume { get; private set; }

        /// <summary>Whether the capping edges are imprinted.</summary>
        public bool ImprintCappingEdges { get; private set; }

        /// <summary>Whether the part shares topology afterwards.</summary>
        public bool CreateShareTopology { get; private set; }

        /// <summary>The volume bodies made, once the command has run (empty before).</summary>
        public ICollection<INominalVolumeBody> ResultVolumeBodies
        {
            get
            {
                if (command != null && command.ResultVolumeBodies != null)
                    return command.ResultVolumeBodies;
                return new List<INominalVolumeBody>();
            }
        }

        public override ICommand GetCommand()
        {
            bool success;
            command = CreateVolumeExtractBodyCommand.Create(InteractionWindow.ActiveWindow, SelectionPoints, SecondaryPoints, MergeCreatedVolume,
                ImprintCappingEdges, CreateShareTopology, select, createVolume, out success, seedPoint, null);
            return command;
        }
    }
}
