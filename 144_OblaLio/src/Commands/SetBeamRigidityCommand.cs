using System.Collections.Generic;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes the beams rigid or not.
    /// </summary>
    public sealed class SetBeamRigidityCommand : ICommand
    {
        private readonly ICollection<IBeam> beams;
        private readonly bool isRigid;

        private SetBeamRigidityCommand(ICollection<IBeam> beams, bool isRigid)
        {
            Argument.IsNotNull("beams", beams);
            this.beams = beams;
            this.isRigid = isRigid;
        }

        /// <summary>
        /// The command for the beams.
        /// </summary>
        public static SetBeamRigidityCommand Create(ICollection<IBeam> beams, bool isRigid)
        {
            return new SetBeamRigidityCommand(beams, isRigid);
        }

        public string Name
        {
            get { return "Set Beam Rigidity"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (IBeam beam in beams)
            {
                if (beam == null || beam.IsDeleted)
                    continue;
                beam.IsRigid = isRigid;
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
