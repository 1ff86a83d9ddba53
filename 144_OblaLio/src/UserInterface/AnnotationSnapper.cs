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
    }
}
