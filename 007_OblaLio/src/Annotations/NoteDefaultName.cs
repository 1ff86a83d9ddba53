/*
 * Supplies Note.DefaultName as the default name for any evaluation that is an INote, with an empty
 * description; any other evaluation gets an empty name and false.
 */
namespace OblaLio.Annotations
{
    [Extension(typeof(Note))]
    public class NoteDefaultName : IDefaultName
    {
        public bool TryGetDefaultName(IEvaluation eval, out string name, out string description)
        {
            description = string.Empty;
            if (eval is INote)
            {
                name = Note.DefaultName;
                return true;
            }
            else
            {
                name = string.Empty;
                return false;
            }
        }
    }
}
