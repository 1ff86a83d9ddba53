using System;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Turns a reference image by dragging its rotation handle: the angle is the one between where
    /// the image plane was grabbed (the rotator's start ray) and where the ray now meets it, about
    /// the image's normal through the middle of the image. The image is turned on by what this drag
    /// adds to the previous one (the rotator keeps the angle reached as its LastAngle).
    /// </summary>
    public class RotateRefImageCommand : ICommand
    {
        private readonly RefImageRotator rotator;
        private readonly ILine ray;
        private readonly IRefImage image;

        public RotateRefImageCommand(RefImageRotator rotator, ILine ray, IRefImage image)
        {
            Argument.IsNotNull("rotator", rotator);
            Argument.IsNotNull("ray", ray);
            Argument.IsNotNull("image", image);
            this.rotator = rotator;
            this.ray = ray;
            this.image = image;
        }

        /// <summary>The angle from the grab to the ray, once the command has run.</summary>
        public double Angle { get; private set; }

        public string Name
        {
            get { return "Rotate Image"; }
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
            if (image.IsDeleted || rotator.StartRay == null)
                return;

            Frame frame = image.Frame;
            Point3D center = image.Box.IsEmpty ? frame.Origin : image.Box.Center;
            IPlane plane = new Plane(center, frame.DirX, frame.DirY);
            Point3D start, end;
            if (!plane.TryGetPointInPlane(rotator.StartRay, out start) || !plane.TryGetPointInPlane(ray, out end))
                return;

            Vector from = start - center;
            Vector to = end - center;
            if (Accuracy.LengthIsZero(from.Magnitude) || Accuracy.LengthIsZero(to.Magnitude))
                return;

            Angle = Math.Atan2(Vector.Dot(frame.DirZ, Vector.Cross(from, to)), Vector.Dot(from, to));
            double turn = rotator.UseLastAngle ? Angle - rotator.LastAngle : Angle;
            rotator.LastAngle = Angle;
            if (Accuracy.AngleIsZero(turn))
                return;
            image.Transform(Matrix.CreateRotationAboutAxis(new Line(center, frame.DirZ), turn));
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
