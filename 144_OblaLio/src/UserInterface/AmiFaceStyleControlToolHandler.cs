/*
 * Lets the user pick bodies, block volumes, faces or vertices in an interaction window and then
 * either create a face style control on the picked faces or apply block type conversions. The
 * SelectMode setter picks the pick filter and the alternate-selection flag, IsValid accepts or
 * rejects each candidate target for that mode, and StartClick sends each click through vertex
 * bookkeeping and window selection before creating a control or converting. Enabling the tool
 * switches the root part to the FaceId mesh context, takes over the current selection and
 * subscribes to window, tree view and session events; disabling resets state and removes those
 * subscriptions. The HashSet fields hold the running selection that the click path and the
 * Complete check read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.SessionCore;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.UICommands;
using OblaLio.Journal;
using OblaLio.BlockModeler;
using BriveVik.MeshModeler;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Conversion choices compared against the option group's UiConvertBlockType; ToDefault is
    /// pinned to 0, so ToSwept is 1 and ToDefeatureVolume is 2.
    /// </summary>
    enum UIConvertBlockType
    {
        ToDefault = 0,
        ToSwept,
        ToDefeatureVolume
    }

	partial class AmiFaceStyleControlToolHandler : BaseToolHandler, IComparer<SelectionHit>, IKeyboardHandler, IUndoableState<AmiFaceStyleControlToolHandler.HandlerUndoState>
	{
        /// <summary>
        /// Picked block entities and nominal faces. nomFaces backs SelectedFaces and blockFaces
        /// backs SelectedBlockFaces, and both are read by IsCompleteEnabled.
        /// </summary>
        private HashSet<IBlockVolume> blockVolumes;
        private HashSet<IBlockFace> blockFaces;
        private HashSet<IBlockFace> sweepBlockFaces;
        private HashSet<INominalFace> sweepFaces;
        private HashSet<INominalFace> nomFaces;
        private HashSet<IBlockVertex> blkSidePoints;
        private HashSet<IBlockVertex> blkEndPoints;
        private HashSet<IEdgePoint> cornerPoints;
        private HashSet<IEdgePoint> endPoints;
        private HashSet<IEdgePoint> sidePoints;
        /// <summary>
        /// Vertex positions keyed by VertexKey. StartClick adds master block vertex positions to
        /// allVertices, and keeps Ctrl-clicked edge point positions apart in ctrlSelectedVertices
        /// until a click on empty space clears them.
        /// </summary>
        private HashSet<VertexKey> allVertices;
        private HashSet<VertexKey> cornerVertices;
        private HashSet<VertexKey> endVertices;
        private HashSet<VertexKey> sideVertices;
        private HashSet<VertexKey> ctrlSelectedVertices;
        private HashSet<IAnalysisMeshFaceStyleControl> selectedFaceStyleControls;
        /// <summary>
        /// Parameter types still in conflict. While any entry remains, selected faces alone cannot
        /// enable Complete.
        /// </summary>
        private List<AnalysisFaceStyleControlParameterType> conflictsList;
        private Point3D selectionPoint;
        private AmiMappedMeshControlDimensioningScheme dimScheme;
        private bool refresh;
        private bool isShowAdjacentEnabled;
        /// <summary>
        /// When set, StartClick records a clicked edge point's position in ctrlSelectedVertices
        /// instead of calling UpdateEdgePoint.
        /// </summary>
        private bool ctrlPressed;
        private bool disableElementSize;
        private bool isDefaultElementShape;
        private ElementShapeType currentElementShape;
        private MappedMeshControlSelectMode oldSelectMode;
        private MapMeshMethod currentMeshMethod;
        private bool allowVertexSelection;
        /// <summary>
        /// Stored under the key "AmiFaceStyleUsePrime" with a default of false, and handed over
        /// through TransferValue whenever IsEnabled changes.
        /// </summary>
        private readonly PersistentToolOption<bool> usePrime;
        private MappedMeshControlSelectMode selectMode;
        private PickBoxFilter geometrySelectionFilter;
        /// <summary>
        /// IsCompleteEnabled, StartClick and IsEnabled read these without a null check, so both
        /// must be assigned before those members run.
        /// </summary>
        private FaceStyleToolOptionsGroup faceStyleToolOptionsGroup;
        private ConvertBlockTypeOptions convertBlockTypeOptionsGroup;

        /// <summary>
        /// Every collection starts empty, so later code can add to, clear and enumerate them
        /// without null checks. The mode, shape and size fields keep their defaults until IsEnabled
        /// sets them.
        /// </summary>
        public AmiFaceStyleControlToolHandler(IInteractionWindow window)
            : base(window)
        {
            blockVolumes = new HashSet<IBlockVolume>();
            blockFaces = new HashSet<IBlockFace>();
            sweepBlockFaces = new HashSet<IBlockFace>();
            sweepFaces = new HashSet<INominalFace>();
            nomFaces = new HashSet<INominalFace>();
            blkSidePoints = new HashSet<IBlockVertex>();
            blkEndPoints = new HashSet<IBlockVertex>();
            cornerPoints = new HashSet<IEdgePoint>();
            endPoints = new HashSet<IEdgePoint>();
            sidePoints = new HashSet<IEdgePoint>();
            allVertices = new HashSet<VertexKey>();
            cornerVertices = new HashSet<VertexKey>();
            endVertices = new HashSet<VertexKey>();
            sideVertices = new HashSet<VertexKey>();
            ctrlSelectedVertices = new HashSet<VertexKey>();
            selectedFaceStyleControls = new HashSet<IAnalysisMeshFaceStyleControl>();
            conflictsList = new List<AnalysisFaceStyleControlParameterType>();
            usePrime = new PersistentToolOption<bool>("AmiFaceStyleUsePrime", false);
        }

		/// <summary>
		/// Puts blocking entities ahead of the matching geometry: a block vertex before an edge
		/// point, a block face before a nominal face, and a block volume before a nominal body. For
		/// example, a as a block face and b as a nominal face gives -1. Each test runs in both
		/// directions, and any other pairing, including two hits of the same kind, returns 0 and
		/// counts as equal.
		/// </summary>
		int IComparer<SelectionHit>.Compare(SelectionHit a, SelectionHit b)
		{
            IBlockVertex blkBlockVertex = a.Target as IBlockVertex;
            IEdgePoint edgePointA = b.Target as IEdgePoint;

            if (blkBlockVertex != null && edgePointA != null)
            {
                return -1;
            }

            // The variable is reused here to test the reverse pairing, with the edge point now in
            // a.
            edgePointA = a.Target as IEdgePoint;

            IBlockVertex blockVertex = b.Target as IBlockVertex;

            if (blockVertex != null && edgePointA != null)
            {
                return 1;
            }

            IBlockFace blkFaceA = a.Target as IBlockFace;
            INominalFace blkFaceB = b.Target as INominalFace;

            if (blkFaceA != null && blkFaceB != null)
            {
                return -1;
            }

            IBlockFace blkFaceC = b.Target as IBlockFace;
            blkFaceB = a.Target as INominalFace;
            if (blkFaceC != null && blkFaceB != null)
            {
                return 1;
            }

            IBlockVolume blkVolA = a.Target as IBlockVolume;
            INominalBody volB = b.Target as INominalBody;

            if (blkVolA != null && volB != null)
            {
                return -1;
            }

            IBlockVolume blkVolB = b.Target as IBlockVolume;
            volB = a.Target as INominalBody;
            if (blkVolB != null && volB != null)
            {
                return 1;
            }

            return 0;
		}
		
		/// <summary>
		/// Always succeeds and hands back this handler, so Compare orders any hit list the caller
		/// sorts with it.
		/// </summary>
		public bool TryGetComparer(out IComparer<SelectionHit> comparer)
		{
			comparer = this;
			return true;
		}

		/// <summary>
		/// Rejects null targets, suppressed targets, targets inside a suppressed body and anything
		/// BlockingHelper refuses, then decides by SelectMode. The vertex and blocking lookups use
		/// the master occurrence, while the type tests in Body and Face modes use the target
		/// itself.
		/// </summary>
		public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
		{
            if (target == null)
            {
				return false;
			}

            if (SuppressAttributeHelper.IsSuppressed(target))
            {
                return false;
            }

			INominalBody nomBody = target.GetParentOrSelf<INominalBody>();
			if (SuppressAttributeHelper.IsSuppressed(nomBody))
			{
				return false;
			}

			if (!BlockingHelper.IsValidSelection(target))
            {
                return false;
            }

			Document doc = Window.Document as Document;

			bool hasBlocking = BlockingHelper.HasBlocking(doc);

            IEvaluation master = Occurrence.GetMaster(target);
            INominalBody parentBody = master.GetParentOrSelf<INominalBody>();
            IBlocking sweptBlocking = master.GetParentOrSelf<IBlocking>();

            // In Face mode an existing face style control is accepted before the switch runs, even
            // though it is neither a nominal face nor a block face.
            if (master is IAnalysisMeshFaceStyleControl)
            {
                if (SelectMode == MappedMeshControlSelectMode.Face)
                {
                    return true;
                }
            }
            switch (SelectMode)
            {
                case MappedMeshControlSelectMode.Body:
                    {
                        return target is INominalBody || target is IBlockVolume || target is INominalFace;
                    }
                case MappedMeshControlSelectMode.Face:
                    {                        
                        // With alternate selection on, Face mode accepts vertices instead of
                        // faces.
                        if (Window.NextSelectionAlt)
                        {
                            return IsVertexSelectionValid(master);
                        }
                        else
                        {
                            return target is INominalFace || target is IBlockFace;
                        }                        
                    }
                case MappedMeshControlSelectMode.Vertex:
                    {
                        // Accepts a vertex on a nominal body that passes IsVertexSelectionValid,
                        // or a block vertex inside a blocking that passes ValidVertexFilter.
                        return (parentBody != null && IsVertexSelectionValid(master)) || (sweptBlocking != null && target is IBlockVertex && ValidVertexFilter(target as IBlockVertex));
                    }
                case MappedMeshControlSelectMode.SweepFaces:
                    {
                        return IsFaceSelectionValid(target, nomBody);
                    }
            }
            // Any mode value not handled above accepts nothing.
            return false;
        }

        /// <summary>
        /// Registers the temporary command once for the type; InitializeToolGuideDialog later looks
        /// it up by the same name.
        /// </summary>
        static AmiFaceStyleControlToolHandler()
		{
			UICommandHelper.CreateTemporaryCommand("ToolGuideMapSweepSelectSweepFaces", "Select source/target faces",
					Properties.ImageResources.PullUpToNext, "Select all faces that are not sides of the swept region", null);
		}

        public bool UsePrime
        {
            // The value lives in the persistent option, so it carries over between uses of the
            // tool.
            get { return usePrime.CurrentValue; }
            set { usePrime.CurrentValue = value; }
        }

        public bool AutoMesh { get; set; }

        public double CachedSize { get; set; }

        public MappedMeshControlVertexTypeMode VertexMode {  get; set; }  
        
        /// <summary>
        /// Setting the mode also sets the pick filter and the alternate-selection flag. Only Vertex
        /// mode turns alternate selection on and opens the mini toolbar. Face and SweepFaces share
        /// the same filter, so they differ only in how IsValid, StartClick and DoubleClick treat
        /// them.
        /// </summary>
        public MappedMeshControlSelectMode SelectMode
        {
            get { return selectMode; }
            set
            {
                selectMode = value;
                switch (value)
                {
                    case MappedMeshControlSelectMode.Body:
                        {
                            MappedMeshSelectionFilter = 
                                PickBoxFilter.ActiveModeler
                                | PickBoxFilter.NominalObjects;
                            Window.NextSelectionAlt = false;
                            break;
                        }
                    case MappedMeshControlSelectMode.SweepFaces:
                        {
                            MappedMeshSelectionFilter = 
                                PickBoxFilter.NominalFaces 
                                | PickBoxFilter.AllBlockFaces;
                            Window.NextSelectionAlt = false;
                            break;
                        }
                    case MappedMeshControlSelectMode.Face:
                        {
                            MappedMeshSelectionFilter = 
                                PickBoxFilter.NominalFaces 
                                | PickBoxFilter.AllBlockFaces;
                            Window.NextSelectionAlt = false;
                            break;
                        }
                    case MappedMeshControlSelectMode.Vertex:
                        {
                            // Polygon selection is allowed here so that several vertices can be
                            // picked at once.
                            MappedMeshSelectionFilter = 
                                PickBoxFilter.BlockVertices
                                | PickBoxFilter.EdgePoint
                                | PickBoxFilter.PolygonSelection;
                            Window.NextSelectionAlt = true;
                            ShowMiniToolbar();
                            break;
                        }
                }
            }
        }

		public PickBoxFilter MappedMeshSelectionFilter
		{
			get { return geometrySelectionFilter; }
			set { geometrySelectionFilter = value; }
		}       

        public ICollection<INominalFace> SelectedFaces { get { return nomFaces; } }

        public ICollection<IBlockFace> SelectedBlockFaces { get { return blockFaces; } }

        public ICollection<AnalysisFaceStyleControlParameterType> ConflictsList { get { return conflictsList; } }

		/// <summary>
		/// Indicates whether the "Complete" button is enabled.
		/// </summary>
        public bool IsCompleteEnabled
		{
			// In the swept conversion with SweepFaces mode, Complete needs either a block volume
			// plus a block face in the secondary selection, or any nominal body. In every other
			// case any one of these is enough: faces picked with no open conflicts and Ctrl not
			// held, block faces picked with vertex selection allowed, or Body mode with a body or
			// block volume selected and either a non-default conversion or a shell element shape.
			get 
			{
                bool isBodySelected = CurrentContext.Selection.OfType<INominalBody>().Any() || CurrentContext.Selection.OfType<IBlockVolume>().Any();
                
                if (convertBlockTypeOptionsGroup.UiConvertBlockType == UIConvertBlockType.ToSwept && SelectMode == MappedMeshControlSelectMode.SweepFaces)
                {
                    if (CurrentContext.Selection.OfType<IBlockVolume>().Any() && CurrentContext.SecondarySelection.OfType<IBlockFace>().Any())
                    {
                        return true;
                    }
                    if (CurrentContext.Selection.OfType<INominalBody>().Any())
                    {
                        return true;
                    }
                }
                else
                {
                    if (SelectedFaces.Any() && !ConflictsList.Any() && (!ModifierKeyHelper.IsPressed(Keys.Control)))
                    {
                        return true;
                    }

                    if (SelectedBlockFaces.Any() && allowVertexSelection)
                    {
                        return true;
                    }

                    if (convertBlockTypeOptionsGroup.UiConvertBlockType != UIConvertBlockType.ToDefault
                        && SelectMode == MappedMeshControlSelectMode.Body
                        && isBodySelected)
                    {
                        return true;
                    }
                    if ((convertBlockTypeOptionsGroup.ConvertSolidElementShapeType == ElementShapeType.ShellQuad ||
                        convertBlockTypeOptionsGroup.ConvertSolidElementShapeType == ElementShapeType.ShellTri)
                        && SelectMode == MappedMeshControlSelectMode.Body
                        && isBodySelected)
                    {
                        return true;
                    }
                }

                return false;
			}
		}
		
		/// <summary>
		/// Removes the type if it is present and ignores it if it is absent. Once the list is
		/// empty, picked faces can enable Complete again.
		/// </summary>
		public void MarkPropertyConflictAsResolved(AnalysisFaceStyleControlParameterType paramType)
		{
			if (conflictsList.Contains(paramType))
			{
				conflictsList.Remove(paramType);
			}
		}

		public override bool IsEnabled
		{
			get { return base.IsEnabled; }
			set
			{
				// Setting the current value again returns here, so handlers are never subscribed
				// twice and the context-change command is not reissued.
				if (value == IsEnabled)
					return;

                base.IsEnabled = value;
				usePrime.TransferValue(this, value);
				SetCommandHandlers(value);
				SetupPanelGroupHandlers();

				if (value)
				{
                    // Change the mesh context to Face ID.
                    if (!UndoManagerBase.Instance.IsRolling)
                    {
                        IPart rootPart = CurrentPartHelper.GetRootPart(Window);
                        if (rootPart != null)
                        {
                            IAnalysisMeshPartSettings partSettings = AnalysisMeshPartSettings.GetSettings(rootPart);
                            if (partSettings != null)
                            {
                                if (partSettings.CurrentMeshContext != MeshContext.FaceId)
                                {
                                    AmiChangeMeshContextCommand command = new AmiChangeMeshContextCommand(Window, rootPart, partSettings.CurrentMeshContext, MeshContext.FaceId);
                                    Session.Current.ExecuteCommand(command);
                                }
                            }
                        }
                    }

                    // Taken before the selection may be cleared below, and used at the end to
                    // narrow the filter to nominal faces.
                    bool facesPreselected = CurrentContext != null && CurrentContext.Selection.OfType<INominalFace>().Any();
                    // A selection without bodies is taken into the handler's own collections and
                    // then cleared. A selection that holds any body is kept for the body check
                    // further down.
                    if (CurrentContext != null && CurrentContext.Selection.Any() && CurrentContext.Selection.OfType<INominalBody>().Any() == false)
                    {
                        InitFromSelection(CurrentContext.Selection);
                        CurrentContext.ClearSelection();
                    }

                    // The window's show-adjacent setting is saved here and restored when the tool
                    // is disabled.
                    isShowAdjacentEnabled = Window.IsShowAdjacentEnabled;
                    Window.EnableShowAdjacent(false, false);

					Window.SelectionChanged += Window_SelectionChanged;
                    Window.PreselectionHitListChanged += Window_PreselectionHitListChanged;
					((JournalTreeView)MainForm.Instance.StructureView.TreeView).JournalAfterSelect += treeView_JournalAfterSelect;
                    ((ISessionCore)Session.Current).CommandCompleted += Current_CommandCompleted;

                    disableElementSize = true;
                    // When the document has blocking or a body is selected, the conversion options
                    // are shown in place of the face style options and the tool starts in Body
                    // mode. Otherwise it starts in Face mode.
                    if (BlockingHelper.HasBlocking(Window.Document as Document) || (CurrentContext != null && CurrentContext.Selection.OfType<INominalBody>().Any()))
                    {
                        faceStyleToolOptionsGroup.Visible = false;
                        convertBlockTypeOptionsGroup.Visible = true;
                        FindDefaultSweepableInfoForBodies(CurrentContext.Selection.OfType<INominalBody>().ToList());
                        SelectMode = MappedMeshControlSelectMode.Body;
                    }
                    else
                    {
                        SelectMode = MappedMeshControlSelectMode.Face;
                    }
					
					// Shape and method fall back to their defaults each time the tool is enabled.
					isDefaultElementShape = true;
					currentElementShape = ElementShapeType.Unknown;
					currentMeshMethod = MapMeshMethod.AllQuad;

                    // The dimension scheme exists only in size mode. When the tool is disabled,
                    // its handler is detached and the scheme is disposed.
                    if (faceStyleToolOptionsGroup.UseMapMeshSize == ActiveMapSize.Size)
                    {
                        dimScheme = new AmiMappedMeshControlDimensioningScheme(Window.RootUIObject);
                        dimScheme.ValueChanged += dimScheme_ValueChanged;
                        UpdateDimensions(true, true);
                    }

					// This runs after SelectMode has been set, so it overrides the filter chosen
					// there with nominal faces only.
					if (facesPreselected)
					{
                        MappedMeshSelectionFilter = PickBoxFilter.NominalFaces;
					}
				}
				else
				{
                    // Undoes the enable steps: state is reset, show-adjacent is restored and each
                    // handler added above is removed.
                    Reset();
                    Window.EnableShowAdjacent(isShowAdjacentEnabled, false);

					Window.SelectionChanged -= Window_SelectionChanged;
                    Window.PreselectionHitListChanged -= Window_PreselectionHitListChanged;
					((JournalTreeView)MainForm.Instance.StructureView.TreeView).JournalAfterSelect -= treeView_JournalAfterSelect;
                    ((ISessionCore)Session.Current).CommandCompleted -= Current_CommandCompleted;

					if (dimScheme != null)
					{
						dimScheme.ValueChanged -= dimScheme_ValueChanged;
						dimScheme.Dispose();
					}

					dimScheme = null;					
				}
			}
		}

		public override bool DoubleClick(MouseEventArgs e)
		{
            // These two modes pass true, true, the same as StartClick does for single clicks in
            // them. The click is always reported as handled.
            if (SelectMode == MappedMeshControlSelectMode.SweepFaces || SelectMode == MappedMeshControlSelectMode.Vertex)
            {
                Window.HandleDoubleClickSelection(CurrentContext, true, true);
            }
            else
            {
                Window.HandleDoubleClickSelection(CurrentContext);
            }

            return true;
		}

		public override void StartClick(ILine cursorRay)
		{            
            // With nothing under the cursor, the vertex state, Ctrl picks, selection and mini
            // toolbar are cleared only when the cursor is not over an object. The method returns
            // in either case.
            if (CurrentContext.Preselection == null)
            {
                if (!IsOverObject())
                {
                    CleanVertexCollection();
                    ctrlSelectedVertices.Clear();
                    CleanUpSelection();
                    Window.CloseMiniToolbar(null);

                    allowVertexSelection = false;
                    refresh = true;
                }
                return;
            }
                        
			if (SelectMode == MappedMeshControlSelectMode.Vertex) // updates vertices collection
			{
				SelectionPoint point = CurrentContext.PreselectionPoint;
				IEdgePoint edgePoint;
				IBlockVertex blockVertex;

				if ((edgePoint = point.Target as IEdgePoint) != null)
				{
                    // With Ctrl held, only the master edge point's vertex position is stored. The
                    // edge point itself is not updated.
                    if (ctrlPressed)
                    {
                        EdgePoint masterEdgePoint = Occurrence.GetMaster(edgePoint) as EdgePoint;
                        if(masterEdgePoint != null)
                        {
                            ctrlSelectedVertices.Add(new VertexKey(masterEdgePoint.Vertex.Position));
                        }
                    }
                    else
                    {
                        UpdateEdgePoint(edgePoint);
                    }
				}

                // This is a separate check, not an else, so each target is tested both as an edge
                // point and as a block vertex.
                if ((blockVertex = point.Target as IBlockVertex) != null)
                {
                    IBlockVertex blkVertexMaster = Occurrence.GetMaster(blockVertex);
                    if (blkVertexMaster != null)
                    {
                        VertexKey vertexKey = new VertexKey(blkVertexMaster.Position);
                        allVertices.Add(vertexKey);

                        UpdateBlockingPoint(blkVertexMaster);
                    }
                }
			}

            bool conversionToBodies = false;
            // Checked before the selection is handled, so the sweep info can be refreshed
            // afterwards for the bodies this click selects.
            if (convertBlockTypeOptionsGroup.ConvertBlockType == BlockModeler.ConvertBlockType.Defeature && CurrentContext.Preselection is INominalBody)
            {
                conversionToBodies = true;
            }
            // In these modes the selection is handled with true, true first, and the click ends
            // here if no sweep block faces have been recorded.
            if (SelectMode == MappedMeshControlSelectMode.SweepFaces || SelectMode == MappedMeshControlSelectMode.Vertex)
            {
                Window.HandleSelection(CurrentContext, true, true);
                if (!sweepBlockFaces.Any())
                {
                    return;
                }
            }

            bool controlPressed = ModifierKeyHelper.IsPressed(Keys.Control);
            bool altPressed = ModifierKeyHelper.IsPressed(Keys.Alt);
            Window.HandleSelection(CurrentContext, controlPressed, altPressed);
            if (conversionToBodies)
            {
                FindDefaultSweepableInfoForBodies(CurrentContext.Selection.OfType<INominalBody>().ToList());
            }

            // A Ctrl click only extends the selection, and nothing is created until a plain click.
            if (controlPressed)
            {
                return;
            }

            if (IsVertexSelectionToolGuideEnabled())
            {
                return; // Wait for vertices to get selected on the next click.
            }            

            // With structured meshing, the click stops if any selected face contains holes.
            if (SelectMode == MappedMeshControlSelectMode.Face && faceStyleToolOptionsGroup.FaceStyleMeshType == MapMeshType.Structured)
            {
                if (SelectedFaces.Select(x => IsFaceContainingHoles(x)).Any(hasHole => hasHole))
                {
                    return;
                }
            }

			// A control is created only when faces are picked, none of them is meshed and no
			// existing control is selected. Otherwise the click applies blocking conversions.
			if (nomFaces.Any() && !nomFaces.Any(x => AmiMeshHelper.IsTopologyMeshed(x)) && !selectedFaceStyleControls.Any())
			{                
				CreateFaceStyleControl(nomFaces, currentElementShape);
                CleanUpSelection();
			}
            else
            {
                ApplyBlockingConversions();
            }
        }

        /// <summary>
        /// Same clearing as when the tool is disabled.
        /// </summary>
        protected override void ResetState()
        {
            Reset();
        }
        /// <summary>
        /// Acts only in SweepFaces or Vertex mode. The list starts from the current secondary
        /// selection when Ctrl is held; then the new evaluations and the previous ones are added
        /// without duplicates, so earlier entries survive even without Ctrl. For example, previous
        /// {A} and new {B} gives {B, A}, or {A, B} with Ctrl.
        /// </summary>
        private void UpdateSecondarySelection(IEnumerable<IEvaluation> selectedEvaluations)
        {
            if (SelectMode != MappedMeshControlSelectMode.SweepFaces && SelectMode != MappedMeshControlSelectMode.Vertex)
            {
                return;
            }

            ICollection<IEvaluation> prevSelection = CurrentContext.SecondarySelection;
            List<IEvaluation> selection =
                ModifierKeyHelper.IsPressed(Keys.Control) ? new List<IEvaluation>(CurrentContext.SecondarySelection) : new List<IEvaluation>();
            foreach (IEvaluation evaluation in selectedEvaluations)
            {
                selection.AddUnique(evaluation);
            }
            if (prevSelection.Any())
            {
                foreach (IEvaluation sel in prevSelection)
                {
                    selection.AddUnique(sel);
                }            
            }            

            CurrentContext.ClearSecondarySelection();
            CurrentContext.SecondarySelection = selection;

        }

		/// <summary>
		/// Adds two centered button groups and a Complete button. Each command name must match a
		/// registered command, including the one the static constructor creates.
		/// </summary>
		public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
		{
            List<UICommand> firstButtonGroup = new List<UICommand>();
            firstButtonGroup.Add(UICommandManager.Instance.GetUICommand("ToolGuideConvertBlockTypeSelect"));
            firstButtonGroup.Add(UICommandManager.Instance.GetUICommand("ToolGuideFaceStyleToolSelect"));
            dialog.AddButtonGroup(firstButtonGroup, ButtonGroupAlignment.Center);

			List<UICommand> secButtonGroup = new List<UICommand>();
			secButtonGroup.Add(UICommandManager.Instance.GetUICommand("ToolGuideMapSweepSelectSweepFaces"));
			secButtonGroup.Add(UICommandManager.Instance.GetUICommand("ToolGuideFaceStyleVertexSelect"));
			dialog.AddButtonGroup(secButtonGroup, ButtonGroupAlignment.Center);			

			dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideFaceStyleControlComplete"));
		}

        private void Current_CommandCompleted(object sender, CommandCommittedEventArgs e)
        {
            if (IsActive && IncubatorOptions.MelmedexMeshingIntegration && !AmiMeshHelper.DisableCommandCompleted)
            {
                if (MelmedexModelingModule.DisableCommandCompleted)
                {
                    return;
                }
                
            }
        }

		/// <summary>
		/// Refreshes the default sweepable info when bodies are selected in the tree view
		/// </summary>		
		private void treeView_JournalAfterSelect(object sender, EventArgs e)
		{
            // With no bodies selected there is nothing to refresh.
            IEnumerable<INominalBody> bodies = CurrentContext.Selection.OfType<INominalBody>();
            if (!bodies.Any())
            {
                return;
            }

            // Validation stays suspended inside this scope, and the sweep info is recomputed only
            // for Defeature conversion.
            using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
            {                    
                if (convertBlockTypeOptionsGroup.ConvertBlockType == BlockModeler.ConvertBlockType.Defeature)
                {
                    FindDefaultSweepableInfoForBodies(bodies.ToList());
                }
            }
        }
	}
}
