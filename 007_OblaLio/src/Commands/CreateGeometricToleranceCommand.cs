/*
 * Command that creates a geometric tolerance presentation under a parent evaluation, links it to a
 * text at a position through a text reference, and gives it one feature control frame. It can
 * target a text directly or a note, and for a note the note's own NoteText is used as the text.
 * Both static Execute overloads run the command through the current session and return what Apply
 * created through out parameters, null if Apply did not run.
 */
using OblaLio.UserInterface;
using OblaLio.Annotations;
using OblaLio.Properties;

namespace OblaLio.Commands
{
    public sealed class CreateGeometricToleranceCommand : ICommand {

        public static bool Execute(IEvaluation parent, IText text, int position, out IGeometricTolerancePresentation newGeometricTolerancePresentation, out ITextReference newGeometricToleranceTextReference) {
            CreateGeometricToleranceCommand command = new CreateGeometricToleranceCommand(parent, text, position);
            bool result = Session.Current.ExecuteCommand(command);
            newGeometricTolerancePresentation = command.geometricTolerancePresentation;
            newGeometricToleranceTextReference = command.geometricToleranceTextReference;
            return result;
        }

        public static bool Execute( IEvaluation parent, INote note, int position, out IGeometricTolerancePresentation newGeometricTolerancePresentation, out ITextReference newGeometricToleranceTextReference )
        {
            CreateGeometricToleranceCommand command = new CreateGeometricToleranceCommand( parent, note, position );
            bool result = Session.Current.ExecuteCommand( command );
            newGeometricTolerancePresentation = command.geometricTolerancePresentation;
            newGeometricToleranceTextReference = command.geometricToleranceTextReference;
            return result;
        }

        readonly IEvaluation parent;
        readonly IText text;
        /// <summary>
        /// Null when the command was built from a text, and only then is the implicit-note update
        /// in Apply skipped.
        /// </summary>
        readonly INote note;
        readonly int position;
        IGeometricTolerancePresentation geometricTolerancePresentation;
        ITextReference geometricToleranceTextReference;

        CreateGeometricToleranceCommand( IEvaluation parent, IText text, int position )
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("text", text);
            this.parent = parent;
            this.text = text;
            this.position = position;
        }

        CreateGeometricToleranceCommand( IEvaluation parent, INote note, int position )
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("note", note);
            this.parent = parent;
            this.note = note;
            // The note's text is read once here, so Apply works on the text the note had when the
            // command was built.
            this.text = note.NoteText;
            this.position = position;
        }

        public string Name {
            get { return Resources.CreateGeometricToleranceCommandName; }
        }

        public void Prepare() {
        }

        public void Apply() {
            geometricTolerancePresentation = GeometricTolerancePresentation.Create(parent);
            GeometricToleranceTextReference.CreateGeometricToleranceTextReference(geometricTolerancePresentation, text, position, out geometricToleranceTextReference);
            // Starts the tolerance with a single frame using the POSITION characteristic and empty
            // strings for its five remaining text arguments.
            FeatureControlFrame frame = new FeatureControlFrame(GeometricCharacteristicSymbol.POSITION, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty );
            geometricTolerancePresentation.Add(frame);

            // After the reference and frame exist, a note that is an IImplicitNote is told to
            // UpdateOriginal; other notes are left as they are.
            if( note != null )
            {
                var implicitNote = note as IImplicitNote;
                if( implicitNote != null )
                {
                    implicitNote.UpdateOriginal();
                }
            }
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
