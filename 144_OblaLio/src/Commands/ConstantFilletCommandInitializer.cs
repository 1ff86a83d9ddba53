using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a ConstantFilletCommand: the edges and faces picked, the modification
    /// options, whether a copy of the bodies is kept, and the radius (given with Update).
    /// </summary>
    public class ConstantFilletCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public ConstantFilletCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> selectionPoints, ModificationOptions options,
            bool copy, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            SelectionPoints = selectionPoints ?? new List<SelectionPoint>();
            Options = options;
            Copy = copy;
        }

        /// <summary>The edges and faces picked.</summary>
        public ICollection<SelectionPoint> SelectionPoints { get; private set; }

        /// <summary>The modification options the round keeps.</summary>
        public ModificationOptions Options { get; private set; }

        /// <summary>Whether a copy of each body is kept as it was.</summary>
        public bool Copy { get; private set; }

        /// <summary>The radius.</summary>
        public double Radius { get; private set; }

        /// <summary>Sets the radius.</summary>
        public void Update(double radius)
        {
            Radius = radius;
        }

        public override ICommand GetCommand()
        {
            return new ConstantFilletCommand(window ?? InteractionWindow.ActiveWindow, SelectionPoints.ToList(), Radius, Options, false, Copy);
        }
    }
}
