using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Moves bodies by a translation (the drag of the body dragger). With copy the bodies stay
    /// where they are and moved copies of them are made in the same parts.
    /// </summary>
    public sealed class DragNominalBodiesCommand : ICommand
    {
        private readonly ICollection<INominalBody> nomBodies;
        private readonly Matrix delta;
        private readonly bool copy;

        public DragNominalBodiesCommand(ICollection<INominalBody> nomBodies, Matrix delta, bool copy)
        {
            Argument.IsNotNull("nomBodies", nomBodies);
            Argument.IsNotNull("delta", delta);
            this.nomBodies = nomBodies;
            this.delta = delta;
            this.copy = copy;
            CreatedBodies = new List<INominalBody>();
        }

        /// <summary>The moved copies, when the command copies.</summary>
        public ICollection<INominalBody> CreatedBodies { get; private set; }

        public string Name
        {
            get { return "Drag Bodies"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            CreatedBodies = new List<INominalBody>();
            foreach (INominalBody nomBody in nomBodies)
            {
                if (nomBody == null || nomBody.IsDeleted)
                    continue;
                if (!copy)
                {
                    nomBody.Transform(delta);
                    continue;
                }
                // The copy is made of the master body, so the translation is taken into the
                // master's space.
                INominalBody master = Occurrence.GetMaster(nomBody);
                Matrix fromMaster = TransformOcc.GetTransformFromMaster(nomBody);
                Matrix masterDelta = fromMaster.Inverse * delta * fromMaster;
                CreatedBodies.Add(NominalBody.CopyTransformNominalBody(master, masterDelta, master.Parent));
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
