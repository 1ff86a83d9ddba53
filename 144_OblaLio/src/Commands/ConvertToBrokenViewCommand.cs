using System.Collections.Generic;
using System.Linq;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Breaks a drawing view between two picked locations: the view keeps what lies before the
    /// first break, a new broken view (linked to it in orientation, scale and origin, and placed by
    /// the break) shows what lies beyond the second, and the part between is left out. Both cuts
    /// share one cut orientation (held by the drawing), which is what joins the two views. The new
    /// view is moved so its cut stands the gap away from the first cut, across the cut.
    /// </summary>
    public sealed class ConvertToBrokenViewCommand : WindowCommand, ICommand
    {
        private readonly Point3D firstBreakPoint;
        private readonly Point3D secondBreakPoint;
        private readonly IDrawingView viewToBreak;
        private readonly IDerivedGeometry firstBreakLocation;
        private readonly IDerivedGeometry secondBreakLocation;
        private readonly double gap;
        private readonly CutOrientation? cutOrientation;
        private readonly IDerivedPlanarGeometry alignmentGeometry;
        private readonly ITrimmedCurve spline;
        private readonly BrokenViewCutStyle cutStyle;

        public ConvertToBrokenViewCommand(IInteractionWindow window, Point3D firstBreakPoint, Point3D secondBreakPoint, IDrawingView viewToBreak,
            IDerivedGeometry firstBreakLocation, IDerivedGeometry secondBreakLocation, double gap, CutOrientation? cutOrientation,
            IDerivedPlanarGeometry alignmentGeometry, ITrimmedCurve spline, BrokenViewCutStyle cutStyle)
            : base(window)
        {
            Argument.IsNotNull("viewToBreak", viewToBreak);
            this.firstBreakPoint = firstBreakPoint;
            this.secondBreakPoint = secondBreakPoint;
            this.viewToBreak = viewToBreak;
            this.firstBreakLocation = firstBreakLocation;
            this.secondBreakLocation = secondBreakLocation;
            this.gap = gap;
            this.cutOrientation = cutOrientation;
            this.alignmentGeometry = alignmentGeometry;
            this.spline = spline;
            this.cutStyle = cutStyle;
        }

        /// <summary>
        /// Whether two views can be broken together: the same view, or views already joined by
        /// broken view cuts.
        /// </summary>
        public static bool AreViewsCompatibleForBreak(IDrawingView first, IDrawingView second)
        {
            if (first == null || second == null)
                return false;
            if (first == second)
                return true;
            var connected = new List<IDrawingView>();
            BrokenViewHelper.TryGetAllCutConnectedViews(first, null, connected);
            return connected.Contains(second);
        }

        /// <summary>
        /// Breaks the view between the two picks (paper space points and the geometry under them);
        /// secondView is the view of the second pick, which must be compatible with the first.
        /// False when the views are not compatible or the command fails.
        /// </summary>
        public static bool Execute(IInteractionWindow window, Point3D firstBreakPoint, Point3D secondBreakPoint, IDrawingView viewToBreak, IDrawingView secondView,
            IDerivedGeometry firstBreakLocation, IDerivedGeometry secondBreakLocation, double gap, CutOrientation? cutOrientation,
            IDerivedPlanarGeometry alignmentGeometry, ITrimmedCurve spline, BrokenViewCutStyle cutStyle)
        {
            if (window == null || !AreViewsCompatibleForBreak(viewToBreak, secondView))
                return false;
            var command = new ConvertToBrokenViewCommand(window, firstBreakPoint, secondBreakPoint, viewToBreak, firstBreakLocation, secondBreakLocation,
                gap, cutOrientation, alignmentGeometry, spline, cutStyle);
            return Session.Current.ExecuteCommand(command);
        }

        /// <summary>The view made for the part beyond the break, once the command has run.</summary>
        public IDrawingView CreatedView { get; private set; }

        public string Name
        {
            get { return "Broken View"; }
        }

        public void Prepare()
        {
            if (viewToBreak.IsDeleted || (secondBreakPoint - firstBreakPoint).Magnitude <= Accuracy.LinearResolution)
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            IDrawing drawing = viewToBreak.GetParent<IDrawing>();
            IDrawingSheet sheet = viewToBreak.GetParent<IDrawingSheet>();
            IViewRegion region;
            if (drawing == null || sheet == null || !viewToBreak.TryGetOuterRegion(out region))
                throw CommandException.Create(Name);

            IBrokenViewCutOrientation orientation = BrokenViewCutOrientation.Create(drawing, alignmentGeometry, cutOrientation);
            ITrimmedCurve cutSpline = cutStyle == BrokenViewCutStyle.FreehandSpline ? spline : null;
            AddCut(region, new BrokenViewCut(cutStyle, cutSpline, orientation, firstBreakLocation, false, 0.0));

            IDrawingView brokenView = DrawingViewFactory.CreateBrokenView(sheet, viewToBreak);
            IViewRegion brokenRegion;
            if (brokenView == null || !brokenView.TryGetOuterRegion(out brokenRegion))
                throw CommandException.Create(Name);
            AddCut(brokenRegion, new BrokenViewCut(cutStyle, cutSpline, orientation, secondBreakLocation, true, 0.0));
            brokenView.Placement.Relationships = new List<IPlacementViewRelationship> { new BrokenViewPlacementRelationship(viewToBreak, orientation) };
            DrawingViewFactory.LinkViewToView(brokenView, viewToBreak);

            // Across the cut: along X for a vertical cut, along Y for a horizontal one, else from
            // the first pick toward the second.
            Vector between = secondBreakPoint - firstBreakPoint;
            Direction across;
            if (cutOrientation == CutOrientation.Vertical)
                across = between.X < 0 ? -Direction.DirX : Direction.DirX;
            else if (cutOrientation == CutOrientation.Horizontal)
                across = between.Y < 0 ? -Direction.DirY : Direction.DirY;
            else
                across = between.Direction;
            DrawingViewHelper.MoveView(new List<IDrawingView> { brokenView }, -between + gap * across);
            CreatedView = brokenView;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        private static void AddCut(IViewRegion region, IBrokenViewCut cut)
        {
            var cuts = new List<IBrokenViewCut>();
            if (region.Definition.BrokenViewCuts != null)
                cuts.AddRange(region.Definition.BrokenViewCuts);
            cuts.Add(cut);
            region.Definition.BrokenViewCuts = cuts.ToArray();
        }
    }
}
