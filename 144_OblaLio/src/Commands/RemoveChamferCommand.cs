using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Takes chamfers off: each chamfer face given is removed and the faces around it are
    /// extended to meet again in a sharp edge. Faces that are not chamfers are left as they are.
    /// </summary>
    public sealed class RemoveChamferCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalFace> faces;

        public RemoveChamferCommand(IInteractionWindow window, ICollection<INominalFace> faces)
            : base(window)
        {
            Argument.IsNotNull("faces", faces);
            this.faces = faces;
        }

        public string Name
        {
            get { return "Remove Chamfer"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var masters = faces.Where(f => f != null && !f.IsDeleted).Select(f => Occurrence.GetMaster(f)).Distinct().ToList();
            if (!RemoveEdgeTreatmentsCommand.RemoveTreatments(Name, masters, false, true))
                throw CommandException.Create(Name);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
