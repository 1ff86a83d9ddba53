using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets whether blockings export as engineering topology (true) or as a body mesh (false), on
    /// each blocking's engine object.
    /// </summary>
    public sealed class SetExportAsEngineeringTopologyCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IBlocking> blockings;
        private readonly bool exportAsEngineeringTopology;

        public SetExportAsEngineeringTopologyCommand(IInteractionWindow window, ICollection<IBlocking> blockings, bool exportAsEngineeringTopology)
            : base(window)
        {
            Argument.IsNotNull("blockings", blockings);
            this.blockings = blockings;
            this.exportAsEngineeringTopology = exportAsEngineeringTopology;
        }

        public string Name
        {
            get { return exportAsEngineeringTopology ? "Set Export As Engineering Topology" : "Set Export As Body Mesh"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IHexaBlocking> hexaBlockings = blockings.Where(b => b != null && !b.IsDeleted).Select(b => b.GetHexaBlocking()).Where(h => h != null).Distinct().ToList();
            if (hexaBlockings.Count == 0)
                throw CommandException.Create(Name);
            foreach (IHexaBlocking hexaBlocking in hexaBlockings)
                hexaBlocking.ExportAsEngineeringTopology = exportAsEngineeringTopology;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
