using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the value of a custom document property of a part's document.
    /// </summary>
    public class EditCustomPropertyCommand : ICommand
    {
        private readonly IPart part;
        private readonly CustomDocumentProperty property;
        private readonly object value;

        public static bool Execute(IPart part, CustomDocumentProperty property, object value)
        {
            Argument.IsNotNull("part", part);
            Argument.IsNotNull("property", property);
            return Session.Current.ExecuteCommand(new EditCustomPropertyCommand(part, property, value));
        }

        public EditCustomPropertyCommand(IPart part, CustomDocumentProperty property, object value)
        {
            this.part = part;
            this.property = property;
            this.value = value;
        }

        public string Name
        {
            get { return "Edit Custom Property"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            DocumentSettings.GetDocumentSettings(part).SetCustomPropertyValue(property, value);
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
