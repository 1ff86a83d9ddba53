/*
 * Runs an interactive tool that splits hexa blocks in one of several ways, chosen by the current
 * ToolMode and by a static split-method value shared with the nested options group. Turning
 * IsEnabled on registers the tool-guide command handlers and the preselection events. Each
 * preselection change refreshes the target edge and split point, and PreviewSplit shows a
 * dimension for them. Render draws markers and purple split lines, and IsValid limits what may be
 * picked in each mode. Clicks (StartClick), the Complete command and entered dimensions
 * (OnSetDimension) read the window's root selection, build a split command and run it through
 * Session.Current.ExecuteCommand.
 */
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using Microsoft.Win32;
using System;
using OblaLio.Geometry;
using System.Windows.Forms;


using OblaLio.UICommands;
using OblaLio.Commands;
using OblaLio.BlockModeler;
using Point = OblaLio.Geometry.Point3D;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Implements the dimension-scheme support interface so that the scheme built in the
    /// constructor can call back into OnSetDimension when the user finishes typing a dimension
    /// value.
    /// </summary>
    internal class SplitBlockToolHandler : BaseToolHandler, ISupportSplitBlockDemensionScheme
    {
        #region Options Group

        /// <summary>
        /// Options-panel group for the split tool, bound to one handler instance; its command
        /// handlers change the tool's shared split method and mode, and hold the snap-vertices
        /// flag.
        /// </summary>
        public sealed class SplitBlockOptions : DynamicToolOptionsPanelGroupBuilder
        {
            #region Construction

            internal SplitBlockOptions( IDynamicToolOptionsPanel owner, SplitBlockToolHandler handler )
                : base( owner )
            {
                this.handler = handler;
                // Passing true attaches both option command handlers; the same helper called with
                // false would detach them.
                this.SetCommandHandlers( true );
            }

            /// <summary>
            /// Runs once per process, before the first instance is created or any static member is
            /// used.
            /// </summary>
            static SplitBlockOptions()
            {
                CreateCommands();
            }

            #endregion

            /// <summary>
            /// Lets the option handlers do nothing while the tool is inactive and lets them switch
            /// the tool's mode directly.
            /// </summary>
            private readonly SplitBlockToolHandler handler;

            public override void OnValueChanged( IOption source )
            {
                if ( base.IsDisposed )
                    return;
                if ( UndoManagerBase.Instance.IsRolling )
                    return;
            }

            private void SetCommandHandlers( bool add )
            {
                // Pairs each command name with its execute delegate and its update delegate, so
                // the UI can both run the command and refresh its checked state.
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers( "Blk.SplitSnapVertices", SplitSnapVertices_Execute, SplitSnapVertices_Update, add );
                OblaLio.UICommands.UICommandHelper.SetCommandHandlers( "Blk.SplitFromProjections", SplitFromProjections_Execute, SplitFromProjections_Update, add );
            }

            protected override string HeaderText
            {
                get
                {
                    return Properties.Resources.SplitBlockOptionsGroupHeader;
                }
            }

            protected override Image HeaderImage
            {
                get
                {
                    return Properties.ImageResources.ToolOptionsHeader16;
                }
            }

            private static void CreateCommands()
            {
            }

            /// <summary>
            /// Gets or sets whether the snap vertices option is checked.
            /// </summary>
            public bool SnapVertices
            {
                get
                {
                    return this.snapVertices;
                }
                set
                {
                    this.snapVertices = value;
                }
            }

            private bool snapVertices;

            /// <summary>
            /// Sets the static split method, so UsingFromProjections becomes true on every handler,
            /// and moves to Edge mode; in Edge mode ValidEdgeFilter then accepts any edge because
            /// UsingFromProjections short-circuits the free-or-swept block test.
            /// </summary>
            private void SplitFromProjections_Execute( object sender, UICommandEventArgs e )
            {
                if ( !handler.IsActive ) return;
                splitFreeBlockMethod = SplitFreeBlockMethodType.FromProjections;
                handler.mode = ToolMode.Edge;
            }

            /// <summary>
            /// The update handlers keep each command's checked state in step with the current
            /// values; while the tool is inactive they return early and leave the command as it
            /// was.
            /// </summary>
            private void SplitFromProjections_Update( object sender, EventArgs e )
            {
                if ( !handler.IsActive ) return;
                UICommand command = (UICommand)sender;
                command.Checked = splitFreeBlockMethod == SplitFreeBlockMethodType.FromProjections;
            }

            /// <summary>
            /// Flips the flag that StartClick and OnSetDimension pass as updateVertices to the
            /// edge-split and extend-edge commands.
            /// </summary>
            private void SplitSnapVertices_Execute( object sender, UICommandEventArgs e )
            {
                if ( !handler.IsActive ) return;
                snapVertices = !snapVertices;
            }

            private void SplitSnapVertices_Update( object sender, EventArgs e )
            {
                if ( !handler.IsActive ) return;
                UICommand command = (UICommand)sender;
                command.Checked = snapVertices;
            }

        }

        #endregion

        /// <summary>
        /// Read-only views over the static split method; they compare against different enum
        /// values, so at most one of them is true at a time.
        /// </summary>
        public bool UsingBlendAcrossLoops { get { return splitFreeBlockMethod == SplitFreeBlockMethodType.BlendAcrossLoops; } }
        public bool UsingFromProjections { get { return splitFreeBlockMethod == SplitFreeBlockMethodType.FromProjections; } }
        public bool UsingAtEdges { get { return splitFreeBlockMethod == SplitFreeBlockMethodType.AtEdges; } }

        private SplitBlockOptions SplitBlockOptionsGroup = null;
        /// <summary>
        /// Static, so every handler instance and options group shares it and it keeps its value
        /// between uses of the tool; it starts as AtEdges and the Complete command sets it back to
        /// AtEdges.
        /// </summary>
        private static SplitFreeBlockMethodType splitFreeBlockMethod = SplitFreeBlockMethodType.AtEdges;


        /// <summary>
        /// Current pick stage of the tool; IsValid, Render, StartClick and the Complete command all
        /// branch on it, and the tool-guide commands set it.
        /// </summary>
        public enum ToolMode
        {
            Target,
            Point,
            Edge,
            EdgeOrFace,
            ExtendEdge,
            LinkedEdgeDirection
        };

        /// <summary>
        /// Created once per handler with the window's root UI object; PreviewSplit adds and removes
        /// dimensions through it, and it calls OnSetDimension back.
        /// </summary>
        private readonly SplitBlockToolDimensionScheme dimensionScheme;

        public SplitBlockToolHandler(IInteractionWindow window)
            : base(window)
        {
            dimensionScheme = new SplitBlockToolDimensionScheme(this, window.RootUIObject);
        }

        #region IToolHandler methods
        /// <summary>
        /// Enable creates a new options group bound to the panel; disable disposes the group made
        /// earlier, so an enable call must come before a disable call.
        /// </summary>
        public override void InitializeToolOptions( IDynamicToolOptionsPanel optionsPanel, bool enable )
        {
            if ( enable )
            {
                SplitBlockOptionsGroup = new SplitBlockOptions( optionsPanel, this );
            }
            else
            {
                SplitBlockOptionsGroup.Dispose();
            }
        }

        public SplitBlockToolHandler.ToolMode Mode
        {
            get { return mode; }
        }

        /// <summary>
        /// Starts in Target, where picks select the blocks or faces to split.
        /// </summary>
        ToolMode mode = ToolMode.Target;

        /// <summary>
        /// Last refined preselection point; Point.Origin stands for no point, and PreviewSplit and
        /// Render skip the split preview while it equals Point.Origin.
        /// </summary>
        private Point targetSplitLocation;
        private IBlockEdge targetBlockEdge;
        /// <summary>
        /// Vertices picked in Point mode, reloaded from the root selection on each click; Render
        /// and Hint read them to draw connecting lines and choose the hint.
        /// </summary>
        private ICollection<IBlockVertex> blockVertices;
        /// <summary>
        /// Edges and faces of the primary selection, reloaded whenever the Complete command is
        /// updated or run; ValidEdgeOrFaceFilter reads their counts to keep edge and face picks
        /// from mixing.
        /// </summary>
        private ICollection<IBlockEdge> blockEdges;
        private ICollection<IBlockVolume> targetBlocks;
        private ICollection<IBlockFace> targetFaces;
        private ICollection<IBlockFace> blockFaces;
        /// <summary>
        /// Edges of the secondary selection, filled only while NextSelectionAlt is set; the
        /// FromProjections branch of Complete turns them into the vertex list for the imprint
        /// command.
        /// </summary>
        private ICollection<IBlockEdge> secondaryBlockEdges;


        /// <summary>
        /// Enabling or disabling the tool adds or removes the tool-guide command handlers and the
        /// two preselection event handlers together, so the tool reacts to none of them while
        /// disabled.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                base.IsEnabled = value;
                SetCommandHandlers( value );
                if ( value )
                {
                    base.Window.PreselectionHitListChanged += new OnPreselectionHitListChangedEventHandler( Window_PreselectionHitListChanged );
                    base.Window.PreselectionHitChanged += new EventHandler( PreselectionHitChanged );
                }
                else
                {
                    // Removing with a newly built delegate works because delegate equality
                    // compares the target object and the method, not the delegate instance.
                    base.Window.PreselectionHitListChanged -= new OnPreselectionHitListChangedEventHandler( Window_PreselectionHitListChanged );
                    base.Window.PreselectionHitChanged -= new EventHandler( PreselectionHitChanged );
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns a hint only when at least two vertices are picked and CanSplitBy2Vertices
        /// rejects them; that method is true only for exactly two vertices, so three or more picked
        /// vertices always bring up the hint, and two vertices that share no usable face do too.
        /// </summary>
        public override string Hint
        {
            get
            {
                if ( ( blockVertices != null ) && ( blockVertices.Count >= 2 ) )
                {
                    if ( ( blockVertices.Count >= 2 ) && !CanSplitBy2Vertices( blockVertices ) )
                        return OblaLio.Properties.HintResources.SplitBlockFaceBy2moreVertices;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// A change to the hit list reads the edge from Preselection, while a change of the single
        /// hit reads it from PreselectionHit.TargetEvaluation; both then rebuild the preview.
        /// </summary>
        void Window_PreselectionHitListChanged( object sender, PreselectionHitListEventArgs e )
        {
            this.UpdatePreview( false );
        }

        void PreselectionHitChanged( object sender, EventArgs eventArgs )
        {
            this.UpdatePreview( true );
        }

        /// <summary>
        /// Does nothing while a dimension is being typed, so moving the mouse does not replace the
        /// dimension under edit; otherwise it refreshes the target edge and split point and then
        /// previews.
        /// </summary>
        void UpdatePreview( bool hitChange )
        {
            if ( DimensionScheme.IsEnteringDimension() )
                return;

            if ( hitChange )
                targetBlockEdge = CurrentContext.PreselectionHit.TargetEvaluation as IBlockEdge;
            else
                targetBlockEdge = CurrentContext.Preselection as IBlockEdge;
            SelectionPoint sp = CurrentContext.PreselectionPoint;
            // An empty selection point, or one with no refined position, maps to Point.Origin, the
            // marker for no split location.
            targetSplitLocation = sp.IsEmpty
                ? Point.Origin
                : sp.RefinedPoint.HasValue
                        ? sp.RefinedPoint.GetValueOrDefault()
                        : Point.Origin;
            PreviewSplit();
        }

        /// <summary>
        /// Outside Point mode, or with no edge under the cursor, it clears every dimension;
        /// otherwise it places a dimension for the edge at the split location when one exists and
        /// redraws the host window's scenes.
        /// </summary>
        private void PreviewSplit()
        {
            SelectionPoint selectionPoint = CurrentContext.PreselectionPoint;
            if ( targetBlockEdge == null || ( mode != ToolMode.Point ) )
            {
                DimensionScheme.RemoveDimensions();
                return;
            }

            if ( targetSplitLocation != Point.Origin )
            {
                DimensionScheme.CreateDimension( Window.RootUIObject, targetBlockEdge, this.targetSplitLocation );
            }

            ( base.Window as IHostWindow ).UpdateScenes();
        }

        /// <summary>
        /// Asks BlockingHelper to lay out a split of the edge at the given point; only on Success
        /// does it draw, in purple, the preview polyline of each face of the edge's parent that has
        /// one.
        /// </summary>
        private void PreviewSplitLine( GraphicsScene scene, IBlockEdge blockEdge, Point splitLoc, ICollection<IBlockFace> facesVisited = null )
        {
            // highlight diagonal
            BlockingHelper.SplitGridData splitGridData = BlockingHelper.InitializeSplitGridPreview( blockEdge, splitLoc );
            if ( splitGridData == BlockingHelper.SplitGridData.Success )
            {
                foreach ( IBlockFace fce in blockEdge.Parent.BlockFaces )
                {
                    Point[] polyLine = fce.SplitPreviewPolyLine;
                    if ( polyLine != null )
                        scene.DrawPolyline( polyLine, true, System.Drawing.Color.Purple, -1 );
                }
            }
        }

        #region IHandler methods

        /// <summary>
        /// Draws only in Point mode and returns true in every case, so the tool never reports a
        /// rendering failure to its caller.
        /// </summary>
        public override bool Render( IGraphics render, double pixelSize, bool highLight )
        {
            if ( !UsingAtEdgeLocation )
                return true;
            GraphicsScene scene = (GraphicsScene)render.OriginalScene;
            if ( this.mode == ToolMode.Point )
            {
                SelectionPoint selectionPoint = CurrentContext.PreselectionPoint;
                if ( ( targetBlockEdge != null ) && !selectionPoint.IsEmpty )
                {
                    if ( selectionPoint.RefinedPoint.HasValue )
                    {
                        Point pos = selectionPoint.RefinedPoint.GetValueOrDefault();
                        // The sphere radius is five times pixelSize, so the marker keeps the same
                        // size on screen at any zoom.
                        scene.DrawSphere( pos, pixelSize * 5, System.Drawing.Color.Khaki, DepthBuffer.Raised, false, false, false );
                        if ( targetSplitLocation != Point.Origin )
                        {
                            this.PreviewSplitLine( scene, targetBlockEdge, targetSplitLocation );
                        }
                    }
                }

                if ( blockVertices != null )
                {
                    foreach ( IBlockVertex blkPnt in blockVertices )
                    {
                        if ( blkPnt != null )
                        {
                            Point pos = blkPnt.Position;
                            scene.DrawSphere( pos, pixelSize * 5, System.Drawing.Color.Khaki, DepthBuffer.Raised, false, false, false );
                        }
                    }
                    // Draws purple guide lines between picked vertices that share no edge. ind
                    // starts at 1: the first pass only records the first vertex (ind becomes 2),
                    // the second draws the first-to-second line (ind becomes 3), and every later
                    // vertex is skipped. With picks A, B, C only A–B is drawn.
                    if ( blockVertices.Any() )
                    {
                        IBlockVertex prevPoint = blockVertices.FirstOrDefault();
                        int ind = 1;
                        foreach ( IBlockVertex point in blockVertices )
                        {
                            if ( ind != 3 )
                            {
                                var prevlst = point.BlockEdges;
                                var curlst = prevPoint.BlockEdges;
                                // The point != prevPoint test skips the first pass, where both
                                // refer to the first vertex; vertices that already share an edge
                                // get no line.
                                if ( ( point != prevPoint ) && !prevlst.Intersect( curlst ).Any() )
                                {
                                    LineSegment ls = new LineSegment( prevPoint.Position, point.Position );
                                    scene.DrawPolyline( ls.GetPolyline(), true, System.Drawing.Color.Purple, -1 );
                                }
                                prevPoint = point;
                                ++ind;
                            }
                        }
                        // ind is still not 3 only when a single vertex is picked; then a
                        // rubber-band line runs to the vertex under the mouse, unless the two
                        // share an edge.
                        if ( ( ind != 3 ) && ( CurrentContext.Preselection is IBlockVertex itemUnderMouse ) && ( itemUnderMouse != prevPoint ) )
                        {
                            var prevlst = itemUnderMouse.BlockEdges;
                            var curlst = prevPoint.BlockEdges;
                            if ( !prevlst.Intersect( curlst ).Any() )
                            {
                                LineSegment ls = new LineSegment( prevPoint.Position, itemUnderMouse.Position );
                                scene.DrawPolyline( ls.GetPolyline(), true, System.Drawing.Color.Purple, -1 );
                            }
                        }
                    }
                }
            }
            return true;
        }

        #endregion

        #region methods

        /// <summary>
        /// Filters what may be preselected or picked, according to the current mode.
        /// </summary>
        public override bool IsValid( IEvaluation target, bool preselection, bool initializing )
        {
            switch ( mode )
            {
                case ToolMode.Target:
                    // From-projections splits target faces; every other method targets block
                    // volumes.
                    return UsingFromProjections ? target is IBlockFace : target is IBlockVolume;
                case ToolMode.Point:
                    // Once any vertex is selected, only vertices that pass ValidVertexFilter are
                    // accepted. Before that, any vertex, or an edge whose cursor position passes
                    // ValidEdgeFilter, is accepted.
                    if ( ( CurrentContext.Selection != null ) && CurrentContext.Selection.OfType<IBlockVertex>().Any() )
                        return ValidVertexFilter( target as IBlockVertex );
                    else
                        return ( target is IBlockVertex ) || ( target is IBlockEdge && ValidEdgeFilter( target as IBlockEdge ) );
                case ToolMode.Edge:
                case ToolMode.ExtendEdge:
                    if ( !( target is IBlockEdge ) )
                        return false;
                    return ValidEdgeFilter( target as IBlockEdge );
                case ToolMode.EdgeOrFace:
                    if ( !( target is IBlockEdge ) && !( target is IBlockFace ) )
                        return false;
                    return ValidEdgeOrFaceFilter( target );
                case ToolMode.LinkedEdgeDirection:
                    // Edges count as linked edges only while the next selection goes to the
                    // secondary selection.
                    return target is IBlockEdge && ( Window as IHostWindow ).NextSelectionAlt;
            }
            return false;
        }

        /// <summary>
        /// A click on empty space lets the host window handle the selection, drops the picked
        /// vertices and, for the blend and projection methods, returns the tool to Edge mode.
        /// </summary>
        public override void StartClick( ILine cursorRay )
        {
            if ( CurrentContext.Preselection == null )
            {
                (Window as IHostWindow).HandleSelection();
                blockVertices.Clear();
                if ( UsingBlendAcrossLoops || UsingFromProjections )
                {
                    this.mode = ToolMode.Edge;
                }
                return;
            }

            // Sends the pick to the secondary selection and keeps NextSelectionAlt set, so more
            // linked edges can be added.
            if ( mode == ToolMode.LinkedEdgeDirection )
            {
                (Window as IHostWindow).HandleSelection( CurrentContext, true, true ); // secondary select
                (Window as IHostWindow).NextSelectionAlt = true;
                return;
            }

            (Window as IHostWindow).HandleSelection( CurrentContext, true, false );
            // Takes a fresh snapshot of the picked volumes and faces after the host has handled
            // the click; ValidVertexFilter later checks whether exactly one target face was
            // picked.
            if ( this.mode == ToolMode.Target )
            {
                targetBlocks.Clear();
                targetBlocks = ( (IHasSelection)( ( (IHasRootContext)Window ).RootContext ) ).Selection.OfType<IBlockVolume>().ToList();
                targetFaces.Clear();
                targetFaces = ( (IHasSelection)( ( (IHasRootContext)Window ).RootContext ) ).Selection.OfType<IBlockFace>().ToList();
            }

            // Extend-edge mode splits at once from the edge under the cursor, using the selected
            // volumes and the snap option, and then resets the selection.
            if ( UsingExtendEdge )
            {
                IBlockEdge blockEdge = CurrentContext.Preselection as IBlockEdge;
                if ( blockEdge != null )
                {
                    bool updateVertices = SplitBlockOptionsGroup.SnapVertices;
                    targetBlocks = ( (IHasSelection)( ( (IHasRootContext)Window ).RootContext ) ).Selection.OfType<IBlockVolume>().ToList();
                    Session.Current.ExecuteCommand( new SplitBlockExtendEdgeCommand( Window, blockEdge, targetBlocks, updateVertices ) );
                    (Window as IHostWindow).ResetSelection();
                }
            }
            else if ( UsingAtEdgeLocation )
            {
                // Reloads the picked vertices from the selection after this click so that the
                // count below includes it.
                if ( mode == ToolMode.Point )
                {
                    blockVertices.Clear();
                    blockVertices = ( (IHasSelection)( ( (IHasRootContext)Window ).RootContext ) ).Selection.OfType<IBlockVertex>().ToList();
                    if ( ( blockVertices != null ) && ( blockVertices.Count >= 2 ) )
                    {
                        // Two vertices that CanSplitBy2Vertices accepts split a face at once; four
                        // vertices split with all four. Three vertices, or two that fail the test,
                        // wait for more picks while Hint explains why.
                        if ( ( blockVertices.Count == 2 ) && CanSplitBy2Vertices( blockVertices ) )
                        {
                            Session.Current.ExecuteCommand( new SplitBlockFaceCommand( Window, blockVertices ) );
                            blockVertices.Clear();
                            (Window as IHostWindow).ResetSelection();
                        }
                        else if ( blockVertices.Count == 4 )
                        {
                            Session.Current.ExecuteCommand( new SplitBlockFaceCommand( Window, blockVertices ) );
                            // Need to reset vertex collection now! As the user cancels (esc) the command it removed the
                            // collection of all block points selected and an exception occurs, see OblaLio::PDN::25849.
                            blockVertices.Clear();
                            (Window as IHostWindow).ResetSelection();
                        }
                    }
                    else
                    {
                        // With fewer than two vertices picked, a click on an edge splits that edge
                        // at the refined cursor point; false marks the point as a position rather
                        // than a typed length.
                        IBlockEdge blockEdge = CurrentContext.Preselection as IBlockEdge;
                        if ( blockEdge != null )
                        {
                            SelectionPoint selectionPoint = CurrentContext.PreselectionPoint;
                            if ( !selectionPoint.IsEmpty )
                            {
                                if ( selectionPoint.RefinedPoint.HasValue )
                                {
                                    Point pos = selectionPoint.RefinedPoint.GetValueOrDefault();
                                    bool updateVertices = SplitBlockOptionsGroup.SnapVertices;
                                    targetBlocks = ( (IHasSelection)( ( (IHasRootContext)Window ).RootContext ) ).Selection.OfType<IBlockVolume>().ToList();
                                    Session.Current.ExecuteCommand( new SplitBlockEdgeCommand( Window, blockEdge, targetBlocks, pos, false, updateVertices ) );
                                    (Window as IHostWindow).ResetSelection();
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Fills the tool guide with the pick-mode buttons (point, edge, extend edge), the target
        /// and linked-edge buttons, and the Complete button.
        /// </summary>
        public override void InitializeToolGuideDialog( IToolGuideDialog dialog )
        {
            dialog.AddButtonGroup( new UICommand[] {
                     UICommandManager.Instance.GetUICommand("ToolGuideSplitBlockPointSelect"),
                     UICommandManager.Instance.GetUICommand("ToolGuideSplitBlockEdgeSelect"),
                    UICommandManager.Instance.GetUICommand("ToolGuideSplitBlockExtendEdgeSelect"),
                    }, ButtonGroupAlignment.Vertical );
            dialog.AddButtonGroup( new UICommand[] {
                UICommandManager.Instance.GetUICommand("ToolGuideSplitTargetSelect"),
                    UICommandManager.Instance.GetUICommand("ToolGuideSplitBlockSelectLinkedEdge")
                    }, ButtonGroupAlignment.Vertical );
            dialog.AddButton( UICommandManager.Instance.GetUICommand( "ToolGuideSplitBlockComplete" ) );
        }

        /// <summary>
        /// Attaches or detaches the execute and update handlers of all six tool-guide commands;
        /// called from the IsEnabled setter.
        /// </summary>
        private void SetCommandHandlers( bool add )
        {
            UICommandHelper.SetCommandHandlers( "ToolGuideSplitTargetSelect", ToolGuideSplitTargetSelect_Execute, ToolGuideSplitTargetSelect_Update, add );
            UICommandHelper.SetCommandHandlers( "ToolGuideSplitBlockPointSelect", ToolGuideSplitBlockPointSelect_Execute, ToolGuideSplitBlockPointSelect_Update, add );
            UICommandHelper.SetCommandHandlers( "ToolGuideSplitBlockExtendEdgeSelect", ToolGuideSplitBlockExtendEdgeSelect_Execute, ToolGuideSplitBlockExtendEdgeSelect_Update, add );
            UICommandHelper.SetCommandHandlers( "ToolGuideSplitBlockEdgeSelect", ToolGuideSplitBlockEdgeSelect_Execute, ToolGuideSplitBlockEdgeSelect_Update, add );
            UICommandHelper.SetCommandHandlers( "ToolGuideSplitBlockSelectLinkedEdge", ToolGuideSplitBlockSelectLinkedEdge_Execute, ToolGuideSplitBlockSelectLinkedEdge_Update, add );
            UICommandHelper.SetCommandHandlers( "ToolGuideSplitBlockComplete", ToolGuideSplitBlockComplete_Execute, ToolGuideSplitBlockComplete_Update, add );
        }
        /// <summary>
        /// Each mode command returns early while the tool is inactive; apart from the linked-edge
        /// command, each clears NextSelectionAlt so later picks go to the primary selection.
        /// </summary>
        private void ToolGuideSplitTargetSelect_Execute( object sender, UICommandEventArgs e )
        {
            if ( !IsActive )
                return;
            this.mode = ToolMode.Target;
            (Window as IHostWindow).NextSelectionAlt = false;
        }
        private void ToolGuideSplitTargetSelect_Update( object sender, EventArgs e )
        {
            if ( !IsActive )
                return;
            UICommand command = (UICommand)sender;
            command.Checked = ( this.mode == ToolMode.Target );
        }

        private void ToolGuideSplitBlockPointSelect_Execute( object sender, UICommandEventArgs e )
        {
            if ( !IsActive )
                return;
            this.mode = ToolMode.Point;
            (Window as IHostWindow).NextSelectionAlt = false;
        }
        private void ToolGuideSplitBlockPointSelect_Update( object sender, EventArgs e )
        {
            if ( !IsActive )
                return;
            UICommand command = (UICommand)sender;
            command.Checked = ( this.mode == ToolMode.Point );
        }


        private void ToolGuideSplitBlockExtendEdgeSelect_Execute( object sender, UICommandEventArgs e )
        {
            if ( !IsActive )
                return;
            this.mode = ToolMode.ExtendEdge;
            (Window as IHostWindow).NextSelectionAlt = false;
        }

        private void ToolGuideSplitBlockExtendEdgeSelect_Update( object sender, EventArgs e )
        {
            if ( !IsActive )
                return;
            UICommand command = (UICommand)sender;
            // Shows as checked only while picks go to the primary selection.
            command.Checked = ( this.mode == ToolMode.ExtendEdge ) && !( Window as IHostWindow ).NextSelectionAlt;
        }

        private void ToolGuideSplitBlockEdgeSelect_Execute( object sender, UICommandEventArgs e )
        {
            if ( !IsActive )
                return;
            // The blend method uses EdgeOrFace so that faces as well as edges can be picked; the
            // other methods use plain edges.
            this.mode = UsingBlendAcrossLoops ? ToolMode.EdgeOrFace : ToolMode.Edge;
            (Window as IHostWindow).NextSelectionAlt = false;
        }

        private void ToolGuideSplitBlockEdgeSelect_Update( object sender, EventArgs e )
        {
            if ( !IsActive )
                return;
            UICommand command = (UICommand)sender;
            command.Checked = (( this.mode == ToolMode.Edge ) || ( this.mode == ToolMode.EdgeOrFace )) && !(Window as IHostWindow).NextSelectionAlt;
        }

        private void ToolGuideSplitBlockSelectLinkedEdge_Execute( object sender, UICommandEventArgs e )
        {
            if ( !IsActive )
                return;
            // Sets NextSelectionAlt so that IsValid accepts edges in this mode and StartClick
            // sends picks to the secondary selection.
            this.mode = ToolMode.LinkedEdgeDirection;
            (Window as IHostWindow).NextSelectionAlt = true;
        }
        private void ToolGuideSplitBlockSelectLinkedEdge_Update( object sender, EventArgs e )
        {
            if ( !IsActive )
                return;
            UICommand command = (UICommand)sender;
            // The command is always hidden and is enabled only under the from-projections method;
            // it also shows as checked while a secondary pick is pending.
            command.Enabled = UsingFromProjections;
            command.Visible = false;
            command.Checked = this.mode == ToolMode.LinkedEdgeDirection || (Window as IHostWindow).NextSelectionAlt;
        }

        /// <summary>
        /// Completes a multi-pick split from the current primary selection; with no edges and no
        /// faces selected it returns before any command is built.
        /// </summary>
        private void ToolGuideSplitBlockComplete_Execute( object sender, UICommandEventArgs e )
        {
            if ( !IsActive )
                return;
            blockEdges.Clear();
            blockFaces.Clear();

            // primary selection
            blockEdges = ( (IHasSelection)( ( (IHasRootContext)Window ).RootContext ) ).Selection.OfType<IBlockEdge>().ToList();
            blockFaces = ( (IHasSelection)( ( (IHasRootContext)Window ).RootContext ) ).Selection.OfType<IBlockFace>().ToList();
            if ( ( blockEdges == null || blockEdges.Count == 0 ) && ( blockFaces == null || blockFaces.Count == 0 ) )
                return;

            // get parent block first
            List<IBlockVolume> parentBlocks = ( (IHasSelection)( ( (IHasRootContext)Window ).RootContext ) ).Selection.OfType<IBlockVolume>().ToList();
            List<IBlockFace> parentFaces = ( (IHasSelection)( ( (IHasRootContext)Window ).RootContext ) ).Selection.OfType<IBlockFace>().ToList();

            if ( ( Window as IHostWindow ).NextSelectionAlt )
                secondaryBlockEdges = ( (IHasSelection)( ( (IHasRootContext)Window ).RootContext ) ).SecondarySelection.OfType<IBlockEdge>().ToList();
            else
                secondaryBlockEdges = new List<IBlockEdge>();

            // For the at-edges and blend methods the parent block is the first selected volume;
            // failing that, it is the free block shared by all picked edges, or by all picked
            // faces when no edges are picked. Edges take priority over faces when building the
            // command.
            if ( UsingAtEdges || UsingBlendAcrossLoops )
            {
                IBlockVolume parentBlk = parentBlocks.FirstOrDefault();
                if ( parentBlk == null )
                {
                    if ( blockEdges != null && blockEdges.Count > 0 )
                        parentBlk = GetFreeBlockFromEdges( blockEdges );
                    else if ( blockFaces != null && blockFaces.Count > 0 )
                        parentBlk = GetFreeBlockFromFaces( blockFaces );
                }
                // The method is reset to AtEdges after the command is built, so BlendAcrossLoops
                // stays off for later uses of the tool. The field is static, so this affects every
                // instance.
                if ( parentBlk != null && blockEdges != null && blockEdges.Count > 0 )
                {
                    Session.Current.ExecuteCommand( new SplitBlockByEdgesCommand( Window, blockEdges, parentBlk, null, splitFreeBlockMethod ) );
                    (Window as IHostWindow).ResetSelection();
                }
                else if ( parentBlk != null && blockFaces != null && blockFaces.Count > 0 )
                {
                    Session.Current.ExecuteCommand( new SplitBlockByEdgesCommand( Window, null, parentBlk, blockFaces, splitFreeBlockMethod ) );
                    (Window as IHostWindow).ResetSelection();
                }
                // Runs whether or not a command was executed above.
                splitFreeBlockMethod = SplitFreeBlockMethodType.AtEdges;
            }
            else if ( UsingFromProjections )
            {
                // Builds the symmetric difference of the linked edges' end vertices: each vertex
                // seen an even number of times cancels out, leaving the ends of an open chain.
                // Edges A–B then B–C give [A, C]; a closed loop A–B, B–C, C–A gives an empty list.
                List<IBlockVertex> Verts = new List<IBlockVertex>();
                // secondaryBlockEdges is empty unless NextSelectionAlt is true, so without a
                // linked edge selection no vertices are added.
                foreach ( var ed in secondaryBlockEdges )
                {
                    if ( Verts.Count == 0 )
                    {
                        Verts.Add( ed.StartVertex );
                        Verts.Add( ed.EndVertex );
                    }
                    else
                    {
                        if ( Verts.Contains( ed.StartVertex ) )
                        {
                            Verts.Remove( ed.StartVertex );
                        }
                        else
                        {
                            Verts.Add( ed.StartVertex );
                        }
                        if ( Verts.Contains( ed.EndVertex ) )
                            Verts.Remove( ed.EndVertex );
                        else
                            Verts.Add( ed.EndVertex );
                    }
                }
                // The imprint command is built only when at least one face is selected to imprint
                // on.
                if ( parentFaces.Count > 0 )
                {
                    Session.Current.ExecuteCommand( new SplitBlockByImprintCommand( Window, blockEdges, parentFaces, Verts ) );
                    (Window as IHostWindow).ResetSelection();
                }
            }
            // After completing from Target or linked-edge mode, picks return to the primary
            // selection in Edge mode, ready for the next split.
            if ( this.mode == ToolMode.Target || this.mode == ToolMode.LinkedEdgeDirection )
            {
                (Window as IHostWindow).NextSelectionAlt = false;
                this.mode = ToolMode.Edge;
            }
        }

        /// <summary>
        /// Also refreshes blockEdges and blockFaces each time the UI updates the command, which
        /// keeps the counts read by ValidEdgeOrFaceFilter current; Complete is enabled while any
        /// edge or face is selected.
        /// </summary>
        private void ToolGuideSplitBlockComplete_Update( object sender, EventArgs e )
        {
            if ( !IsActive )
                return;
            UICommand command = (UICommand)sender;

            blockEdges = ( (IHasSelection)( ( (IHasRootContext)Window ).RootContext ) ).Selection.OfType<IBlockEdge>().ToList();
            blockFaces = ( (IHasSelection)( ( (IHasRootContext)Window ).RootContext ) ).Selection.OfType<IBlockFace>().ToList();
            command.Enabled = ( blockEdges != null && blockEdges.Count > 0 ) || ( blockFaces != null && blockFaces.Count > 0 );
            command.Checked = false;
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Null is rejected. With exactly one target face, only its top-face vertices pass. With no
        /// selection, or a vertex on no face, the vertex passes. Otherwise it passes only if
        /// BlockingHelper finds a face common to the selected vertices plus this one.
        /// </summary>
        private bool ValidVertexFilter( IBlockVertex vtx )
        {
            if ( vtx == null )
                return false;

            //if in face mode we should make sure we only select top face of block
            if ( this.targetFaces.Count == 1 )
                return this.targetFaces.First().TopFaceVerts.Contains( vtx );

            if ( CurrentContext.Selection == null )
                return true;

            List<IBlockVertex> verts = ( (IHasSelection)CurrentContext ).Selection.OfType<IBlockVertex>().ToList();
            IBlockFace face = vtx.BlockFaces.FirstOrDefault();
            if ( face == null )
                return true;
            verts.Add( vtx );

            IBlockFace commonFace = BlockingHelper.FindCommonFace( verts );
            if ( commonFace != null )
                return true;
            else
                return false;
        }

        /// <summary>
        /// In Edge mode an edge passes under the from-projections method, or when it lies on a free
        /// or swept block. In Point mode it fails when the cursor's parameter along it is below
        /// 0.03 or above 0.97: 0.5 passes, 0.98 fails. Every other mode, and Point mode without a
        /// refined point, passes the edge.
        /// </summary>
        private bool ValidEdgeFilter( IBlockEdge edge )
        {
            double par = 0;
            if ( ( this.mode == ToolMode.Edge ) )
            {
                return UsingFromProjections || EdgeOnFreeOrSweptBlock( edge );
            }
            else if ( ( this.mode == ToolMode.Point ) )
            {
                SelectionPoint selectionPoint = CurrentContext.PreselectionPoint;
                if ( !selectionPoint.IsEmpty )
                {
                    if ( selectionPoint.RefinedPoint.HasValue )
                    {
                        Point pos = selectionPoint.RefinedPoint.GetValueOrDefault();
                        par = BlockingHelper.GetEdgePar( edge, pos );
                        if ( ( par < 0.03 ) || ( par > 0.97 ) )
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Keeps edge and face picks apart in EdgeOrFace mode: an edge is accepted only while no
        /// faces are collected, and a face only while no edges and at most one face are collected.
        /// The face must also lie on a free block.
        /// </summary>
        private bool ValidEdgeOrFaceFilter( IEvaluation eval )
        {
            if ( mode != ToolMode.EdgeOrFace )
                return false;

            if ( eval is IBlockEdge )
            {
                if ( blockFaces.Count > 0 )
                    return false;
                return ValidEdgeFilter( eval as IBlockEdge );
            }
            else if ( eval is IBlockFace )
            {
                if ( blockEdges.Count > 0 || blockFaces.Count > 1 )
                    return false;

                return FaceOnFreeBlock( eval as IBlockFace );
            }
            return false;
        }

        private bool UsingAtEdgeLocation
        {
            get { return ( mode == ToolMode.Point ); }
        }

        private bool UsingExtendEdge
        {
            get { return ( mode == ToolMode.ExtendEdge ); }
        }

        /// <summary>
        /// True when any vertex of the first swept loop also appears in the second, that is, when
        /// the two loops touch.
        /// </summary>
        private bool SweptLoopsPinched( IBlockFace blkFace, int loop1, int loop2 )
        {
            for ( int j = 0; j < blkFace.SweptLoops[loop1].Length; j++ )
            {
                IBlockVertex curVert = blkFace.SweptLoops[loop1][j];
                if ( blkFace.SweptLoops[loop2].Contains( curVert ) )
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Only a pair of vertices can qualify, and the check looks only at faces shared by both. A
        /// structured shared face accepts the pair at once. For any other shared face, the pair
        /// passes if their master vertices lie in the same swept loop, or in two loops that share a
        /// vertex.
        /// </summary>
        private bool CanSplitBy2Vertices( ICollection<IBlockVertex> vertices )
        {
            bool result = false;
            if ( vertices.Count == 2 )
            {
                IBlockVertex[] verts = vertices.ToArray();
                ICollection<IBlockFace> nlist = verts[0].BlockFaces;
                ICollection<IBlockFace> list = verts[1].BlockFaces;
                List<IBlockFace> lst = nlist.Intersect( list ).ToList();

                IBlockVertex vert0 = Occurrence.GetMaster( verts[0] );
                IBlockVertex vert1 = Occurrence.GetMaster( verts[1] );

                foreach ( var fc in lst )
                {
                    if ( fc.Structured )
                    {
                        result = true;
                        break;
                    }
                    else
                    {
                        int ind0 = -1;
                        int ind1 = -1;

                        // ind0 and ind1 keep the last loop found for each vertex; the break ends
                        // only this inner loop, and result carries the match out.
                        for ( int i = 0; i < fc.NumSweptLoops; i++ )
                        {
                            if ( fc.SweptLoops[i].Contains( vert0 ) )
                                ind0 = i;
                            if ( fc.SweptLoops[i].Contains( vert1 ) )
                                ind1 = i;
                            if ( ( ind0 > -1 ) && ( ind1 > -1 ) && ( ind0 == ind1 ) )
                            {
                                result = true;
                                break;
                            }
                        }
                        if ( ( ind0 > -1 ) && ( ind1 > -1 ) && SweptLoopsPinched( fc, ind0, ind1 ) )
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Narrows the candidates to the volumes shared by every edge and returns the first free
        /// one. Edges on {B1, B2} and {B2, B3} leave {B2}, which is returned only if it is free;
        /// with no shared free volume the result is null.
        /// </summary>
        private IBlockVolume GetFreeBlockFromEdges( ICollection<IBlockEdge> edges )
        {
            if ( edges.Count == 0 )
                return null;

            var vols = edges.First().BlockVolumes;
            foreach ( IBlockEdge ed in edges )
            {
                vols = vols.Intersect( ed.BlockVolumes ).ToList();
            }
            foreach ( IBlockVolume block in vols )
            {
                if ( block.HexaBlockType == HexaBlockType.Free )
                    return block;
            }
            return null;
        }

        /// <summary>
        /// Same narrowing as for edges, applied to the volumes of each face: the first free volume
        /// shared by all faces is returned, or null.
        /// </summary>
        IBlockVolume GetFreeBlockFromFaces( ICollection<IBlockFace> faces )
        {
            if ( faces.Count == 0 )
                return null;

            var vols = faces.First().BlockVolumes;
            foreach ( IBlockFace fc in faces )
            {
                vols = vols.Intersect( fc.BlockVolumes ).ToList();
            }
            foreach ( IBlockVolume block in vols )
            {
                if ( block.HexaBlockType == HexaBlockType.Free )
                    return block;
            }
            return null;
        }

        private bool EdgeOnFreeBlock( IBlockEdge edge )
        {
            if ( edge == null )
                return false;

            foreach ( IBlockVolume b in edge.BlockVolumes )
            {
                if ( b.HexaBlockType == HexaBlockType.Free )
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Null is rejected; otherwise the edge qualifies when any volume that contains it is a
        /// free or a swept block.
        /// </summary>
        private bool EdgeOnFreeOrSweptBlock( IBlockEdge edge )
        {
            if ( edge == null )
                return false;

            foreach ( IBlockVolume b in edge.BlockVolumes )
            {
                if ( ( b.HexaBlockType == HexaBlockType.Free ) || ( b.HexaBlockType == HexaBlockType.Swept ) )
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True when any volume containing the face is a free block.
        /// </summary>
        private bool FaceOnFreeBlock( IBlockFace face )
        {
            foreach ( IBlockVolume blk in face.BlockVolumes )
            {
                if ( blk.HexaBlockType == HexaBlockType.Free )
                    return true;
            }
            return false;
        }
        #endregion

        #region InterfaceSupport_SplitBlockToolDimensionScheme

        /// <summary>
        /// Called by the dimension scheme; a cancelled dimension does nothing. An entered value
        /// splits the given edge at the point, passing on whether the value was a length and the
        /// current snap option.
        /// </summary>
        public void OnSetDimension( bool entered, Point point, IBlockEdge blockEdge, bool useLengthDimension )
        {
            if ( !entered )
            {
                return;
            }
            bool updateVertices = SplitBlockOptionsGroup.SnapVertices;
            targetBlocks = ( (IHasSelection)( ( (IHasRootContext)Window ).RootContext ) ).Selection.OfType<IBlockVolume>().ToList();
            Session.Current.ExecuteCommand( new SplitBlockEdgeCommand( Window, blockEdge, targetBlocks, point, useLengthDimension, updateVertices ) );
        }

        /// <summary>
        /// Used by UpdatePreview and PreviewSplit to check whether a dimension is being typed and
        /// to add or remove preview dimensions.
        /// </summary>
        public SplitBlockToolDimensionScheme DimensionScheme { get { return this.dimensionScheme; } }

        #endregion
    }

}
