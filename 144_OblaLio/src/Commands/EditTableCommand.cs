using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Puts tables under an edit command before the table edit tool changes them (their text,
    /// fonts or cells), so the change is one undo step. A run of edits of the same tables is merged
    /// into one step, as the note edits are.
    /// </summary>
    public sealed class EditTableCommand : ICommand, ICompressibleCommand
    {
        private readonly ITable[] tables;

        /// <summary>
        /// Opens an edit of the tables; merged with the previous edit of the same tables.
        /// </summary>
        public static bool Execute(IEnumerable<ITable> tables)
        {
            Argument.IsNotNull("tables", tables);
            return Session.Current.ExecuteCommand(new EditTableCommand(tables.ToArray()));
        }

        private EditTableCommand(ITable[] tables)
        {
            this.tables = tables;
        }

        /// <summary>
        /// The tables the command edits.
        /// </summary>
        public ICollection<ITable> ChangedTables
        {
            get { return tables; }
        }

        public string Name
        {
            get { return "Edit Table"; }
        }

        public void Prepare() { }

        /// <summary>
        /// Lays out each live table, so it stands as it is before the edit changes it; the edit
        /// then follows in the same step.
        /// </summary>
        public void Apply()
        {
            foreach (ITable table in tables)
            {
                if (table == null || table.IsDeleted)
                    continue;
                table.UpdateAnnotationLayout();
            }
        }

        public void Complete() { }

        public void Finally(bool succeeded) { }

        public bool IsAborted
        {
            get { return false; }
        }

        /// <summary>
        /// An edit merges with the edit before it when both edit the same tables.
        /// </summary>
        public bool IsCompressibleWith(ICommand previousCommand)
        {
            return previousCommand is EditTableCommand previous &&
                   previous.tables.Length == tables.Length &&
                   previous.tables.All(t => tables.Contains(t));
        }
    }
}
