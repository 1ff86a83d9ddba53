using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a LockBodiesCommand: the lock set and the objects picked (bodies, or
    /// faces and edges standing for their bodies).
    /// </summary>
    public class LockBodiesCommandInitializer : EvalTrackerCommandInitializer
    {
        public LockBodiesCommandInitializer(IInteractionWindow window, ModificationLockType lockType, ICollection<SelectionPoint> selectionPoints, ICommandInfo info = null)
            : base(info != null, info)
        {
            LockType = lockType;
            SelectionPoints = selectionPoints ?? new List<SelectionPoint>();
        }

        /// <summary>The lock the bodies get.</summary>
        public ModificationLockType LockType { get; private set; }

        /// <summary>The objects picked.</summary>
        public ICollection<SelectionPoint> SelectionPoints { get; private set; }

        public override ICommand GetCommand()
        {
            var bodies = new List<INominalBody>();
            foreach (IEvaluation eval in SelectionPoint.WalkEvaluations(SelectionPoints).Where(e => e != null && !e.IsDeleted))
            {
                IEvaluation master = Occurrence.GetMaster(eval);
                INominalBody body = master as INominalBody ?? (master as INominalFace)?.Parent ?? (master as INominalEdge)?.Parent;
                if (body != null && !bodies.Contains(body))
                    bodies.Add(body);
            }
            return new LockBodiesCommand(InteractionWindow.ActiveWindow, LockType, bodies);
        }
    }
}
