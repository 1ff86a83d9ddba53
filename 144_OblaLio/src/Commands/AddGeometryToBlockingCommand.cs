using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Adds design bodies to the blocking of the window's document (the active one, else the
    /// first) as geometry it is associated with, and refreshes the block entities.
    /// </summary>
    public class AddGeometryToBlockingCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalBody> bodies;

        public AddGeometryToBlockingCommand(IInteractionWindow window, ICollection<INominalBody> bodies)
            : base(window)
        {
            Argument.IsNotNull("bodies", bodies);
            this.bodies = bodies.ToList();
        }

        public string Name
        {
            get { return "Add Geometry to Blocking"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IDocument document = AmiMeshHelper.GetDocument(Window);
            IBlocking blocking = BlockingHelper.GetBlockings(document, true).FirstOrDefault() ?? BlockingHelper.GetBlockings(document).FirstOrDefault();
            if (blocking == null)
                throw CommandException.Create(Name);
            List<INominalBody> added = bodies.Where(b => b != null && !b.IsDeleted).ToList();
            if (added.Count == 0)
                return;
            blocking.AddGeometry(added, new List<IMesh>());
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
