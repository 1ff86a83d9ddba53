/*
 * Shows one mesh region as a selectable area. The constructor builds a scene graph once: a root
 * graphic carrying the transformation, with five child graphics. Three of them draw the facets in
 * normal, selected and preselected styles, and two draw the edge loops as polylines in normal and
 * selected styles. Hit testing, box selection and rendering are all passed to that scene graph,
 * with the selection state choosing which style pass is drawn.
 */
namespace OblaLio.UserInterface
{
    using System.Collections.Generic;
    using System.Drawing;
    using Display;
    using Geometry;

    internal sealed class MeshRegionProblemArea : SphereProblemArea<IMeshPoint>
    {
        private readonly ICollection<GeneralMeshPrimitive> meshPrimitives;
        private readonly int regionIndex;
        private readonly SceneGraph sceneGraph;
        private readonly Matrix transformation;

        private static readonly Color fillColor = Color.FromArgb( 90, 255, 60, 60 );
        private static readonly Color edgeColor = Color.FromArgb( 90, 200, 60, 60 );
        private static readonly Color selectedFillColor = Color.FromArgb( 130, Color.DimGray );
        private static readonly Color selectedEdgeColor = Color.FromArgb( 130, 180, 180, 180 );
        private static readonly Color preselectedEdgeColor = Color.DarkOrange;
        private static readonly Color boundaryColor = Color.FromArgb( 200, 100, 0, 0 );
        private static readonly Color selectedBoundaryColor = Color.FromArgb( 200, Color.DimGray );

        /// <summary>
        /// The region (its index among the filled regions) of the fill of the mesh edge loops, drawn from its
        /// facet primitives placed by the transformation: filled red, dim grey while selected, its facet
        /// boundary in the edge colours (orange while preselected), and the loops it fills in the boundary
        /// colours.
        /// </summary>
        public MeshRegionProblemArea( UIObject parent, int regionIndex, ICollection<GeneralMeshPrimitive> meshPrimitives,
            ICollection<IMeshPoint> meshEdgeLoops, IControlProblemAreaSelection selectionController, Matrix transformation )
            : base( parent, meshEdgeLoops, selectionController )
        {
            this.regionIndex = regionIndex;
            this.transformation = transformation;
            // A null primitives collection becomes an empty list, so the copy below and Clone
            // always receive a collection.
            this.meshPrimitives = meshPrimitives ?? new List<GeneralMeshPrimitive>();

            // The facets are copied into a new list, so later changes to meshPrimitives do not
            // reach the scene graph.
            var facets = new List<Primitive>( this.meshPrimitives );
            var loops = new List<Primitive>();
            // Null loops count as empty, and a loop whose polyline is null or has fewer than two
            // points is skipped, because a line needs two points.
            foreach ( IMeshPoint loop in meshEdgeLoops ?? new List<IMeshPoint>() )
            {
                Point3D[] poly = loop.Poly;
                if ( poly != null && poly.Length > 1 )
                    loops.Add( new PolylinePrimitive( poly ) );
            }

            // The preselected facet graphic keeps the normal fill and changes only the edge to
            // orange.
            var graphics = new List<Graphic>
            {
                new Graphic( new GraphicStyle { IsPrimarySelection = false, IsPreselection = false, FillColor = fillColor, LineColor = edgeColor }, facets, null, null, MeshEdgeDisplay.ExteriorBoundary ),
                new Graphic( new GraphicStyle { IsPrimarySelection = true, FillColor = selectedFillColor, LineColor = selectedEdgeColor }, facets, null, null, MeshEdgeDisplay.ExteriorBoundary ),
                new Graphic( new GraphicStyle { IsPreselection = true, FillColor = fillColor, LineColor = preselectedEdgeColor }, facets, null, null, MeshEdgeDisplay.ExteriorBoundary ),
                new Graphic( new GraphicStyle { IsPrimarySelection = false, LineColor = boundaryColor }, loops ),
                new Graphic( new GraphicStyle { IsPrimarySelection = true, LineColor = selectedBoundaryColor }, loops )
            };
            // The root has no primitives of its own; its transformation places every child
            // graphic.
            this.sceneGraph = new SceneGraph( new Graphic( new GraphicStyle(), new List<Primitive>(), graphics, transformation ), SceneGraphVersion.CurrentVersion );
        }

        public int RegionIndex
        {
            get { return this.regionIndex; }
        }

        /// <summary>
        /// Returns no hit when the area is dead or cannot be selected. Otherwise the hit point is
        /// the one the scene graph reports.
        /// </summary>
        public override SelectionHit GetFirstHit( IGraphics graphics, ICursorRay cursorRay )
        {
            if ( !IsAlive )
            {
                return SelectionHit.Empty;
            }

            if ( !this.CanSelect )
            {
                return SelectionHit.Empty;
            }

            Point3D hitPoint;
            if ( this.sceneGraph.TrySelect( cursorRay, out hitPoint ) )
            {
                return new SelectionHit( this, hitPoint, cursorRay.Ray );
            }

            return SelectionHit.Empty;
        }

        /// <summary>
        /// Unlike GetFirstHit, box selection does not check IsAlive or CanSelect.
        /// </summary>
        public override bool IsBoxSelected( PickBoxInfo pickBoxInfo )
        {
            var pickBoxEngine = new PickBoxEngine( pickBoxInfo );
            return this.sceneGraph.TryPickBoxSelect( pickBoxEngine, null );
        }

        public override bool ProvidesBoxSelection
        {
            get { return true; }
        }

        /// <summary>
        /// A highlight adds a preselect pass before exactly one selected or normal pass. A
        /// highlighted, unselected region is therefore drawn twice.
        /// </summary>
        public override bool Render( IGraphics graphics, double pixelSize, bool highlight )
        {
            if ( highlight )
            {
                this.sceneGraph.Render( graphics, pixelSize, SelectionType.Preselect, false, 0 );
            }
            if ( Selected )
            {
                this.sceneGraph.Render( graphics, pixelSize, SelectionType.Selected, false, 0 );
            }
            else
            {
                this.sceneGraph.Render( graphics, pixelSize, SelectionType.Normal, false, 0 );
            }
            return true;
        }

        /// <summary>
        /// The constructor builds a fresh scene graph, so the copy does not share the scene graph
        /// with this instance.
        /// </summary>
        public override IProblemArea Clone()
        {
            // The copy has no parent and is built from the same region, facets, loops and placement.
            return new MeshRegionProblemArea( null, this.regionIndex, this.meshPrimitives, TypedEvals, SelectionController, this.transformation );
        }
    }
}
