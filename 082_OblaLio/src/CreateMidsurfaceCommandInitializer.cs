using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a midsurface creation: the body items with their face pairs and the
    /// options; the created midsurface bodies are kept after it ran.
    /// </summary>
    public class CreateMidsurfaceCommandInitializer : EvalTrackerCommandInitializer
    {
        readonly IInteractionWindow window;
        CreateMidsurfaceCommand command;

        public CreateMidsurfaceCommandInitializer(IInteractionWindow window, bool allowNonManifold, bool extendSurfaces, bool trimSurfaces,
            CreateMidsurfaceCommand.CreationLocation creationLocation, bool createContainerPart, ICollection<MidsurfaceBodyItem> bodyItems, bool group,
            IEvaluation selectedBody, double maxThickness, bool useRange, double minRange, double maxRange, MidSurfaceOffsetType offsetType, ICommandInfo info)
            : base(info != null, info)
        {
            this.window = window;
            this.AllowNonManifold = allowNonManifold;
            this.ExtendSurfaces = extendSurfaces;
            this.TrimSurfaces = trimSurfaces;
            this.CreationLocation = creationLocation;
            this.CreateContainerPart = createContainerPart;
            this.BodyItems = bodyItems;
            this.Group = group;
            this.SelectedBody = selectedBody;
            this.MaxThickness = maxThickness;
            this.UseRange = useRange;
            this.MinRange = minRange;
            this.MaxRange = maxRange;
            this.OffsetType = offsetType;
        }

        public bool AllowNonManifold { get; private set; }

        public bool ExtendSurfaces { get; private set; }

        public bool TrimSurfaces { get; private set; }

        public CreateMidsurfaceCommand.CreationLocation CreationLocation { get; private set; }

        public bool CreateContainerPart { get; private set; }

        public ICollection<MidsurfaceBodyItem> BodyItems { get; private set; }

        public bool Group { get; private set; }

        public IEvaluation SelectedBody { get; private set; }

        public double MaxThickness { get; private set; }

        public bool UseRange { get; private set; }

        public double MinRange { get; private set; }

        public double MaxRange { get; private set; }

        public MidSurfaceOffsetType OffsetType { get; private set; }

        /// <summary>
        /// The midsurface bodies the last run made; empty before it ran.
        /// </summary>
        public ICollection<INominalBody> CreatedNomBodies
        {
            get { return this.command != null ? this.command.CreatedBodies : new List<INominalBody>(); }
        }

        public override ICommand GetCommand()
        {
            this.command = CreateMidsurfaceCommand.Create(this.window, this.BodyItems, this.AllowNonManifold, this.ExtendSurfaces, this.TrimSurfaces,
                this.CreateContainerPart, this.CreationLocation, this.Group, this.SelectedBody, this.MaxThickness, this.UseRange, this.MinRange, this.MaxRange,
                this.OffsetType);
            return this.command;
        }
    }
}
