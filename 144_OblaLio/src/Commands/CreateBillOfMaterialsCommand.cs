using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Creates a bill of materials of a part, of the given kind (top level, parts only or
    /// indented).
    /// </summary>
    public class CreateBillOfMaterialsCommand : ICommand
    {
        private readonly IPart part;
        private readonly BillOfMaterialsType type;

        public CreateBillOfMaterialsCommand(IPart part, BillOfMaterialsType type)
        {
            Argument.IsNotNull("part", part);
            this.part = part;
            this.type = type;
        }

        /// <summary>Creates the bill of materials; table is null when the command failed.</summary>
        public static bool Execute(IPart part, BillOfMaterialsType type, out IBillOfMaterials table)
        {
            table = null;
            if (part == null)
                return false;
            var command = new CreateBillOfMaterialsCommand(part, type);
            bool done = Session.Current.ExecuteCommand(command);
            table = command.BillOfMaterials;
            return done && table != null;
        }

        /// <summary>The bill of materials made; null before the command runs.</summary>
        public IBillOfMaterials BillOfMaterials { get; private set; }

        public string Name
        {
            get { return "Create Bill of Materials"; }
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            BillOfMaterials = OblaLio.BillOfMaterials.Create(part, type);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
