using System.Collections.Generic;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a drawing view a partial view: the view is clipped by the boundary drawn on it, which
    /// is attached to the model point it was drawn around (the view's single clipping region, made
    /// when the view has none, gets the boundary and the point and no source view).
    /// </summary>
    public sealed class ConvertToPartialViewCommand : WindowCommand, ICommand
    {
        private readonly IList<ITrimmedCurve> clippingCurves;
        private readonly Point3D pointOriginInModelSpace;
        private readonly IDrawingView view;
        private readonly IDerivedPointGeometry derivedPointOrigin;

        public ConvertToPartialViewCommand(IInteractionWindow window, IList<ITrimmedCurve> clippingCurves, Point3D pointOriginInModelSpace, IDrawingView view,
            IDerivedPointGeometry derivedPointOrigin)
            : base(window)
        {
            Argument.IsNotNull("clippingCurves", clippingCurves);
            Argument.IsNotNull("view", view);
            this.clippingCurves = clippingCurves;
            this.pointOriginInModelSpace = pointOriginInModelSpace;
            this.view = view;
            this.derivedPointOrigin = derivedPointOrigin;
        }

        /// <summary>Converts the view in the session; true when the command ran.</summary>
        public static bool Execute(IInteractionWindow window, IList<ITrimmedCurve> clippingCurves, Point3D pointOriginInModelSpace, IDrawingView view,
            IDerivedPointGeometry derivedPointOrigin)
        {
            return Session.Current.ExecuteCommand(new ConvertToPartialViewCommand(window, clippingCurves, pointOriginInModelSpace, view, derivedPointOrigin));
        }

        public string Name
        {
            get { return "Convert to Partial View"; }
        }

        public void Prepare()
        {
            if (view.IsDeleted)
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            CompositeCurve boundary = AddDetailViewCommand.GetBoundaryCurve(clippingCurves, view, pointOriginInModelSpace);
            if (boundary == null)
                throw CommandException.Create(Name);

            IViewRegion region = DrawingViewInternalHelper.GetSingleClippingViewRegion(view) ?? ViewRegion.Create(view);
            region.SourceView = null;
            region.BoundaryCurve = boundary;
            region.RegionAttachmentPoint = derivedPointOrigin;
            DrawingViewHelper.RefreshDrawingViewNotes(view);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
