using System.Collections.Generic;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Adds a broken out section to a drawing view: a broken out cross section of the view's
    /// drawing, bounded by the curves drawn (joined into one boundary), attached at the point
    /// picked on the model and cut to the depth given, is added to the view's outer region.
    /// </summary>
    public sealed class AddBrokenOutSectionCommand : WindowCommand, ICommand
    {
        private readonly IList<ITrimmedCurve> curves;
        private readonly Point3D pointOrigin;
        private readonly IDrawingView view;
        private readonly IDerivedPointGeometry derivedPointOrigin;
        private readonly double depth;

        /// <summary>
        /// curves bound the section; pointOrigin is the point picked on the model (in model space)
        /// and derivedPointOrigin the same point as derived geometry, which the section is
        /// attached at; depth is how deep the section cuts.
        /// </summary>
        public AddBrokenOutSectionCommand(IInteractionWindow window, IList<ITrimmedCurve> curves, Point3D pointOrigin, IDrawingView view,
            IDerivedPointGeometry derivedPointOrigin, double depth)
            : base(window)
        {
            Argument.IsNotNull("curves", curves);
            Argument.IsNotNull("view", view);
            this.curves = curves;
            this.pointOrigin = pointOrigin;
            this.view = view;
            this.derivedPointOrigin = derivedPointOrigin;
            this.depth = depth;
        }

        /// <summary>The point picked on the model, in model space.</summary>
        public Point3D PointOrigin
        {
            get { return pointOrigin; }
        }

        /// <summary>The broken out cross section made, once the command has run.</summary>
        public IBrokenOutCrossSection XSec { get; private set; }

        /// <summary>The view region the section was added to, once the command has run.</summary>
        public IViewRegion Region { get; private set; }

        public string Name
        {
            get { return "Add Broken Out Section"; }
        }

        public void Prepare()
        {
            if (curves.Count == 0 || derivedPointOrigin == null || view.IsDeleted)
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            IViewRegion region;
            IDrawing drawing = view.GetParent<IDrawing>();
            if (drawing == null || !view.TryGetOuterRegion(out region))
                throw CommandException.Create(Name);

            var boundary = new CompositeCurve();
            foreach (ITrimmedCurve curve in curves)
            {
                if (!boundary.Add(curve))
                    throw CommandException.Create(Name);
            }

            IBrokenOutCrossSection xsec = BrokenOutCrossSection.Create(drawing, boundary, derivedPointOrigin, null, depth);
            region.AddBrokenOutCrossSection(xsec);
            XSec = xsec;
            Region = region;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
