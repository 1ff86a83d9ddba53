namespace OblaLio.UserInterface
{
    using OblaLio;
    using OblaLio.Geometry;
    using OblaLio.UserInterface.Snap;

    class AnnotationSnapper
    {
        public Vector GetSnapOffset(IInteractionContext context, Point3D point)
        {
            // The point is shifted by the stored offset before snapping, and the result is the
            // move needed to land that shifted point on the snap.
            var toMove = point + this.offsetToSnappablePoint;
            return context.SnapManager.SnapSketch(toMove) - toMove;
        }

        private Vector offsetToSnappablePoint;

        /// <summary>
        /// Snapper for a drag of the annotation that starts at startPoint. Unless snapCursorPoint
        /// is set, the annotation's anchor point is what snaps, so the offset from the grabbed point
        /// to it is kept; with it set (or with no annotation), the grabbed point itself snaps.
        /// </summary>
        public AnnotationSnapper(OblaLio.Annotations.Annotation annotation, Point3D startPoint, bool snapCursorPoint)
        {
            this.offsetToSnappablePoint = (snapCursorPoint || annotation == null)
                ? Vector.Zero
                : annotation.GetAnchorPoint(annotation.AnchorPosition) - startPoint;
        }
    }
}
