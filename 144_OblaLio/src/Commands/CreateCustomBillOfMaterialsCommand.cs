using OblaLio.Annotations;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Creates a bill of materials of a part from a template file: of the template's kind and with
    /// its header position (the table tool lays out the columns from the template).
    /// </summary>
    public class CreateCustomBillOfMaterialsCommand : ICommand
    {
        private readonly IPart part;
        private readonly BOMTableTemplate template;

        public CreateCustomBillOfMaterialsCommand(IPart part, BOMTableTemplate template)
        {
            Argument.IsNotNull("part", part);
            Argument.IsNotNull("template", template);
            this.part = part;
            this.template = template;
        }

        /// <summary>
        /// Loads the template and creates the bill of materials; false (and nulls) when the file
        /// gives no template or the command failed.
        /// </summary>
        public static bool Execute(IPart part, string templateFileName, out IBillOfMaterials table, out BOMTableTemplate template)
        {
            table = null;
            template = string.IsNullOrEmpty(templateFileName) ? null : BOMTableTemplate.Load(templateFileName);
            if (part == null || template == null)
                return false;
            var command = new CreateCustomBillOfMaterialsCommand(part, template);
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
            IBillOfMaterials bom = OblaLio.BillOfMaterials.Create(part, template.Type);
            if (bom != null)
                bom.HeaderPosition = template.HeaderPosition;
            BillOfMaterials = bom;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
