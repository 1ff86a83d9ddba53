/*
 * Shows a shared-face problem as translucent triangles from a single face rendering, placed in the
 * model by the transform of the first nominal face. The constructor gathers a trimmed curve for
 * each edge of every nominal face among the evaluations. Those curves make up TrimmedCurves and
 * the bounding box. The same transform is applied to each vertex in box selection, ray picking and
 * drawing, so all three stay in line with each other.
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
using Box = OblaLio.Geometry.Box;
using Matrix = OblaLio.Geometry.Matrix;

namespace OblaLio.UserInterface
{
    internal partial class SharedFaceProblemArea : ProblemArea<IEvaluation>, ISharedFaceProblemArea
    {
        public double Tol { get; }
        public ICollection<ITrimmedCurve> TrimmedCurves { get; }
        public bool IsFixed { get; set; }
        public bool ConnectivityPreviewByColor { get; set; }

        private readonly IFaceRendering faceRendering;
        private readonly Matrix transform;

        /// <summary>
        /// The faces' rendering is the master's, placed by the first face's transform from its
        /// master; the trimmed curves are the faces' edges where the faces lie.
        /// </summary>
        public SharedFaceProblemArea(UIObject parent, ICollection<IEvaluation> evals, IFaceRendering faceRendering, double imprintTolerance)
            : base(parent, evals)
        {
            Tol = imprintTolerance;
            this.faceRendering = faceRendering;
            // Identity stays in place when the evaluations contain no INominalFace.
            this.transform = Matrix.Identity;
            List<ITrimmedCurve> curves = new List<ITrimmedCurve>();
            bool first = true;
            foreach (INominalFace face in evals.OfType<INominalFace>())
            {
                if (first)
                {
                    // Only the first face sets the transform, so the rendering is assumed to
                    // belong to that face's master.
                    this.transform = TransformOcc.GetTransformFromMaster(face);
                    first = false;
                }
                foreach (INominalEdge edge in face.Edges)
                    curves.Add(TrimmedCurve.Create(edge.ModelerEdge, TransformOcc.GetTransformFromMaster(edge)));
            }
            TrimmedCurves = curves;
        }

        /// <summary>
        /// Union of the bounds of the curves that are IBounded; with no faces or no bounded curves
        /// it stays Box.Empty.
        /// </summary>
        protected override Box ComputeEvalsBoundingBox()
        {
            Box nodeBox = Box.Empty;

            foreach (var trimmedCurve in TrimmedCurves)
            {
                if (trimmedCurve is IBounded bounded)
                    nodeBox = nodeBox + bounded.GetBoundingBox(Matrix.Identity);
            }
            return nodeBox;
        }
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
        /// Each rendering vertex is transformed first, and one vertex inside the box is enough.
        /// </summary>
        public override bool IsBoxSelected(PickBoxInfo pickBoxInfo)
        {
            return faceRendering.Vertices.Any(facetVertex =>
                    PickBoxHelper.SelectPoint(pickBoxInfo, transform * facetVertex.Position));
        }

        /// <summary>
        /// Returns on the first transformed triangle the ray hits, in strip order, not on the
        /// nearest one.
        /// </summary>
        public override SelectionHit GetFirstHit(IGraphics graphics, ICursorRay cursorRay)
        {
            if (!CanSelect)
                return SelectionHit.Empty;

            var vertices = faceRendering.Vertices;
            foreach (var facetStrip in faceRendering.FacetStrips)
            {
                foreach (Facet facet in facetStrip.GetFacets(FacetStripType.TriangleList))
                {
                    if (CursorRay.IsSelectTriangle(cursorRay, new Point3D[]
                        {transform*vertices[facet.Vertex0].Position, transform*vertices[facet.Vertex1].Position,
                              transform*vertices[facet.Vertex2].Position},
                            out Point3D hitPoint))
                        return new SelectionHit(this, hitPoint, cursorRay.Ray);
                }
            }
            return SelectionHit.Empty;
        }

        /// <summary>
        /// Unlike the baffle area, hidden bodies are not checked here; drawing is skipped only when
        /// there is no scene or colour preview is on.
        /// </summary>
        public override bool Render(IGraphics graphics, double pixelSize, bool highlight)
        {
            if (GraphicsScene.GetScene(graphics) is null)
            {
                return true;
            }

            if (ConnectivityPreviewByColor)
            {
                return true;
            }

            Color color = (Selected || highlight) ? CustomSelectedProblemColor : CustomProblemColor;

            GraphicsBufferPositionColored buffer = Gx.Device.DynamicPositionColored;

            EffectHandle current = Gx.Device.SetProgram(Device.ShaderPositionColored);
            Gx.Device.BeginProgram();

            Gx.Device.Dynamic.Lock(Gx.Device.DynamicSize, buffer);
            int count = 0;
            // Rounded down to a multiple of three, as each facet adds exactly three vertices. For
            // example, a size of 1000 gives 999, so batches never split a triangle.
            int size = (Gx.Device.DynamicSize / 3) * 3; // Make sure we are drawing triangles
            int argb = color.ToArgb();

            var vertices = faceRendering.Vertices;
            foreach (var facetStrip in faceRendering.FacetStrips)
            {
                foreach (Facet facet in facetStrip.GetFacets(FacetStripType.TriangleList))
                {
                    // Vertices are transformed on the CPU as they are written, since the draw call
                    // gets no world transform.
                    buffer[count++] = new CustomVertex.PositionColored(transform * vertices[facet.Vertex0].Position, argb);
                    buffer[count++] = new CustomVertex.PositionColored(transform * vertices[facet.Vertex1].Position, argb);
                    buffer[count++] = new CustomVertex.PositionColored(transform * vertices[facet.Vertex2].Position, argb);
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

            // Unlock always runs after the loop; the final draw happens only if a partial batch is
            // left over.
            Gx.Device.Dynamic.Unlock();
            if (count > 0)
            {
                Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColored.StrideSize);
                Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, count);
            }

            Gx.Device.EndProgram();
            Gx.Device.SetProgram(current);

            return true;
        }

        /// <summary>
        /// The clone has no parent and reuses the same face rendering and tolerance.
        /// </summary>
        public override IProblemArea Clone()
        {
            return new SharedFaceProblemArea(null, TypedEvals, faceRendering, Tol);
        }
    }
}
