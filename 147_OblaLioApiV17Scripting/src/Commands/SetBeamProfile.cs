/*
 * Sets a beam's profile from a part, running SetBeamProfileCommand through the current session and
 * reporting whether it ran. The selection overload takes the first selected beam, or else the beam
 * behind the first selected segment that resolves to one.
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
    public class SetBeamProfile
    {
        private SetBeamProfile() { }

        public static CommandResult Execute(ISelection beamSelection, ISelection profileSel)
        {
            IBeam beam = beamSelection.Items.OfType<IBeam>().FirstOrDefault();
            // When profileSel is null, the part is looked for in the beam selection; it stays null
            // if there is no part.
            IPart part = (profileSel ?? beamSelection).Items.OfType<IPart>().FirstOrDefault();
            if (beam == null)
            {
                ISegment seg = beamSelection.GetEvaluations().OfType<ISegment>().FirstOrDefault(s => BeamReferenceHelper.GetBeamForSegment(s) != null);
                // A failure result is returned when no beam can be found either directly or
                // through a segment.
                if (seg == null) { return new CommandResult(false); }
                beam = BeamGeneral.Wrap(BeamReferenceHelper.GetBeamForSegment(seg));
            }

            return Execute(beam, part);
        }

        public static CommandResult Execute(IBeam beam, IPart part)
        {
            // The beam and part are unwrapped into the platform objects the command needs.
            var cmd = SetBeamProfileCommand.Create(
                ListHelper.List(BeamGeneral.Unwrap("beam", beam)),
                PartGeneral.Unwrap("part", part));
            Session s = Session.Current;
            // The returned flag is the session's report of whether the command executed.
            bool executed = s.ExecuteCommand(cmd);
            return new CommandResult(executed);

        }
    }
}
