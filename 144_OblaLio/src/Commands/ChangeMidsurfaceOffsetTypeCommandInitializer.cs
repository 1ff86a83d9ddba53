using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a change of the offset type of midsurface bodies: the objects picked
    /// and the offset type.
    /// </summary>
    public class ChangeMidsurfaceOffsetTypeCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public ChangeMidsurfaceOffsetTypeCommandInitializer(IInteractionWindow window, ICollection<IEvaluation> nomEntities, MidSurfaceOffsetType offsetType,
            bool trackEvals, ICommandInfo info = null)
            : base(trackEvals, info)
        {
            Argument.IsNotNull("nomEntities", nomEntities);
            this.window = window;
            NomEntities = nomEntities.ToList();
            OffsetType = offsetType;
            Name = "Change Midsurface Offset Type";
        }

        public ICollection<IEvaluation> NomEntities { get; private set; }

        public MidSurfaceOffsetType OffsetType { get; private set; }

        /// <summary>Whether any object picked is, or belongs to, a midsurface body.</summary>
        public bool IsAnyMidSurfaceBody
        {
            get { return ChangeMidsurfaceOffsetTypeCommand.GetMidsurfaceBodies(NomEntities).Count > 0; }
        }

        public override ICommand GetCommand()
        {
            return new ChangeMidsurfaceOffsetTypeCommand(InteractionWindow.ActiveWindow ?? window, NomEntities, OffsetType);
        }
    }
}
