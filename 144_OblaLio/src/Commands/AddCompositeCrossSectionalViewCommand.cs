using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Adds a composite (aligned or stepped) cross sectional view of a drawing view: the section
    /// made of the principal plane and the segments (turned by the orientation instance when one
    /// is given) cuts the arrows view; the view is seen from the side the picked point lies on
    /// (placed there, or anywhere on the sheet when placed general) and made a total cross section
    /// when asked; arrows on the arrows view show the cut. The command is applied again while the
    /// user drags: each apply sets the view the last one made up again.
    /// </summary>
    public sealed class AddCompositeCrossSectionalViewCommand : WindowCommand, ICommand
    {
        private readonly IDrawingView arrowView;
        private readonly IDerivedPlanarGeometry principalGeometry;
        private readonly ISectionSegment[] segments;
        private readonly IMoniker<ITransformInstance> orientationMoniker;
        private ICompositeCrossSection crossSection;

        public AddCompositeCrossSectionalViewCommand(IInteractionWindow window, IDrawingView arrowView, IDerivedPlanarGeometry principalGeometry,
            ISectionSegment[] segments, IMoniker<ITransformInstance> orientationMoniker, bool makeTotalXsec, Point3D pickPoint, bool placeGeneral)
            : base(window)
        {
            Argument.IsNotNull("arrowView", arrowView);
            Argument.IsNotNull("principalGeometry", principalGeometry);
            Argument.IsNotNull("segments", segments);
            this.arrowView = arrowView;
            this.principalGeometry = principalGeometry;
            this.segments = segments;
            this.orientationMoniker = orientationMoniker;
            MakeTotalXsec = makeTotalXsec;
            PickPoint = pickPoint;
            PlaceGeneral = placeGeneral;
        }

        public bool MakeTotalXsec { get; set; }

        public Point3D PickPoint { get; set; }

        /// <summary>True: the view is placed at the point, not aligned with the arrows view.</summary>
        public bool PlaceGeneral { get; set; }

        /// <summary>The cross sectional view made by the last apply.</summary>
        public IDrawingView NewView { get; private set; }

        public string Name
        {
            get { return "Add Composite Cross Sectional View"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IDrawing drawing = arrowView.GetParent<IDrawing>();
            if (drawing == null)
                throw CommandException.Create(Name);

            if (crossSection == null || crossSection.IsDeleted)
                crossSection = CompositeCrossSection.Create(drawing, principalGeometry, orientationMoniker, segments, null);

            IDrawingView view = NewView;
            bool made = false;
            if (view != null && !view.IsDeleted)
            {
                if (!DrawingViewFactory.TrySetupAuxiliaryView(view, crossSection, arrowView, PickPoint, PlaceGeneral))
                    throw CommandException.Create(Name);
            }
            else
            {
                view = DrawingViewFactory.TryCreateAuxiliaryView(arrowView.Parent, crossSection, arrowView, PickPoint, PlaceGeneral);
                if (view == null)
                    throw CommandException.Create(Name);
                made = true;
            }

            DrawingViewFactory.SetupCompositeCrossSectionView(view, crossSection, MakeTotalXsec);
            if (made)
            {
                double arrowLength = arrowView.ProjectionArrowLength;
                CrossSectionArrow.Create(arrowView.Parent, arrowView, view, arrowLength, arrowLength);
            }
            NewView = view;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
