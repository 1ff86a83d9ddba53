/*
 * Problem area for a single mesh vertex, hit-tested and drawn as a spot at the vertex's hit point.
 * The pick radius is fixed in pixels and converted to model units at the vertex, so the target
 * keeps the same size on screen at any zoom. Hit testing, box selection and rendering all skip the
 * area when it is not alive, and skip it when it may not be selected or drawn.
 */
using OblaLio.Geometry;
using System.Linq;

namespace OblaLio.UserInterface
{
    internal class MeshVertexProblemArea : ProblemArea<IMeshPoint>, IHasPosition
    {
        /// <summary>
        /// Used in pixels both for drawing and, after conversion by GetSphereRadius, for hit
        /// testing.
        /// </summary>
        const int sphereRadiusPixels = 15;
        public IMeshPoint Vertex
        {
            // The constructor always passes a one-element array, so this is that vertex.
            get { return Evals.FirstOrDefault() as IMeshPoint; }
        }
        public MeshVertexProblemArea(UIObject parent, IMeshPoint vertex)
            : base(parent, new[] { vertex }, null)
        {
        }

        double GetSphereRadius(IGraphics graphics)
        {
            // Converts pixels to model units at the vertex; e.g. a pixel size of 0.02 gives 15 ×
            // 0.02 = 0.3.
            return sphereRadiusPixels * graphics.GetPixelSize(Vertex.HitPoint);
        }

        public override SelectionHit GetFirstHit(IGraphics graphics, ICursorRay cursorRay)
        {
            return IsAlive && CanSelect && cursorRay.IsSelectSphere(Vertex.HitPoint, GetSphereRadius(graphics)) ?
                new SelectionHit(this, Vertex.HitPoint, cursorRay.Ray) :
                SelectionHit.Empty;
        }

        public override bool ProvidesBoxSelection
        {
            get { return true; }
        }

        public override bool IsBoxSelected(PickBoxInfo pickBoxInfo)
        {
            if (!IsAlive || !CanSelect)
                return false;
            return PickBoxHelper.SelectPoint(pickBoxInfo, Vertex.HitPoint);
        }

        public override bool Render(IGraphics graphics, double pixelSize, bool highlight)
        {
            // Returns true even when nothing is drawn, the same value as after drawing.
            if (!IsAlive || !CanRender)
                return true;
            // Hovering (highlight) uses the same color as selection.
            var color = (Selected || highlight) ? SelectedProblemColor : ProblemColor;
            graphics.DrawSpot(Vertex.HitPoint, sphereRadiusPixels, color);
            return true;
        }

        public Point3D Position
        {
            get { return Vertex.HitPoint; }
        }

        public override IProblemArea Clone()
        {
            return new MeshVertexProblemArea(null, this.Vertex);
        }
    }
}
