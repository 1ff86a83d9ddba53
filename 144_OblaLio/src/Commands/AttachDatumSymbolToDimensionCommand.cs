using System.Drawing;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Attaches a datum symbol to a dimension: the symbol goes into a new note of the dimension's
    /// presentation, placed where its first note is, or, with replaceNote, replaces the text of the
    /// presentation's first note. The notes tool applies it when the press starts on the dimension
    /// (StartCursorPosition is where) and completes it on release, putting the caret in the
    /// symbol's note.
    /// </summary>
    public sealed class AttachDatumSymbolToDimensionCommand : WindowCommand, ICommand
    {
        private readonly IDimensionPresentation dimensionPresentation;
        private readonly Point startCursorPosition;
        private readonly bool replaceNote;

        public AttachDatumSymbolToDimensionCommand(IInteractionWindow window, IDimensionPresentation dimensionPresentation, Point startCursorPosition, bool replaceNote)
            : base(window)
        {
            Argument.IsNotNull("dimensionPresentation", dimensionPresentation);
            this.dimensionPresentation = dimensionPresentation;
            this.startCursorPosition = startCursorPosition;
            this.replaceNote = replaceNote;
        }

        /// <summary>The dimension presentation the symbol is attached to.</summary>
        public IDimensionPresentation DimensionPresentation
        {
            get { return dimensionPresentation; }
        }

        /// <summary>Where the cursor was when the attach started.</summary>
        public Point StartCursorPosition
        {
            get { return startCursorPosition; }
        }

        /// <summary>Whether the symbol replaces the text of the first note instead of going into a new note.</summary>
        public bool ReplaceNote
        {
            get { return replaceNote; }
        }

        public string Name
        {
            get { return "Attach Datum Symbol"; }
        }

        public void Prepare()
        {
            if (dimensionPresentation.IsDeleted || !dimensionPresentation.Notes.Any())
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            INote firstNote = dimensionPresentation.Notes.First();
            INote symbolNote;
            if (replaceNote)
            {
                symbolNote = firstNote;
                symbolNote.NoteText.SelectAll();
                symbolNote.NoteText.DeleteSelected();
            }
            else
            {
                symbolNote = Note.Create(dimensionPresentation, firstNote.EvaluatedFrame);
            }

            IDatumSymbolPresentation datumSymbol;
            ITextReference textReference;
            if (!DatumSymbolPresentation.InsertDatumSymbol(symbolNote, 0, out datumSymbol, out textReference))
                throw CommandException.Create(Name);

            symbolNote.Update();
            dimensionPresentation.PlaceDimensionNotes();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
