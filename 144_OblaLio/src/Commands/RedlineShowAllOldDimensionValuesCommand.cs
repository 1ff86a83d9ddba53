using System.Collections.Generic;
using OblaLio.Annotations;

namespace OblaLio.Commands
{
    /// <summary>
    /// Shows the earlier value beside the current one on dimension notes of a redline part: each
    /// note gets the old-value line (DimensionTextHelper.TryAddEmbeddedRedlineVersionValue) unless
    /// it has one already. The notes are the ones given; with none given, every note of the part
    /// and of its datums.
    /// </summary>
    public class RedlineShowAllOldDimensionValuesCommand : ICommand
    {
        private readonly IRedlinePart redlinePart;
        private readonly ICollection<INote> notes;

        public RedlineShowAllOldDimensionValuesCommand(IRedlinePart redlinePart, ICollection<INote> notes)
        {
            Argument.IsNotNull("redlinePart", redlinePart);
            this.redlinePart = redlinePart;
            this.notes = notes ?? new List<INote>();
        }

        /// <summary>How many notes got their old value shown, once the command has run.</summary>
        public int ShownCount { get; private set; }

        public string Name
        {
            get { return "Show Old Dimension Values"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ShownCount = 0;
            foreach (INote note in GetNotes())
            {
                if (note == null || note.IsDeleted)
                    continue;
                if (DimensionTextHelper.TryAddEmbeddedRedlineVersionValue(note))
                    ShownCount++;
            }
        }

        private ICollection<INote> GetNotes()
        {
            if (notes.Count > 0)
                return notes;
            var all = new List<INote>(redlinePart.GetChildren<INote>());
            foreach (IDatum datum in redlinePart.GetChildren<IDatum>())
                all.AddRange(datum.GetChildren<INote>());
            return all;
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
