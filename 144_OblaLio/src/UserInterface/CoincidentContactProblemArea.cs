/*
 * Represents a contact problem between evaluations as a selectable area that can draw and pick two
 * trimmed curves and two faceted faces, each face placed by its own transform. Every piece is
 * optional: each method skips a curve or face rendering that is null. Selection tests curves
 * before faces and returns the first hit found, and rendering draws curves as lines and faces as
 * coloured triangles through a shared dynamic vertex buffer. Bodies and Beams return null and the
 * merge and update methods do nothing, so callers working through ICoincidentProblemArea must
 * allow for both.
 */
namespace OblaLio.UserInterface
{
    using OblaLio.Modeler;
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using DxWrapper;
    using Matrix = OblaLio.Geometry.Matrix;

    internal class CoincidentContactProblemArea : ProblemArea<IEvaluation>, ICoincidentProblemArea
    {
        private readonly double tolerance;
        private readonly IFaceRendering faceRendering1;
        private readonly IFaceRendering faceRendering2;
        private readonly Matrix transform1;
        private readonly Matrix transform2;
        
        private readonly ITrimmedCurve trimmedCurve1;
        private readonly ITrimmedCurve trimmedCurve2;

        /// <summary>
        /// An area of the contacting evaluations, found within the tolerance; no face renderings or
        /// curves are given here.
        /// </summary>
        public CoincidentContactProblemArea(UIObject parent, ICollection<IEvaluation> contacts, double tolerance)
            : base(parent, contacts)
        {
            this.tolerance = tolerance;
        }

        /// <summary>
        /// Returns the tolerance given at construction; Clone passes it on unchanged.
        /// </summary>
        public double Tol
        {
            get { return tolerance; }
        }

        /// <summary>
        /// Returns null instead of an empty collection; code that enumerates Bodies or Beams from
        /// the shared interface must test for null first.
        /// </summary>
        public ICollection<INominalBody> Bodies
        {
            get { return null; }
        }

        public bool IsFixed { get; set; }

        public bool ConnectivityPreviewByColor { get; set; }

        /// <summary>
        /// Does nothing, so merging other bodies or beams into this area has no effect.
        /// </summary>
        public void MergeProblemArea(ICollection<INominalBody> otherBodies, ICollection<IBeam> otherBeams)
        {
        }

        public void UpdateProblemArea(Dictionary<int, List<IEvaluation>> idToEvalsInfo)
        {
        }

        public ICollection<IBeam> Beams 
        {
            get { return null; } 
        }

        /// <summary>
        /// Same scheme as the beam vertex area: red unless excluded, dark green when excluded,
        /// alpha 80 here and 200 when selected.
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

        public override bool ProvidesBoxSelection
        {
            get 
            { 
                return true; 
            }
        }
        
        /// <summary>
        /// A face counts when any of its facet vertices, moved by its transform, lies inside the
        /// box; a curve counts when PickBoxHelper accepts it. The first match ends the search.
        /// </summary>
        public override bool IsBoxSelected(PickBoxInfo pickBoxInfo)
        {
            if (faceRendering1 != null && faceRendering1.Vertices.Any(facetVertex => PickBoxHelper.SelectPoint(pickBoxInfo, transform1 * facetVertex.Position)))
            {
                return true;
            }

            if (faceRendering2 != null && faceRendering2.Vertices.Any(facetVertex => PickBoxHelper.SelectPoint(pickBoxInfo, transform2 * facetVertex.Position)))
            {
                return true;
            }

            if (trimmedCurve1 != null && PickBoxHelper.SelectTrimmedCurve(pickBoxInfo, trimmedCurve1))
            {
                return true;
            }

            if (trimmedCurve2 != null && PickBoxHelper.SelectTrimmedCurve(pickBoxInfo, trimmedCurve2))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks run in a fixed order, curve 1, curve 2, face 1, face 2, and the first hit is
        /// returned, which is not necessarily the one nearest the viewer.
        /// </summary>
        public override SelectionHit GetFirstHit(IGraphics graphics, ICursorRay cursorRay)
        {
            if (!CanSelect)
            {
                return SelectionHit.Empty;
            }

            Point3D pos;
            // The curve is tessellated at the scene's current quality on every call, the same
            // quality Render uses, so picking matches what is drawn.
            if (trimmedCurve1 != null && CursorRay.IsSelectPolyline(cursorRay, trimmedCurve1.GetPolyline(GraphicsSceneContext.TessellationQuality), out pos))
            {
                return new SelectionHit(this, pos, cursorRay.Ray);
            }

            if (trimmedCurve2 != null && CursorRay.IsSelectPolyline(cursorRay, trimmedCurve2.GetPolyline(GraphicsSceneContext.TessellationQuality), out pos))
            {
                return new SelectionHit(this, pos, cursorRay.Ray);
            }    
            
            if (faceRendering1 != null)
            {
                IList<FacetVertex> facetVertices = faceRendering1.Vertices;

                foreach (Modeler.IFacetStrip facetStrip in faceRendering1.FacetStrips)
                {
                    // Triangles are read as index triples into the face's shared vertex list, each
                    // vertex transformed before the ray test.
                    foreach (Facet facet in facetStrip.GetFacets(FacetStripType.TriangleList))
                    {
                        Point3D point;
                        if (CursorRay.IsSelectTriangle(cursorRay, new Point3D[] { transform1 * facetVertices[facet.Vertex0].Position, transform1 * facetVertices[facet.Vertex1].Position, transform1 * facetVertices[facet.Vertex2].Position }, out point))
                        {
                            return new SelectionHit(this, point, cursorRay.Ray);
                        }
                    }
                }
            }

            if (faceRendering2 != null)
            {
                IList<FacetVertex> facetVertices = faceRendering2.Vertices;
                foreach (Modeler.IFacetStrip facetStrip in faceRendering2.FacetStrips)
                {
                    foreach (Facet facet in facetStrip.GetFacets(FacetStripType.TriangleList))
                    {
                        Point3D point;
                        if (CursorRay.IsSelectTriangle(cursorRay, new Point3D[] { transform2 * facetVertices[facet.Vertex0].Position, transform2 * facetVertices[facet.Vertex1].Position, transform2 * facetVertices[facet.Vertex2].Position }, out point))
                        {
                            return new SelectionHit(this, point, cursorRay.Ray);
                        }
                    }
                }
            }

            return SelectionHit.Empty;        
        }

        /// <summary>
        /// Draws only in the custom colours; returns true even when no graphics scene is found and
        /// nothing is drawn.
        /// </summary>
        public override bool Render(IGraphics graphics, double pixelSize, bool highlight)
        {
            GraphicsScene gs = GraphicsScene.GetScene(graphics);
            if (gs == null)
            {
                return true;
            }

            Color customColor = Selected || highlight ? CustomSelectedProblemColor : CustomProblemColor;

            if (trimmedCurve1 != null)
            {   
                gs.DrawLine(trimmedCurve1.GetPolyline(GraphicsSceneContext.TessellationQuality), -5, customColor);
            }

            if (trimmedCurve2 != null)
            {
                gs.DrawLine(trimmedCurve2.GetPolyline(GraphicsSceneContext.TessellationQuality), -5, customColor);
            }               

            // The current program is saved and restored after EndProgram, so the device is left
            // with the shader it had before.
            if (faceRendering1 != null || faceRendering2 != null)
            {
                GraphicsBufferPositionColored buf = Gx.Device.DynamicPositionColored;
                EffectHandle lastEffect = Gx.Device.SetProgram(Device.ShaderPositionColored);
                Gx.Device.BeginProgram();
                Gx.Device.Dynamic.Lock(Gx.Device.DynamicSize, buf);

                int n = 0;
                // Rounded down to a multiple of three so a flush happens only after whole
                // triangles; for a DynamicSize of 1000, count is 999 and 333 triangles fill the
                // buffer before the first flush. Because n grows by three, it reaches count
                // exactly and never writes past it.
                int count = Gx.Device.DynamicSize / 3 * 3;
                int color = customColor.ToArgb();
                if (faceRendering1 != null)
                {
                    IList<FacetVertex> facetVertices = faceRendering1.Vertices;
                    foreach (Modeler.IFacetStrip facetStrip in faceRendering1.FacetStrips)
                    {
                        foreach (Facet facet in facetStrip.GetFacets(FacetStripType.TriangleList))
                        {
                            buf[n++] = new CustomVertex.PositionColored(transform1 * facetVertices[facet.Vertex0].Position, color);
                            buf[n++] = new CustomVertex.PositionColored(transform1 * facetVertices[facet.Vertex1].Position, color);
                            buf[n++] = new CustomVertex.PositionColored(transform1 * facetVertices[facet.Vertex2].Position, color);

                            // When full, the buffer must be unlocked before it is bound and drawn,
                            // then locked again with n reset so filling continues from the start.
                            if (n >= count)
                            {
                                Gx.Device.Dynamic.Unlock();
                                Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColored.StrideSize);
                                Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, n);
                                n = 0;
                                Gx.Device.Dynamic.Lock(Gx.Device.DynamicSize, buf);
                            }
                        }
                    }
                }

                // Face 2 keeps filling the same buffer after face 1, so triangles from both can go
                // out in one draw call.
                if (faceRendering2 != null)
                {
                    IList<FacetVertex> facetVertices = faceRendering2.Vertices;
                    foreach (Modeler.IFacetStrip facetStrip in faceRendering2.FacetStrips)
                    {
                        foreach (Facet facet in facetStrip.GetFacets(FacetStripType.TriangleList))
                        {
                            buf[n++] = new CustomVertex.PositionColored(transform2 * facetVertices[facet.Vertex0].Position, color);
                            buf[n++] = new CustomVertex.PositionColored(transform2 * facetVertices[facet.Vertex1].Position, color);
                            buf[n++] = new CustomVertex.PositionColored(transform2 * facetVertices[facet.Vertex2].Position, color);

                            if (n >= count)
                            {
                                Gx.Device.Dynamic.Unlock();
                                Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColored.StrideSize);
                                Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, n);
                                n = 0;
                                Gx.Device.Dynamic.Lock(Gx.Device.DynamicSize, buf);
                            }
                        }
                    }
                }

                // The buffer is always unlocked here, but the last draw is issued only if
                // triangles remain since the final flush.
                Gx.Device.Dynamic.Unlock();
                if (n > 0)
                {
                    Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColored.StrideSize);
                    Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, n);
                }
                Gx.Device.EndProgram();
                Gx.Device.SetProgram(lastEffect);
            } 

            return true;
        }

        /// <summary>
        /// The copy has no parent and gets only the evaluations and tolerance; IsFixed and
        /// ConnectivityPreviewByColor start at their defaults.
        /// </summary>
        public override IProblemArea Clone()
        {
            return new CoincidentContactProblemArea(null, TypedEvals, tolerance);
        }
    }
}
