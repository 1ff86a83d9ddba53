using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Adds a detail view of a drawing view to a sheet: a view of the source view's part, linked to
    /// the source view's orientation, placed at the cursor, at the scale the scale text gives (the
    /// source view's scale when the text gives none), and clipped by the boundary drawn on the
    /// source view, attached to the model point it was drawn around. The detail view tool applies it
    /// again at each cursor move, with the new cursor position and scale text.
    /// </summary>
    public sealed class AddDetailViewCommand : WindowCommand, ICommand
    {
        private readonly IList<ITrimmedCurve> clippingCurves;
        private readonly Point3D pointOriginInModelSpace;
        private readonly IDrawingSheet sheet;
        private readonly IDrawingView sourceView;
        private readonly IDerivedPointGeometry derivedPointOrigin;

        public AddDetailViewCommand(IInteractionWindow window, IList<ITrimmedCurve> clippingCurves, Point3D pointOriginInModelSpace, IDrawingSheet sheet,
            IDrawingView sourceView, Point3D cursorPosition, string scaleText, IDerivedPointGeometry derivedPointOrigin)
            : base(window)
        {
            Argument.IsNotNull("clippingCurves", clippingCurves);
            Argument.IsNotNull("sheet", sheet);
            Argument.IsNotNull("sourceView", sourceView);
            this.clippingCurves = clippingCurves;
            this.pointOriginInModelSpace = pointOriginInModelSpace;
            this.sheet = sheet;
            this.sourceView = sourceView;
            this.derivedPointOrigin = derivedPointOrigin;
            CursorPosition = cursorPosition;
            ScaleText = scaleText;
        }

        /// <summary>Where on the sheet the detail view goes.</summary>
        public Point3D CursorPosition { get; set; }

        /// <summary>The detail view's scale as the user wrote it (e.g. "2:1").</summary>
        public string ScaleText { get; set; }

        /// <summary>The detail view made, once the command has run.</summary>
        public IDrawingView NewDetailView { get; private set; }

        public string Name
        {
            get { return "Add Detail View"; }
        }

        public void Prepare()
        {
            if (sourceView.IsDeleted || sheet.IsDeleted)
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            CompositeCurve boundary = GetBoundaryCurve(clippingCurves, sourceView, pointOriginInModelSpace);
            if (boundary == null)
                throw CommandException.Create(Name);

            double scale;
            if (string.IsNullOrEmpty(ScaleText) || !ScaleHelper.TryParse(ScaleText, out scale) || !ScaleHelper.IsValidScale(scale))
                scale = sourceView.Scale;

            IDrawingView detailView = DrawingViewFactory.CreateDetailView(sheet, sourceView, CursorPosition, scale);
            IViewRegion region = ViewRegion.Create(detailView);
            region.SourceView = sourceView;
            region.BoundaryCurve = boundary;
            region.RegionAttachmentPoint = derivedPointOrigin;

            string viewName;
            if (DrawingViewNameHelper.TryGenerateUniqueDetailViewName(detailView, out viewName))
                detailView.ViewName = viewName;
            DrawingViewHelper.RefreshDrawingViewNotes(detailView, true);
            NewDetailView = detailView;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// The boundary of a view region from curves drawn on the view's sheet around a model point:
        /// the curves in the boundary's own frame, the point's place on the sheet as origin and the
        /// view's scale undone (ViewRegion.CreatePaperToBoundaryCurveTransform), joined into one
        /// curve. Null when there are no curves, no view, or the curves do not join.
        /// </summary>
        public static CompositeCurve GetBoundaryCurve(IList<ITrimmedCurve> curves, IDrawingView view, Point3D attachmentPoint)
        {
            if (curves == null || curves.Count == 0 || view == null)
                return null;
            Matrix toBoundary = ViewRegion.CreatePaperToBoundaryCurveTransform(view, view.TransformToSheet * attachmentPoint);
            if (toBoundary == null)
                return null;

            var boundary = new CompositeCurve();
            foreach (ITrimmedCurve curve in curves)
            {
                if (curve == null || !boundary.Add(TrimmedCurve.Create(curve, toBoundary)))
                    return null;
            }
            return boundary;
        }
    }
}
