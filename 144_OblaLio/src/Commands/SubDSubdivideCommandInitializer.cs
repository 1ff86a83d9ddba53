using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SubDSubdivideCommand in the active window: the SubD bodies and the
    /// number of subdivisions.
    /// </summary>
    public class SubDSubdivideCommandInitializer : EvalTrackerCommandInitializer
    {
        public SubDSubdivideCommandInitializer(ICollection<IEvaluation> bodies, int numSubDivisions, ICommandInfo info = null)
            : base(info != null, info)
        {
            Bodies = bodies ?? new List<IEvaluation>();
            NumSubDivisions = numSubDivisions;
        }

        /// <summary>The SubD bodies subdivided, as given.</summary>
        public ICollection<IEvaluation> Bodies { get; private set; }

        public int NumSubDivisions { get; private set; }

        public override ICommand GetCommand()
        {
            return new SubDSubdivideCommand(InteractionWindow.ActiveWindow, Bodies.OfType<INominalBody>().ToList(), NumSubDivisions);
        }
    }
}
