/*
 * A problem area located at one point, with no evaluations of its own. It is hit-tested and drawn
 * as a spot of fixed on-screen size, and box pickers select it by testing its position.
 */
namespace OblaLio.UserInterface
{
    using System.Drawing;
    using Collections;
    using Geometry;
    using UserInterface;

    internal class PointProblemArea : ProblemArea<IEvaluation>, IHasPosition
    {
        private readonly Point3D position;

        private const int sphereRadiusPixels = 15;

        public PointProblemArea(UIObject parent, Point3D position)
            : base(parent, EmptyCollection<IEvaluation>.Default, null)
        {
            this.position = position;
        }

        private double GetSphereRadius(IGraphics graphics)
        {
            // Converts the 15-pixel radius into model units at the point: a pixel size of 0.002
            // there gives a radius of 0.03.
            return sphereRadiusPixels * graphics.GetPixelSize(this.position);
        }

        public override SelectionHit GetFirstHit(IGraphics graphics, ICursorRay cursorRay)
        {
            if (CursorRay.IsSelectSphere(cursorRay, this.position, GetSphereRadius(graphics)))
            {
                return new SelectionHit(this, this.position, cursorRay.Ray);
            }

            return SelectionHit.Empty;
        }

        /// <summary>
        /// True, so box picks match this area through IsBoxSelected. Its evaluation list is empty,
        /// so evaluation-based picks never match it.
        /// </summary>
        public override bool ProvidesBoxSelection
        {
            get { return true; }
        }

        public override bool IsBoxSelected(PickBoxInfo pickBoxInfo)
        {
            return PickBoxHelper.SelectPoint(pickBoxInfo, this.position);
        }

        public override bool Render(IGraphics graphics, double pixelSize, bool highlight)
        {
            // Highlighting uses the selected colour as well.
            Color color = this.Selected || highlight ? SelectedProblemColor : ProblemColor;
            graphics.DrawSpot(this.position, sphereRadiusPixels, color);
            return true;
        }

        public Point3D Position
        {
            get { return this.position; }
        }

        public override IProblemArea Clone()
        {
            // Only the position carries over; the clone gets a null parent.
            return new PointProblemArea(null, this.position);
        }
    }
}
