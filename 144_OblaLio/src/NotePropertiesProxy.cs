using System;
using System.Linq;
using OblaLio.Annotations;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more notes as the properties panel shows them: the flagnote type and
    /// minimum width, the circular text type and radius, and whether the note is stacked. A value that
    /// differs between the notes is shown empty.
    /// </summary>
    public class NotePropertiesProxy : DynamicPropertyList
    {
        readonly INote[] notes;
        readonly bool fromTool;

        static string Category { get { return "Note"; } }

        public NotePropertiesProxy(INote[] notes)
            : this(notes, false)
        {
        }

        public NotePropertiesProxy(INote[] notes, bool fromTool)
        {
            this.notes = notes.Where(n => n != null).ToArray();
            this.fromTool = fromTool;

            Add("Flagnote", "FlagnoteType", "Change Note Flagnote", typeof(FlagnoteType), n => n.FlagnoteType, (n, v) => n.FlagnoteType = (FlagnoteType) v);
            Add("Minimum flagnote width", "MinimumFlagnoteWidth", "Change Note Minimum Flagnote Width", typeof(MinimumFlagnoteWidth), n => n.MinimumFlagnoteWidth, (n, v) => n.MinimumFlagnoteWidth = (MinimumFlagnoteWidth) v);
            Add("Circular text", "CircularTextType", "Change Note Circular Text", typeof(CircularTextType), n => n.CircularTextType, (n, v) => n.CircularTextType = (CircularTextType) v);
            Add("Circular text radius", "CircularTextRadius", "Change Note Circular Text Radius", typeof(double), n => n.CircularTextRadius, (n, v) => n.CircularTextRadius = Convert.ToDouble(v));
            Add("Stacked", "Stacked", "Change Note Stacked", typeof(bool), n => n.Stacked, (n, v) => n.Stacked = Convert.ToBoolean(v));
        }

        public override string JournalIdentifier
        {
            get { return fromTool ? "NoteTool" : "Note"; }
        }

        void Add(string name, string journalName, string undoTag, Type type, Func<INote, object> get, Action<INote, object> set)
        {
            Properties.Add(new PropertyData
            {
                Name = name,
                CategoryAttribute = Category,
                TypeName = type.AssemblyQualifiedName,
                JournalName = journalName,
                UndoTag = undoTag,
                GetterDelegate = () =>
                {
                    var values = notes.Select(get).Distinct().ToArray();
                    return values.Length == 1 ? values[0] : null;
                },
                SetterDelegate = value =>
                {
                    foreach (INote note in notes)
                        set(note, value);
                }
            });
        }
    }
}
