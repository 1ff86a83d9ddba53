using System;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
	/// <summary>
	/// The buttons that can be shown on the progress popup.
	/// </summary>
	public enum ProgressPopupButton
	{
		/// <summary>
		/// No button.
		/// </summary>
		None = 0,
		/// <summary>
		/// A button that stops the operation.
		/// </summary>
		Stop = 1,
		/// <summary>
		/// A button that pauses meshing.
		/// </summary>
		PauseMesh = 2,
		/// <summary>
		/// A button that cancels the operation (the Stop button).
		/// </summary>
		Cancel = Stop
	}

	/// <summary>
	/// Specifies what to recover when the abortive program termination occurs.
	/// </summary>
	[Flags]
	public enum RecoveryOptions
	{
		/// <summary>
		/// Recover nothing.
		/// </summary>
		None = 0,
		/// <summary>
		/// Recover the documents - location and content
		/// </summary>
		Documents = 0x1,
		/// <summary>
		/// Recover the modeler scene
		/// </summary>
		Modeler = 0x2,
		/// <summary>
		/// Recover items that do not exist without a document. Must be combined with Documents. By default the combination of Documents and DocumentRelated will be stored together in a container.
		/// </summary>
		DocumentRelated = 0x4,
		/// <summary>
		/// Only the active document/container is recovered.
		/// </summary>
		Active = 0x8,
		/// <summary>
		/// Recover the documents and items that don't refer to a document e.g. activation frame and named frames under datumobjects
		/// </summary>
		DocumentsAndRelated = 5,
		/// <summary>
		/// Recover everything into active container.
		/// </summary>
		All = Documents | Modeler | DocumentRelated,
	};

	/// <summary>
	/// Describes whether the object is force rendered with only edges showing or faces showing. Does not include shaded, because that's just a render option.
	/// </summary>
	public enum Renderer
	{
		/// <summary>
		/// No bound renderer
		/// </summary>
		Default,
		/// <summary>
		/// Disabled renderer. This renders nothing. You might play with this if you want something to render itself.
		/// </summary>
		Disabled,
		/// <summary>
		/// Disabled renderer. This renders nothing. You might play with this if you want something to render itself.
		/// </summary>
		Void = 1,
		/// <summary>
		/// An enumeration for selecting the Direct3D9 renderer.
		/// </summary>
		Direct3D9,
		/// <summary>
		/// The Direct3D9 renderer drawing for a WPF image (the frame is presented flipped); after
		/// gsC's OpenGLES (9).
		/// </summary>
		Nitrous = 10,
		/// <summary>
		/// An enumeration for selecting the Direct3D9 renderer.
		/// </summary>
		DirectX = 2,
		/// <summary>
		/// An enumeration for selecting the Direct3D11 renderer.
		/// </summary>
		Direct3D11,
		/// <summary>
		/// An enumeration for selecting the WARP renderer.
		/// </summary>
		WARP,
		/// <summary>
		/// An enumeration for selecting the OpenGL renderer.
		/// </summary>
		OpenGL,
		/// <summary>
		/// An enumeration for selecting the Direct3D12 renderer.
		/// </summary>
		DirectX12,
		/// <summary>
		/// An enumeration for selecting the Vulkan renderer.
		/// </summary>
		Vulkan,
		/// <summary>
		/// The Direct3D9 renderer, as the options and the command line name it.
		/// </summary>
		DirectX9 = Direct3D9,
		/// <summary>
		/// The Direct3D9 renderer, as the options name it.
		/// </summary>
		Dx9 = Direct3D9,
		/// <summary>
		/// The Direct3D9 renderer of the 3D graphics window, as the graphics device names it.
		/// </summary>
		Graphics3D = Direct3D9,
		/// <summary>
		/// The renderers that draw an image at its exact size: a high-resolution image, and a
		/// transparent one (after Nitrous).
		/// </summary>
		ImageHD = 11,
		Transparency = 12,
		/// <summary>
		/// The Direct3D11 renderer, as the options and the command line name it.
		/// </summary>
		DirectX11 = Direct3D11,
		/// <summary>
		/// The renderer of the null device, which renders nothing.
		/// </summary>
		Null = Disabled,
		/// <summary>
		/// The Direct3D9 renderer with hardware vertex processing, as the preview scene's graphics device names it.
		/// </summary>
		HardwareVertexProcessing = Direct3D9,
		SpecialResults = Vulkan + 1,
		/// <summary>
		/// The Direct3D11 and Direct3D12 renderers, as the scene names them.
		/// </summary>
		Dx11 = Direct3D11,
		Dx12 = DirectX12,
		/// <summary>
		/// The OpenGL ES renderer (the scene deletes its device surface as on OpenGL).
		/// </summary>
		OpenGLES = SpecialResults + 1
	}

	/// <summary>
	/// The modes a parent replay block may have.
	/// </summary>
	public enum ReplayMode
	{
		/// <summary>
		/// Replay mode where the only geometry is sketch geometry.
		/// </summary>
		Sketch,
		/// <summary>
		/// Replay mode where the only geometry is solid geometry.
		/// </summary>
		Solid,
		Add,
		ModifyLastCreated,
		Design = Solid
	}

	/// <summary>
	/// Determines the mode of intelligence when selecting geometry to replay.
	/// </summary>
	public enum ReplaySelectionToolMode
	{
		/// <summary>
		/// Special selections are not computable
		/// </summary>
		GeneralSelect,
		/// <summary>
		/// Special selections are computed
		/// </summary>
		SpecialSelect,
		/// <summary>
		/// DO NOT USE
		/// </summary>
		Manual,
		// The choose-direction tool's spellings: select is the general select, specify is manual.
		Select = GeneralSelect,
		SpecializedSelect = SpecialSelect,
		Specify = Manual,
		// Modes of their own (appended): picking by a method, by points, by a direction.
		Method = 3,
		Points = 4,
		Direction = 5
	}

	/// <summary>
	/// The modes available for rendering geometry. Internally, served by a <see cref="Shell.IRenderStrategy"/>, and is either wireframe, hidden-line or shaded. The "setting" <see cref="Shell.IShell.SILHOUETTE"/> does not itself affect rendering, this is left to the renderer. It takes a parameter for whether to use silhohuettes.
	/// </summary>
	public enum RenderingMode
	{
		///<summary>
		/// CenterApplication.RenderingMode == Undefined describes a mode that's undefined.
		///</summary>
		Undefined = -1,
		/// <summary>
		/// Visible faces are rendered with shading according to surface normal and lighting conditions. Visible edges are rendered as lines in their respective <see cref="BodyGraphics"/>.
		/// </summary>
		Shaded,

		/// <summary>
		/// CenterApplication.RenderingMode == ShadedPerspective describes a mode that's shaded with perspective.
		/// </summary>
		ShadedPerspective,
		/// <summary>
		/// The last shaded mode; the modes after it are wireframe, which turn enhanced shading off.
		/// </summary>
		Enhanced = ShadedPerspective,
		/// <summary>
		/// Faces are not rendered (silhouettes are determined but nonfunctional). Visible edges are rendered as lines in their respective <see cref="BodyGraphics"/>.
		/// </summary>
		WireframeNoSilhouette,
		/// <summary>
		/// Faces are not rendered, edges are built from silhouettes and visible edges are rendered as lines in their respective <see cref="BodyGraphics"/>.
		/// </summary>
		WireframeSilhouette,
		/// <summary>
		/// Faces are not rendered, edges are built from silhouettes and visible edges are rendered as lines in their respective <see cref="BodyGraphics"/>. In addition, lighter colored surfaces and shadows are rendered as well as surface transparency and ambient occlusion.
		/// </summary>
		WireframeSilhouetteOnly,
		/// <summary>
		/// Visible faces are rendered as desaturated (grayscaled) shaded faces (and ignored if <see cref="Shell.IBodyGraphics.Pickable"/>=false). Faces are masked occlusion of edges involving face silhouettes. Edges are rendered as solid.
		/// </summary>
		HiddenLine,
		/// <summary>
		/// Mirrors HiddenLine with the exception that edge graphics are hidden if the graphic is no longer visible (i.e. edge already shows solid due to jogging). Visible edges are rendered as lines in their respective <see cref="BodyGraphics"/>.
		/// </summary>
		HiddenLineRemoved,
		/// <summary>
		/// Wire rendering of the edges seen in an isometric view (callers: nominal thread display).
		/// </summary>
		Isometric,
		/// <summary>
		/// Isometric wire rendering that also returns the extended wire renderings (visibility per curve).
		/// </summary>
		ExtendedIsometric,
		/// <summary>
		/// Wire rendering of the silhouette edges only.
		/// </summary>
		Silhouette,
		Perspective = ShadedPerspective,
		Wireframe = WireframeNoSilhouette,
		Ghosted = WireframeSilhouetteOnly,
		OccludedGeometry = HiddenLine,
		WireframeWithoutSilhouettes = WireframeNoSilhouette,
		WireframeWithVisibleSilhouettes = WireframeSilhouette,
		HiddenLineVisible = HiddenLine,
		SilhouetteEdges = Silhouette,
		Wire = WireframeNoSilhouette,
		/// <summary>
		/// The design scene's spellings: None is the plain shaded mode, Polygonal the wires drawn over it when a shaded
		/// mesh is printed.
		/// </summary>
		None = Shaded,
		Polygonal = WireframeNoSilhouette,
		/// <summary>
		/// Shaded faces with their edges drawn (drawing views render it apart from Shaded).
		/// </summary>
		ShadedWithEdges = 10,
		/// <summary>
		/// Shaded, with the display borders drawn.
		/// </summary>
		ShadedWithDisplayBorders = 11,
		/// <summary>
		/// Wireframe, with the display borders drawn.
		/// </summary>
		WireframeWithDisplayBorders = 12,
		/// <summary>
		/// The mode the caller gives as default (a drawing view then takes the default mode).
		/// </summary>
		Default = 13,
		/// <summary>
		/// Wire rendering of all the edges, for the scene-specific wire frame of a clipped body.
		/// </summary>
		All = 14,
		/// <summary>
		/// Wire rendering with the detailed edges, for the scene-specific wire frame of a thread.
		/// </summary>
		DetailedEdges = 15,
		/// <summary>
		/// Wire rendering of the edges that no face of the clipped body is adjacent to: the edges of the clipping cut.
		/// </summary>
		NonAdjacentEdges = 16,
		/// <summary>
		/// Point-cloud modes (API V19's drawing view styles read them as shaded or wireframe): shaded with
		/// the clouds filled, wireframe with the clouds filled, and the points alone.
		/// </summary>
		ShadedWithFilledCloud = 17,
		WireframeWithFilledCloud = 18,
		PointCloud = 19,
		/// <summary>
		/// Every edge drawn as if the faces were clear, none hidden (API V19 projects wire edges so).
		/// </summary>
		Transparent = 20,
		/// <summary>
		/// API V19's spellings: hidden edges drawn dashed (the hidden-line mode) or removed.
		/// </summary>
		HiddenEdgesDashed = HiddenLine,
		HiddenEdgesRemoved = HiddenLineRemoved,
		/// <summary>
		/// The solid bodies' edges alone, drawn as wires (hidden-line drawing then leaves out the blended hidden edges and the hidden line weights).
		/// </summary>
		SolidOnlyWireframe = 21,
		/// <summary>
		/// The facet mesh drawn over the faces; drawn with the hardware hidden-line pass, as HiddenLine is (087 GraphicsScene).
		/// </summary>
		Mesh = 22,
		/// <summary>
		/// Wire rendering of the edges of a cross section (087 GraphicsScene asks the modeler for these wires).
		/// </summary>
		CrossSection = 23,
		/// <summary>
		/// Wires with the hidden edges drawn too, through the hardware hidden-line pass (087 GraphicsScene).
		/// </summary>
		HiddenWire = 24,
		/// <summary>
		/// The display while a rubber band is dragged: the scene's box follows the rubber band (087 GraphicsScene).
		/// </summary>
		RubberBanding = 25,
		/// <summary>
		/// Shaded with only part of the bodies visible; anti-aliased as Shaded is (087 GraphicsScene).
		/// </summary>
		PartialVisibility = 26,
		/// <summary>
		/// Nothing drawn. The last mode: the modes below it draw body vertices (087 GraphicsScene).
		/// </summary>
		Blank = 27,
		// The mesh tools' modes, next free values: in MeshEdit and above, facets are pickable only with the
		// mesh edges shown; in MeshStudy and above, not at all (160 SelectionToolBase).
		MeshEdit = 28,
		MeshStudy = 29,
		/// <summary>
		/// The options page's graphics styles: the shaded, wireframe, hidden-line and hidden-line-removed modes.
		/// </summary>
		Style_Shaded = Shaded,
		Style_Wireframe = WireframeNoSilhouette,
		Style_HiddenLine = HiddenLine,
		Style_HiddenLineRemoved = HiddenLineRemoved,
		/// <summary>
		/// Other spellings: normal shading is Shaded, orthographic the shaded mode without perspective, x-ray the
		/// transparent mode, hidden (dashed) the hidden-line modes, wireframe with or without hidden-line removal,
		/// shaded with shaded edges, and the drawing sheet's mode taken from the default.
		/// </summary>
		NormalShading = Shaded,
		Orthographic = Shaded,
		XrayShading = Transparent,
		Hidden = HiddenLineRemoved,
		HiddenDashed = HiddenLine,
		WireframeHlr = HiddenLineRemoved,
		WireframeNoHlr = WireframeNoSilhouette,
		ShadedEdgesShaded = ShadedWithEdges,
		Absorb = Default,
		/// <summary>
		/// Modes the journal, the graphics-mode button and the assembly animation name, new numbers: shaded without
		/// thickness, quick shading, the drawing view mode, monochrome, outline, and shaded with edges with and
		/// without hidden-line removal.
		/// </summary>
		ZeroThicknessShaded = 30,
		QuickShading = 31,
		DrawingView = 32,
		Monochrome = 33,
		Outline = 34,
		ShadedEdgesHLR = 35,
		ShadedEdgesNoHLR = 36
	}

	/// <summary>
	/// The environment the application runs in.
	/// </summary>
	public enum RuntimeEnvironment
	{
		/// <summary>
		/// The desktop application.
		/// </summary>
		OblaLio = 0,
		/// <summary>
		/// The Disco environment.
		/// </summary>
		Disco = 1,
		/// <summary>
		/// A service without user interface.
		/// </summary>
		Service = 2,
		/// <summary>
		/// The scripting user interface.
		/// </summary>
		ScriptingUI = 3,
		/// <summary>
		/// A program driving the application through the automation API.
		/// </summary>
		AutomationAPI = 4,
		/// <summary>
		/// A client: documents load with <see cref="LoadModeType.ClientLoad"/> added to the load mode.
		/// </summary>
		Client = 5,
		/// <summary>
		/// A console program without a main form, so nothing is marshalled to a user interface thread.
		/// </summary>
		Console = 6,
		/// <summary>
		/// The desktop program of the exchange product: special-results trackers start only when asked.
		/// </summary>
		ExchangeDesktop = 7,
		Headless = Service,
		Discovery = Disco,
		StandaloneAutomation = AutomationAPI
	}

	/// <summary>
	/// Describes how shared topology is colored.
	/// </summary>
	public enum ShareTopoGraphics
	{
		///<summary>
		/// CenterApplication.ShareTopoGraphics == Undefined describes a connectivity mode that's undefined.
		///</summary>
		Undefined = -1,

		/// <summary>
		/// Colors the body uniquely based on the connectivity of its edges and faces. Line colors distinguish the edge connectivity:
		/// Red: No shared faces
		/// Green: One shared face
		/// Blue: Two shared faces
		/// Cyan: Three shared faces
		/// Magenta: More than three shared faces
		/// </summary>
		Connectivity,
		/// <summary>
		/// Grays out all non-solid objects. Overlaps one colored area per body using face color.
		/// </summary>
		BodyColor,
		/// <summary>
		/// Exclusive to TOPO_FACES, each body has a different color. If two bodies overlap, the topo will be drawn once for each body. Colors differentiate the following vertex connectivity:
		/// Red: Single point of contact.
		/// Green: Line contact of a single edge.
		/// Blue: Two edges.
		/// Cyan: Three edges.
		/// Magenta: More than three edges.
		/// </summary>
		VertexConnectivity,
		/// <summary>
		/// One color per body using exclusive to vertex mode. Colors, on top of shaded faces, differentiate edge connectivity:
		/// Red: Single point of contact.
		/// Green: Line contact with single edge.
		/// Blue: Two edges.
		/// Cyan: Three edges.
		/// Magenta: More than three edges.
		/// </summary>
		EdgeConnectivity,
		/// <summary>
		/// One color per body using exclusive to edge mode. Colors, on top of shaded faces, and differentiate boundary edge connectivity:
		/// Red: Single point of contact.
		/// Green: Line contact with single edge.
		/// Blue: Two edges.
		/// Cyan: Three edges.
		/// Magenta: More than three edges.
		/// </summary>
		ObscuredEdgeConnectivity,
		/// <summary>
		/// Exclusive to TOPO_FACES, colors the face based on connectivity. No body color. Colors, on top of shaded faces and gray edges, differentiate face connectivity:
		/// Red: No contiguous faces.
		/// Green: Single contiguous face.
		/// Blue: Two contiguous faces.
		/// Yellow-to-Magenta: More than two faces contiguous, number of contiguous faces are mapped spectrally to yellow, green, cyan, blue, magenta.
		/// </summary>
		FaceConnectivity,
		/// <summary>
		/// Use only one color per body. Exclusive to TOPO_FACES. Colors, on top of shaded faces, differentiate face multiplicity:
		/// Outline: multiple faces share the same face.
		/// </summary>
		DimShaded,
		/// <summary>
		/// Exclusive to TOPO_EDGES. Colors, on top of gray edges, differentiate edge connectivity:
		/// Red: No attached face.
		/// Green: Attached faces, no two edges are shared between the same two faces.
		/// Blue: Pair of edges shared between two faces.
		/// Cyan: Three or more edges shared between two faces.
		/// Magenta: Three or more edges shared between three faces.
		/// </summary>
		SharedEdgeConnectivity,
		/// <summary>
		/// Exclusive to TOPO_EDGES. Colors, on top of gray edges based on edge connectivity.
		/// Red: Single contiguous edge.
		/// Green: Two edges shared between two faces.
		/// Blue: Three edges shared between two faces.
		/// Cyan: More than three edges shared between two faces.
		/// Magenta: Three or more edges shared between three faces.
		/// </summary>
		DoubleSharedEdgeConnectivity,
		/// <summary>
		/// Exclusive to TOPO_EDGES.
		/// Red: Single contiguous edge.
		/// Green: Two edges shared between two faces.
		/// Blue: Three edges shared between two faces.
		/// Cyan: More than three edges shared between two faces.
		/// Magenta: Three or more edges shared between three faces.
		/// </summary>
		TripleSharedEdgeConnectivity,
		/// <summary>
		/// Exclusive to TOPO_EDGES.
		/// Red: Single contiguous edge.
		/// Green: Two edges shared between two faces.
		/// Blue: Three edges shared between two faces.
		/// Cyan: More than three edges shared between two faces.
		/// Magenta: Three or more edges shared between three faces.
		/// </summary>
		MultipleSharedEdgeConnectivity,
		/// <summary>
		/// Exclusive to TOPO_EDGES. Colors, on top of gray edges, differentiate edge connectivity:
		/// Red: No attached face.
		/// Green: Attached faces with no edges shared between the same two faces.
		/// Blue: One edge shared between two faces.
		/// Cyan: Two edges shared between two faces.
		/// Magenta: Three or more edges shared between three faces.
		/// </summary>
		FreeEdgeConnectivity,
		/// <summary>
		/// Exclusive to TOPO_EDGES.
		/// Red: No attached face.
		/// Green: Attached faces with no edges shared between the same two faces.
		/// Blue: One edge shared between two faces.
		/// Cyan: Two edges shared between two faces.
		/// Magenta: Three or more edges shared between three faces.
		/// </summary>
		FreeSingleEdgeConnectivity,
		/// <summary>
		/// Exclusive to TOPO_EDGES.
		/// Red: No attached face.
		/// Green: Attached faces with no edges shared between the same two faces.
		/// Blue: One edge shared between two faces.
		/// Cyan: Two edges shared between two faces.
		/// Magenta: Three or more edges shared between three faces.
		/// </summary>
		FreeDoubleEdgeConnectivity,
		/// <summary>
		/// Exclusive to TOPO_EDGES. Colors, on top of gray edges, differentiate beam edge connectivity:
		/// Red: No beam cross section attached.
		/// Green: Body beam but no cross sections attached.
		/// Blue: One beam section attached (No junction).
		/// Cyan: Multiple beam sections attached (Junction).
		/// </summary>
		FreeBeamConnectivity,
		/// <summary>
		/// Exclusive to TOPO_EDGES.
		/// Red: No beam cross section attached.
		/// Green: Body beam but no cross sections attached.
		/// Blue: One beam section attached (No junction).
		/// Cyan: Multiple beam sections attached (Junction).
		/// </summary>
		SingleBeamConnectivity,
		/// <summary>
		/// Exclusive to TOPO_EDGES.
		/// Red: No beam cross section attached.
		/// Green: Body beam but no cross sections attached.
		/// Blue: One beam section attached (No junction).
		/// Cyan: Multiple beam sections attached (Junction).
		/// </summary>
		OnePointBeamConnectivity,
		/// <summary>
		/// Exclusive to TOPO_EDGES.
		/// Red: No beam cross section attached.
		/// Green: Body beam but no cross sections attached.
		/// Blue: One beam section attached (No junction).
		/// Cyan: Multiple beam sections attached (Junction).
		/// </summary>
		TwoPointBeamConnectivity,
		/// <summary>
		/// Takes the implicit value one past TwoPointBeamConnectivity, so inserting a member above
		/// it changes its number and that of every member after it.
		/// </summary>
		FailedShareFaceConnectivity,

		/// <summary>
		/// The names the sharing commands use for the kinds above. ShowGraphics is the connectivity
		/// display as a whole; as the state of a group of kinds it is 0, none of them shown.
		/// </summary>
		ShowGraphics = Connectivity,
		Vertices = VertexConnectivity,
		Edges = EdgeConnectivity,
		ObscuredEdges = ObscuredEdgeConnectivity,
		Faces = FaceConnectivity,
		DimTopology = DimShaded,
		SharedEdge = SharedEdgeConnectivity,
		SharedDoubleEdge = DoubleSharedEdgeConnectivity,
		SharedTripleEdge = TripleSharedEdgeConnectivity,
		SharedMultiEdge = MultipleSharedEdgeConnectivity,
		FreeEdge = FreeEdgeConnectivity,
		FreeSingleEdge = FreeSingleEdgeConnectivity,
		FreeDoubleEdge = FreeDoubleEdgeConnectivity,
		FreeBeam = FreeBeamConnectivity,
		SingleBeam = SingleBeamConnectivity,
		OnePointBeam = OnePointBeamConnectivity,
		TwoPointBeam = TwoPointBeamConnectivity,
	}

	/// <summary>
	/// Defines whether to render thin or thick lines
	/// </summary>
	public enum SharedEdgeThickenss
	{
		/// <summary>
		/// Thin line
		/// </summary>
		Thin,

		/// <summary>
		/// Thick line
		/// </summary>
		Thick,

		Normal = Thin
	}

	/// <summary>
	/// Defines whether to render thin or thick lines
	/// </summary>
	public enum ShellGraphics
	{
		///<summary>
		/// CenterApplication.ShellGraphics == Undefined describes a graphics setting that's undefined.
		///</summary>
		Undefined = -1,

		/// <summary>
		/// Thin line
		/// </summary>
		Thin,

		/// <summary>
		/// Thick line
		/// </summary>
		Thick,

		/// <summary>
		/// The scene's spelling of Thick.
		/// </summary>
		ThickShell = Thick
	}

	/// <summary>
	/// Describes the state of the smart variable.
	/// </summary>
	public enum SmartVariableState
	{
		/// <summary>
		/// Describes the state of the variable when it is bound.
		/// </summary>
		Bound,
		/// <summary>
		/// Describes the state of the variable when it is bound and has been deleted.
		/// </summary>
		BoundDeleted,
		/// <summary>
		/// Describes the state of the variable when it is bound but has be previewed.
		/// </summary>
		TempBound,
		/// <summary>
		/// Describes the state of the variable when it is not bound.
		/// </summary>
		Unbound,
		// The script object manager's spellings: a live variable is bound, a dead one bound and deleted.
		Alive = Bound,
		Dead = BoundDeleted,
		// The scripting flyouts' spelling: a variable whose bound object was deleted.
		Deleted = BoundDeleted,
		// The flyouts' spelling of a variable that is bound to a live object.
		Valid = Bound,
		/// <summary>
		/// Describes the state of the variable when more than one selection matches it, so none is
		/// bound (the scripting flyouts show no preview for it).
		/// </summary>
		Ambiguous = Unbound + 1,
		/// <summary>
		/// Describes the state of the variable when no selection matches it, so none is bound (the
		/// script editor words it as unbound).
		/// </summary>
		NotFound = Ambiguous + 1,
		/// <summary>
		/// Describes the state of the variable before it has been resolved (the script editor keeps
		/// its last description).
		/// </summary>
		Undefined = NotFound + 1,
		// The scripting flyouts' spelling: the state a variable starts in, before anything is bound to it.
		Default = Unbound,
		// The V18 smart variable wrapper's spelling of a variable with nothing bound: Unbound.
		Empty = Unbound
	}

	/// <summary>
	/// The possible types of messages that can be generated by the status bar.
	/// </summary>
	public enum StatusMessageType
	{
		/// <summary>
		/// An error message.
		/// </summary>
		Error,
		/// <summary>
		/// An informational message.
		/// </summary>
		Information,
		/// <summary>
		/// A warning message.
		/// </summary>
		Warning,
		Info = Information,
		information = Information,
		Message = Information,
		error = Error,
		Failure = Error,
		warning = Warning,
		Progress = Information,
		Ready = Information,
		/// <summary>
		/// A message that reports a success, shown as information.
		/// </summary>
		Positive = Information,
		/// <summary>
		/// Other names the callers give the three kinds: successes, reports and plain messages
		/// (and the clearing of the status) are information, a critical message is an error, a
		/// problem is a warning.
		/// </summary>
		Success = Information,
		Report = Information,
		Standard = Information,
		Normal = Information,
		Plain = Information,
		Default = Information,
		Answer = Information,
		ClearStatus = Information,
		Critical = Error,
		Problem = Warning
	}

	/// <summary>
	/// What type of versions to include in the selection traversal.
	/// </summary>
	public enum Traversal
	{
		///<summary>
		/// Direct dependents of selection.
		/// </summary>
		Shallow,
		///<summary>
		/// Transitive dependents of selection.
		/// </summary>
		Deep,
		Recursive = Deep,
		///<summary>
		/// The entity and everything it holds (its faces and edges), as Deep.
		/// </summary>
		Inclusive = Deep,
		///<summary>
		/// Search scopes of a relation search, from the smallest: one element, its faces, its
		/// body, the instances of the body, the active component.
		/// </summary>
		Element = 2,
		Face = 3,
		Body = 4,
		Instances = 5,
		ActiveComponent = 6,
		///<summary>
		/// Walks the tree level by level.
		/// </summary>
		BreadthFirst = 7,
		///<summary>
		/// Every body, down the whole tree.
		/// </summary>
		RecursiveAll = 8,
		///<summary>
		/// Only what lies inside the given bodies.
		/// </summary>
		Inside = 9,
		///<summary>
		/// Only the location is compared.
		/// </summary>
		LocationOnly = 10,
		///<summary>
		/// The V23 power selection's spelling of Shallow: the direct dependents.
		/// </summary>
		Children = Shallow,
		///<summary>
		/// The old power selection's spelling of the widest search scope: the active component.
		/// </summary>
		Superior = ActiveComponent
	}

	/// <summary>
	/// User-defined tolerance for points to be different
	/// </summary>
	public enum UITolerance
	{
		///<summary>
		///Normal model
		///</summary>
		Normal,
		///<summary>
		///Centimeter model
		///</summary>
		Smaller,
		///<summary>
		///Millimeter model
		///</summary>
		Smallest,
		///<summary>
		///A small number in the user's unit.
		///</summary>
		SmallUnit,
		///<summary>
		///Points fuse within three fit tolerances; sketches straighten within ten.
		///</summary>
		Loose,
		///<summary>
		///Points fuse and sketches straighten within three fit tolerances.
		///</summary>
		Standard,
		///<summary>
		///Points fuse and sketches straighten within two fit tolerances.
		///</summary>
		Fine,
		///<summary>
		///Points fuse and sketches straighten within 0.09 of a fit tolerance.
		///</summary>
		ExureamlyFine,
	};

	/// <summary>
	/// The kind of value a script parameter holds, used for example to filter parameters by type.
	/// Every member has an explicit number, so a stored or compared value stays the same if members
	/// are reordered. A new member must take a number not yet used, 14 or above, rather than reuse
	/// one.
	/// </summary>
	public enum ScriptValueType
	{
		/// <summary>
		/// Each number is fixed on purpose. Renumbering a member changes the meaning of any value
		/// already stored as an integer.
		/// </summary>
		Angle = 0,
		Area = 1,
		Curvature = 2,
		Double = 3,
		Length = 4,
		/// <summary>
		/// Kept apart from Length so that a parameter can carry the narrower kind separately.
		/// </summary>
		PositiveLength = 5,
		PositiveInteger = 6,
		PositiveDouble = 7,
		NonNegativeDouble = 8,
		/// <summary>
		/// Kept apart from Double, so a percentage can be told apart from a plain number.
		/// </summary>
		Percentage = 9,
		String = 10,
		Text = String,
		Volume = 11,
		/// <summary>
		/// Not a numeric kind. The enumeration also tags non-numeric script values.
		/// </summary>
		ExcludedProblemAreas = 12,
		CommandInfo = 13,
		Number = Double,
		Real = Double,
		Ratio = Double,
		/// <summary>
		/// Kept apart from Length: script code generation handles it in its own case.
		/// </summary>
		Distance = 14,
		DoubleGreaterThanZero = PositiveDouble,
		DoubleGreaterThanOrEqualToZero = NonNegativeDouble,
		/// <summary>
		/// Kinds of the option types with units of their own, each apart from the others.
		/// </summary>
		Custom = 15,
		Frequency = 16,
		HeatFluxDensity = 17,
		Mass = 18,
		None = 19,
		Speed = 20,
		Temperature = 21,
		ThermalHeatGeneration = 22,
		ThermalHeatTransferCoefficient = 23,
		TotalPower = 24,
		Integer = 25,
		Boolean = 26,
		Selection = 27,
		/// <summary>
		/// A lambda (a function value): script code writes it as its own text.
		/// </summary>
		Lambda = 28,
		/// <summary>
		/// The value kinds the V17 script writer names (V23 names Dimensionless for a proportion);
		/// appended with numbers of their own. Length3 is the V17 writer's plain length.
		/// </summary>
		Force = 29,
		Pressure = 30,
		Density = 31,
		Dimensionless = 32,
		// A parameter attribute's spelling of a value with no unit.
		Unitless = Dimensionless,
		Time = 33,
		Velocity = 34,
		Length3 = 35,
		/// <summary>
		/// The kinds V17's replay parameters switch on (and the script writer's Complex, a value
		/// written as its own text); appended with numbers of their own. ArcLength is a length
		/// along an arc; BinaryResult2 a two-valued result; Unknown a kind not known (apart from
		/// None, no kind).
		/// </summary>
		ArcLength = 36,
		BinaryResult2 = 37,
		Complex = 38,
		DoubleArray = 39,
		Enumeration = 40,
		Plane = 41,
		Unknown = 42,
		Percent = Percentage,
		Scalar = Double,
		ModelPhysicalLength = Length,
		/// <summary>
		/// The value kinds CyroTra's (035) parameter transfer switches on: Bool, Int32 and GeometryCurvature
		/// name Boolean, Integer and Curvature; the rest are kinds of their own, numbered after 42.
		/// </summary>
		Bool = Boolean,
		Int32 = Integer,
		GeometryCurvature = Curvature,
		BooleanValue = 43,
		Color = 44,
		ColorUI8 = 45,
		Frame = 46,
		Int64 = 47,
		Quaternion = 48,
		// The V23 scripting's value types: a picked component and a value left out of the script
		// are written as plain numbers beside Boolean, Integer and Selection; a length or slider
		// value and an expression are kinds of their own; an extrusion's distance is a Distance.
		ComponentSelection = 49,
		Ignored = 50,
		LengthOrSlider = 51,
		Expression = 52,
		ExtrudeDistance = Distance
	}

	/// <summary>
	/// The form in which a script is published. The values are implicit, Group being 0 and Button
	/// 1, so Group is the default of an unset field.
	/// </summary>
	public enum PublishedScriptType
	{
		Group,
		Button,
		/// <summary>
		/// Published as a tool (the next value).
		/// </summary>
		Tool
	}

	/// <summary>
	/// How a script picks its selection. The values are implicit, from 0 for SmartVariable up to 5
	/// for Interactive. Inserting a member shifts every later value, and SmartVariable is the
	/// default of an unset field. The By* names are the spellings of the API versions' scripting;
	/// ById (by the objects' ids, not by name) and ByQuery are modes of their own, appended.
	/// </summary>
	public enum ScriptSelectionMode
	{
		SmartVariable,
		Id,
		Index,
		Ray,
		Active,
		Interactive,
		ByName = Id,
		ByIndex = Index,
		ByRay = Ray,
		ByObject = SmartVariable,
		ByActiveContext = Active,
		ByPrimaryInteractiveSelection = Interactive,
		InteractiveSelection = Interactive,
		SelectionId = Id,
		SelectionIndex = Index,
		SelectionRay = Ray,
		SelectionObject = SmartVariable,
		ById = 6,
		ByQuery = 7,
		// The V23 scripting's spellings: ByIds is ById; Geometry, Smart, Full and
		// ScriptInRecordPlayback name objects by their script variables (ByName);
		// ScriptByIndexOrList and Evals are ByIndex, ScriptInlineSelectionRay is ByRay.
		// SmartFull, SmartMinimal, ScriptInlineList, FirstStep and Selector are modes of their
		// own (a switch tells them apart from Smart and ScriptByIndexOrList), appended.
		ByIds = ById,
		Geometry = ByName,
		Smart = ByName,
		Full = ByName,
		ScriptInRecordPlayback = ByName,
		ScriptByIndexOrList = ByIndex,
		Evals = ByIndex,
		ScriptInlineSelectionRay = ByRay,
		// The V17 scripting's spellings: Fluent and ModelObject refer to objects through their
		// script variables' Item, as ByName does.
		Fluent = ByName,
		ModelObject = ByName,
		// The V16 scripting's spellings: Objects and CreateByType refer to objects through their
		// script variables (ByName); Create and CreateByTypeAndIds write Selection.Create of a
		// list, as ByIndex and ByRay do.
		Objects = ByName,
		CreateByType = ByName,
		Create = ByIndex,
		CreateByTypeAndIds = ByRay,
		SmartFull = 8,
		SmartMinimal = 9,
		ScriptInlineList = 10,
		FirstStep = 11,
		Selector = 12,
		// More of the V16 scripting's spellings: Targets writes the objects by index (ByIndex), Pick
		// by selection ray (ByRay), Variables by object (SmartVariable), Item through the script
		// variable's Item (ByName); None, which a switch tells apart from Targets, is a mode of its
		// own, appended.
		Targets = ByIndex,
		Pick = ByRay,
		Variables = SmartVariable,
		Item = ByName,
		None = 13,
		// The V17 volume extract recorder's spellings, which write the seed face by index: IronPython
		// is ByIndex; VBScript, which a switch tells apart from IronPython, is a mode of its own,
		// appended.
		IronPython = ByIndex,
		VBScript = 14
	}

	/// <summary>
	/// Describes a type which can only have a finite number of mutually exclusive behaviors or states.
	/// </summary>
	[XmlImmutableNotExtensibleEnumeration]
	public enum Ternary :
	byte
	{
		/// <summary>
		/// A value of <c>null</c>.
		/// </summary>
		Null = 0,
		/// <summary>
		/// True is 1 and False is 2, not 0. A zeroed value or default(Ternary) therefore reads as
		/// Null, never as False. Casting a bool's numeric form straight to this type does not give
		/// the matching member.
		/// </summary>
		True = 1,
		False = 2,
		Unknown = Null
	}

	/// <summary>
	/// Describes a type which can only have a finite number of mutually exclusive behaviors or states.
	/// </summary>
	[XmlImmutableNotExtensibleEnumeration]
	public enum TernaryInt :
	int
	{
		/// <summary>
		/// A value of <c>null</c>.
		/// </summary>
		Null = 0,
		/// <summary>
		/// The same layout as Ternary but stored as an int: 0 is Null, 1 is True and 2 is False. A
		/// zero value reads as Null, not False.
		/// </summary>
		True = 1,
		False = 2
	}

	/// <summary>
	/// Not a flags enumeration, so the two members are alternatives rather than bits to combine.
	/// Normal is 0 and is therefore the default.
	/// </summary>
	public enum SerializationOptions
	{
		Normal = 0,
		UseXmlElementAttribute = 1
	}

	/// <summary>
	/// None is 0 and is therefore the default of an unset field.
	/// </summary>
	public enum WindowsSystem
	{
		None,
		Windows,
		Any,
		Standalone = None,
		/// <summary>
		/// A Mac host (144 MainForm tells it apart from Windows).
		/// </summary>
		Mac = 3,
		/// <summary>
		/// A Linux host.
		/// </summary>
		Linux = 4
	}

	/// <summary>
	/// Determines whether a borrowable's internals will be sparsified.
	/// </summary>
	public enum TrackMemoryUse
	{
		/// <summary>
		/// Containers or mementos are not tracked.
		/// </summary>
		None = 0,
		/// <summary>
		/// Containers and mementos are tracked but internal collections are not sparsified.
		/// </summary>
		Partial = 1,
		/// <summary>
		/// Containers, mementos and internal collections are tracked.
		/// </summary>
		Full = 2,
		/// <summary>
		/// Containers and mementos are not tracked.
		/// </summary>
		False = 0,
		/// <summary>
		/// Containers, mementos and internal collections are sparsified.
		/// </summary>
		True = 2,
	}
}
