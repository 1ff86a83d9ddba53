using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Moves a reference image by dragging it: the image goes along its own plane by the distance
    /// between where the plane was grabbed (the dragger's start ray) and where the ray now meets it.
    /// The dragger keeps the offset reached, in the image's X/Y directions, as its LastOrigin, so
    /// each move applies only what it adds to the previous one.
    /// </summary>
    public class DragRefImageCommand : ICommand
    {
        private readonly RefImageDragger dragger;
        private readonly ILine ray;

        public DragRefImageCommand(RefImageDragger dragger, ILine ray)
        {
            Argument.IsNotNull("dragger", dragger);
            Argument.IsNotNull("ray", ray);
            this.dragger = dragger;
            this.ray = ray;
        }

        /// <summary>The offset from the grab to the ray along the image's X and Y, once the command has run.</summary>
        public ParamUV Offset { get; private set; }

        public string Name
        {
            get { return "Move Image"; }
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
            IRefImage image = dragger.FirstImage;
            if (image == null || image.IsDeleted || dragger.StartRay == null)
                return;

            Frame frame = image.Frame;
            IPlane plane = new Plane(frame.Origin, frame.DirX, frame.DirY);
            Point3D start, end;
            if (!plane.TryGetPointInPlane(dragger.StartRay, out start) || !plane.TryGetPointInPlane(ray, out end))
                return;

            Vector move = end - start;
            Offset = new ParamUV(Vector.Dot(move, frame.DirX), Vector.Dot(move, frame.DirY));
            ParamUV previous = dragger.UselastOrigin ? dragger.LastOrigin : new ParamUV(0, 0);
            dragger.LastOrigin = Offset;

            double du = Offset.U - previous.U;
            double dv = Offset.V - previous.V;
            if (Accuracy.LengthIsZero(du) && Accuracy.LengthIsZero(dv))
                return;
            image.Transform(Matrix.CreateTranslation(frame.DirX.UnitVector * du + frame.DirY.UnitVector * dv));
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
