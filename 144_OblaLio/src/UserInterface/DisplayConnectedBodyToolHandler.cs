/*
 * Highlights what the picked bodies and beams are linked to through shared topology. Picks come
 * from a click (StartClick), or from the current selection when the tool becomes active, and both
 * go through AddTopologies. AddTopologies indexes the root part's shared face groups, shared edge
 * groups and beam vertex connections, then fills the selected and connected sets. Selected bodies
 * are tinted aquamarine and connected bodies a fuchsia and white mix through the overlay tracker,
 * while Render draws the beams of both sets as lines. Preselection hits are collapsed to their
 * owning body, so the cursor picks whole bodies.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.Tools;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    internal class DisplayConnectedBodyToolHandler : BaseToolHandler
    {
        /// <summary>
        /// Bodies the user picked directly; AddTopologies removes them from connectedBodies, so a
        /// body is never shown in both colours.
        /// </summary>
        HashSet<INominalBody> selectedBodies;
        HashSet<IBeam> selectedBeams;
        /// <summary>
        /// Bodies reached from the selection through shared faces, edges or beam vertex
        /// connections, minus any that are themselves selected.
        /// </summary>
        HashSet<INominalBody> connectedBodies;
        /// <summary>
        /// Beams reached from the selection, minus the selected beams; Render draws them in
        /// fuchsia.
        /// </summary>
        HashSet<IBeam> connectedBeams;
        /// <summary>
        /// Records the overlay appearances set on bodies, so that Clear can remove them before each
        /// repaint and on cleanup.
        /// </summary>
        readonly OverlayAppearanceTracker overlayAppearanceTracker;

        public DisplayConnectedBodyToolHandler(IInteractionWindow window)
            : base(window)
        {
            selectedBodies = new HashSet<INominalBody>();
            selectedBeams = new HashSet<IBeam>();
            connectedBodies = new HashSet<INominalBody>();
            connectedBeams = new HashSet<IBeam>();
            overlayAppearanceTracker = new OverlayAppearanceTracker();
        }

        /// <summary>
        /// Forwards with initializing set to false, so it accepts exactly what the three-argument
        /// override accepts.
        /// </summary>
        public bool IsValid(IEvaluation target, bool preselection)
        {
            return IsValid(target, preselection, false);
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Returning on an unchanged value keeps the handlers from being subscribed twice,
                // which would run each event twice, and from being removed when they were never
                // added.
                if (value == IsEnabled)
                    return;
                base.IsEnabled = value;
                if (value)
                {
                    Window.ActiveToolChanged += Window_ActiveToolChanged;
                    Window.PreselectionHitListChanged += window_PreselectionHitListChanged;
                }
                else
                {
                    Window.ActiveToolChanged -= Window_ActiveToolChanged;
                    Window.PreselectionHitListChanged -= window_PreselectionHitListChanged;
                }
            }
        }

        void Window_ActiveToolChanged( object sender, ToolChangedEventArgs e )
        {
            // Acts only when the tool now active is DisplayConnectedBodyTool and something is
            // already selected, so switching to that tool shows the connections of the existing
            // selection at once.
            if ( Window.ActiveTool is DisplayConnectedBodyTool && CurrentContext.Selection.Count > 0 )
            {
                var newSelections = new List<IEvaluation>();
                foreach ( var item in CurrentContext.Selection )
                {
                    if ( item is INominalBody || item is ISketchCurve || item is IBeam )
                        newSelections.Add( item );
                    // A component is expanded into all bodies of its source part and its sketch
                    // curves, because only bodies, curves and beams are resolved by AddTopologies.
                    if ( item is IComponent component )
                    {
                        // The casts assume the component's source occurrence is both an IPart and
                        // an IEvaluation; any other type throws InvalidCastException here.
                        newSelections.AddRange( ( (IPart)component.SourceOccurrence ).WalkAllBodies );
                        newSelections.AddRange( ( (IEvaluation)component.SourceOccurrence ).GetChildren<ISketchCurve>() );
                    }
                }
                // If none of the selected items can be used, the previous highlight and selection
                // are left as they were rather than cleared.
                if ( newSelections.Any() )
                {
                    CleanUpSelection();
                    AddTopologies( newSelections );
                }
            }
        }

        void window_PreselectionHitListChanged( object sender, PreselectionHitListEventArgs e )
        {
            // Do not set the preselection when there is no hit list
            if ( e.Hitlist.Count == 0 )
                return;

            // don't preselect if alt is pressed
            if ( Window.NextSelectionAlt )
                return;

            // Rebuilt from the sorted hits so that each body keeps only its first hit, with that
            // hit's point and distance.
            var choppedHitList = new SelectionHitList();

            // Sorting first makes the earliest hit on each body the one kept; later hits on the
            // same body are dropped by the Contains check.
            e.Hitlist.Sort();
            foreach ( var hit in e.Hitlist )
            {
                if ( hit.TargetEvaluation != null )
                {
                    // A hit on a face, edge or other child is lifted to the body that owns it; a
                    // hit on something with no parent body is kept unchanged.
                    var body = hit.TargetEvaluation.GetParentOrSelf<INominalBody>();
                    if ( body != null )
                    {
                        if ( choppedHitList.Contains( body ) )
                            continue;

                        choppedHitList.Add( new SelectionHit( body, hit.ApproximatePoint, hit.DistanceAlong ) );
                        continue;
                    }
                }
                choppedHitList.Add( hit );
            }

            // The event's list is rewritten in place so the window uses the collapsed hits, then
            // sorted again because body hits replaced the originals.
            e.Hitlist.Clear();
            e.Hitlist.AddRange( choppedHitList );
            e.Hitlist.Sort();
        }

        public override void StartClick( ILine cursorRay )
        {
            // A click with no preselection clears everything unless Control is held, in which case
            // the existing selection stays.
            if ( CurrentContext.Preselection != null )
            {
                var selectedEvals = new List<IEvaluation> { CurrentContext.Preselection };

                // With Control held, the new pick is added to the bodies and beams already selected,
                // and the connected set is emptied because AddTopologies rebuilds it from all of them.
                if ( ModifierKeyHelper.IsPressed( System.Windows.Forms.Keys.Control ) )
                {
                    // AddUnique keeps the preselection from being listed twice when it is already
                    // one of the selected bodies or beams.
                    selectedEvals.AddUnique( selectedBodies );
                    selectedEvals.AddUnique( selectedBeams );
                    connectedBodies.Clear();
                }
                else
                {
                    CleanUpSelection();
                }

                if ( selectedEvals.Any() )
                    AddTopologies( selectedEvals );
            }
            else if ( !ModifierKeyHelper.IsPressed( System.Windows.Forms.Keys.Control ) )
            {
                CleanUpSelection();
            }
        }

        /// <summary>
        /// Only bodies and sketch curves can be preselected or picked; beams are never accepted
        /// here, though AddTopologies also handles beams passed in from the selection.
        /// </summary>
        public override bool IsValid( IEvaluation target, bool preselection, bool initializing )
        {
            if ( target is null )
                return false;
            if ( target is INominalBody )
                return true;
            if ( target is ISketchCurve )
                return true;
            return false;
        }

        /// <summary>
        /// The tool-changed and click handlers call this before a fresh selection, so stale
        /// highlights and overlays do not remain.
        /// </summary>
        public void CleanUpSelection()
        {
            selectedBodies.Clear();
            connectedBodies.Clear();
            selectedBeams.Clear();
            connectedBeams.Clear();
            CurrentContext.ClearSelection();
            overlayAppearanceTracker.Clear( Window );
        }

        public override string Hint { get => Properties.HintResources.HighlightConnectedBodies; }

        /// <summary>
        /// Adds the given bodies, sketch curves and beams to the selection, finds what they are linked to,
        /// and repaints the body overlays; other kinds of evaluation are ignored.
        /// </summary>
        public void AddTopologies( ICollection<IEvaluation> topos )
        {
            // The lookups are rebuilt from the root part on every call; they map each face, edge,
            // beam, beam point and edge point to the shared group or connection that holds it.
            var designPart = Window.GetActiveContext<IDesignContext>().RootPart;
            Dictionary<INominalEdge, ISharedTopologyEdgeGroup> edgeNsLookup = new Dictionary<INominalEdge, ISharedTopologyEdgeGroup>();
            Dictionary<IBeam, ISharedTopologyEdgeGroup> beamNsLookup = new Dictionary<IBeam, ISharedTopologyEdgeGroup>();
            Dictionary<IBeamPoint, ISharedBeamVertexConnection> beamPointLookup = new Dictionary<IBeamPoint, ISharedBeamVertexConnection>();
            Dictionary<IEdgePoint, ISharedBeamVertexConnection> edgePointLookup = new Dictionary<IEdgePoint, ISharedBeamVertexConnection>();
            Dictionary<INominalFace, HashSet<ISharedBeamVertexConnection>> faceLookup = new Dictionary<INominalFace, HashSet<ISharedBeamVertexConnection>>();
            Dictionary<INominalFace, ISharedTopologyFaceGroup> nsFaceLookup = new Dictionary<INominalFace, ISharedTopologyFaceGroup>();
            var nsFaceList = designPart.GetChildren<ISharedTopologyFaceGroup>();
            var edgeList = designPart.GetChildren<ISharedTopologyEdgeGroup>();
            var beamList = designPart.GetChildren<ISharedBeamVertexConnection>();
            // Dictionary.Add throws ArgumentException on a repeated key, so each face may belong
            // to only one shared face group; the same holds for edges and beams in edge groups and
            // for points in vertex connections.
            foreach ( var nsFace in nsFaceList )
            {
                foreach ( var face in nsFace.Faces )
                {
                    nsFaceLookup.Add( face, nsFace );
                }

            }
            foreach ( var nsEdge in edgeList )
            {
                foreach ( var edge in nsEdge.Edges )
                {
                    edgeNsLookup.Add( edge, nsEdge );
                }
                foreach ( var beam in nsEdge.Beams )
                {
                    beamNsLookup.Add( beam, nsEdge );
                }
            }
            foreach ( var beamPoints in beamList )
            {
                foreach ( var beamPoint in beamPoints.BeamPoints )
                {
                    beamPointLookup.Add( beamPoint, beamPoints );
                }
                foreach ( var edgePoint in beamPoints.EdgePoints )
                {
                    edgePointLookup.Add( edgePoint, beamPoints );
                }
                // A face can touch several beam vertex connections, so faceLookup maps to a set;
                // the HashSet ignores a connection listed twice for the same face.
                foreach ( var face in beamPoints.Faces )
                {
                    HashSet<ISharedBeamVertexConnection> pointList;
                    if ( !faceLookup.TryGetValue( face, out pointList ) )
                    {
                        pointList = new HashSet<ISharedBeamVertexConnection>();
                        faceLookup.Add( face, pointList );
                    }
                    pointList.Add( beamPoints );
                }
            }

            foreach ( var top in topos )
            {
                if ( top is INominalBody body )
                {
                    selectedBodies.Add( body );

                    // bodies+beams connected to the edges
                    foreach ( var edge in body.Edges )
                    {
                        // TryGetValue leaves edgegroup null for an edge in no shared group, so the
                        // null check skips that edge.
                        edgeNsLookup.TryGetValue( edge, out var edgegroup );
                        if ( edgegroup != null )
                        {
                            foreach ( var nsedge in edgegroup.Edges )
                            {
                                // Every edge in the group, the body's own included, adds its
                                // parent body; the ExceptWith on selectedBodies later removes the
                                // body itself.
                                connectedBodies.Add( nsedge.Parent );
                            }
                            foreach ( var nsbeam in edgegroup.Beams )
                            {
                                connectedBeams.Add( nsbeam );
                            }
                        }

                        // Each end point of the edge that is tied to a beam vertex connection adds
                        // the beams whose points share that connection.
                        foreach ( var point in ( (IDesignEdge)edge ).GetEndPoints() )
                        {
                            edgePointLookup.TryGetValue( point, out var bp );
                            if ( bp != null )
                            {
                                foreach ( var beamPoint in bp.BeamPoints )
                                {
                                    connectedBeams.Add( beamPoint.Parent );
                                }
                            }
                        }
                    }

                    // bodies+beams connected to the faces
                    foreach ( var face in body.Faces )
                    {
                        nsFaceLookup.TryGetValue( face, out var facegroup );
                        if ( facegroup != null )
                        {
                            foreach ( var nsface in facegroup.Faces )
                            {
                                connectedBodies.Add( nsface.Parent );
                            }
                        }

                        // A face touching vertex connections links to every beam, every body
                        // owning an edge point and every body owning a face in those connections.
                        faceLookup.TryGetValue( face, out var pointList );
                        if ( pointList != null )
                        {
                            foreach ( var bp in pointList )
                            {
                                foreach ( var bpt in bp.BeamPoints )
                                {
                                    connectedBeams.Add( bpt.Parent );
                                }
                                foreach ( var ep in bp.EdgePoints )
                                {
                                    connectedBodies.Add( ep.GetParent<INominalBody>() );
                                }
                                foreach ( var nsface in bp.Faces )
                                {
                                    connectedBodies.Add( nsface.Parent );
                                }
                            }
                        }
                    }
                }
                else if ( top is ISketchCurve || top is IBeam )
                {
                    // A sketch curve is resolved to its beam, so selecting either the curve or the
                    // beam gives the same result.
                    var beam = top as IBeam ?? BeamReferenceHelper.GetBeamForSegment( (ISketchCurve)top );
                    selectedBeams.Add( beam );
                    beamNsLookup.TryGetValue( beam, out var beamGroup );
                    if ( beamGroup != null )
                    {
                        foreach ( var edge in beamGroup.Edges )
                        {
                            connectedBodies.Add( edge.Parent );
                        }
                        foreach ( var nsbeam in beamGroup.Beams )
                        {
                            connectedBeams.Add( nsbeam );
                        }
                    }
                    // A beam end in a vertex connection links to that connection's beams,
                    // edge-point bodies and face bodies; this beam comes back too and is removed
                    // by ExceptWith.
                    foreach ( var beamEnd in beam.GetEndPoints() )
                    {
                        beamPointLookup.TryGetValue( beamEnd, out var pair );
                        if ( pair != null )
                        {
                            foreach ( var beamPoint in pair.BeamPoints )
                            {
                                connectedBeams.Add( beamPoint.Parent );
                            }
                            foreach ( var ep in pair.EdgePoints )
                            {
                                connectedBodies.Add( ep.GetParent<INominalBody>() );
                            }
                            foreach ( var face in pair.Faces )
                            {
                                connectedBodies.Add( face.Parent );
                            }
                        }
                    }
                }
                // Subtracting after each topology keeps selected items out of the connected sets;
                // e.g. bodies A and B share a face and both are picked: after A, connected is {B};
                // after B, it gains A and B and then loses both, ending empty.
                connectedBeams.ExceptWith( selectedBeams );
                connectedBodies.ExceptWith( selectedBodies );
            }

            var window = Window;
            // Previous overlays are cleared first, so bodies no longer connected or selected lose
            // their colour.
            overlayAppearanceTracker.Clear( window );
            if ( connectedBodies.Count > 0 )
            {
                OverlayAppearance appearance = new OverlayAppearance( null, ColorValue.Mix( Color.Fuchsia, Color.White, .4f ), null, null, false );
                foreach ( var item in connectedBodies )
                {
                    overlayAppearanceTracker.SetOverlayAppearance( window, item, appearance );
                }
            }
            // Selected bodies are painted after the connected ones; the two sets are disjoint
            // after the subtraction, so no body gets both appearances.
            if ( selectedBodies.Count > 0 )
            {
                OverlayAppearance appearance = new OverlayAppearance( null, Color.Aquamarine );
                foreach ( var item in selectedBodies )
                {
                    overlayAppearanceTracker.SetOverlayAppearance( window, item, appearance );
                }
            }
        }

        /// <summary>
        /// Beams are drawn directly on each render rather than through overlays; beams with no path
        /// are skipped, and true is always returned.
        /// </summary>
        public override bool Render( IGraphics graphics, double pixelSize, bool highLight )
        {
            if ( connectedBeams.Count > 0 )
            {
                foreach ( var beam in connectedBeams )
                {
                    if ( beam.TryGetPath( out var path ) )
                    {
                        graphics.DrawLine( path.GetPolyline(), 2, Color.Fuchsia, false );
                    }
                }
            }
            // The selected beams are drawn second, in aquamarine, the same colour used for
            // selected bodies.
            if ( selectedBeams.Count > 0 )
            {
                foreach ( var beam in selectedBeams )
                {
                    if ( beam.TryGetPath( out var path ) )
                    {
                        graphics.DrawLine( path.GetPolyline(), 2, Color.Aquamarine, false );
                    }
                }
            }
            return true;
        }
    }
}
