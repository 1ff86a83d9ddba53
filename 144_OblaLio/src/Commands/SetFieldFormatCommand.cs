using OblaLio.Annotations;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Gives a field of a note's text (a date, a property, a measured value...) a new format; the
    /// field then shows its value in that format.
    /// </summary>
    public sealed class SetFieldFormatCommand : ICommand
    {
        private readonly IFieldTextReference field;
        private readonly IFieldFormat format;

        public static bool Execute(IFieldTextReference field, IFieldFormat format)
        {
            Argument.IsNotNull("field", field);
            return Session.Current.ExecuteCommand(new SetFieldFormatCommand(field, format));
        }

        public SetFieldFormatCommand(IFieldTextReference field, IFieldFormat format)
        {
            this.field = field;
            this.format = format;
        }

        public string Name
        {
            get { return "Set Field Format"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            field.Format = format;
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
