using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Locks or unlocks block volumes: a locked volume keeps its blocking when the blocking is
    /// rebuilt. The blockings of the volumes then refresh their block entities.
    /// </summary>
    public class LockBlockVolumesCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IBlockVolume> volumes;
        private readonly bool locked;

        public LockBlockVolumesCommand(IInteractionWindow window, ICollection<IBlockVolume> volumes, bool locked)
            : base(window)
        {
            Argument.IsNotNull("volumes", volumes);
            this.volumes = volumes;
            this.locked = locked;
        }

        public string Name
        {
            get { return locked ? "Lock Blocks" : "Unlock Blocks"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IBlockVolume> live = volumes.Where(v => v != null && !v.IsDeleted).ToList();
            if (live.Count == 0)
                throw CommandException.Create(Name);
            foreach (IBlockVolume volume in live)
            {
                if (volume.Locked != locked)
                    volume.Locked = locked;
            }
            foreach (IBlocking blocking in live.Select(v => v.Parent).Where(b => b != null).Distinct())
                blocking.UpdateBlockEntities();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
