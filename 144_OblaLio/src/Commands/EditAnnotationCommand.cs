using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Puts annotations under an edit command before their properties (font, color, size...)
    /// change, so the change is one undo step. A run of edits of the same annotations is merged
    /// into one step, as the note and table edits are.
    /// </summary>
    public sealed class EditAnnotationCommand<TAnnotation> : ICommand, ICompressibleCommand
        where TAnnotation : class, IAnnotation
    {
        private readonly TAnnotation[] annotations;

        /// <summary>
        /// Opens an edit of the annotations; merged with the previous edit of the same annotations.
        /// </summary>
        public static bool Execute(IEnumerable<TAnnotation> annotations)
        {
            Argument.IsNotNull("annotations", annotations);
            return Session.Current.ExecuteCommand(new EditAnnotationCommand<TAnnotation>(annotations.ToArray()));
        }

        private EditAnnotationCommand(TAnnotation[] annotations)
        {
            this.annotations = annotations;
        }

        /// <summary>
        /// The annotations the command edits.
        /// </summary>
        public ICollection<TAnnotation> ChangedAnnotations
        {
            get { return annotations; }
        }

        public string Name
        {
            get { return "Edit Annotation"; }
        }

        public void Prepare() { }

        /// <summary>
        /// Lays out each live annotation, so it stands as it is before the edit changes it; the
        /// edit then follows in the same step.
        /// </summary>
        public void Apply()
        {
            foreach (TAnnotation annotation in annotations)
            {
                if (annotation == null || annotation.IsDeleted)
                    continue;
                annotation.UpdateAnnotationLayout();
            }
        }

        public void Complete() { }

        public void Finally(bool succeeded) { }

        public bool IsAborted
        {
            get { return false; }
        }

        /// <summary>
        /// An edit merges with the edit before it when both edit the same annotations.
        /// </summary>
        public bool IsCompressibleWith(ICommand previousCommand)
        {
            return previousCommand is EditAnnotationCommand<TAnnotation> previous &&
                   previous.annotations.Length == annotations.Length &&
                   previous.annotations.All(a => annotations.Contains(a));
        }
    }
}
