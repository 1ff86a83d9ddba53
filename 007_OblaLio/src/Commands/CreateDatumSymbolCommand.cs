/*
 * Command that creates a datum symbol presentation under a parent evaluation and ties it to a text
 * at a character position through a new text reference. The private constructor rejects a null
 * parent or text. The static Execute runs the command through the current session and then returns
 * both objects created in Apply through out parameters.
 */
using OblaLio.UserInterface;
using OblaLio.Annotations;
using OblaLio.Properties;

namespace OblaLio.Commands
{
    public sealed class CreateDatumSymbolCommand : ICommand {

        public static bool Execute(IEvaluation parent, IText text, int position, out IDatumSymbolPresentation newDatumSymbolPresentation, out ITextReference newDatumSymbolTextReference) {
            CreateDatumSymbolCommand command = new CreateDatumSymbolCommand(parent, text, position);
            bool result = Session.Current.ExecuteCommand(command);
            // These are whatever Apply stored, null if Apply did not run, and they are read after
            // the session call whatever its result.
            newDatumSymbolPresentation = command.datumSymbolPresentation;
            newDatumSymbolTextReference = command.datumSymbolTextReference;
            return result;
        }

        readonly IEvaluation parent;
        readonly IText text;
        readonly int position;
        IDatumSymbolPresentation datumSymbolPresentation;
        ITextReference datumSymbolTextReference;

        CreateDatumSymbolCommand(IEvaluation parent, IText text, int position) {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("text", text);
            this.parent = parent;
            this.text = text;
            this.position = position;
        }

        public string Name {
            get { return Resources.CreateDatumSymbolCommandName; }
        }

        public void Prepare() {
        }

        public void Apply() {
            datumSymbolPresentation = DatumSymbolPresentation.Create(parent);
            DatumSymbolTextReference.CreateDatumSymbolTextReference(datumSymbolPresentation, text, position, out datumSymbolTextReference);
        }

        public void Complete() {
        }

        public void Finally(bool succeeded) {
        }

        public bool IsAborted {
            get { return false; }
        }
    }
}
