namespace OblaLio.Api.V13
{
    /// <summary>
    /// A text note (INote.Master).
    /// </summary>
    public class Note : DocObject
    {
        internal Note(OblaLio.Annotations.INote subject)
            : base(subject)
        {
        }
    }
}
