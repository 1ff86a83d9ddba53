/*
 * Command that creates a note in a parent evaluation at an annotation frame, gives it a fixed
 * initial text and optionally places it on a layer. The frame is either passed in or built as a
 * free frame, from a world point on a planar parent or from x and y coordinates. Each static
 * Execute runs the command through the current session and returns the new note, null if Apply did
 * not run. Complete marks the command as completed, and both executable-command hooks return a new
 * CreateNodeCommandInitializer.
 */
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Annotations;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    [Command(AutoComplete=true, IsDynamic=true, SkipGlobalDefinitionUpdatesOnApply=true)]
    public sealed class CreateNoteCommand : ICommand, ICommandReplayable {

        public static bool Execute(IPlanarEvaluation parent, Point3D worldCoord, ILayer layer, out INote newNote) {
            CreateNoteCommand command = new CreateNoteCommand(parent, worldCoord, layer);
            bool result = Session.Current.ExecuteCommand(command);
            newNote = command.note;
            return result;
        }
        
        // use this to explicitly specify the frame
        public static bool Execute(IEvaluation parent, IEvaluatedAnnotationFrame frame, ILayer layer, out INote newNote) {
            CreateNoteCommand command = new CreateNoteCommand(parent, frame, layer);
            bool result = Session.Current.ExecuteCommand(command);
            newNote = command.note;
            return result;
        }

        public static bool Execute( IEvaluation parent, double x, double y, ILayer layer, out INote newNote)
        {
            CreateNoteCommand command = new CreateNoteCommand( parent, x, y, layer);
            bool result = Session.Current.ExecuteCommand( command );
            newNote = command.note;
            return result;
        }

        IEvaluation parent;
        IEvaluatedAnnotationFrame frame;
        INote note;
        ILayer layer;
        bool isCompleted;

        public CreateNoteCommand(IEvaluation parent, IEvaluatedAnnotationFrame frame, ILayer layer) {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("frame", frame);
            this.parent = parent;
            this.frame = frame;
            this.layer = layer;
        }

        public CreateNoteCommand(IPlanarEvaluation parent, Point3D worldCoord, ILayer layer) {
            Argument.IsNotNull("parent", parent);
            this.parent = parent;
            this.frame = this.frame = AnnotationFrameFactory.CreateFreeFrame(parent, worldCoord);
            this.layer = layer;
        }

        public CreateNoteCommand(IEvaluation parent, double x, double y, ILayer layer)
        {
            Argument.IsNotNull("parent", parent);
            this.parent = parent;           
            this.frame = AnnotationFrameFactory.CreateFreeFrame(parent, x, y);
            this.layer = layer;
        }
        
        public string Name {
            get { return Resources.CreateNoteCommandName; }
        }

        public void Prepare() {
        }

        public void Apply() {
        	if (IncubatorOptions.UniqueDatum)
	        {
	        	// With the UniqueDatum option on, a note is not added to a datum that already has
	        	// child evaluations. Instead the code walks up the parents to the enclosing part
	        	// and creates a new complete datum on the same plane, named from the old datum's
	        	// caption, to hold the note.
	        	if (parent == null || (parent is IDatum) && parent.GetChildren<IEvaluation>().Any())
				{
				    IDatum parentDatum = parent as IDatum;
				    IEvaluation part = parent.Parent;
				    while (part != null && !(part is IPart))
				        part = part.Parent;
				    // If no enclosing part is found, or the parent is not a datum, parent stays
				    // unchanged.
				    if (part != null && parentDatum != null)
				        parent = Datum.CreateComplete(part as IPart, parentDatum.Plane, DatumType.Auto, layer, d => CaptionHelper.GetName(parentDatum, true));
				}
	        }
        
            note = Note.Create(parent, frame);       
            note.CosmeticSpace = note.GetSettings().DefaultNoteSpace;
            // Relies on the new note's text having a first paragraph whose first run is a regular
            // text run.
            IRegularTextRun run = note.NoteText.Paragraphs[0].Runs[0] as IRegularTextRun;
            run.Text = "abc";
            // A null layer leaves the note's layer untouched.
            if (layer != null)
                AppearanceHelper.SetLayer(note, layer);
        }

        public void Complete()
        {
            isCompleted = true;
        }

        /// <summary>
        /// True once Complete has been called; nothing in this class resets it.
        /// </summary>
        public bool IsComplete
        {
            get { return isCompleted; }
        }

        public INote NewNote
        {
            get { return note; }
        }

        public void Finally(bool succeeded) {
        }

        public bool IsAborted {
            get { return false; }
        }

        public IHasExecutableCommand StartExecutableCommand()
        {
            return new CreateNodeCommandInitializer();
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return new CreateNodeCommandInitializer();
        }
    }
}
