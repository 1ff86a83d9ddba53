using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Selects the bodies of the blockings that hold the given block volumes (the geometry the
    /// volumes are blocked from) in the window.
    /// </summary>
    public class SelectBlockVolumeBodyCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IBlockVolume> volumes;

        public SelectBlockVolumeBodyCommand(IInteractionWindow window, ICollection<IBlockVolume> volumes)
            : base(window)
        {
            Argument.IsNotNull("volumes", volumes);
            this.volumes = volumes;
        }

        public string Name
        {
            get { return "Select Block Volume Body"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ICollection<IEvaluation> bodies = BlockingHelper.GetBlockVolumeBodies(volumes.Where(v => v != null && !v.IsDeleted).ToList());
            if (bodies.Count == 0)
                throw CommandException.Create(Name);
            ((IHasSelection)Window.RootContext).Selection = bodies.ToList();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
