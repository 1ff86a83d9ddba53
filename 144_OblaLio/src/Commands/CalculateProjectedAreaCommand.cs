using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Measures the area of the shadow of design bodies on a plane: the window's view renders the
    /// bodies flat, looking along the plane's normal, and counts the pixels they cover
    /// (GraphicsScene.TryGetPixelCount), each pass at twice the resolution of the one before until
    /// two passes agree; the difference of the last two passes is the estimated error. In the
    /// display modes that ask for it the view also makes the preview image laid on the plane.
    /// </summary>
    public abstract class CalculateProjectedAreaCommand : WindowCommand, ICommand
    {
        /// <summary>The long side, in pixels, of the first counting pass.</summary>
        private const int FirstPassSize = 500;

        /// <summary>The long side, in pixels, of the preview image.</summary>
        private const int PreviewSize = 1000;

        /// <summary>At most this many counting passes.</summary>
        private const int MaxPasses = 4;

        /// <summary>Two passes agree when they differ by less than this share of the area.</summary>
        private const double Agreement = 0.001;

        private readonly ICollection<IDesignBody> bodies;
        private readonly IPlane plane;
        private readonly ProjectedAreaMode mode;

        protected CalculateProjectedAreaCommand(IInteractionWindow window, ICollection<IDesignBody> bodies, IPlane plane, ProjectedAreaMode mode)
            : base(window)
        {
            Argument.IsNotNull("plane", plane);
            this.bodies = bodies ?? new List<IDesignBody>();
            this.plane = plane;
            this.mode = mode;
        }

        /// <summary>The projected area; null when it was not measured.</summary>
        public double? Area { get; private set; }

        /// <summary>How far the area may be off; null when it was not measured.</summary>
        public double? EstimatedAreaError { get; private set; }

        /// <summary>The shadow image laid on the plane, in the modes that make it; else null.</summary>
        public CreateImageCommandInfo Preview { get; private set; }

        public abstract string Name { get; }

        public void Prepare()
        {
        }

        public void Apply()
        {
            Area = null;
            EstimatedAreaError = null;
            Preview = null;

            List<IDesignBody> liveBodies = bodies.Where(b => b != null && !b.IsDeleted).ToList();
            if (liveBodies.Count == 0)
                return;
            GraphicsScene scene = Window.ActiveView;
            if (scene == null)
                throw CommandException.Create(Name);

            Box box = Box.Empty;
            foreach (IDesignBody body in liveBodies)
                box = Box.Unite(box, body.GetBoundingBox(Matrix.Identity));
            if (box.IsEmpty)
                return;
            Matrix proj = scene.GetViewOntoPlaneProjection(box.Center, plane);

            if (mode != ProjectedAreaMode.InterruptedNoOverlayCalculation)
            {
                var counter = new PixelAreaCounter();
                TryGetPixelCountErrorCode code = scene.TryGetPixelCount(liveBodies, ref box, proj, FirstPassSize, false, System.Drawing.Color.Black, counter);
                if (code != TryGetPixelCountErrorCode.Ok || counter.Area == null)
                    throw CommandException.Create(Name);
                Area = counter.Area;
                EstimatedAreaError = counter.Error;
            }

            if (mode == ProjectedAreaMode.FinalCalculation || mode == ProjectedAreaMode.InterruptedNoOverlayCalculation)
                Preview = scene.TryGetProjectedAreaPreview(liveBodies, ref box, plane, proj, PreviewSize, System.Drawing.Color.SteelBlue);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// Turns each pass's pixel count into an area and asks for a pass at twice the resolution
        /// until two passes agree or MaxPasses is reached.
        /// </summary>
        private sealed class PixelAreaCounter : ITryGetPixelCountCallBack
        {
            private int passes;

            public double? Area { get; private set; }

            public double? Error { get; private set; }

            public bool ReportPixelCount(int pixelCount, double pixelSize, int sceneWidth, int sceneHeight, Box sceneBox, System.Drawing.Image image,
                out bool getImage, out double inflateScene)
            {
                if (image != null)
                    image.Dispose();
                getImage = false;
                inflateScene = 2d;

                passes++;
                double area = pixelCount * pixelSize * pixelSize;
                if (Area != null)
                    Error = Math.Abs(area - Area.Value);
                Area = area;
                return passes < MaxPasses && (Error == null || Error.Value > Agreement * area);
            }
        }
    }
}
