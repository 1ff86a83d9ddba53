using System.Collections.Generic;
using System.Linq;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Runs the command that sketches the next segment of a polyline (a line or a tangent arc)
    /// and chains it on: the segment starts where the previous curve of the chain ends, so the
    /// sketch joins them at that point.
    /// </summary>
    public class CreatePolylineCommand : ICommand
    {
        private readonly ICommand segmentCommand;

        public CreatePolylineCommand(ICommand segmentCommand, ISketchCurve previousCurveInChain, IRootContext rootContext, IInteractionContext context, bool centerLine = false)
        {
            Argument.IsNotNull("segmentCommand", segmentCommand);
            this.segmentCommand = segmentCommand;
            PreviousCurveInChain = previousCurveInChain;
        }

        /// <summary>The curve the new segment follows on; null for the first segment.</summary>
        public ISketchCurve PreviousCurveInChain { get; private set; }

        /// <summary>The sketch curves the segment made.</summary>
        public ICollection<ISketchCurve> CreatedOrModifiedCurves
        {
            get
            {
                var created = segmentCommand as IHasCreatedOrModifiedCurves;
                return created == null ? new List<ISketchCurve>() : created.CreatedOrModifiedCurves.ToList();
            }
        }

        public string Name
        {
            get { return segmentCommand.Name; }
        }

        public bool IsAborted
        {
            get { return segmentCommand.IsAborted; }
        }

        public void Prepare()
        {
            segmentCommand.Prepare();
        }

        public void Apply()
        {
            segmentCommand.Apply();
        }

        public void Complete()
        {
            segmentCommand.Complete();
        }

        public void Finally(bool succeeded)
        {
            segmentCommand.Finally(succeeded);
        }
    }
}
