using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Removes regions a combine or split left: each body or mesh given (or holding a given face
    /// or edge) is deleted.
    /// </summary>
    public sealed class RemoveRegionCommand : WindowCommand, ICommand, ICommandReplayable
    {
        private readonly ICollection<IEvaluation> regions;
        private RemoveRegionCommandInitializer initializer;

        public RemoveRegionCommand(IInteractionWindow window, ICollection<IEvaluation> regions)
            : base(window)
        {
            Argument.IsNotNull("regions", regions);
            this.regions = regions;
        }

        public string Name
        {
            get { return "Remove Regions"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var toDelete = new List<IEvaluation>();
            foreach (IEvaluation eval in this.regions.Where(e => e != null && !e.IsDeleted))
            {
                IEvaluation region = (IEvaluation)eval.GetParentOrSelf<INominalBody>() ?? eval.GetParentOrSelf<IMesh>();
                if (region != null && !toDelete.Contains(region))
                    toDelete.Add(region);
            }
            if (toDelete.Count == 0)
                throw CommandException.Create(Name);
            foreach (IEvaluation region in toDelete)
                Occurrence.GetMaster(region).Delete();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public IHasExecutableCommand StartExecutableCommand()
        {
            this.initializer = new RemoveRegionCommandInitializer(Window, this.regions);
            return this.initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return this.initializer;
        }
    }
}
