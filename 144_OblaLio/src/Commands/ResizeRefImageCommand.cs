using System;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Resizes a reference image by dragging one of its eight compass handles. The resizer keeps
    /// no image, so the image is the first reference image of the window's selection. The side or
    /// corner opposite the handle stays in place (or the resizer's Origin, in the image's X/Y
    /// coordinates, when UseOrigin is set); the scale along X and Y is the ratio of the ray's and
    /// the grab's distance from it. A kept aspect scales both directions alike. The resizer keeps
    /// the scale reached as its LastScale, so each move applies only what it adds to the previous one.
    /// </summary>
    public class ResizeRefImageCommand : ICommand
    {
        private readonly RefImageResizer resizer;
        private readonly ILine ray;

        public ResizeRefImageCommand(RefImageResizer resizer, ILine ray)
        {
            Argument.IsNotNull("resizer", resizer);
            Argument.IsNotNull("ray", ray);
            this.resizer = resizer;
            this.ray = ray;
        }

        /// <summary>The scale from the grab to the ray along the image's X and Y, once the command has run.</summary>
        public ParamUV Scale { get; private set; }

        public string Name
        {
            get { return "Resize Image"; }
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
            IInteractionContext context = resizer.Window.GetActiveContext<IInteractionContext>();
            IRefImage image = context == null ? null : context.Selection.OfType<IRefImage>().FirstOrDefault();
            if (image == null || image.IsDeleted || resizer.StartRay == null)
                return;

            Point3DTextured[] points = image.Points;
            if (points == null || points.Length == 0)
                return;

            Frame frame = image.Frame;
            IPlane plane = new Plane(frame.Origin, frame.DirX, frame.DirY);
            Point3D start, end;
            if (!plane.TryGetPointInPlane(resizer.StartRay, out start) || !plane.TryGetPointInPlane(ray, out end))
                return;

            double minU = points.Min(p => Vector.Dot(p.Point - frame.Origin, frame.DirX));
            double maxU = points.Max(p => Vector.Dot(p.Point - frame.Origin, frame.DirX));
            double minV = points.Min(p => Vector.Dot(p.Point - frame.Origin, frame.DirY));
            double maxV = points.Max(p => Vector.Dot(p.Point - frame.Origin, frame.DirY));

            RefImage2DTransformType handle = resizer.ResizeControlHandle;
            bool east = handle == RefImage2DTransformType.E || handle == RefImage2DTransformType.NE || handle == RefImage2DTransformType.SE;
            bool west = handle == RefImage2DTransformType.W || handle == RefImage2DTransformType.NW || handle == RefImage2DTransformType.SW;
            bool north = handle == RefImage2DTransformType.N || handle == RefImage2DTransformType.NE || handle == RefImage2DTransformType.NW;
            bool south = handle == RefImage2DTransformType.S || handle == RefImage2DTransformType.SE || handle == RefImage2DTransformType.SW;
            if (!east && !west && !north && !south)
                return;

            // A direction the handle does not drive (kept aspect on an edge handle) scales about the middle.
            double anchorU = resizer.UseOrigin ? resizer.Origin.U : east ? minU : west ? maxU : (minU + maxU) / 2;
            double anchorV = resizer.UseOrigin ? resizer.Origin.V : north ? minV : south ? maxV : (minV + maxV) / 2;

            double startU = Vector.Dot(start - frame.Origin, frame.DirX), endU = Vector.Dot(end - frame.Origin, frame.DirX);
            double startV = Vector.Dot(start - frame.Origin, frame.DirY), endV = Vector.Dot(end - frame.Origin, frame.DirY);

            double scaleU = 1, scaleV = 1;
            if ((east || west) && !Accuracy.LengthIsZero(startU - anchorU))
                scaleU = (endU - anchorU) / (startU - anchorU);
            if ((north || south) && !Accuracy.LengthIsZero(startV - anchorV))
                scaleV = (endV - anchorV) / (startV - anchorV);
            if (image.KeepAspect)
            {
                // An edge handle drives both directions; a corner takes the direction that changed most.
                double uniform = !(north || south) ? scaleU : !(east || west) ? scaleV :
                    (Math.Abs(scaleU - 1) >= Math.Abs(scaleV - 1) ? scaleU : scaleV);
                scaleU = scaleV = uniform;
            }
            // Dragging through the fixed side would turn the image inside out.
            if (scaleU <= 0 || scaleV <= 0)
                return;

            Scale = new ParamUV(scaleU, scaleV);
            ParamUV previous = resizer.UseLastScale ? resizer.LastScale : new ParamUV(1, 1);
            resizer.LastScale = Scale;

            double stepU = scaleU / previous.U;
            double stepV = scaleV / previous.V;
            if (Accuracy.LengthIsZero(stepU - 1) && Accuracy.LengthIsZero(stepV - 1))
                return;

            Point3D anchor = frame.Origin + frame.DirX.UnitVector * anchorU + frame.DirY.UnitVector * anchorV;
            Matrix toAnchor = Matrix.CreateTransformToFrame(anchor, frame.DirX, frame.DirY);
            Matrix scale = Matrix.Create(stepU, 0, 0, 0, 0, stepV, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);
            image.Transform(toAnchor * scale * toAnchor.Inverse);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
