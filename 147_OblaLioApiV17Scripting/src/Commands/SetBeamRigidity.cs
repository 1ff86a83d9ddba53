/*
 * Marks a beam as rigid or not, running SetBeamRigidityCommand through the current session. The
 * selection overload takes the first selected beam, or else the beam behind the first selected
 * segment that resolves to one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using OblaLio.UserInterface;

using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;

using OblaLio.Collections;
using OblaLio.Commands;
namespace OblaLio.Api.V17.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    public class SetBeamRigidity
    {
        private SetBeamRigidity() { }

        public static CommandResult Execute(ISelection beamSelection, bool isRigid)
        {
            IBeam beam = beamSelection.Items.OfType<IBeam>().FirstOrDefault();
            if (beam == null)
            {
                ISegment seg = beamSelection.GetEvaluations().OfType<ISegment>().FirstOrDefault(s => BeamReferenceHelper.GetBeamForSegment(s) != null);
                // A failure result is returned when no segment in the selection leads to a beam.
                if (seg == null) { return new CommandResult(false); }

                beam = BeamGeneral.Wrap(BeamReferenceHelper.GetBeamForSegment(seg));
            }

            return Execute(beam, isRigid);
        }

        public static CommandResult Execute(IBeam beam, bool isRigid)
        {


            // Only the one unwrapped beam is passed to the command, in a list, together with the
            // rigidity flag.
            var cmd = SetBeamRigidityCommand.Create(
                ListHelper.List(BeamGeneral.Unwrap("beam", beam)),
                isRigid);

            Session s = Session.Current;
            bool executed = s.ExecuteCommand(cmd);
            // The result carries whether the session executed the command.
            return new CommandResult(executed);
        }

    }
}
