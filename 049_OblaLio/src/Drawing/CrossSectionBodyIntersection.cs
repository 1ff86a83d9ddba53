using System.Drawing;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
    /// <summary>
    /// The part of one nominal body cut by a cross section in a drawing view: an implicit child of
    /// the view's cross-section info, made on demand by CrossSectionInfoHelper and cached per body.
    /// It is selected on the sheet (DrawingView hit list) and carries the body's hatch cosmetics.
    /// </summary>
    public class CrossSectionBodyIntersection : ImplicitEvaluation<ICrossSectionBodyIntersection>,
        ICrossSectionBodyIntersection
    {
        readonly INominalBody nomBody;

        public CrossSectionBodyIntersection(IViewCrossSectionInfo parent, INominalBody nomBody)
            : base(parent)
        {
            this.nomBody = nomBody;
        }

        public new IViewCrossSectionInfo Parent
        {
            get { return (IViewCrossSectionInfo)base.Parent; }
        }

        public INominalBody NomBody
        {
            get { return nomBody; }
        }

        /// <summary>
        /// The cut of the body in the parent's section, or null when the body is not cut.
        /// </summary>
        public IBodySection BodySection
        {
            get
            {
                IBodySection bodySection;
                return Parent.TryGetBodySection(nomBody, out bodySection) ? bodySection : null;
            }
        }

        /// <summary>
        /// The cosmetics recorded for this body in the parent's table (keyed by the model-space
        /// body, as DrawingViewHatchSettingsProxy keys them), or null where none have been set.
        /// </summary>
        public IHatchCosmetics HatchCosmetics
        {
            get
            {
                IHatchCosmetics cosmetics;
                return Parent.UnversionedHatchCosmeticsTable.TryGetValue(ModelBody, out cosmetics) ? cosmetics : null;
            }
            set { Parent.UnversionedHatchCosmeticsTable[ModelBody] = value; }
        }

        /// <summary>
        /// The recorded cosmetics, else those the body section's hatch settings generate for the
        /// section plane.
        /// </summary>
        public IHatchCosmetics DemandHatchCosmetics
        {
            get
            {
                IHatchCosmetics cosmetics = HatchCosmetics;
                if (cosmetics != null)
                    return cosmetics;

                IBodySection bodySection = BodySection;
                IPlane plane;
                bool exclude, ignoreHatchLines, shouldWrite, initialization;
                double angle, spacing, phase;
                if (bodySection != null && bodySection.HatchSettings != null &&
                    (Parent.TryGetInwardSectionPlane(out plane) || Parent.TryGetOutwardSectionPlane(out plane)) &&
                    bodySection.HatchSettings.GenerateHatchCosmetics(nomBody, plane, out exclude, out ignoreHatchLines, out angle, out spacing, out phase, out shouldWrite, out initialization))
                    return new HatchCosmetics(exclude, ignoreHatchLines, angle, spacing, phase);

                return new HatchCosmetics(false, false, 0, 0, 0);
            }
        }

        INominalBody ModelBody
        {
            get { return DrawingViewHelper.ConvertToModelSpace<INominalBody>(nomBody); }
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new CrossSectionBodyIntersectionMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), nomBody.GetTargetMoniker(sourceContext));
        }

        public override bool Equals(object obj)
        {
            CrossSectionBodyIntersection other = obj as CrossSectionBodyIntersection;
            // The same body cut by the same section info is the same intersection.
            return other != null && other.Parent == this.Parent && other.nomBody == this.nomBody;
        }

        public override int GetHashCode()
        {
            return Parent.GetHashCode() ^ nomBody.GetHashCode();
        }

        #region IHighlightable

        /// <summary>
        /// Draws the section outline of the body on the sheet, in the view's border highlight
        /// width.
        /// </summary>
        public void Highlight(GraphicsScene graphicsScene, SelectionStyle selectionStyle)
        {
            DrawingScene drawingScene = graphicsScene as DrawingScene;
            IBodySection bodySection = BodySection;
            IDrawingView view = Parent.Parent;
            if (drawingScene == null || bodySection == null || view == null)
                return;

            Matrix toSheet = view.TransformToSheet;
            foreach (RenderingCurveExplicit rendering in bodySection.GetRendering(DrawingView.BorderColor))
            {
                Point3D[] points = TrimmedCurve.Create(rendering.Curve, toSheet).GetPolyline(PolylineAccuracy.Default);
                drawingScene.DrawPolyline(points, DrawingView.BorderIsConstruction, DrawingView.BorderColor, DrawingView.BorderSelectionWidth(selectionStyle));
            }
        }

        public bool RenderingIsClipped
        {
            get { return false; }
        }

        #endregion IHighlightable

        #region ISelectionHitComparable

        /// <summary>
        /// Between two body intersections the nearer hit along the ray wins; hits on other
        /// objects compare as equal.
        /// </summary>
        public int CompareTo(double myDistanceAway, double myDistanceAlong, SelectionHit other)
        {
            if (!(other.TargetEvaluation is ICrossSectionBodyIntersection))
                return 0;
            return myDistanceAlong.CompareTo(other.DistanceAlong);
        }

        #endregion ISelectionHitComparable

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }
    }
}
