/*
 * Wraps the evaluated note in a one-element array for a NoteMiniToolbar, and returns null when the
 * evaluation is not an INote.
 */
using OblaLio.Annotations;
using OblaLio.UserInterface;

namespace OblaLio
{
    [Extension(typeof(INote))]
    class NoteMiniToolbarExtension : IMiniToolbarExtension
    {
        MiniToolbarBase IMiniToolbarExtension.Create(IEvaluation eval)
        {
            var note = eval as INote;
            if (note == null)
                return null;

            return new NoteMiniToolbar(new[] { note });
        }
    }
}
