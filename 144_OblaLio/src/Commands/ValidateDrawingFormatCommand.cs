using System.Globalization;
using OblaLio.Drawing;
using OblaLio.Journal;

namespace OblaLio.Commands
{
    /// <summary>
    /// Validates a drawing sheet's format information: whether the sheet has a format (and it is
    /// loaded) and the sheet's paper size. Writes nothing to the document; it only journals what it
    /// reads during Complete, so a replayed journal can check it. With no sheet (no drawing window
    /// active) the sheet counts as having no format and no size.
    /// </summary>
    [Command(ModifiesDocument = false)]
    public sealed class ValidateDrawingFormatCommand : ICommand
    {
        private readonly IDrawingSheet sheet;

        public ValidateDrawingFormatCommand(IDrawingSheet sheet)
        {
            this.sheet = sheet;
        }

        public string Name
        {
            get { return "Validate Drawing Format"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
        }

        public void Complete()
        {
            // The journal reads the values back from this instance through the class set here, so
            // the names written must match the methods below.
            JournalManager.Instance.JournalValidateClass = this;
            string s = JournalManager.Instance.BuildJournalValidateHeader(GetType().Name);
            s = JournalManager.BuildJournalValidateContents(this, s, "HasFormat");
            s = JournalManager.BuildJournalValidateContents(this, s, "HasFormatLoaded");
            s = JournalManager.BuildJournalValidateContents(this, s, "SheetSize");
            JournalManager.Instance.WriteToJournal(s);
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public bool HasFormat()
        {
            return sheet != null && !sheet.IsDeleted && sheet.HasFormat;
        }

        public bool HasFormatLoaded()
        {
            return sheet != null && !sheet.IsDeleted && sheet.HasFormatLoaded;
        }

        /// <summary>The sheet's width and height, "width x height"; empty with no sheet.</summary>
        public string SheetSize()
        {
            if (sheet == null || sheet.IsDeleted)
                return string.Empty;
            return sheet.Width.ToString("R", CultureInfo.InvariantCulture) + " x " + sheet.Height.ToString("R", CultureInfo.InvariantCulture);
        }
    }
}
