using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// One step of dragging annotations: each annotation's frame moves by the translation (given
    /// in the coordinates of the plane the annotations are dragged in). selectionEps, when given,
    /// is the pick tolerance in model length the annotations use to re-attach to what lies under
    /// their new place. Tools that need more around the drag (tables made by dragging) derive.
    /// </summary>
    public class DragAnnotationCommand : ICommand
    {
        private readonly Vector translation;
        private readonly double? selectionEps;
        private readonly ICollection<IAnnotation> annotations;

        public DragAnnotationCommand(Vector translation, ICollection<IAnnotation> annotations)
            : this(translation, null, annotations)
        {
        }

        public DragAnnotationCommand(Vector translation, double? selectionEps, ICollection<IAnnotation> annotations)
        {
            Argument.IsNotNull("annotations", annotations);
            this.translation = translation;
            this.selectionEps = selectionEps;
            this.annotations = annotations;
        }

        /// <summary>The translation the annotations move by.</summary>
        public Vector Translation
        {
            get { return translation; }
        }

        /// <summary>The annotations dragged.</summary>
        public ICollection<IAnnotation> Annotations
        {
            get { return annotations; }
        }

        public virtual string Name
        {
            get { return "Move Annotation"; }
        }

        public virtual void Prepare()
        {
        }

        public virtual void Apply()
        {
            Matrix move = Matrix.CreateTranslation(translation);
            foreach (IAnnotation annotation in annotations)
            {
                if (annotation == null || annotation.IsDeleted)
                    continue;
                annotation.SetFrame(new Frame(annotation.Frame, move), selectionEps);
            }
        }

        public virtual void Complete()
        {
        }

        public virtual void Finally(bool succeeded)
        {
        }

        public virtual bool IsAborted
        {
            get { return false; }
        }
    }
}
