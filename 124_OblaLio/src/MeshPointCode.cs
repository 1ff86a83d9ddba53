namespace OblaLio
{
    public enum MeshPointCode
    {
        AreaMeshPoint = Area,
        /// <summary>
        /// Undefined is -1, so the zero default means Facet, not undefined.
        /// </summary>
        Undefined = -1,
        Facet = 0,
        // The main window's spellings: a triangle is a facet, a point a mesh vertex; the check-mesh
        // results mark the polylines of an episode (open, closing, closed) and the points of a
        // step through it.
        Tri = Facet,
        Point = MeshVertex,
        Episode = 100,
        CloseEpisode = 101,
        ClosedEpisode = 102,
        SurfaceVertex = 103,
        PreviousStep = 104,
        NextStep = 105,
        /// <summary>
        /// The vertex codes run 1 to 3 and the edge codes 4 to 6, one per corner or side of a
        /// facet.
        /// </summary>
        Vertex0 = 1,
        Vertex1 = 2,
        Vertex2 = 3,
        /// <summary>
        /// The whole mesh body, picked as one: its facets hold every corner and edge point of the body
        /// (088 GraphicsWindow preselection). After Wildcard, so outside the range of pick codes.
        /// </summary>
        EntireBody = 36,
        EdgeStart = 29,
        /// <summary>
        /// The API V19 spellings: Unknown is a code this version cannot read (087 ImplicitMeshPointMoniker
        /// resolves nothing for it), V0-V2 and E0-E2 a facet's corners and sides, FacetArea an area of
        /// facets (a region, as V17 reads Region) and EdgeArea a run of edges (a loop, as V17 reads
        /// EdgeCollection).
        /// </summary>
        Unknown = Undefined,
        Edge0 = 4,
        /// <summary>
        /// A pick of an arbitrary outline on the mesh, carrying its own outline points in Poly as a polygon
        /// pick does (087 MeshPointHelper yields them). After Polygon.
        /// </summary>
        Arbitrary = 39,
        Edge1 = 5,
        Edge2 = 6,
        Side = Edge0,
        EdgeMidNode = 32,
        Section = 7,
        MeshFace = 17,
        Edge = 21,
        EdgeVertex1 = 23,
        Area = 8,
        Loop = 9,
        EdgeCollection = 19,
        V2 = Vertex2,
        E1 = Edge1,
        E0 = Edge0,
        EdgePoint31 = Vertex2,
        EdgeMid = 31,
        /// <summary>
        /// 087 NamedSelectionHelper's spelling of Area: a set of facets, as a facet selection makes it
        /// (MeshHitInfoInternal.CreateAreaHitInfo).
        /// </summary>
        Selection = Area,
        /// <summary>
        /// 087 GraphicsScene's mesh highlight spellings: Zero the facet itself (its outline is drawn),
        /// Side to Space the range of a facet's sides (Edge0 to Edge2), Segment a mesh edge (its walked
        /// positions are drawn as one polyline).
        /// </summary>
        Zero = Facet,
        /// <summary>
        /// The whole mesh, picked as one (149 DesignMeshItem wraps the point's parent mesh).
        /// </summary>
        Mesh = 33,
        /// <summary>
        /// A pick gathered from the facets along picked edges: it carries the facet set and no facet index
        /// of its own (087 MeshPoint.AddFacetsWithUniqueCheck, 144 FacetsExtendSelectionTool). After
        /// Wildcard, so outside the range of pick codes.
        /// </summary>
        Edges = 37,
        TriPt = 13,
        EdgeSkeletonEdge = 25,
        CenterPoint1 = Edge0,
        EdgePt0 = 11,
        EdgePt1 = 12,
        /// <summary>
        /// The body display's facet hit spellings (087 BodyDisplay): CenterPoint a hit inside the facet,
        /// CenterPoint1-3 a hit on side 0-2 (it checks that side only), EdgePoint12/23/31 a hit on the corner
        /// where two sides meet (EdgePoint12 checks sides 0 and 2, which meet at V0; 23 sides 0 and 1 at V1;
        /// 31 sides 1 and 2 at V2).
        /// </summary>
        CenterPoint = Facet,
        EdgeEnd = 30,
        V1 = Vertex1,
        FaceP2 = Vertex2,
        EdgePoint23 = Vertex1,
        FaceP20 = Edge2,
        /// <summary>
        /// A point inside the mesh, on several facets (082 ToolPlaneFactory fits a plane to them).
        /// </summary>
        Interior = 27,
        /// <summary>
        /// Points on a mesh edge, as 157 ExportHelper groups them for a mesh export: inside the edge, at its
        /// start or end node, and at its middle (EdgeMid on the edge's virtual face, EdgeMidNode on its one node).
        /// </summary>
        EdgeIntermediate = 28,
        V0 = Vertex0,
        /// <summary>
        /// 087 GraphicsScene's spelling of Undefined: no hit code yet.
        /// </summary>
        Invalid = Undefined,
        None = 10,
        /// <summary>
        /// A facet's corners and sides as 082 MinDistanceBeweenObjectsDerivedValue names them: FaceP0 is corner P0,
        /// FaceP01 the side from P0 to P1 (Edge0 starts at V0, as 144 CoreCommandContainer reads it).
        /// </summary>
        FaceP0 = Vertex0,
        FaceP1 = Vertex1,
        MeshVertex = 18,
        /// <summary>
        /// A facet's centroid, which merges with vertices when rebuilt from its facet index (164
        /// SpecialResultsBCCommandHelper). After Wildcard, so outside the range of pick codes.
        /// </summary>
        Centroid = 35,
        EdgeArea = EdgeCollection,
        EdgeVertex0 = 22,
        /// <summary>
        /// Any code: the last, so every pick code lies between None and it (082 ToolPlaneFactory).
        /// </summary>
        Wildcard = 34,
        /// <summary>
        /// A hit on a polygon of the mesh, told apart by the first edge of the hit (087 GraphicsScene
        /// matches persistent points on it by that edge). After Edges.
        /// </summary>
        Polygon = 38,
        E2 = Edge2,
        FaceP01 = Edge0,
        FaceP12 = Edge1,
        EdgeSkeletonVertex = 24,
        Segment = Edge,
        /// <summary>
        /// A face pick, distinct from Facet (149 MeshPointHelper switches on both).
        /// </summary>
        Face = 26,
        SheetRegion = 16,
        EdgePoint12 = Vertex0,
        Region = 14,
        DesignRegion = 15,
        CenterPoint2 = Edge1,
        CenterPoint3 = Edge2,
        Vertex = 20,
        FacetArea = Region,
        Space = Edge2,
        /// <summary>
        /// A profile and a bead on the mesh, each a run of facets rebuilt from its facets when a selection
        /// widens (160 SelectAllHelper). After Arbitrary, next free values.
        /// </summary>
        Profile = 40,
        Bead = 41,
        /// <summary>
        /// The V18 scripting's pick codes of a mesh's boundaries and splits (its ray-fire writer
        /// matches them): a split point, a boundary (a run of boundary edges, matched through its
        /// facets), a boundary edge, a split on a boundary, a key point, and a split of a boundary
        /// (matched through its hit edges). After Bead, next free values.
        /// </summary>
        Split = 42,
        Boundary = 43,
        BoundaryEdge = 44,
        SplitBoundary = 45,
        KeyPoint = 46,
        BoundarySplit = 47,
        // The mesh tools' spellings: Undef is Undefined; a node is a vertex; a hole's edge loop is a loop;
        // a vertex picked for reduction is a mesh vertex; the measure tool's axes between triangle corners
        // 0-1, 1-2 and 2-0, and the overhang tool's original, modified and reference picks (the triangle
        // sides from P0, P1 and P2), are the sides Edge0, Edge1 and Edge2. A port and a volume of a mesh
        // are kinds of their own (60, 61, clear of the numbers above).
        Undef = Undefined,
        Node = Vertex,
        MeshEdgeLoop = Loop,
        VertexReduce = MeshVertex,
        MeshAxis01 = Edge0,
        MeshAxis12 = Edge1,
        MeshAxis20 = Edge2,
        Original = Edge0,
        Modified = Edge1,
        Reference = Edge2,
        Port = 60,
        Volume = 61,
        // A face's centroid (the skin surface pick box's mesh pick) is the Centroid code. The additive
        // manufacturing picks of a sealing loop (a layer boundary, wall loops, the shell covering the
        // domain, a region's layer boundary) are codes of their own (70 to 73, clear of the numbers above).
        FaceCentroid = Centroid,
        SelectLayerBoundary = 70,
        SelectWallLoops = 71,
        SelectShellConveringDomain = 72,
        SelectRegionLayerBoundary = 73,
        // The triangle's edges P1-P2 and P2-P0 and its vertices P1 and P2, as the mesh checks spell them.
        Edge12 = Edge1,
        Edge20 = Edge2,
        Vertex12 = Vertex1,
        Vertex20 = Vertex2,
        // Codes of their own after BoundarySplit = 47: a triangle's vertices, edges and faces as a pick
        // direction source; crease, corner and border points of a mesh boundary.
        TriangleVertices = 48,
        TriangleEdges = 49,
        TriangleFaces = 50,
        Crease = 51,
        Corner = 52,
        Border = 53,
        // The measure tool's spellings: a triangle's corners and sides (P0 to P1 is side 0, P1 to P2 side 1,
        // P2 to P0 side 2), a triangle point, and a pick inside the triangle (the facet).
        P0Point = Vertex0,
        P1Point = Vertex1,
        P2Point = Vertex2,
        P0P1Segment = Edge0,
        P1P2Segment = Edge1,
        P0P2Segment = Edge2,
        Tri0Point = TriPt,
        TriangleMidpoint = Facet,
        // A non-manifold point (the mesh context menu makes persistent points from these): a code of its
        // own (80, clear of the numbers above).
        NonManifold = 80,
        // The V23 scripting's spellings: a point on one facet (NormalPoint, the facet) and a point
        // holding a set of facets (Id, the area of facets).
        NormalPoint = Facet,
        Id = Area,
        // The V23 facet scripting's spellings of a facet's corners A, B, C (V0 to V2) and sides AB, BC, AC
        // (side 0 from V0 to V1, side 1 from V1 to V2, side 2 from V2 back to V0), and of a run of edges
        // (the edge collection). Its single triangle, told apart there from a facet set, takes a code
        // of its own (81, after NonManifold).
        CornerA = Vertex0,
        CornerB = Vertex1,
        CornerC = Vertex2,
        EdgeAB = Edge0,
        EdgeBC = Edge1,
        EdgeAC = Edge2,
        EdgeSet = EdgeCollection,
        Triangle = 81,
        // The V23 scripting's spellings: Corner0 to Corner2 a facet's corners (V0 to V2, as its measure
        // helper reads them). A mesh vertex and a mesh edge picked in a projected or an extended view of
        // the mesh, a point on a mesh boundary and a point found on an edge (its ray-fire picks) are
        // codes of their own (82 to 87, after Triangle).
        Corner0 = Vertex0,
        Corner1 = Vertex1,
        Corner2 = Vertex2,
        ProjectedViewVertex = 82,
        ExtendedViewVertex = 83,
        ProjectedViewEdge = 84,
        ExtendedViewEdge = 85,
        BoundaryPoint = 86,
        DeterministicEdgePoint = 87,
        // A pick on a circular edge of facets (a hole or boss rim): the tube-from-mesh command walks its
        // facets to fit an axis. Its own code after DeterministicEdgePoint.
        FacetCircularEdge = 88,
        // The V17 scripting's spelling of a mesh edge pick (as Segment): its selection treats facet
        // and edge picks of one mesh alike.
        Line = Edge,
    }
}
