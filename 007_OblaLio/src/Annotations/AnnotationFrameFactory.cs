/*
 * Builds annotation frames for a parent evaluation: when GetPlanarParent finds a planar parent,
 * the frame becomes a child of that plane through AnnotationOnPlaneFrame.CreateChildFrame,
 * otherwise a standalone FreeFrame is returned.
 */
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    public static class AnnotationFrameFactory
    {
        /// <summary>
        /// u and v become the x and y of the origin at z = 0, with the default X and Y axes; for
        /// example (2, 3) gives origin (2, 3, 0), which then takes the same planar-or-free path as
        /// the point overload.
        /// </summary>
        public static IEvaluatedAnnotationFrame CreateFreeFrame(IEvaluation annotationParent, double u, double v)
        {
            return CreateFreeFrame(annotationParent, new Frame(new Point3D(u, v, 0), Direction.DirX, Direction.DirY));
        }

        public static IEvaluatedAnnotationFrame CreateFreeFrame(IEvaluation annotationParent, Point3D worldPoint)
        {
            IPlanarEvaluation planar = AnnotationOnPlaneFrame.GetPlanarParent(annotationParent);
            if (planar != null)
            {
                // The point is handed to the child frame unchanged, without the transform applied
                // in CreateFreeFrameFromGlobalFrame.
                return AnnotationOnPlaneFrame.CreateChildFrame(planar, worldPoint);
            }

            return new FreeFrame(worldPoint);
        }

        public static IEvaluatedAnnotationFrame CreateFreeFrame(IEvaluation annotationParent, IFrame frame)
        {
            IPlanarEvaluation planar = AnnotationOnPlaneFrame.GetPlanarParent(annotationParent);
            if (planar != null)
            {
                return AnnotationOnPlaneFrame.CreateChildFrame(planar, frame);
            }

            return new FreeFrame(frame);
        }

        public static IEvaluatedAnnotationFrame CreateFreeFrameFromGlobalFrame(IEvaluation annotationParent, IFrame frame)
        {
            // Stays null when there is no planar parent or its Plane is null, and either case
            // falls back to a FreeFrame built from the frame as given.
            IPlane planeFrame = null;
            IPlanarEvaluation planar = AnnotationOnPlaneFrame.GetPlanarParent(annotationParent);
            if (planar != null)
            {
                planeFrame = planar.Plane;
            }

            if (planeFrame == null)
            {
                return new FreeFrame(frame);
            }

            // Inverse of the transform built from the plane's origin and its X and Y axes; the
            // given frame is copied through it before it becomes a child of the plane, while the
            // other overloads pass their input on untransformed.
            Matrix transformToPlanarFrame = Matrix.CreateTransformToFrame(planeFrame.Origin, planeFrame.DirX, planeFrame.DirY).Inverse;
           
            return AnnotationOnPlaneFrame.CreateChildFrame(planar, frame.CreateTransformedCopy(transformToPlanarFrame));
        }
    }
}
