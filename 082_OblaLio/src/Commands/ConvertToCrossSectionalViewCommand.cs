using OblaLio.Drawing;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a drawing view a cross sectional view: the view is cut by the cutting plane (a total
    /// cross section when asked), and arrows on the arrows view show where the cut lies, with the
    /// arrows view's projection arrow length on both sides.
    /// </summary>
    public sealed class ConvertToCrossSectionalViewCommand : WindowCommand, ICommand
    {
        private readonly IDrawingView view;
        private readonly IDrawingView arrowsView;
        private readonly IDerivedPlanarGeometry cuttingPlane;
        private readonly bool makeTotalCrossSection;

        public static bool Execute(IInteractionWindow window, IDrawingView view, IDrawingView arrowsView, IDerivedPlanarGeometry cuttingPlane, bool makeTotalCrossSection)
        {
            return Session.Current.ExecuteCommand(new ConvertToCrossSectionalViewCommand(window, view, arrowsView, cuttingPlane, makeTotalCrossSection));
        }

        public ConvertToCrossSectionalViewCommand(IInteractionWindow window, IDrawingView view, IDrawingView arrowsView, IDerivedPlanarGeometry cuttingPlane, bool makeTotalCrossSection)
            : base(window)
        {
            Argument.IsNotNull("view", view);
            Argument.IsNotNull("arrowsView", arrowsView);
            Argument.IsNotNull("cuttingPlane", cuttingPlane);
            this.view = view;
            this.arrowsView = arrowsView;
            this.cuttingPlane = cuttingPlane;
            this.makeTotalCrossSection = makeTotalCrossSection;
        }

        public string Name
        {
            get { return Properties.NameResources.PublishedPlanarCrossSection; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            DrawingViewFactory.SetupBasicCrossSectionView(view, cuttingPlane, makeTotalCrossSection);
            double arrowLength = arrowsView.ProjectionArrowLength;
            CrossSectionArrow.Create(arrowsView.Parent, arrowsView, view, arrowLength, arrowLength);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
