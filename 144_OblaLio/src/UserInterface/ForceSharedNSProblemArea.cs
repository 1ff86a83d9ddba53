/*
 * Shows a named selection's evaluations as a problem area that can be picked and drawn. Picking
 * tests up to two trimmed curves and two faceted face renderings, each face with its own
 * transform, either against a pick box or against a cursor ray that returns the first hit found.
 * Render draws the curves as lines and the faces as coloured triangles sent through the device's
 * dynamic vertex buffer in batches. The colour is red, or green when the area is excluded, with a
 * stronger alpha when selected or highlighted. Clone copies only the evaluations and the name.
 */
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using System.Drawing;
using System.Linq;
using FacetStripTypes = OblaLio.Modeler.FacetStripType;
using PositionColored = DxWrapper.CustomVertex.PositionColored;

namespace OblaLio.UserInterface
{
    internal partial class ForceSharedNSProblemArea: ProblemArea<IEvaluation>, IForceShareNSProblemArea, ISharedProblemArea
    {
        /// <summary>
        /// Returned by Name and passed on by Clone.
        /// </summary>
        readonly string name;
        /// <summary>
        /// Paired with transform1; its vertices are mapped by that transform before picking or
        /// drawing, and faceRendering2 is paired with transform2 in the same way.
        /// </summary>
        readonly IFaceRendering faceRendering1;
        readonly IFaceRendering faceRendering2;
        readonly Matrix transform1;
        readonly Matrix transform2;
        readonly ITrimmedCurve trimmedCurve1;
        readonly ITrimmedCurve trimmedCurve2;
        /// <summary>
        /// An area of the evaluations of the named selection; no face renderings or curves are given here.
        /// </summary>
        public ForceSharedNSProblemArea( UIObject parent, System.Collections.Generic.ICollection<IEvaluation> evals, string name )
            : base( parent, evals )
        {
            this.name = name;
        }
        public string Name => name;
        /// <summary>
        /// Always the global fit tolerance; it does not vary from one area to another.
        /// </summary>
        public double Tol => Accuracy.FitTolerance;
        public bool IsFixed { get; set; }
        /// <summary>
        /// Alpha 80 keeps faces and curves see-through in the normal state; excluded areas use a
        /// dark green instead of red.
        /// </summary>
        protected Color CustomProblemColor
        {
            get
            {
                if ( !IsExcluded )
                {
                    return Color.FromArgb( 80, Color.Red );
                }
                return Color.FromArgb( 80, Color.FromArgb( 60, 128, 60 ) );
            }
        }
        /// <summary>
        /// Used when the area is selected or highlighted; alpha 200 makes it nearly opaque, so it
        /// stands out from unselected areas.
        /// </summary>
        protected Color CustomSelectedProblemColor
        {
            get
            {
                if ( !IsExcluded )
                {
                    return Color.FromArgb( 200, Color.Red );
                }
                return Color.FromArgb( 200, Color.Green );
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
        /// A face counts as box-selected when any one of its transformed vertices falls in the box,
        /// not all of them; curves are tested by the helper, and the checks stop at the first
        /// match.
        /// </summary>
        public override bool IsBoxSelected( PickBoxInfo pickBoxInfo )
        {
            if ( faceRendering1 != null && faceRendering1.Vertices.Any( facetVertex => PickBoxHelper.SelectPoint( pickBoxInfo, transform1 * facetVertex.Position ) ) )
                return true;
            if ( faceRendering2 != null && faceRendering2.Vertices.Any( facetVertex => PickBoxHelper.SelectPoint( pickBoxInfo, transform2 * facetVertex.Position ) ) )
                return true;
            if ( trimmedCurve1 != null && PickBoxHelper.SelectTrimmedCurve( pickBoxInfo, trimmedCurve1 ) )
                return true;
            if ( trimmedCurve2 != null && PickBoxHelper.SelectTrimmedCurve( pickBoxInfo, trimmedCurve2 ) )
                return true;
            return false;
        }

        /// <summary>
        /// Returns the first hit in a fixed order, curves before faces and first before second,
        /// rather than the hit nearest the eye, so a curve hit wins over any face hit on the same
        /// ray.
        /// </summary>
        public override SelectionHit GetFirstHit( IGraphics graphics, ICursorRay cursorRay )
        {
            if ( !CanSelect )
            {
                return SelectionHit.Empty;
            }
            Point3D firstCurveHit;
            if ( trimmedCurve1 != null )
            {
                if ( CursorRay.IsSelectPolyline( cursorRay, trimmedCurve1.GetPolyline( GraphicsSceneContext.TessellationQuality ), out firstCurveHit ) )
                {
                    return new SelectionHit( this, firstCurveHit, cursorRay.Ray );
                }
            }
            if ( trimmedCurve2 != null )
            {
                if ( CursorRay.IsSelectPolyline( cursorRay, trimmedCurve2.GetPolyline( GraphicsSceneContext.TessellationQuality ), out var secondCurveHit ) )
                {
                    return new SelectionHit( this, secondCurveHit, cursorRay.Ray );
                }
            }
            if ( faceRendering1 != null )
            {
                var vertices = faceRendering1.Vertices;
                foreach ( var facetStrip in faceRendering1.FacetStrips )
                {
                    // All facet strip types are walked, and each facet is tested as the triangle
                    // of its three transformed vertices.
                    foreach ( var facet in facetStrip.GetFacets( FacetStripTypes.All ) )
                    {
                        if ( CursorRay.IsSelectTriangle( cursorRay, new Point3D[]
                        {
                            transform1 * vertices[ facet.Vertex0 ].Position,
                            transform1 * vertices[ facet.Vertex1 ].Position,
                            transform1 * vertices[ facet.Vertex2 ].Position
                        }, out var firstFaceHit ) )
                        {
                            return new SelectionHit( this, firstFaceHit, cursorRay.Ray );
                        }
                    }
                }
            }
            if ( faceRendering2 != null )
            {
                var vertices = faceRendering2.Vertices;
                foreach ( var facetStrip in faceRendering2.FacetStrips )
                {
                    foreach ( var facet in facetStrip.GetFacets( FacetStripTypes.All ) )
                    {
                        if ( CursorRay.IsSelectTriangle( cursorRay, new Point3D[]
                        {
                            transform2 * vertices[ facet.Vertex0 ].Position,
                            transform2 * vertices[ facet.Vertex1 ].Position,
                            transform2 * vertices[ facet.Vertex2 ].Position
                        }, out var secondFaceHit ) )
                        {
                            return new SelectionHit( this, secondFaceHit, cursorRay.Ray );
                        }
                    }
                }
            }
            return SelectionHit.Empty;
        }

        public override bool Render( IGraphics graphics, double pixelSize, bool highlight )
        {
            GraphicsScene scene = GraphicsScene.GetScene( graphics );
            // With no graphics scene nothing is drawn, yet true is still returned.
            if ( scene == null )
            {
                return true;
            }

            var color = ( Selected || highlight ) ?
                CustomSelectedProblemColor :
                CustomProblemColor;

            if ( trimmedCurve1 != null )
            {
                // Curves are tessellated at the scene's current quality on every render.
                scene.DrawLine( trimmedCurve1.GetPolyline( GraphicsSceneContext.TessellationQuality ), -5f, color, false );
            }
            if ( trimmedCurve2 != null )
            {
                scene.DrawLine( trimmedCurve2.GetPolyline( GraphicsSceneContext.TessellationQuality ), -5f, color, false );
            }

            // Face triangles go straight to the device rather than through the scene, so the
            // shader program is swapped, and the previous one, returned by SetProgram, is restored
            // at the end.
            if ( faceRendering1 != null || faceRendering2 != null )
            {
                var vb = DxWrapper.Gx.Device.DynamicPositionColored;
                DxWrapper.EffectHandle program = DxWrapper.Gx.Device.SetProgram( DxWrapper.Device.ShaderPositionColored );
                DxWrapper.Gx.Device.BeginProgram();
                DxWrapper.Gx.Device.Dynamic.Lock( DxWrapper.Gx.Device.DynamicSize, vb );
                int vertexCount = 0;
                // Rounding the limit down to a multiple of three keeps every flush on a triangle
                // boundary; e.g. a size of 1000 gives 999, so the buffer is flushed after 333
                // triangles.
                int bufferLimit = DxWrapper.Gx.Device.DynamicSize / 3 * 3;
                int argb = color.ToArgb();

                if ( faceRendering1 != null )
                {
                    var vertices = faceRendering1.Vertices;
                    foreach ( var facetStrip in faceRendering1.FacetStrips )
                    {
                        foreach ( var facet in facetStrip.GetFacets( FacetStripTypes.All ) )
                        {
                            vb[ vertexCount++ ] = new PositionColored( transform1 * vertices[ facet.Vertex0 ].Position, argb );
                            vb[ vertexCount++ ] = new PositionColored( transform1 * vertices[ facet.Vertex1 ].Position, argb );
                            vb[ vertexCount++ ] = new PositionColored( transform1 * vertices[ facet.Vertex2 ].Position, argb );
                            // When the limit is reached, the buffer is unlocked, drawn and locked
                            // again, and the count restarts at zero, so the write index never
                            // passes the limit.
                            if ( vertexCount >= bufferLimit )
                            {
                                DxWrapper.Gx.Device.Dynamic.Unlock();
                                DxWrapper.Gx.Device.SetVertexBuffer( 0, DxWrapper.Gx.Device.Dynamic, 0, PositionColored.StrideSize );
                                DxWrapper.Gx.Device.DrawPrimitives( DxWrapper.PrimitiveType.TriangleList, 0, vertexCount );
                                vertexCount = 0;
                                DxWrapper.Gx.Device.Dynamic.Lock( DxWrapper.Gx.Device.DynamicSize, vb );
                            }
                        }
                    }

                }
                // vertexCount is not reset between the two renderings, so the second face's
                // triangles keep filling the same batch.
                if ( faceRendering2 != null )
                {
                    var vertices = faceRendering2.Vertices;
                    foreach ( var facetStrip in faceRendering2.FacetStrips )
                    {
                        foreach ( var facet in facetStrip.GetFacets( FacetStripTypes.All ) )
                        {
                            vb[ vertexCount++ ] = new PositionColored( transform2 * vertices[ facet.Vertex0 ].Position, argb );
                            vb[ vertexCount++ ] = new PositionColored( transform2 * vertices[ facet.Vertex1 ].Position, argb );
                            vb[ vertexCount++ ] = new PositionColored( transform2 * vertices[ facet.Vertex2 ].Position, argb );
                            if ( vertexCount >= bufferLimit )
                            {
                                DxWrapper.Gx.Device.Dynamic.Unlock();
                                DxWrapper.Gx.Device.SetVertexBuffer( 0, DxWrapper.Gx.Device.Dynamic, 0, PositionColored.StrideSize );
                                DxWrapper.Gx.Device.DrawPrimitives( DxWrapper.PrimitiveType.TriangleList, 0, vertexCount );
                                vertexCount = 0;
                                DxWrapper.Gx.Device.Dynamic.Lock( DxWrapper.Gx.Device.DynamicSize, vb );
                            }
                        }
                    }
                }

                // This Unlock matches the last Lock; the leftover batch is drawn only when it
                // holds vertices.
                DxWrapper.Gx.Device.Dynamic.Unlock();
                if ( vertexCount > 0 )
                {
                    DxWrapper.Gx.Device.SetVertexBuffer( 0, DxWrapper.Gx.Device.Dynamic, 0, PositionColored.StrideSize );
                    DxWrapper.Gx.Device.DrawPrimitives( DxWrapper.PrimitiveType.TriangleList, 0, vertexCount );
                }
                DxWrapper.Gx.Device.EndProgram();
                DxWrapper.Gx.Device.SetProgram( program );
            }
            return true;
        }

        /// <summary>
        /// The clone gets no parent and the same evaluations and name; IsFixed is not copied, so it
        /// starts false.
        /// </summary>
        public override IProblemArea Clone()
        {
            return new ForceSharedNSProblemArea( null, base.TypedEvals, name );
        }
    }

}
