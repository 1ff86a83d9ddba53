using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// Turns annotations by dragging the rotation handle: the angle is the one between where the
    /// handle was grabbed (dragStartOffset from the handle) and where it is now (that offset plus the
    /// translation dragged), about the normal of the grabbed annotation's frame; each annotation's
    /// frame turns by it about its own pivot (its rotation point).
    /// </summary>
    public class RotateAnnotationCommand : ICommand
    {
        private readonly Vector translation;
        private readonly IList<IAnnotation> annotations;
        private readonly IList<Point3D> rotationPoints;
        private readonly Vector dragStartOffset;
        private readonly IAnnotation selectedAnnotation;

        /// <summary>rotationPoints: one pivot an annotation, at the same index.</summary>
        public RotateAnnotationCommand(Vector translation, IList<IAnnotation> annotations, IList<Point3D> rotationPoints, Vector dragStartOffset,
            IAnnotation selectedAnnotation)
        {
            Argument.IsNotNull("annotations", annotations);
            Argument.IsNotNull("rotationPoints", rotationPoints);
            this.translation = translation;
            this.annotations = annotations;
            this.rotationPoints = rotationPoints;
            this.dragStartOffset = dragStartOffset;
            this.selectedAnnotation = selectedAnnotation;
        }

        /// <summary>The angle turned, once the command has run.</summary>
        public double Angle { get; private set; }

        public string Name
        {
            get { return "Rotate Annotation"; }
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            Vector end = dragStartOffset + translation;
            if (Accuracy.LengthIsZero(dragStartOffset.Magnitude) || Accuracy.LengthIsZero(end.Magnitude))
                return;

            Direction normal;
            if (selectedAnnotation != null && selectedAnnotation.Frame != null)
                normal = selectedAnnotation.Frame.DirZ;
            else
            {
                Vector cross = Vector.Cross(dragStartOffset, end);
                if (Accuracy.LengthIsZero(cross.Magnitude))
                    return;
                normal = cross.Direction;
            }

            Angle = Math.Atan2(Vector.Dot(normal, Vector.Cross(dragStartOffset, end)), Vector.Dot(dragStartOffset, end));
            if (Accuracy.AngleIsZero(Angle))
                return;

            for (int i = 0; i < annotations.Count && i < rotationPoints.Count; ++i)
            {
                IAnnotation annotation = annotations[i];
                if (annotation == null || annotation.IsDeleted || !annotation.CanBeRotated || annotation.Frame == null)
                    continue;
                Matrix rotation = Matrix.CreateRotationAboutAxis(new Line(rotationPoints[i], normal), Angle);
                annotation.Frame = annotation.Frame.CreateTransformedCopy(rotation);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
