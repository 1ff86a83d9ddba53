/*
 * Shows an internal-baffle problem for a set of bodies as translucent triangles built from the
 * given face renderings, and lets the user pick it by ray or by pick box. The constructor copies
 * the body list and checks once whether any body is hidden; that flag then turns off both hit
 * testing and drawing. MergeProblemArea and UpdateProblemArea change the copied list in place, and
 * the Bodies property exposes that list. Render streams every facet into the device's dynamic
 * vertex buffer and draws it in batches.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using DxWrapper;

using OblaLio;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Inference;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    internal partial class InternalBaffleProblemArea : ProblemArea<INominalBody>, ICoincidentProblemArea
    {
        public double Tol => imprintTolerance;
        public bool IsFixed { get; set; }
        public bool ConnectivityPreviewByColor { get; set; }
        public ICollection<INominalBody> Bodies => bodies;
        /// <summary>
        /// A new empty list is built on every read, so anything added to it is lost and this area
        /// never reports beams.
        /// </summary>
        public ICollection<IBeam> Beams => new List<IBeam>();

        private readonly double imprintTolerance;
        private readonly List<IFaceRendering> facets;
        private readonly ICollection<INominalBody> bodies;
        private readonly bool containsHiddenEntities;

        public InternalBaffleProblemArea(UIObject parent, ICollection<INominalBody> bodies, List<IFaceRendering> facets, double imprintTolerance)
            : base(parent, bodies)
        {
            // Copying keeps later merges and updates from changing the caller's collection; the
            // base class still gets the original collection.
            this.bodies = new List<INominalBody>(bodies);
            this.facets = facets;
            this.imprintTolerance = imprintTolerance;
            // As the coincident problem areas do: hidden bodies block the collection.
            this.containsHiddenEntities = ShareTopologyHelper.CheckHiddenEntities(this.bodies);
        }

        /// <summary>
        /// Only the bodies are merged; otherBeams is ignored. The hidden-entity flag is not
        /// computed again for the added bodies.
        /// </summary>
        public void MergeProblemArea(ICollection<INominalBody> otherBodies, ICollection<IBeam> otherBeams)
        {
            CollectionHelper.AddUnique(bodies, otherBodies);
        }

        /// <summary>
        /// Each body is replaced by the entity that ShareTopologyHelper resolves from the
        /// evaluation map. The HashSet drops duplicates, for example when two old bodies resolve to
        /// the same modified body.
        /// </summary>
        public void UpdateProblemArea(Dictionary<int, List<IEvaluation>> idToEvalsInfo)
        {
            HashSet<INominalBody> nominalBodies = new HashSet<INominalBody>();
            foreach (var nomBody in bodies)
            {
                nominalBodies.Add((INominalBody)ShareTopologyHelper.GetModifiedEntity(nomBody, idToEvalsInfo));
            }
            // The list is cleared and refilled rather than replaced, so Bodies keeps returning the
            // same collection object.
            bodies.Clear();
            CollectionHelper.AddUnique(bodies, nominalBodies);
        }

        /// <summary>
        /// Unselected fill colour at alpha 80: red while the problem counts, and a muted green
        /// (60,128,60) once it is excluded.
        /// </summary>
        protected Color CustomProblemColor
        {
            get
            {
                if (!IsExcluded)
                {
                    return Color.FromArgb(80, Color.Red);
                }
                else
                {
                    return Color.FromArgb(80, Color.FromArgb(60, 128, 60));
                }
            }
        }
        /// <summary>
        /// Selected or highlighted fill colour at the stronger alpha 200, red or green by the same
        /// exclusion rule.
        /// </summary>
        protected Color CustomSelectedProblemColor
        {
            get
            {
                if (!IsExcluded)
                {
                    return Color.FromArgb(200, Color.Red);
                }
                else
                {
                    return Color.FromArgb(200, Color.Green);
                }
            }
        }

        public override bool ProvidesBoxSelection => true;
        /// <summary>
        /// True as soon as any single vertex of any rendering falls inside the box, so a partly
        /// covered area counts as selected.
        /// </summary>
        public override bool IsBoxSelected(PickBoxInfo pickBoxInfo)
        {
            return facets.Any(
                faceRendering => faceRendering.Vertices.Any(facetVertex =>
                    PickBoxHelper.SelectPoint(pickBoxInfo, facetVertex.Position)));
        }

        /// <summary>
        /// Facet positions are tested as stored, with no transform. The first triangle hit in
        /// iteration order is returned, which may not be the one nearest the viewer.
        /// </summary>
        public override SelectionHit GetFirstHit(IGraphics graphics, ICursorRay cursorRay)
        {
            if (containsHiddenEntities)
            {
                return SelectionHit.Empty;
            }
            if (!CanSelect)
                return SelectionHit.Empty;

            foreach (var faceRendering in facets)
            {
                var vertices = faceRendering.Vertices;
                foreach (var facetStrip in faceRendering.FacetStrips)
                {
                    foreach (Facet facet in facetStrip.GetFacets(FacetStripType.TriangleList))
                    {
                        if (CursorRay.IsSelectTriangle(cursorRay, new Point3D[]
                            {vertices[facet.Vertex0].Position, vertices[facet.Vertex1].Position, vertices[facet.Vertex2].Position},
                                out Point3D hitPoint))
                            return new SelectionHit(this, hitPoint, cursorRay.Ray);
                    }
                }
            }
            return SelectionHit.Empty;
        }

        /// <summary>
        /// Returns true without drawing when colour preview is on, a body is hidden or no scene
        /// exists.
        /// </summary>
        public override bool Render(IGraphics graphics, double pixelSize, bool highlight)
        {
            if (ConnectivityPreviewByColor || containsHiddenEntities)
            {
                return true;
            }

            if (GraphicsScene.GetScene(graphics) is null)
            {
                return true;
            }

            Color color = (Selected || highlight) ? CustomSelectedProblemColor : CustomProblemColor;

            GraphicsBufferPositionColored buffer = Gx.Device.DynamicPositionColored;

            EffectHandle current = Gx.Device.SetProgram(Device.ShaderPositionColored);
            Gx.Device.BeginProgram();

            // From here on every exit from a batch unlocks the buffer before drawing, and any
            // leftover vertices are drawn after the loop.
            Gx.Device.Dynamic.Lock(Gx.Device.DynamicSize, buffer);
            int count = 0;
            // Rounding down to a multiple of three lets a batch end only on a whole triangle. For
            // example, DynamicSize 1000 gives 999, and since count grows by 3 from 0 it reaches
            // 999 exactly.
            int size = (Gx.Device.DynamicSize / 3) * 3; // Make sure we are drawing triangles
            int argb = color.ToArgb();

            foreach (var rendering in facets)
            {
                var vertices = rendering.Vertices;
                foreach (var facetStrip in rendering.FacetStrips)
                {
                    foreach (Facet facet in facetStrip.GetFacets(FacetStripType.TriangleList))
                    {
                        buffer[count++] = new CustomVertex.PositionColored(vertices[facet.Vertex0].Position, argb);
                        buffer[count++] = new CustomVertex.PositionColored(vertices[facet.Vertex1].Position, argb);
                        buffer[count++] = new CustomVertex.PositionColored(vertices[facet.Vertex2].Position, argb);
                        // When the buffer is full it is drawn, count is reset and the buffer is
                        // locked again for the next batch.
                        if (count >= size)
                        {
                            Gx.Device.Dynamic.Unlock();
                            Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColored.StrideSize);
                            Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, count);
                            count = 0;
                            Gx.Device.Dynamic.Lock(Gx.Device.DynamicSize, buffer);
                        }
                    }
                }
            }

            Gx.Device.Dynamic.Unlock();
            if (count > 0)
            {
                Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColored.StrideSize);
                Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, count);
            }

            // The shader program that was active before this call is restored so that later
            // drawing is unaffected.
            Gx.Device.EndProgram();
            Gx.Device.SetProgram(current);

            return true;
        }

        /// <summary>
        /// The clone has no parent and reuses the same facets list reference and tolerance.
        /// </summary>
        public override IProblemArea Clone()
        {
            return new InternalBaffleProblemArea(null, TypedEvals, facets, imprintTolerance);
        }
    }
}
