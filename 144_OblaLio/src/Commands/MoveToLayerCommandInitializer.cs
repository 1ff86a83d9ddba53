using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the moving of objects to a layer in the active window.
    /// </summary>
    public class MoveToLayerCommandInitializer : EvalTrackerCommandInitializer
    {
        public MoveToLayerCommandInitializer(IRootContext context, ICollection<IHasLayer> objects, ILayer layer, ICommandInfo info = null)
            : base(true, info)
        {
            Argument.IsNotNull("layer", layer);
            Context = context;
            Objects = objects ?? new List<IHasLayer>();
            Layer = layer;
        }

        public IRootContext Context { get; private set; }

        /// <summary>The objects moved to the layer.</summary>
        public ICollection<IHasLayer> Objects { get; private set; }

        public ILayer Layer { get; private set; }

        public override ICommand GetCommand()
        {
            return new MoveToLayerCommand(InteractionWindow.ActiveWindow, Objects.OfType<IEvaluation>().ToList(), Layer);
        }
    }
}
