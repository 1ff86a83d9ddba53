using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Reverses the face normals of bodies (those the normal analysis tool shows): each master
    /// body's modeler body is turned inside out.
    /// </summary>
    public sealed class ReverseFaceNormalCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalBody> bodies;

        public ReverseFaceNormalCommand(IInteractionWindow window, ICollection<INominalBody> bodies)
            : base(window)
        {
            Argument.IsNotNull("bodies", bodies);
            this.bodies = bodies;
        }

        public static bool Execute(IInteractionWindow window, ICollection<INominalBody> bodies)
        {
            if (window == null || bodies == null)
                return false;
            return Session.Current.ExecuteCommand(new ReverseFaceNormalCommand(window, bodies));
        }

        public string Name
        {
            get { return "Reverse Face Normal"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<INominalBody> masters = bodies.Where(b => b != null && !b.IsDeleted).Select(b => Occurrence.GetMaster(b)).Distinct().ToList();
            if (masters.Count == 0)
                throw CommandException.Create(Name);
            foreach (INominalBody master in masters)
                master.Form.Body.Reverse(new BodyTracker(master));
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
