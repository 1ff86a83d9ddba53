using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Adds a cross sectional view of a drawing view: the arrows view is cut by the cutting plane,
    /// the section is seen from the side the picked point lies on (placed there, or anywhere on the
    /// sheet when placed general) and made a total cross section when asked; arrows on the arrows
    /// view, with its projection arrow length on both sides, show where the cut lies. The command
    /// is applied again while the user drags: each apply sets the view the last one made up again.
    /// </summary>
    public sealed class AddAuxCrossSectionalViewCommand : WindowCommand, ICommand
    {
        private readonly IDrawingView arrowView;
        private readonly IDerivedPlanarGeometry cuttingPlane;

        public AddAuxCrossSectionalViewCommand(IInteractionWindow window, IDrawingView arrowView, IDerivedPlanarGeometry cuttingPlane,
            bool makeTotalXsec, Point3D pickPoint, bool placeGeneral)
            : base(window)
        {
            Argument.IsNotNull("arrowView", arrowView);
            Argument.IsNotNull("cuttingPlane", cuttingPlane);
            this.arrowView = arrowView;
            this.cuttingPlane = cuttingPlane;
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
            get { return Properties.NameResources.PublishedPlanarCrossSection; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IDrawing drawing = arrowView.GetParent<IDrawing>();
            if (drawing == null)
                throw CommandException.Create(Name);

            ICrossSection crossSection = DrawingViewFactory.DemandCrossSection(drawing, arrowView.RootPartMaster, cuttingPlane);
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

            DrawingViewFactory.SetupBasicCrossSectionView(view, crossSection, MakeTotalXsec);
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
