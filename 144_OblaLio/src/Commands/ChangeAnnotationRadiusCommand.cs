using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// One step of dragging the radius handle of notes with circular text: the handle (the point
    /// of the text's circle toward the note's origin) moves by the translation, given in the
    /// coordinates of the plane the notes are dragged in, and each note's circular text radius
    /// becomes the distance from the circle's center to the moved handle. Annotations that are
    /// not notes with curved circular text are left as they are.
    /// </summary>
    public class ChangeAnnotationRadiusCommand : ICommand
    {
        private readonly Vector translation;
        private readonly double? selectionEps;
        private readonly ICollection<IAnnotation> annotations;

        public ChangeAnnotationRadiusCommand(Vector translation, double? selectionEps, ICollection<IAnnotation> annotations)
        {
            Argument.IsNotNull("annotations", annotations);
            this.translation = translation;
            this.selectionEps = selectionEps;
            this.annotations = annotations;
        }

        /// <summary>The translation the radius handle moves by.</summary>
        public Vector Translation
        {
            get { return translation; }
        }

        /// <summary>The pick tolerance in model length the drag was made with, when known.</summary>
        public double? SelectionEps
        {
            get { return selectionEps; }
        }

        /// <summary>The annotations whose radius is dragged.</summary>
        public ICollection<IAnnotation> Annotations
        {
            get { return annotations; }
        }

        public virtual string Name
        {
            get { return "Change Annotation Radius"; }
        }

        public virtual void Prepare()
        {
        }

        public virtual void Apply()
        {
            foreach (IAnnotation annotation in annotations)
            {
                INote note = annotation as INote;
                if (note == null || note.IsDeleted || note.CircularTextType == CircularTextType.Off)
                    continue;
                var circularProps = note.NoteText.Properties.CircularTextProperties;
                if (circularProps.Flat)
                    continue;

                // The handle as AnnotationHelper places it, in the note's own coordinates.
                Point3D center = circularProps.Center;
                Point3D origin = note.TransformFromModel * note.Frame.Origin;
                Point3D handle = center + (origin - center).Direction * circularProps.Radius;
                Point3D moved = handle + note.TransformFromModel * translation;
                moved.Z = center.Z;

                double radius = (moved - center).Magnitude;
                if (radius > Accuracy.LinearResolution)
                    note.CircularTextRadius = radius;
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
