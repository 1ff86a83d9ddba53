/*
 * Turns a drag of an annotation rotation handle into RotateAnnotationCommand objects. Create fixes
 * all state when the drag starts: the annotations that can be rotated, the rotation point of each
 * one, the offset from the handle to the cursor hit, and a plane through the handle spanned by the
 * parent frame's X and Y axes. Each Drag call measures the cursor's displacement in that plane
 * against the starting ray. It passes that displacement, with the fixed state, to a new command,
 * and the rotator keeps no mutable state between calls.
 */
namespace OblaLio.UserInterface
{
    using System.Collections.Generic;

    using OblaLio;
    using OblaLio.Annotations;
    using OblaLio.Commands;
    using OblaLio.Geometry;

    public partial class AnnotationRotator : IVectorDragger
    {
        /// <summary>
        /// Returns null for any handle that is not a rotation handle, and also when the start ray
        /// cannot be intersected with the handle's plane.
        /// </summary>
        public static AnnotationRotator Create(IInteractionWindow window, IAnnotationSelectionHandle handle, ICollection<IEvaluation> evaluations, ILine startRay)
        {
            if (handle.Type != AnnotationSelectionHandleType.RotationHandle)
                return null;

            var frame = handle.Parent.Frame;
            Point3D startPoint;
            IPlane plane = null;
            // With a parent frame, the start point is where the ray meets the plane through the
            // handle. Without a frame, it is the handle point projected onto the ray.
            if (frame != null)
            {
                plane = new Plane(handle.Point, frame.DirX, frame.DirY);
                if (!plane.TryGetPointInPlane(startRay, out startPoint))
                    return null;
            }
            else
                startPoint = startRay.ProjectPoint(handle.Point).Point;

            // This offset is the vector from the handle to the point where the cursor grabbed it,
            // and every command receives it.
            var startOffset = startPoint - handle.Point;
            IList<Point3D> points = new List<Point3D>();
            IList<IAnnotation> annotations = new List<IAnnotation>();
            foreach (var evaluation in evaluations)
            {
                // Evaluations that are not annotations, or that cannot be rotated, are skipped. An
                // empty evaluation collection produces a rotator with no annotations.
                if (evaluation is IAnnotation annotation && annotation.CanBeRotated)
                {
                    annotations.Add(annotation);
                    Point3D[] hotPoints, cursorPoints, rotationPoints;
                    OblaLio.Annotations.AnnotationHelper.GetSelectionHandlePoints(annotation, window.ActiveView.PixelSize, out hotPoints, out cursorPoints, out rotationPoints);
                    // The second returned rotation point is stored for each annotation, and it is
                    // added in the same iteration as the annotation, so annotations and points
                    // stay index-aligned.
                    points.Add(rotationPoints[1]);
                }
            }

            return new AnnotationRotator(annotations, points, startOffset, handle.Parent, plane, startRay);
        }

        public ICollection<IEvaluation> HandledEntities
        {
            get
            {
                // The list is copied into a new array, so callers cannot change the rotator's list
                // through the returned collection.
                IAnnotation[] entities = new IAnnotation[handled.Count];
                for (int i = 0; i < handled.Count; ++i)
                {
                    entities[i] = handled[i];
                }

                return entities;
            }
        }

        public ICommand Drag(ILine ray)
        {
            // Both rays are intersected with the same plane fixed at drag start; if either ray
            // misses the plane, no command is produced.
            if (!annotationPlane.TryGetPointInPlane(startRay, out Point3D start) ||
                !annotationPlane.TryGetPointInPlane(ray, out Point3D end))
                return null;

            // The translation is measured from the start of the drag, not from the previous move.
            // For example, a start at (0,0,0) and a current hit at (3,4,0) give the translation
            // (3,4,0).
            return Drag(end - start);
        }

        /// <summary>
        /// Each call builds a new command from the total translation, and all commands share the
        /// same lists of annotations and points.
        /// </summary>
        public ICommand Drag(Vector translation) => new RotateAnnotationCommand(translation, handled, rotationPoints, dragStartOffset, selectedAnnotation);

        public bool NoMultiDrag => false;

        public bool UsesSnapManager => true;

        private readonly IList<IAnnotation> handled;
        private readonly IList<Point3D> rotationPoints;
        private readonly Vector dragStartOffset;
        private readonly IAnnotation selectedAnnotation;
        private readonly ILine startRay;
        private readonly IPlane annotationPlane;

        public AnnotationRotator(IList<IAnnotation> handled, IList<Point3D> rotationPoints, Vector dragStartOffset, IAnnotation selectedAnnotation, IPlane annotationPlane, ILine startRay)
        {
            this.handled = handled;
            this.rotationPoints = rotationPoints;
            this.dragStartOffset = dragStartOffset;
            this.selectedAnnotation = selectedAnnotation;
            this.annotationPlane = annotationPlane;
            this.startRay = startRay;
        }
    }
}
