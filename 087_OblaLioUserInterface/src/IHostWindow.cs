/*
 * Declares what a window hosting the document's graphics scenes must provide: selection and
 * preselection state, view and camera control, display options, clip views, markup, physics
 * display and access to the WinForms control. Many display options share one shape: a get-only
 * property reports the state, and a Set, Show, Enable or Change method changes it along with a
 * bool for updating the scenes. UpdateScenes is also offered as a separate call. Selection is
 * exposed as hits: a current hit, a preselection hit, a hit list, and methods that step from one
 * hit to another. The interface extends IDisposable and INotifyDisposed, so whoever owns a window
 * is responsible for disposing it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using DxWrapper;
using Box = OblaLio.Geometry.Box;
using Matrix = OblaLio.Geometry.Matrix;

namespace OblaLio.UserInterface
{
  /// <summary>
  /// Extends eight other interfaces, so an implementation must meet all of their contracts as well
  /// as the members below, and an IHostWindow can be passed wherever one of those bases is
  /// expected.
  /// </summary>
  public interface IHostWindow : IImplicitCustomObjectContainer, INotifyDisposed, IDisposable, IHasSelectionPostFilters, IHasSectionSiteReadOnly, IHasVisualOverrideProvider, IHasRootContext, IDocHolder
  {
    int Id { get; }
    int Index { get; }
    IEvalSpace Object { get; }
    IEvalContext EvalContext { get; }
    GraphicsScene SelectedView { get; }
    void SetFaceColors(ComponentsFacesColors faceColors);
    /// <summary>
    /// Looks up colors for one occurrence, given by its component path and root part, and returns
    /// them keyed by face; SetFaceColors instead takes one whole ComponentsFacesColors value.
    /// </summary>
    IDictionary<INominalFace, Color> GetFaceColors(IComponent[] path, IPart rootPart);
    /// <summary>
    /// Both walks return IEnumerable rather than a list, so no snapshot is promised; a caller that
    /// iterates twice, or edits the model while iterating, should copy the sequence first.
    /// </summary>
    IEnumerable<IDesignBody> WalkVisibleBodies(IPart rootPart);
    /// <summary>
    /// Each Pair groups one sketch curve container with a sequence of its curves.
    /// </summary>
    IEnumerable<Pair<ISketchCurveContainer, IEnumerable<ISketchCurve>>> WalkVisibleSketchCurves();

    event InputContextActivatedEventHandler InputContextActivated;
    /// <summary>
    /// A single bool carries the activation state, so one method covers both becoming active and
    /// becoming inactive.
    /// </summary>
    void OnInputContextActivated( bool active );

    SelectionType NextSelectionType { get; }
    /// <summary>
    /// This style and DrawPreselection are settable, unlike the other preselection members here, so
    /// callers can override how preselection is drawn.
    /// </summary>
    SelectionStyle PreSelectionStyleOverride { get; set; }
    bool DrawPreselection { get; set; }
    bool PreSelectionChanged { get; }
    LoopSelectionState LoopSelectionState { get; }

    bool IsSelected(IEvaluation eval);

    ICustomSelection CustomSelection { get; }

    SelectionHit CurrentHit { get; }
    SelectionHit PreselectionHit { get; }
    IList<SelectionHit> CurrentHitList { get; }
    /// <summary>
    /// Both steppers take the hit to move from and keep no position of their own on this interface,
    /// so the caller holds the current hit and passes it back on each call.
    /// </summary>
    SelectionHit GetNextHit( SelectionHit oldHit );
    SelectionHit GetPreviousHit( SelectionHit oldHit );
    SelectionHit HandleHit { get; }
    SelectionPoint PreviousClickPreselection { get; }

    void SetPreselection( SelectionHit selectionHit );
    /// <summary>
    /// Takes the scene and cursor ray explicitly, so a hit can be computed for any scene in Scenes,
    /// not only SelectedView or ActiveView.
    /// </summary>
    SelectionHit GetPreselectionHit( GraphicsScene scene, ICursorRay cursorRay );
    void OnSelectionChanged( SelectionEventArgs e );
    bool OnSelectingChanged( SelectionChangingEventArgs e );
    void OnPreselectionHitListChanged(PreselectionHitListEventArgs e);
    TransientGeometryManager TransientGeometryManager { get; }
    SelectionByType Selected { get; }

    SelectionType PreselectionSelectionType { get; }
    void ResetSelection();
    void ForcePreselectionHit( GraphicsScene view );
    bool NoHitTestOnMouseMoveTryPreselect { get; }

    IDocument Document { get; }
    ISession Session { get; }

    IFrame MassPrincipalFrame { get; }
    bool IsShowMassPrincipalFrame { get; }
    bool ShowCrossSections { get; }
    /// <summary>
    /// DeferSection is the only settable member among these section, layout and grid members; the
    /// others are read-only here.
    /// </summary>
    bool DeferSection { get; set; }
    bool ShowLayoutCurves { get; }
    GridStyle GridStyle { get; }
    /// <summary>
    /// ClipDatums has no setter; UpdateClipDatums is the member here named for refreshing it.
    /// </summary>
    ClipDatums ClipDatums { get; }
    void UpdateClipDatums();
    IDatum GetLayoutDatumOnSectionPlane();
    PersistentId PersistentId { get; }

    WaterMark WaterMark { get; }
    IEnumerable<IDatumAxis> WalkDynamicDatumAxes();
    IEnumerable<ISegment> WalkVisitedCurveCenters();
    IEnumerable<INominalFace> WalkVisitedFacePoints();
    IMirrorDatumDisplay MirrorDatumDisplay { get; }
    bool InMirrorTool { get; set; }

    Set<INominalFace> GetCompositeRelationshipFaces();

    /// <summary>
    /// The two MultiValueDictionary results let one display item map to several evaluations, so
    /// read all values for a key rather than assuming one; DemandFaceControlPoints takes the scene
    /// it works on.
    /// </summary>
    MultiValueDictionary<RenderSketchItem, IEvaluation> DemandSweepSketchDisplays();
    ICollection<INominalFace> DemandFaceControlPoints( GraphicsScene scene );
    MultiValueDictionary<FaceControlPointDisplay, IEvaluation> DemandFaceControlPointDisplays();
    /// <summary>
    /// One call answers two questions: the return value concerns nomFace, and the out flag reports
    /// whether any face is being tweaked.
    /// </summary>
    bool IsFaceBeingTweaked(INominalFace nomFace, out bool isAnyFaceBeingTweaked);
    ISectionSketchList SectionSketches { get; }
    void DrawHandlers( IGraphics graphics, bool showUiGuide );
    /// <summary>
    /// Rendering has a setter, so the scene graph can be assigned from outside; code that keeps a
    /// reference should re-read the property rather than cache it.
    /// </summary>
    OblaLio.Display.SceneGraph Rendering { get; set; }
    bool EnableHitTestForUnloadedParts { get; }
    /// <summary>
    /// Takes a transform, as GetClipViewBoundingBox does; pass the matrix for the coordinate space
    /// the box will be compared in.
    /// </summary>
    Box GetRubberBandingBoundBox(Matrix trans);
    void ResetScenes();
    /// <summary>
    /// From here to ShowEnvironment, every option is changed through a method that takes
    /// updateScenes, and each state that is exposed is a get-only property.
    /// </summary>
    bool IsLineWeightEnabled { get; }
    void EnableLineWeight( bool enable, bool updateScenes );
    bool IsShowBodyInterference { get; }
    void ShowBodyInterference( bool show, bool updateScenes );
    bool IsShowAmbientOcclusionOnly { get; }
    void ShowAmbientOcclusionOnly( bool show, bool updateScenes );
    bool IsShowAdjacentEnabled { get; }
    void EnableShowAdjacent( bool enable, bool updateScenes );
    bool IsShowFaceHighlightEnabled { get; }
    void EnableShowFaceHighlight( bool enable, bool updateScenes );
    /// <summary>
    /// Takes no enable value, so the state it restores is not supplied by the caller.
    /// </summary>
    void RestoreShowFaceHighlight( bool updateScenes );
    bool IsShowFaceSpotlightEnabled { get; }
    void EnableShowFaceSpotlight( bool enable, bool updateScenes );
    bool IsGlowBodyEnabled { get; }
    void EnableGlowBody( bool enable, bool updateScenes );
    /// <summary>
    /// ChangeBackground, ChangeBackgroundColor and ChangeBackgroundEnvironment take updateScenes,
    /// while the Background, BackgroundColor and BackgroundEnvironment properties further down can
    /// be set without that flag.
    /// </summary>
    void ChangeBackground( SceneBackground background, bool updateScenes );
    void ChangeBackgroundColor( Color color, bool updateScenes );
    void ChangeBackgroundEnvironment( string environment, bool updateScenes );
    void ChangeLightingScheme( LightingScheme scheme, bool updateScenes );
    void ShowEnvironment( bool show, bool updateScenes );

    bool OverrideNavigation { get; set; }
    ViewManipulation ViewManipulation { get; set; }

    IViewHandler ViewHandler { get; }
    EdgeDisplayOptions EdgeDisplayOptions { get; }

    IInteractionTool ActiveTool { get; set; }
    void UpdateScenes();
    /// <summary>
    /// clearRenderList and now default to false; C# compiles default values into each call site, so
    /// changing a default here does not affect callers that are already built until they are
    /// recompiled.
    /// </summary>
    void UpdateScenes( UpdateSceneType updateSceneType, bool clearRenderList = false, bool now = false );
    /// <summary>
    /// Two read-only flags sit beside one setter, SetShadedEnhanced, whose second parameter is
    /// called update rather than updateScenes.
    /// </summary>
    bool PreferShadedEnhanced { get; }
    bool IsShadedEnhanced { get; }

    void SetShadedEnhanced( bool enhanced, bool update );
    /// <summary>
    /// The getter returns ExtensibleEnum&lt;RenderingMode&gt;, while SetCamera and SetRenderingMode
    /// take a plain RenderingMode, so the value read back is not the same type as the value
    /// written.
    /// </summary>
    ExtensibleEnum<RenderingMode> RenderingMode { get; }
    bool EnableShallowRenderingMode { get; set; }
    /// <summary>
    /// tryBroadcast defaults to true in both methods, so callers must opt out of broadcasting
    /// explicitly; SetRenderingMode also requires tryUpdate, which has no default.
    /// </summary>
    void SetCamera(RenderingMode value, bool tryBroadcast = true);
    void SetRenderingMode(RenderingMode value, bool tryUpdate, bool tryBroadcast = true);
    bool IsRenderingModeShaded { get; }

    BeamGraphics BeamGraphics { get; }
    void SetBeamGraphics( BeamGraphics beamGraphics, bool updateScenes );

    BoltGraphics BoltGraphics { get; }
    void SetBoltGraphics( BoltGraphics boltGraphics, bool updateScenes );

    ShellGraphics ShellGraphics { get; }
    void SetShellGraphics( ShellGraphics thickShellGraphics, bool updateScenes );

    SharedTopoWindowInfo SharedTopoWindowInfo { get; }
    bool ShareTopoShowConnectivity { get; }
    void SetShareTopoShowConnectivity( bool show, bool updateScenes );
    bool ShareTopoEdgeDisplay { get; }      // both edges and obscured edges
    void SetShareTopoEdgeDisplay( bool shareTopoEdgeDisplay, bool updateScenes );        // only one call to set both
    bool ShareTopoObscuredEdgeDisplay { get; }
    void SetShareTopoObscuredEdgeDisplay( bool shareTopoEdgeDisplay, bool updateScenes );
    bool ShareTopoFaceDisplay { get; }
    void SetShareTopoFaceDisplay( bool shareTopoFaceDisplay, bool updateScenes );    
    /// <summary>
    /// Two getters, ShareTopoVertexDisplay and ShareTopoShowVertex, sit beside a single
    /// SetShareTopoVertexDisplay, so ShareTopoShowVertex has no setter of its own here.
    /// </summary>
    bool ShareTopoVertexDisplay { get; }
    bool ShareTopoShowVertex { get; }
    void SetShareTopoVertexDisplay( bool shareTopoVertexDisplay, bool updateScenes );    

    /// <summary>
    /// Returns int although its setter takes a bool, as do ShareTopoShowSharedEdgeConnectivity and
    /// ShareTopoShowFreeEdgeConnectivity; do not assume these read back as 0 or 1.
    /// </summary>
    int ShareTopoShowFreeBeamConnectivity { get; }
    void SetShareTopoShowFreeBeamConnectivity( bool show, bool updateScenes );
    bool ShareTopoShowSingleBeamConnectivity { get; }
    void SetShareTopoShowSingleBeamConnectivity( bool show, bool updateScenes );    
    bool ShareTopoShowOnePointBeamConnectivity { get; }
    void SetShareTopoShowOnePointBeamConnectivity( bool show, bool updateScenes );
    bool ShareTopoShowTwoPointBeamConnectivity { get; }
    void SetShareTopoShowTwoPointBeamConnectivity( bool show, bool updateScenes );
    int ShareTopoShowSharedEdgeConnectivity { get; }
    void SetShareTopoShowSharedEdgeConnectivity( bool show, bool updateScenes );
    bool ShareTopoDimShaded { get; }
    void SetShareTopoDimShaded( bool dim, bool updateScenes );
    bool ShareTopoShowDoubleSharedEdgeConnectivity { get; }
    void SetShareTopoShowDoubleSharedEdgeConnectivity( bool show, bool updateScenes );
    bool ShareTopoShowTripleSharedEdgeConnectivity { get; }
    void SetShareTopoShowTripleSharedEdgeConnectivity( bool show, bool updateScenes );
    bool ShareTopoShowMultipleSharedEdgeConnectivity { get; }
    void SetShareTopoShowMultipleSharedEdgeConnectivity( bool show, bool updateScenes );
    int ShareTopoShowFreeEdgeConnectivity { get; }
    void SetShareTopoShowFreeEdgeConnectivity( bool show, bool updateScenes );
    bool ShareTopoShowSingleFreeEdgeConnectivity { get; }
    void SetShareTopoShowSingleFreeEdgeConnectivity( bool show, bool updateScenes );
    bool ShareTopoShowDoubleFreeEdgeConnectivity { get; }
    void SetShareTopoShowDoubleFreeEdgeConnectivity( bool show, bool updateScenes );
    bool ShareTopoShowFailedShareFaceConnectivity { get; }
    void SetShareTopoShowFailedShareFaceConnectivity( bool show, bool updateScenes );
    /// <summary>
    /// Takes the share-topo visibility options as one ShareTopoVisibilitySettings value, as an
    /// alternative to the individual setters above.
    /// </summary>
    void SetShareTopoVisibilitySettings( ShareTopoVisibilitySettings shareTopoVisibilitySettings, bool updateScenes );

    bool IsValidSelection(IEvaluation eval);

    IEvaluation EvalForDetailSettings { get; }

    IList<GraphicsScene> Scenes { get; }
    /// <summary>
    /// Takes an IGraphics instead of the GraphicsScene that GetPreselectionHit takes, and returns a
    /// whole SelectionHitList rather than one hit.
    /// </summary>
    SelectionHitList SelectHandles(IGraphics view, ICursorRay cursorRay);

    bool CanHitTestDatumInterior { get; set; }
    IDatum ActiveDatum { get; }
    IDatum ActiveDatumForSketching { get; }
    IDatum SuperSketchDatum { get; }
    SelectionHit CurrentHitOnMouseLeave { get; }
    bool ShowOrigin { get; set; }
    bool ShowSpinCenter { get; set; }

    /// <summary>
    /// Each Create method returns an IViewHandler; the ViewHandler property has no setter, so these
    /// results are not stored back through this interface.
    /// </summary>
    IViewHandler CreateViewPanHandler();
    IViewHandler CreateViewRotationHandler();
    IViewHandler CreateViewSnapHandler();

    bool IsPointInDialogButton( GraphicsScene scene, Point pt );
    IAnalysisFaceCurvatureOptions AnalysisFaceCurvatureOptions { get; }
    /// <summary>
    /// Follows the Try pattern: the out value is meaningful only when the call returns true.
    /// </summary>
    bool TryGetAnalysisCurvature(out AnalysisFacesCurvatureDrawInfo analysisCurvature);
    IAnalysisGridOptions AnalysisGridOptions { get; }
    /// <summary>
    /// Try pattern again; the out value nests bodies, then faces of each body, then the grid draw
    /// info for each face.
    /// </summary>
    bool TryGetAnalysisGrid(out Dictionary<IDesignBody, Dictionary<IDesignFace, AnalysisGridFaceDrawInfo>> faces);
    IAnalysisEdgeCurvatureOptions AnalysisEdgeCurvatureOptions { get; }

    /// <summary>
    /// GetOverlayAppearance and GetMasterOverlayAppearance are separate reads for one evaluation.
    /// Set and Remove default invalidate to true, so a caller batching changes must pass false
    /// explicitly.
    /// </summary>
    OverlayAppearance GetOverlayAppearance(IEvaluation eval);
    OverlayAppearance GetMasterOverlayAppearance(IEvaluation eval);
    void SetOverlayAppearance(IEvaluation eval, OverlayAppearance appear, bool invalidate = true);
    void RemoveOverlayAppearance(IEvaluation eval, bool invalidate = true);
    void ClearAllOverlayAppearances();

    /// <summary>
    /// Physics appearances can be set and removed, but there is no getter for them here, and
    /// ClearAllPhysicsAppearances takes an invalidate flag while ClearAllOverlayAppearances takes
    /// none.
    /// </summary>
    void SetPhysicsAppearance(IEvaluation eval, OverlayAppearance appear, bool invalidate = true);
    void RemovePhysicsAppearance(IEvaluation eval, bool invalidate = true);
    void ClearAllPhysicsAppearances(bool invalidate = true);

    /// <summary>
    /// Single, double and triple click handling each have three overloads: one with no arguments,
    /// one with an interaction context, and one with the context plus ctrl and alt flags.
    /// </summary>
    void HandleSelection();
    void HandleSelection(IInteractionContext selection);
    void HandleSelection(IInteractionContext selection, bool ctrl, bool alt);
    void HandleDoubleClickSelection();
    void HandleDoubleClickSelection(IInteractionContext selection);
    void HandleDoubleClickSelection(IInteractionContext selection, bool ctrl, bool alt);
    void HandleTripleClickSelection();
    void HandleTripleClickSelection(IInteractionContext selection);
    void HandleTripleClickSelection(IInteractionContext selection, bool ctrl, bool alt);

    bool MultiTouchIgnoreHandleSelection { get; set; }
    void OnException();

    ViewProjection ViewProjection { get; }
    GraphicsScene ActiveView { get; }
    void ResumeGraphics();
    IDesignSection[] BodySections { get; }
    /// <summary>
    /// Try pattern; the out value is an array, so one body can yield several sections.
    /// </summary>
    bool TryGetBodySection( bool isExplicit, IDesignBody desBody, out IBodySection[] bodySections );
    IDesignSection DesignSection { get; }
    void UpdateBodySections();
    IBodyDisplay GetBodyDisplay( IDesignBody nomBody, IDesignBody nomBodyOcc, IComponent[] path );
    /// <summary>
    /// This overload also takes an existing IBodyDisplay, which the first overload has no way to
    /// receive.
    /// </summary>
    IBodyDisplay GetBodyDisplay( IDesignBody nomBody, IDesignBody nomBodyOcc, IComponent[] path, IBodyDisplay oldBodyDisplay );
    /// <summary>
    /// The three root queries each take an IAbstractView; when part, path and transform must agree,
    /// read all three for the same view.
    /// </summary>
    IPart GetRenderListRootPart( IAbstractView view );
    IComponent[] GetRenderListRootPath( IAbstractView view );
    Matrix GetRenderListRootTransform( IAbstractView view );
    void ClearRenderList();
    MeshSectionManager MeshSectionManager { get; }         
    /// <summary>
    /// Nullable, so callers must check HasValue before using the scale.
    /// </summary>
    double? DWGOutputUniformScale { get; }

    /// <summary>
    /// A clip view is created from a shape, frame and radius; afterwards shape and radius can be
    /// set directly, but ClipViewFrame has no setter, and TransformClipView is the member here that
    /// takes a transform for it.
    /// </summary>
    void CreateClipView( ClipViewShape type, IFrame frame, double radius );
    bool IsClipViewSet { get; }
    bool ClipViewContains( Point3D point );
    Box GetClipViewBoundingBox( Matrix trans );
    ClipViewShape ClipViewShape { get; set; }
    IFrame ClipViewFrame { get; }
    void TransformClipView( Matrix transform, bool addUndo );
    double ClipViewRadius { get; set; }
    void SelectClipView();
    void ClearClipView();

    /// <summary>
    /// TransformCamera defaults addUndo to true; the position and target variants have no undo
    /// parameter but take a pin flag.
    /// </summary>
    void TransformCamera( GraphicsScene scene, Matrix transform, bool addUndo = true );
    void TransformCameraPosition( GraphicsScene scene, Matrix transform, bool pinCamTarget );
    void TransformCameraTarget( GraphicsScene scene, Matrix transform, bool pinCamPosition );
    /// <summary>
    /// Puts the active view at oldProjection, then moves it to newProjection, with animation when
    /// animate is true.
    /// </summary>
    void SetMatrices( Matrix oldProjection, Matrix newProjection, bool animate );

    /// <summary>
    /// Both methods take addSectionPlane, so pass the same value to each when one call guards the
    /// other; GetCutPlanes returns its list through an out parameter beside a bool.
    /// </summary>
    bool IsCutPlanesListEmpty( bool addSectionPlane );
    bool GetCutPlanes( bool addSectionPlane, out IList<ClipDatumPlane> planes ); 
    void OnTransformCommandComplete();
    /// <summary>
    /// Dictionary containing relationship info between evaluations and meshpoints after create section mesh<br />
    /// the value of entry may be null <br />
    /// the equalvalue will be used by meshpointtool to do meshpoint highlight and pin actions<br />
    /// the key in table is List( for beam face is a stack)<br />
    /// Currently the key can be:<br />
    ///     1. IDesignFace<br />
    ///     2. IDesignBody<br />
    ///     3. IComponent[]<br />
    ///     4. List(IDesignFace,IComponent[])<br />
    ///     5. List(IDesignBody,IComponent[])<br />
    /// </summary>
    Dictionary<IEvaluation, IMeshPoint> MeshHitTable { get; set; }
    Flag DisableSubdivideSketch { get; set; }

    SectionMode SectionMode { get; set; }
    MouseOperation MouseOperation { get; }

    SceneBackground Background
    {
      get;
      set;
    }
    Color BackgroundColor
    {
      get;
      set;
    }
    /// <summary>
    /// BackgroundColor, BackgroundGradientType and both gradient colors each pair a settable
    /// property with a Get method of the same type; the signatures do not tie the two together, so
    /// check the implementation before using one in place of the other.
    /// </summary>
    Color GetBackgroundColor();
    GradientType BackgroundGradientType
    {
      get;
      set;
    }
    GradientType GetBackgroundGradientType();
    Color BackgroundGradientColor1
    {
      get;
      set;
    }
    Color GetBackgroundGradientColor1();
    Color BackgroundGradientColor2
    {
      get;
      set;
    }
    Color GetBackgroundGradientColor2();
    string BackgroundEnvironment
    {
      get;
      set;
    }
    void SetShowLightweight( bool show, bool updateScenes );
    bool ShowLightweight { get; }
    void SetLightweightOpacity( int opacity, bool updateScenes );
    int LightweightOpacity { get; }
    void SetShowVertices( bool show, bool updateScenes );
    bool ShowVertices { get; }
    void SetSkipDrawSelection( IEvaluation eval, bool set );
    bool DrawSelection { get; }
    /// <summary>
    /// Returns a bool, unlike the other setters in this group, and takes repaint rather than
    /// updateScenes.
    /// </summary>
    bool SetDrawSelection( bool drawSelection, bool repaint );

    /// SetColorPreview( values, null, faceTarget, edgeTarget ); will clear the color previews.<br />
    /// SetColorPreview( values, color, useColorAlpha, faceTarget, edgeTarget ); will set the color previews.<br />
    /// Refrain from calling the method twice always to clear previews.
    void SetColorPreview( ICollection<IEvaluation> evals, Color? color, bool useColorAlpha, FaceColorTarget faceTarget, EdgeColorTarget edgeTarget );
    void SetOpacityPreview( ICollection<IEvaluation> evals, int alpha );

    /// Equivalent to setColorPreview( null, null, false, null, null );
    void ClearColorPreview();
    /// <summary>
    /// ShowPeriscope has no setter; SetShowPeriscope changes it and takes an update flag.
    /// </summary>
    bool ShowPeriscope
    {
      get;
    }
    void SetShowPeriscope( bool show, bool update );
    bool IsGestureTracking { get; }
    List<Vector2> GestureMouseTrailToDraw { get; }

    bool IsMiniToolBarVisible { get; }
    /// <summary>
    /// Whether the window shows the parts' blocking (the render list refreshes and draws blocking displays only then).
    /// </summary>
    bool IsBlockingVisible { get; }
    /// <summary>
    /// Its parameter is named screenPoint, while IsPointInDialogButton takes a System.Drawing.Point
    /// together with a scene; check which coordinates each one expects before passing a point from
    /// one to the other.
    /// </summary>
    bool MiniToolBarContains( System.Drawing.Point screenPoint );
    IntPtr MiniToolBarHandle { get; }

    void SetActiveView( GraphicsScene view );
    /// <summary>
    /// Three positional bools (animate, useSelection, record) are easy to swap; named arguments
    /// make calls clearer.
    /// </summary>
    void ZoomExtents( bool animate, bool useSelection, bool record );
    bool ShowConnectedButton( GraphicsScene scene );
    MesherState GetMesherState( GraphicsScene scene );
    void TryBroadcastShowSection();

    bool ControlSelection
    {
      get;
      set;
    }

    bool NextSelectionAlt
    {
      get;
      set;
    }

    bool StickySelectionAlt
    {
      get;
      set;
    }

    double GetEmptyGridExtent();
    ConnectMarkUp ConnectMarkUp { get; }
    /// <summary>
    /// Points of interest are keyed by Guid, while ConnectCursors below is keyed by string.
    /// </summary>
    Dictionary<Guid, ConnectMarkupPoi> ConnectPOIs { get; }
    void ClearMarkup();
    bool ConnectTexting { get; }
    bool ConnectPoiTexting { get; }
    bool MouseInPoi { get; set; }
    ConnectMarkupPoi ConnectEditingPoi { get; set; }
    bool ConnectOverTextingFrame { get; }
    string ConnectText { get; }
    Point3D ConnectTextAnchor { get; }
    void ConnectTextBoxFocus();
    /// <summary>
    /// Start and length are ints for the selection within ConnectText.
    /// </summary>
    int ConnectTextSelectionStart { get; }
    int ConnectTextSelectionLength { get; }
    /// <summary>
    /// A single member with a commit flag covers ending text entry either way.
    /// </summary>
    void StopMarkupText( bool commit );
    void OnMarkupFontChanged();
    void OnMarkupFontSizeChanged();
    void OnMarkupFontColorChanged();
    Dictionary<string, ConnectCursor> ConnectCursors { get; }

    /// <summary>
    /// Takes WinForms MouseEventArgs and returns a bool; NeedWheelWhenMouseDown is a separate
    /// read-only flag.
    /// </summary>
    bool HandleMouseWheel( System.Windows.Forms.MouseEventArgs e );
    bool NeedWheelWhenMouseDown { get; }

    MelmedexMeshControlVisibility MelmedexMeshControlVisibility { get; }
    void SetMelmedexMeshControlVisibility( MelmedexMeshControlVisibility options, bool updateScenes );
    /// <summary>
    /// The three Gdt tracking flags are settable, while the Dim flags below are read-only and
    /// change through setters that take updateScenes.
    /// </summary>
    bool TrackGdtEncoding { get; set; }
    bool TrackGdtEncodedSymbols { get; set; }
    bool TrackGdtEncodedFaces { get; set; }
    bool DimEncodedSymbols { get; }
    void SetDimEncodedSymbols( bool dim, bool updateScenes );
    bool DimEncodedFaces { get; }
    void SetDimEncodedFaces( bool dim, bool updateScenes );

    bool ShowAllAnnotations { get; }
    void SetShowAllAnnotations( bool show, bool updateScenes );

    bool AllowSpecialResultsEnclosureSelection { get; set; }
    bool SrSelectionToolActive { get; set; }
    bool DrawBoundaryConditions { get; set; }
    bool OverrideTransparency { get; set; }
    bool EnableFlashlight { get; set; }
    bool ToolSupportsFlashlight { get; set; }
    bool TemporarilyDisableResults { get; set; }

    bool HideSrResultsWhileDragging { get; set; }

    /// <summary>
    /// If the SR graphics are currently being displayed
    /// </summary>
    bool SrGraphicsShown { get; }
    /// <summary>
    /// <para>
    /// Call when starting results animation
    /// </para>
    /// <para>
    /// Used to optimize performance of SR graphics (like the SR Legend)
    /// </para>
    /// </summary>
    void OnStartSpecialResultsAnimation();
    /// <summary>
    /// Call when stopping results animation
    /// </summary>
    void OnStopSpecialResultsAnimation();

    /// <summary>
    /// SetIdentifyViewPort, SetShowZoomLegend, SetShowSketchConstraintTips and
    /// SetShowSketchConstraintColors return bool where most setters here return void; the signature
    /// does not say what the result means.
    /// </summary>
    bool IdentifyViewPort { get; }
    bool SetIdentifyViewPort(bool identify, bool update);
    bool ShowAmiMeshQuality { get; }
    void SetShowAmiMeshQuality(bool show, bool update);

    bool ShowAmiMeshDisplayOptions { get; set; }

    bool ExtendConstructionLines { get; set; }
    bool IsViewProjectionLocked { get; set; }

    bool ShowZoomLegend { get; }
    bool SetShowZoomLegend(bool show, bool updateScenes);

    bool IsDummyWindow { get; }

    /// <summary>
    /// One bool covers both key press and release.
    /// </summary>
    void AltKeyDownUp(bool down);

    bool ShowSketchConstraintTips { get; }
    bool SetShowSketchConstraintTips(bool show, bool updateScenes);

    bool ShowSketchConstraintColors { get; }
    bool SetShowSketchConstraintColors(bool show, bool updateScenes);

    /// <summary>
    /// The four int margins follow in the order lMargin, tMargin, rMargin, bMargin and are easy to
    /// swap, so named arguments help.
    /// </summary>
    void SetCoordSysDlgLayout(float scale, GraphicsScene.HorizontalAlignment hAlign, GraphicsScene.VerticalAlignment vAlign, int lMargin, int tMargin, int rMargin, int bMargin, bool update);

    bool ContainsRefImage { get; }

    IPhysicsOperation ActivePhysicsOperation { get; }
    IPhysicsRoot ActivePhysicsRoot { get; }
    /// <summary>
    /// The active physics root is read through a property but changed only through this method,
    /// which also takes clearRenderList.
    /// </summary>
    void SetActivePhysicsRoot( IPhysicsRoot physicsRoot, bool clearRenderList );
    PhysicsRootItem PhysicsRootItem { get; }
    void InvalidatePhysicsRootItem();

    /// <summary>
    /// These seven flags are read-only; no member here sets them.
    /// </summary>
    bool IsDiscoSetupAutomaticContact { get; }
    bool IsDiscoSetupConditions { get; }
    bool IsDiscoSetupMaterial { get; }
    bool IsDiscoSharedTopoReviewOperation { get; }
    bool IsDiscoShareTopoTool { get; }
    bool IsDiscoUnshareTopoTool { get; }
    bool IsDiscoQuickScope { get; }

    bool ShowPhysicsConditionsArrows { get; }
    void SetShowPhysicsConditionsArrows( bool show, bool updateScenes );
    bool ShowPhysicsConditionsAnchors { get; }
    void SetShowPhysicsConditionsAnchors( bool show, bool updateScenes );
    bool ShowPhysicsConditionsBadges { get; }
    void SetShowPhysicsConditionsBadges( bool show, bool updateScenes );
    bool ShowActiveContactsMarkers { get; }
    void SetShowActiveContactsMarkers( bool show, bool updateScenes );
    /// <summary>
    /// The data is passed by ref, so changes the implementation makes to it are visible to the
    /// caller.
    /// </summary>
    void Process3DConnexionEvent( ref ThreeDConnexionData data );
    bool ShowPhysicsMinMaxMarkers { get; }
    bool SetShowPhysicsMinMaxMarkers( bool show, bool updateScenes );
    /// <summary>
    /// Both marker positions are set together in one call.
    /// </summary>
    void SetPhysicsMinMaxMarkerPosition( Point3D minMarker, Point3D maxMarker, bool updateScenes );
    PhysicsMinMax PhysicsMinMaxInternal { get; }
    bool IsMinimumFeatureSizeVisible { get; }
    void ShowMinimumFeatureSize( bool show, bool updateScenes );
    double MinimumFeatureSize { get; }
    void SetMinimumFeatureSize( double size, bool updateScenes );

    Dictionary<IEvaluation, TopOptPreviewItem> TopoOptPreview { get; }
    /// <summary>
    /// The preview is replaced as a whole dictionary, the same type the TopoOptPreview property
    /// returns.
    /// </summary>
    void SetTopoOptPreview( Dictionary<IEvaluation, TopOptPreviewItem> preview, bool updateScenes );

    System.Windows.Forms.Control Control { get; }

    SubDivProportionalDistancesInfo SubDivProportionalDistancesInfo { get; }
    /// <summary>
    /// The property returns a SubDivProportionalDistancesInfo, but the setter takes a raw
    /// dictionary mapping each body to a list of vertex and double pairs, plus a repaint flag.
    /// </summary>
    void SetSubDivProportionalDistancesInfo( Dictionary<INominalBody, List<Pair<IVertex, double>>> set, bool repaint );
  }
}
