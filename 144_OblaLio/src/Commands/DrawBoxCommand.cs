using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// A debugging command: draws a box in the current part of the design context, a square of the width on
    /// the XY plane about the origin pulled up the Z axis by the height, and combines it with the bodies it
    /// meets as the extrude type says (a cut removes it from them; a cut that meets nothing leaves nothing).
    /// </summary>
    public class DrawBoxCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly IDesignContext context;
        private readonly double width;
        private readonly double height;
        private readonly ExtrudeType extrudeType;

        public DrawBoxCommand(IInteractionWindow window, IDesignContext context, double width, double height, ExtrudeType extrudeType)
        {
            Argument.IsNotNull("context", context);
            this.window = window;
            this.context = context;
            this.width = width;
            this.height = height;
            this.extrudeType = extrudeType;
        }

        public string Name
        {
            get { return "Draw Box"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IPart part = context.CurrentPart ?? context.RootPart;
            if (part == null || width <= 0 || height <= 0)
                return;
            double half = width / 2;
            Point3D p0 = new Point3D(-half, -half, 0);
            Point3D p1 = new Point3D(half, -half, 0);
            Point3D p2 = new Point3D(half, half, 0);
            Point3D p3 = new Point3D(-half, half, 0);
            List<ITrimmedCurve> profile = new List<ITrimmedCurve>
            {
                LineSegment.Create(p0, p1), LineSegment.Create(p1, p2), LineSegment.Create(p2, p3), LineSegment.Create(p3, p0)
            };
            List<ITrimmedCurve> trajectory = new List<ITrimmedCurve> { LineSegment.Create(Point3D.Origin, new Point3D(0, 0, height)) };

            IModel model = DefaultModeler.Modeler.CreateModel();
            ISolidBody box = model.ExtrudeSketch(trajectory, profile, null, false);
            if (box == null)
                return;
            IRootContext rootContext = window.RootContext;
            INominalBody body = NominalBody.CreateComplete(part, box, null, rootContext.CreationLayer, rootContext.CreationColor);
            PullHelper.MergeNomBody(rootContext, body, extrudeType, null);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
