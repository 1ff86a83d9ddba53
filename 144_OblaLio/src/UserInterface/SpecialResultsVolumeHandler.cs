/*
 * Lets the user pick inlet, outlet and cap faces on a closed body in a 3D window, shows each pick
 * as a translucent sheet over one inner loop of the face, and extracts the enclosed flow volume. A
 * click runs StartClick, then SyncPorts, then RunTemplateVolumeExtract. When several bodies are
 * visible, that last step first builds hidden temporary merged bodies and maps faces and edges
 * onto them through the stored extract command. A seed face beside the inlet loop is flood-filled
 * up to the selected faces and edges. Only if that fill meets no face outside a port is the volume
 * created and its matching faces given inflow and outflow conditions.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SessionCore;
using OblaLio.SpecialResultsFoundation.Commands;
using Unity;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
	internal partial class SpecialResultsVolumeHandler : AbstractClickInteractionHandler, IComparer<SelectionHit>, ICustomSelectionBucket, ICustomRender
	{
		/// <summary>
		/// Passed unchanged to every CreateVolumeExtractBodyCommand.Create call, both for the real
		/// volume and for the temporary merged body.
		/// </summary>
		private bool mergeCreatedVolume;

		/// <summary>
		/// Passed to CreateVolumeExtractBodyCommand.Create next to mergeCreatedVolume in both
		/// places the command is built.
		/// </summary>
		private bool imprintCappingEdges;

		private bool previewInsideFaces;

		/// <summary>
		/// Preview of the extracted volume that Render draws in preference to the mesh preview;
		/// DisposeBodyDisplay disposes and clears it before each new extract command runs.
		/// </summary>
		private VolumeExtractBodyGraphics volumeExtractGraphics;

		/// <summary>
		/// Mesh counterpart of the body preview, drawn only when the body preview is null.
		/// </summary>
		private VolumeExtractMeshGraphics volumeExtractMeshGraphics;

		/// <summary>
		/// Fluid material passed to the new fluid solution; when it is empty,
		/// SetupSpecialResultsSolution falls back to the default fluid material name.
		/// </summary>
		private readonly string materialName;

		/// <summary>
		/// Holds one Port for each selected face that has a usable inner loop. SyncPorts keeps the
		/// set in step with the primary selection, and each entry owns its preview sheets, so
		/// removal must go through Dispose.
		/// </summary>
		private HashSet<Port> ports;

		/// <summary>
		/// Face from which the volume's flood fill starts. It is set from the secondary selection
		/// or derived by FindSeedFace from the inlet loop, and TemplateModeCleanupSelection clears
		/// it.
		/// </summary>
		private INominalFace seedFace;

		/// <summary>
		/// Point on the seed face, projected from the middle of a loop edge, handed to the extract
		/// command as the location of the seed's selection point.
		/// </summary>
		private Point3D? seedFacePointHint;

		/// <summary>
		/// Faces just across the longest outer loop of each port face; a flood fill from the seed
		/// that reaches any of them blocks volume creation.
		/// </summary>
		private HashSet<INominalFace> outsideFaces;

		/// <summary>
		/// Temporary port shown for a preselected face that is not yet selected; it is rebuilt on
		/// mouse, key and preselection changes.
		/// </summary>
		private Port preSelPreviewPort;

		/// <summary>
		/// Volume body produced by the last successful extract command; it is replaced with its
		/// visible occurrence before conditions are placed.
		/// </summary>
		private INominalVolumeBody newVolumeBody;

		private readonly SpecialResultsVolumeTool tool;

		/// <summary>
		/// Backing value for Mode; starts at PickingSealingLoops.
		/// </summary>
		private ToolMode mode;

		/// <summary>
		/// Caches the loop found for each hovered edge, keyed by that edge. Null results are cached
		/// too, so edges without a valid loop are not analysed again on every hover.
		/// </summary>
		private readonly IDictionary<IEvaluation, ICollection<INominalEdge>> loopCache = new Dictionary<IEvaluation, ICollection<INominalEdge>>();

		/// <summary>
		/// Records the overlay appearances applied to involved bodies so they can be cleared
		/// together: when the handler is disabled, when the session rolls, or when a new click
		/// starts outside override mode.
		/// </summary>
		private readonly OverlayAppearanceTracker overlayAppearanceTracker = new OverlayAppearanceTracker();

		/// <summary>
		/// Fluid solution created in TransferAndBoundaryConditionsNormal and used by CreateInlet
		/// and CreateOutlet.
		/// </summary>
		private ISpecialResultsSolution _solution;

		/// <summary>
		/// Bodies returned alongside the merged body by GetMergedNomBody; they are renamed and
		/// hidden while they exist, and RemoveMergedBody deletes them.
		/// </summary>
		private ICollection<INominalBody> unmergedBodies;

		/// <summary>
		/// Hidden temporary body built when more than one body is visible; ports and seeds are
		/// mapped onto it before the flood fill.
		/// </summary>
		private INominalBody mergedNominalBody;

		/// <summary>
		/// Command that built the merged body. Its TryGetMappedEntityFromOriginal and
		/// TryGetOriginalFaceFromMappedFace translate entities between the original bodies and the
		/// merged body.
		/// </summary>
		private CreateVolumeExtractBodyCommand createVolumeExtractBodyCommand;

		/// <summary>
		/// Holding Alt forces PickingSeed unless the tool uses Alt as its capping-face key, so the
		/// effective mode can differ from the stored one from one event to the next.
		/// </summary>
		private ToolMode Mode
		{
			get
			{
				if (ModifierKeyHelper.IsPressed(Keys.Alt) && tool.CappingFaceKey != Keys.Alt)
				{
					return ToolMode.PickingSeed;
				}
				return mode;
			}
			set
			{
				mode = value;
			}
		}

		/// <summary>
		/// True when at least one port is an inlet; StartClick uses this and the next two flags to
		/// choose the next selection filter.
		/// </summary>
		public bool IsInletFaceSelected => ports.Any((Port p) => p.PortType == PortType.Inlet);

		public bool IsOutletFaceSelected => ports.Any((Port p) => p.PortType == PortType.Outlet);

		public bool IsCappingFaceSelected => ports.Any((Port p) => p.PortType == PortType.Cap);

		/// <summary>
		/// Delegates to the owning tool, so selection and preselection are always read from the
		/// tool's interaction context.
		/// </summary>
		public override IInteractionContext CurrentContext
		{
			get
			{
				return ((CoreTool) this.tool).CurrentContext;
			}
		}

		public override bool IsEnabled
		{
			get
			{
				return base.IsEnabled;
			}
			set
			{
				// Returning when the state is unchanged keeps the handlers below from being
				// attached twice, or detached when they were never attached.
				if (value == this.IsEnabled)
					return;
				base.IsEnabled = value;
				// Enabling starts from an empty selection and hides drawn boundary conditions;
				// disabling turns their drawing back on.
				if (value)
				{
					((IHasSelection) ((IHasRootContext) this.Window).RootContext).ClearSelection();
					((IHostWindow) this.Window).DrawBoundaryConditions = false;
				}
				else if (!((IHostWindow) this.Window).DrawBoundaryConditions)
					((IHostWindow) this.Window).DrawBoundaryConditions = true;
				// PreselectionHitListChanged is what lets loop proxies be added to the hover hit
				// list.
				if (value)
					this.Window.PreselectionHitListChanged += new OnPreselectionHitListChangedEventHandler(this.Window_PreselectionHitListChanged);
				else
					this.Window.PreselectionHitListChanged -= new OnPreselectionHitListChangedEventHandler(this.Window_PreselectionHitListChanged);
				if (value)
				{
					this.Window.MouseMove += new MouseEventHandler(this.Window_MouseMove);
					this.Window.PreselectionChanged += new EventHandler(this.Window_PreselectionChanged);
					this.Window.SelectionChanged += new SelectionEventHandler(this.Window_SelectionChanged);
					this.Window.KeyDown += new KeyEventHandler(this.KeyUpDown);
					this.Window.KeyUp += new KeyEventHandler(this.KeyUpDown);
				}
				else
				{
					this.Window.MouseMove -= new MouseEventHandler(this.Window_MouseMove);
					this.Window.PreselectionChanged -= new EventHandler(this.Window_PreselectionChanged);
					this.Window.SelectionChanged -= new SelectionEventHandler(this.Window_SelectionChanged);
					this.Window.KeyDown -= new KeyEventHandler(this.KeyUpDown);
					this.Window.KeyUp -= new KeyEventHandler(this.KeyUpDown);
				}
				// While enabled, every session roll clears recorded overlays through
				// Current_Rolled.
				if (value)
					((ISessionCore) Session.Current).Rolled += new EventHandler<SessionRollEventArgs>(this.Current_Rolled);
				else
					((ISessionCore) Session.Current).Rolled -= new EventHandler<SessionRollEventArgs>(this.Current_Rolled);
				// Only disabling continues past here: the temporary merged bodies are deleted and
				// the overlays removed.
				if (value)
					return;
				RemoveMergedBody();
				this.overlayAppearanceTracker.Clear(this.Window);
			}
		}

		public SpecialResultsVolumeHandler(SpecialResultsVolumeTool tool)
			: this(tool, string.Empty)
		{
		}

		/// <summary>
		/// The material name is that of the fluid the extracted volume is solved with (empty for
		/// the default fluid). Picking starts with the sealing loops, nothing picked.
		/// </summary>
		public SpecialResultsVolumeHandler(SpecialResultsVolumeTool tool, string materialName)
			: base(tool.Window)
		{
			this.tool = tool;
			this.materialName = materialName;
			this.ports = new HashSet<Port>();
			this.outsideFaces = new HashSet<INominalFace>();
			this.mode = ToolMode.PickingSealingLoops;
		}

		/// <summary>
		/// Drops every recorded overlay appearance whenever the session rolls.
		/// </summary>
		private void Current_Rolled(object sender, EventArgs e)
		{
			this.overlayAppearanceTracker.Clear(this.Window);
		}

		/// <summary>
		/// Mouse moves, key changes and preselection changes all rebuild the hover port preview
		/// through UpdatePreSelPreviewPort.
		/// </summary>
		private void Window_MouseMove(object sender, MouseEventArgs e)
		{
			this.UpdatePreSelPreviewPort();
		}

		private void KeyUpDown(object sender, EventArgs e)
		{
			this.UpdatePreSelPreviewPort();
		}

		/// <summary>
		/// Only secondary-bucket changes matter, since NextSelectionBucket sends picks to Secondary
		/// only in seed mode. The first face of the secondary selection becomes the seed, or null
		/// when there is none.
		/// </summary>
		private void Window_SelectionChanged(object sender, SelectionEventArgs args)
		{
			if (args.Bucket == null || args.Bucket.SelectionType != SelectionType.Secondary)
				return;
			this.seedFace = Enumerable.FirstOrDefault<INominalFace>(Enumerable.OfType<INominalFace>(((IHasSelection) this.CurrentContext).SecondarySelection));
		}

		private void Window_PreselectionChanged(object sender, EventArgs e)
		{
			this.UpdatePreSelPreviewPort();
		}

		private void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
		{
			// Runs only in PickingSealingLoops with a non-empty hit list; the first edge hit on a
			// closed body gets an extra hit that carries its whole sealing loop.
			if (((List<SelectionHit>) e.Hitlist).Count == 0 || this.Mode != ToolMode.PickingSealingLoops)
				return;
			SelectionHit killerApproxHit = null;
			INominalEdge killer = null;
			foreach (SelectionHit selectionHit in (List<SelectionHit>)e.Hitlist)
			{
				killer = selectionHit.Target as INominalEdge;
				if (killer != null)
				{
					killerApproxHit = selectionHit;
					break;
				}
			}
			// Edges of open bodies are ignored here, as IsValid also rejects them.
			if (killer == null || !((IBodyWithFacesInternal) ((IBodyForm) killer.Parent.Form).Body).IsClosedBody)
				return;
			ICollection<INominalEdge> allLoopEdges;
			// On a cache miss, GetLoopFromEdge computes the loop and also stores it, so the cache
			// is filled either way.
			if (!this.loopCache.TryGetValue(killer, out allLoopEdges))
				allLoopEdges = this.GetLoopFromEdge(killer);
			if (allLoopEdges == null)
				return;
			// The proxy reuses the edge hit's approximate point and distance, so only the comparer
			// decides which of the two ranks first.
			ILoopEdgesProxy newHit = LoopEdgesProxy.Create(killer, allLoopEdges, 0);
			e.Hitlist.Add(new SelectionHit((object) newHit, killerApproxHit.ApproximatePoint, killerApproxHit.DistanceAlong));
		}

		/// <summary>
		/// Asks connectivity for the loop on each side of the master edge (index 0, then 1) and
		/// keeps the last one IsValidLoop accepts, so side 1 wins when both qualify. The chosen
		/// master edges become the occurrences matching the hovered edge, and the result, null
		/// included, is cached under the hovered edge. Dictionary.Add throws on an existing key, so
		/// callers check the cache first.
		/// </summary>
		private ICollection<INominalEdge> GetLoopFromEdge(INominalEdge nomEdge)
		{
			INominalEdge masterEdge = Occurrence.GetMaster<INominalEdge>(nomEdge);
			ICollection<INominalEdge> selected = null;
			ICollection<INominalEdge> loopEdges1 = ConnectivityHelper.GetLoopEdges(masterEdge, 0);
			if (IsValidLoop(masterEdge.Parent, loopEdges1))
				selected = loopEdges1;
			ICollection<INominalEdge> loopEdges2 = ConnectivityHelper.GetLoopEdges(masterEdge, 1);
			if (IsValidLoop(masterEdge.Parent, loopEdges2))
				selected = loopEdges2;
			ICollection<INominalEdge> result = selected != null ? Occurrence.GetEquivalentOccurrences<INominalEdge>(nomEdge, selected) : (ICollection<INominalEdge>) null;
			this.loopCache.Add(nomEdge, result);
			return result;
		}

		private ICollection<INominalEdge> GetAllLoopEdgesForFace(INominalFace nomFace)
		{
			INominalFace masterFace = Occurrence.GetMaster<INominalFace>(nomFace);
			int count = 0;
			LazyList<IEdge> edges = new LazyList<IEdge>();
			foreach (ILoop loop in (IEnumerable<ILoop>) ((IDesignFace) masterFace).ModelerFace.Loops)
			{
				if (!loop.IsOuter)
				{
					bool hasLoopEdge = false;
					foreach (IEdge edge in loop.Edges)
					{
						if (SpecialResultsVolumeHandler.IsLoopEdge(masterFace, edge))
						{
							edges.Add(edge);
							hasLoopEdge = true;
						}
					}
					if (hasLoopEdge)
						++count;
				}
			}
			if (count < 2)
				return (ICollection<INominalEdge>) null;
			ICollection<INominalEdge> nomEdgeCollection = NominalHelper.GetNominalEdges(nomFace.Parent, edges.List);
			return !CollectionHelper.ContainsAny<IEvaluation>(((IHasSelection) this.CurrentContext).Selection, (ICollection<IEvaluation>) new CollectionConverter<INominalEdge, IEvaluation>(nomEdgeCollection)) ? nomEdgeCollection : (ICollection<INominalEdge>) null;
		}

		private static bool IsLoopEdge(INominalFace masterNomFace, IEdge edge)
		{
			if (edge.IsSmooth)
			{
				INominalEdge nominalEdge = masterNomFace.Parent.Form.GetDesignEdge(edge);
				if (nominalEdge == null)
					return false;
				INominalFace adjacentFace = NominalHelper.GetAdjacentFace(nominalEdge, masterNomFace);
				if (adjacentFace == null)
					return false;
				FilletFace filletFace;
				if (Fillet3DHelper.GetFilletFace(adjacentFace, out filletFace) && !filletFace.IsConcave)
					return true;
			}
			else if (!edge.IsConcave)
				return true;
			return false;
		}

		/// <summary>
		/// Accepts a loop of at least two edges that lies in one plane and spans an opening. A
		/// temporary sheet is built across the loop in that plane, and sample points inside the
		/// sheet are tested against the body. If any sample lies in the body, the sheet passes
		/// through material and the loop is rejected.
		/// </summary>
		private static bool IsValidLoop(INominalBody nomBody, ICollection<INominalEdge> nomEdges)
		{
			if (nomEdges.Count < 2)
				return false;
			// Curves are copied with the identity transform, so the test runs in the master edge's
			// own space.
			List<ITrimmedCurve> curves = new List<ITrimmedCurve>(nomEdges.Count);
			foreach (INominalEdge designEdge in (IEnumerable<INominalEdge>) nomEdges)
				curves.Add(TrimmedCurve.Create(((IDesignEdge) designEdge).TrimmedCurve, Matrix.Identity));
			IPlane plane;
			if (!TrimmedCurve.IsPlanarSet((IEnumerable<ITrimmedCurve>) curves, out plane))
				return false;
			Box boundingBox;
			// The layout sheet and the bounding data built for the test are placed in the
			// temporary partition while the test runs.
			using (new SetPartition(Partition.Temporary))
			{
				// The box starts from default(Box) and is extended by each curve's bounds; it
				// sizes the layout surface laid across the loop.
				boundingBox = default(Box);
				foreach (ITrimmedCurve curve in curves)
					boundingBox += ((IBounded) curve).GetBoundingBox(Matrix.Identity);

				IMultiValueDictionary<ITrimmedCurve, IEdge> dictionary;
				ICollection<ILine> smoothLinePoints;
				using (ISolidBody solid = SubdivideSketchHelper.CreateModelerLayoutSurface(plane, boundingBox, (ICollection<ITrimmedCurve>) curves, out dictionary))
				{
					// A null sheet means no surface could be laid across the curves, so the loop
					// is refused.
					if (solid == null)
						return false;
					smoothLinePoints = OffsetRelationshipHelper.GetInternalSamplingPoints(CollectionHelper.GetFirstMember<IFace>((IEnumerable<IFace>) ((IBodyWithFacesInternal) solid).Faces));
				}
				// Without interior sample points nothing shows that the loop bridges empty space,
				// so it is refused.
				if (smoothLinePoints.Count == 0)
					return false;
				foreach (ILine line in (IEnumerable<ILine>) smoothLinePoints)
				{
					if (((ISpatial) ((IBodyForm) nomBody.Form).Body).ContainsPoint(((IHasOrigin) line).Origin))
						return false;
				}
			}
			return true;
		}

		/// <summary>
		/// True when any hit under the cursor is non-empty; StartClick uses it to tell a click in
		/// empty space from a click on geometry.
		/// </summary>
		private bool IsOverObject()
		{
			foreach (SelectionHit selectionHit in (List<SelectionHit>) ((IHostWindow) this.Window).CurrentHitList)
			{
				if (!selectionHit.IsEmpty)
					return true;
			}
			return false;
		}

		public override void StartClick(ILine cursorRay)
		{
			if (this.previewInsideFaces)
				return;
			// In normal mode, each click starts by removing the overlays left by the previous
			// result.
			if (!this.tool.IsOverrideBoundaryConditionCreationEnabled)
				this.overlayAppearanceTracker.Clear(this.Window);
			// With true-whitespace clearing off and nothing preselected, a click in empty space
			// resets the picks and returns the filter to Inlet. Any other click is passed to the
			// window's selection handling.
			if (!IncubatorOptions.ClearSelectionInTrueWhitespace && ((IHasSelection) this.CurrentContext).Preselection == null)
			{
				if (!this.IsOverObject())
                {
                    CleanUpSelection();

                    tool.OverrideSelectionFilter = VolumeToolSelectionFilterInternal.Inlet;
                }
			}
			else
			{
				((IHostWindow) this.Window).HandleSelection(this.CurrentContext);
				// Selection validation is suspended while ports are rebuilt and the volume is
				// extracted; the new port type follows the tool's capping mode, then inlet mode,
				// and is otherwise Outlet.
				using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
				{
					if (this.tool.IsCappingMode)
						this.SyncPorts(PortType.Cap);
					else if (this.tool.IsInletMode)
						this.SyncPorts(PortType.Inlet);
					else
						this.SyncPorts(PortType.Outlet);
					this.RunTemplateVolumeExtract();
				}
				// Once an inlet exists, the next pick is offered as an outlet. Without an inlet,
				// an existing outlet or cap sends the filter back to Inlet; with no ports at all,
				// the filter is left as it is.
				if (this.IsInletFaceSelected)
				{
					tool.OverrideSelectionFilter = VolumeToolSelectionFilterInternal.Outlet;
				}
				else if (this.IsOutletFaceSelected || (!this.IsInletFaceSelected && this.IsCappingFaceSelected))
				{
                    //reset selection filter back to Inlet.
					tool.OverrideSelectionFilter = VolumeToolSelectionFilterInternal.Inlet;
				}
			}
		}

		/// <summary>
		/// Double and triple clicks go to the window's own handlers only in loop-picking mode over
		/// a preselected item; returning false leaves the click unhandled here.
		/// </summary>
		public override bool DoubleClick(MouseEventArgs e)
		{
			if (this.Mode != ToolMode.PickingSealingLoops || ((IHasSelection) this.CurrentContext).Preselection == null)
				return false;
			((IHostWindow) this.Window).HandleDoubleClickSelection(this.CurrentContext);
			return true;
		}

		public override bool TripleClick(MouseEventArgs e)
		{
			if (this.Mode != ToolMode.PickingSealingLoops || ((IHasSelection) this.CurrentContext).Preselection == null)
				return false;
			((IHostWindow) this.Window).HandleTripleClickSelection(this.CurrentContext);
			return true;
		}

		/// <summary>
		/// Clears the seed, secondary selection, ports and previews, then removes from the primary
		/// selection the kinds of entity the current mode cannot keep, which always includes volume
		/// bodies. Each case edits a copy and assigns it back once.
		/// </summary>
		private void CleanUpSelection()
		{
			this.TemplateModeCleanupSelection();
			switch (this.Mode)
			{
				case ToolMode.PickingSealingLoops:
					ICollection<IEvaluation> selection1 = (ICollection<IEvaluation>) new List<IEvaluation>((IEnumerable<IEvaluation>)((IHasSelection) this.CurrentContext).Selection);
					// Loop mode drops edges and volume bodies.
					CollectionHelper.RemoveItems(selection1, evaluation => evaluation is INominalEdge);
					CollectionHelper.RemoveItems(selection1, evaluation => evaluation is INominalVolumeBody);
					((IHasSelection) this.CurrentContext).Selection = selection1;
					break;
				case ToolMode.PickingSealingFaces:
					ICollection<IEvaluation> selection2 = (ICollection<IEvaluation>) new List<IEvaluation>((IEnumerable<IEvaluation>)((IHasSelection) this.CurrentContext).Selection);
					// Face mode drops faces of closed bodies and volume bodies.
					CollectionHelper.RemoveItems(selection2, evaluation => evaluation is INominalFace && ((IBodyWithFacesInternal) ((IBodyForm) ((INominalFace) evaluation).Parent.Form).Body).IsClosedBody);
					CollectionHelper.RemoveItems(selection2, evaluation => evaluation is INominalVolumeBody);
					((IHasSelection) this.CurrentContext).Selection = selection2;
					break;
				case ToolMode.PickingCapFaces:
					ICollection<IEvaluation> selection3 = (ICollection<IEvaluation>) new List<IEvaluation>((IEnumerable<IEvaluation>)((IHasSelection) this.CurrentContext).Selection);
					// Cap mode drops every body and every face of an open body, then volume
					// bodies.
					CollectionHelper.RemoveItems(selection3, delegate(IEvaluation evaluation)
					{
						if (!(evaluation is INominalBody))
						{
							return evaluation is INominalFace && !((IBodyWithFacesInternal) ((IBodyForm) ((INominalFace) evaluation).Parent.Form).Body).IsClosedBody;
						}
						return true;
					});
					CollectionHelper.RemoveItems(selection3, delegate(IEvaluation evaluation)
					{
						return evaluation is INominalVolumeBody;
					});
					((IHasSelection) this.CurrentContext).Selection = selection3;
					break;
				// Seed mode drops volume bodies and also empties the secondary selection, where
				// seeds are kept.
				case ToolMode.PickingSeed:
					ICollection<IEvaluation> selection4 = (ICollection<IEvaluation>) new List<IEvaluation>((IEnumerable<IEvaluation>)((IHasSelection) this.CurrentContext).Selection);
					CollectionHelper.RemoveItems(selection4, delegate(IEvaluation evaluation)
					{
						return evaluation is INominalVolumeBody;
					});
					((IHasSelection) this.CurrentContext).Selection = selection4;
					((IHasSelection) this.CurrentContext).ClearSecondarySelection();
					break;
			}
		}

		/// <summary>
		/// Always returns false, so Escape is never handled here.
		/// </summary>
		public bool ProcessEscape()
		{
			return false;
		}

		/// <summary>
		/// Filters what may be picked. While initializing, closed-body edges, any face and, with
		/// the AdditiveMfg license, mesh points pass; after that the answer depends on Mode.
		/// </summary>
		public bool IsValid(IEvaluation selection, bool initializing)
		{
			if (this.previewInsideFaces)
				return false;
			if (initializing)
			{
				if (selection is INominalEdge dEdge)
					return ((IBodyWithFacesInternal) ((IBodyForm) dEdge.Parent.Form).Body).IsClosedBody;
				if (selection is INominalFace)
					return true;
				if (License.Instance.AdditiveMfg && selection is IMeshPoint)
				{
					return true;
				}
				return false;
			}
			switch (this.Mode)
			{
				case ToolMode.PickingSealingLoops:
					// Loop mode accepts closed-body edges, the loop proxies added on hover, and
					// four kinds of mesh point under the AdditiveMfg license.
					if (selection is INominalEdge e)
						return ((IBodyWithFacesInternal) ((IBodyForm) e.Parent.Form).Body).IsClosedBody;
					if (selection is ILoopEdgesProxy)
						return true;
					if (License.Instance.AdditiveMfg && selection is IMeshPoint meshPoint && (meshPoint.Code == MeshPointCode.SelectLayerBoundary || meshPoint.Code == MeshPointCode.SelectWallLoops || meshPoint.Code == MeshPointCode.SelectShellConveringDomain || meshPoint.Code == MeshPointCode.SelectRegionLayerBoundary))
					{
						return true;
					}
					break;
				case ToolMode.PickingSealingFaces:
					// Face mode accepts closed-body faces that have an inner loop GetTargetLoop
					// would use. Subdivision faces pass outright; GetTargetLoop returns nothing
					// for them, so they are checked separately.
					if (selection is INominalFace face2 && ((IBodyWithFacesInternal) ((IBodyForm) face2.Parent.Form).Body).IsClosedBody)
					{
						KeyValuePair<ILoop, ICollection<INominalEdge>>? keyValuePair = this.GetTargetLoop(face2);
						if (((IDesignFace) Occurrence.GetMaster<INominalFace>(face2)).ModelerFace is ISubDivFace)
							return true;
						return keyValuePair.HasValue;
					}
					if (License.Instance.AdditiveMfg && selection is IMeshPoint)
					{
						return true;
					}
					break;
				// Cap mode accepts only faces of open bodies, the opposite of the other modes.
				case ToolMode.PickingCapFaces:
					if (selection is INominalFace fa)
						return !((IBodyWithFacesInternal) ((IBodyForm) fa.Parent.Form).Body).IsClosedBody;
					break;
				case ToolMode.PickingSeed:
					// Seed mode accepts closed-body faces and, under the license, any mesh point.
					if (selection is INominalFace nomFace)
						return ((IBodyWithFacesInternal) ((IBodyForm) nomFace.Parent.Form).Body).IsClosedBody;
					if (License.Instance.AdditiveMfg && selection is IMeshPoint)
					{
						return true;
					}
					break;
			}
			return false;
		}

		/// <summary>
		/// The handler supplies itself as the hit comparer, so loop proxies rank above plain edges.
		/// </summary>
		public bool TryGetComparer(out IComparer<SelectionHit> comparer)
		{
			comparer = (IComparer<SelectionHit>) this;
			return true;
		}

		/// <summary>
		/// Ranks a loop proxy before an edge in either argument order and treats every other pair
		/// as equal, which leaves their order to the caller's sort.
		/// </summary>
		int IComparer<SelectionHit>.Compare(SelectionHit a, SelectionHit b)
		{
			if (a.Target is ILoopEdgesProxy && b.Target is INominalEdge)
				return -1;
			if (b.Target is ILoopEdgesProxy && a.Target is INominalEdge)
				return 1;
			return 0;
		}

		private bool CanComplete()
		{
			ICollection<INominalEdge> nomEdgeCollection = ((IHasSelection) this.CurrentContext).FilterSelection<INominalEdge>();
			bool inletSelected = false;
			foreach (SelectionPoint point in (IEnumerable<SelectionPoint>) ((IHasSelection) this.CurrentContext).SecondarySelectionPoints)
			{
				if (point.Target is INominalFace)
				{
					inletSelected = true;
					break;
				}
				if (point.Target is IMeshPoint)
				{
					inletSelected = true;
					break;
				}
			}
			if (inletSelected)
				return true;
			if (nomEdgeCollection.Count == 0)
				return false;
			return true;
		}

		/// <summary>
		/// Seeds the extract command with the seed face, placed at the hint point when one is
		/// known, plus the current selection points. A null command or a failed execution returns
		/// false, and the old preview graphics are disposed before execution. A new volume body
		/// replaces the stored one and removes the temporary merged bodies. Returns true only when
		/// a volume body resulted.
		/// </summary>
		private bool CreateVolumeOrPreview(bool createVolume)
		{
			SelectionPointSet seedFaceSp = new SelectionPointSet();
			if (this.seedFace != null)
			{
				if (this.seedFacePointHint.HasValue)
					seedFaceSp.Add(new SelectionPoint((IEvaluation) this.seedFace, this.seedFacePointHint, (ISelectionInfo) null));
				else
					seedFaceSp.Add((IEvaluation) this.seedFace);
			}
			bool previewInsideFaces;
			CreateVolumeExtractBodyCommand command = CreateVolumeExtractBodyCommand.Create(this.Window, ((IHasSelection) this.CurrentContext).SelectionPoints, (ICollection<SelectionPoint>) seedFaceSp, this.mergeCreatedVolume, this.imprintCappingEdges, false, true, createVolume, out previewInsideFaces, new Point3D?(), (OblaLio.Commands.Script.ICommandInfo) null);
			if (command == null)
				return false;
			this.DisposeBodyDisplay();
			if (!Session.Current.ExecuteCommand((ICommand) command))
				return false;
			INominalVolumeBody newVolumeBody = command.ResultVolumeBody;
			if (newVolumeBody != null)
			{
				this.newVolumeBody = newVolumeBody;
				this.RemoveMergedBody();
			}
			// In override mode, every other visible body in the result gets a shared faint
			// overlay, and meshes get a faint sea-green fill. Each appearance is created once and
			// recorded for later clearing, and then only the overlay scenes are redrawn.
			if (this.tool.IsOverrideBoundaryConditionCreationEnabled)
			{
				IInteractionWindow window = this.Window;
				IHasVisualOverride vis = ((IHasVisualOverrideProvider) window).VisualOverrides;
				OverlayAppearance voidAppearance = null;
				OverlayAppearance bodyAppearance = null;
				foreach (IEvaluation resultInvolvedBody in (IEnumerable<IEvaluation>)command.ResultInvolvedBodies)
				{
					if (resultInvolvedBody != newVolumeBody)
					{
						if (resultInvolvedBody is INominalBody nomBody)
						{
							if (AppearanceHelper.IsVisible((IHasVisibility) nomBody, vis))
							{
								if (bodyAppearance == null)
									bodyAppearance = new OverlayAppearance(10);
								overlayAppearanceTracker.SetOverlayAppearance(window, resultInvolvedBody, bodyAppearance);
							}
						}
						else if (resultInvolvedBody is IMesh nomMesh && AppearanceHelper.IsVisible((IHasVisibility)nomMesh, vis))
						{
							if (voidAppearance == null)
							{
								Color overlay = Color.FromArgb(10, Color.SeaGreen);
								voidAppearance = new OverlayAppearance(FillStyle.Solid, overlay, null, (IBodyDisplay) null, false);
							}
							overlayAppearanceTracker.SetOverlayAppearance(window, resultInvolvedBody, voidAppearance);
						}
					}
				}
				((IHostWindow) window).UpdateScenes(UpdateSceneType.Overlay, false, true);
			}
			if (!(newVolumeBody != null))
				return false;
			return true;
		}

		/// <summary>
		/// Non-body clicks are accepted without change. In the three picking modes, the clicked
		/// body is passed to IncrementSelection and its result replaces the selection points; in
		/// seed mode the click is ignored. Always returns true.
		/// </summary>
		public bool TreeClicked(IEvaluation obj)
		{
			if (!(obj is INominalBody resultVolumeBody))
				return true;
			switch (this.Mode)
			{
				case ToolMode.PickingSealingLoops:
				case ToolMode.PickingSealingFaces:
				case ToolMode.PickingCapFaces:
					bool hasMore;
					ICollection<SelectionPoint> selection = SelectionHelper.IncrementSelection(((IHasSelection) this.CurrentContext).SelectionPoints, true, out hasMore, new IEvaluation[1]
					{
						(IEvaluation) resultVolumeBody
					});
					((IHasSelection) this.CurrentContext).SelectionPoints = (ICollection<SelectionPoint>) selection;
					break;
				case ToolMode.PickingSeed:
					break;
			}
			return true;
		}

		/// <summary>
		/// Picks go to the secondary bucket only in seed mode, which is where
		/// Window_SelectionChanged reads the seed from.
		/// </summary>
		public SelectionBucket NextSelectionBucket
		{
			get
			{
				if (this.Mode != ToolMode.PickingSeed)
					return SelectionBucket.Primary;
				return SelectionBucket.Secondary;
			}
		}

		/// <summary>
		/// True in every mode except PickingSeed; in PickingSeed it follows whether Control is
		/// pressed.
		/// </summary>
		public bool? ControlSelection
		{
			get
			{
				return new bool?(this.Mode != ToolMode.PickingSeed || ModifierKeyHelper.IsPressed(Keys.Control));
			}
		}

		/// <summary>
		/// Without a GraphicsScene underneath, nothing is drawn but true is still returned. Ports,
		/// the hover port included, are drawn first. Then the volume preview is drawn, preferring
		/// body graphics over mesh graphics, in two red tones with alpha 10 and 150.
		/// </summary>
		public bool Render(IGraphics graphics, double pixelSize, bool highLight)
		{
			GraphicsScene scene = GetScene(graphics);
			if (scene == null)
				return true;
			DrawPreviewPorts(graphics, pixelSize);
			if (this.volumeExtractGraphics != null)
			{
				int faceCount = this.volumeExtractGraphics.Count;
				if (faceCount > 0)
				{
					using (PushGraphicsTransform.Create(graphics))
						scene.DrawVolumeExtractPreview(this.volumeExtractGraphics, faceCount, Color.FromArgb(10, Color.Red), Color.FromArgb(150, Color.Red));
				}
			}
			else if (this.volumeExtractMeshGraphics != null)
			{
				int faceCount = this.volumeExtractMeshGraphics.Count;
				if (faceCount > 0)
				{
					using (PushGraphicsTransform.Create(graphics))
						scene.DrawVolumeExtractPreview(this.volumeExtractMeshGraphics, faceCount, Color.FromArgb(10, Color.Red), Color.FromArgb(150, Color.Red));
				}
			}
			return true;
		}

		/// <summary>
		/// Unwraps a TransformedGraphics to its original scene; any other graphics type yields
		/// null.
		/// </summary>
		public static GraphicsScene GetScene(IGraphics graphics)
		{
			if (graphics is GraphicsScene graphicsScene)
				return graphicsScene;
			if (!(graphics is TransformedGraphics transformedGraphics))
				return (GraphicsScene) null;
			return transformedGraphics.OriginalScene as GraphicsScene;
		}

		/// <summary>
		/// Releases the volume preview and every port, the hover port included, and empties the
		/// port set.
		/// </summary>
		public void Cleanup()
		{
			this.DisposeBodyDisplay();
			this.CleanupPreviewFaces();
		}

		/// <summary>
		/// Both previews are disposed and set to null, so Render stops drawing them and a second
		/// call does nothing.
		/// </summary>
		private void DisposeBodyDisplay()
		{
			if (this.volumeExtractGraphics != null)
			{
				((Disposable) this.volumeExtractGraphics).Dispose();
				this.volumeExtractGraphics = null;
			}
			if (this.volumeExtractMeshGraphics == null)
				return;
			((Disposable) this.volumeExtractMeshGraphics).Dispose();
			this.volumeExtractMeshGraphics = null;
		}

		/// <summary>
		/// Brings ports in line with the primary selection. Ports whose face is no longer selected
		/// are removed and disposed. Each newly selected face becomes a port of the given type if
		/// GetTargetLoop finds a loop for it, while ports that stay keep their original type.
		/// Changes are gathered first because a HashSet cannot be modified while it is enumerated.
		/// </summary>
		private void SyncPorts(PortType newPortType)
		{
			List<INominalFace> newFaces = new List<INominalFace>();
			List<Port> portsToRemove = new List<Port>();
			foreach (Port port in this.ports)
			{
				if (!((IHasSelection) this.CurrentContext).Selection.Contains((IEvaluation) port.NomFace))
					portsToRemove.Add(port);
			}
			foreach (IEvaluation evaluation in (IEnumerable<IEvaluation>) ((IHasSelection) this.CurrentContext).Selection)
			{
				if (evaluation is INominalFace nomFace)
				{
					bool isNewPort = true;
					foreach (Port port in this.ports)
					{
						if (((object) port.NomFace).Equals((object) nomFace))
						{
							isNewPort = false;
							break;
						}
					}
					if (isNewPort)
						newFaces.Add(nomFace);
				}
			}
			foreach (Port port in portsToRemove)
			{
				this.ports.Remove(port);
				port.Dispose();
			}
			foreach (INominalFace nomFace in newFaces)
			{
				KeyValuePair<ILoop, ICollection<INominalEdge>>? loopEntry = this.GetTargetLoop(nomFace);
				if (loopEntry.HasValue)
					this.ports.Add(new Port(nomFace, loopEntry.Value, newPortType));
			}
		}

		/// <summary>
		/// Derives the seed from an inlet port. For each edge of its loop, the first face other
		/// than the port face becomes the seed, and the edge's midpoint projected onto it becomes
		/// the hint. The face loop stops at its first match but the edge loop does not, so the last
		/// edge of the loop decides. With a merged body, the port face and loop are mapped onto it
		/// first, and the found face is mapped back to the original face's occurrence. Does nothing
		/// without an inlet.
		/// </summary>
		private void FindSeedFace()
		{
			Port port = ports.Where(p=>p.PortType == PortType.Inlet).FirstOrDefault();
			if (port != null)
			{
				ICollection<ILoop> mappedLoops = (ICollection<ILoop>) new List<ILoop>();
				INominalFace baseNominalFace = port.NomFace;
				if (this.mergedNominalBody != null && this.createVolumeExtractBodyCommand != null)
				{
					IEvaluation entity;
					if (this.createVolumeExtractBodyCommand.TryGetMappedEntityFromOriginal((IEvaluation) port.NomFace, out entity) && entity is INominalFace mappedNominalFace)
						baseNominalFace = mappedNominalFace;
					foreach (INominalEdge loopEdge in (IEnumerable<INominalEdge>) port.Loop.Value)
					{
						if (this.createVolumeExtractBodyCommand.TryGetMappedEntityFromOriginal((IEvaluation) loopEdge, out entity) && entity is INominalEdge mappedNominalEdge)
						{
							foreach (ILoop loop in (IEnumerable<ILoop>) ((IDesignEdge) mappedNominalEdge).ModelerEdge.Loops)
							{
								if (!mappedLoops.Contains(loop))
									mappedLoops.Add(loop);
							}
						}
					}
				}
				// The first mapped loop is used when mapping produced any; otherwise the port's
				// own loop is used.
				ILoop seedLoop = !mappedLoops.Any<ILoop>() ? port.Loop.Key : mappedLoops.First<ILoop>();
				INominalFace designFace = Occurrence.GetMaster<INominalFace>(baseNominalFace);
				foreach (IEdge edge in seedLoop.Edges)
				{
					foreach (IFace face in edge.Faces)
					{
						if (!face.Equals(((IDesignFace) designFace).ModelerFace))
						{
							this.seedFace = NominalHelper.GetNominalFace(baseNominalFace.Parent, face);
							if (this.seedFace == null && port.NomFace != null)
								this.seedFace = NominalHelper.GetNominalFace(port.NomFace.Parent, face);
							// EvalProportion(0.5) gives the point halfway along the edge, which is
							// then projected to the nearest point on the seed face.
							Point3D point3D = ((ITrimmedCurve) edge).EvalProportion(0.5).Point;
							Point3D closestPoint = ((ISpatial) this.seedFace).ProjectPoint(point3D);
							this.seedFacePointHint = new Point3D?(closestPoint);
							INominalFace originalFace;
							if (this.mergedNominalBody != null && this.createVolumeExtractBodyCommand != null && this.createVolumeExtractBodyCommand.TryGetOriginalFaceFromMappedFace(this.seedFace, out originalFace))
								this.seedFace = Occurrence.GetEquivalentOccurrence<INominalFace>((IEvaluation) port.NomFace, originalFace);
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds outsideFaces from scratch. For each port face, mapped onto the merged body when
		/// one exists, the outer loop with the largest total edge length is taken. Every face
		/// across that loop's edges is added, converted to the port face's occurrence. A port face
		/// with no outer loop ends the whole method, so later ports add nothing.
		/// </summary>
		private void FindOutsideFaces()
		{
			this.outsideFaces.Clear();
			foreach (Port port in this.ports)
			{
				INominalFace nomFace = port.NomFace;
				if (nomFace != null)
				{
					IEvaluation entity;
					if (this.mergedNominalBody != null && this.createVolumeExtractBodyCommand != null && (this.createVolumeExtractBodyCommand.TryGetMappedEntityFromOriginal((IEvaluation) nomFace, out entity) && entity is INominalFace nominalFace))
						nomFace = nominalFace;
					IFace modelerFace = ((IDesignFace) Occurrence.GetMaster<INominalFace>(nomFace)).ModelerFace;
					ILoop baseLoop = (ILoop) null;
					foreach (ILoop loop in modelerFace.Loops)
					{
						if (loop.IsOuter)
						{
							if (baseLoop == null)
								baseLoop = loop;
							else if ((loop.Edges.Sum<IEdge>((Func<IEdge, double>) (e => ((ITrimmedCurve) e).Length)) > baseLoop.Edges.Sum<IEdge>((Func<IEdge, double>) (e => ((ITrimmedCurve) e).Length))))
								baseLoop = loop;
						}
					}
					if (baseLoop == null)
						return;
					foreach (IFin fin in baseLoop.Fins)
					{
						foreach (IFace neighborFace in fin.Edge.Faces)
						{
							if (neighborFace != modelerFace)
								this.outsideFaces.Add(Occurrence.GetEquivalentOccurrence<INominalFace>((IEvaluation) nomFace,
									Occurrence.GetMaster<INominalFace>(nomFace).Parent.Form.GetDesignFace(neighborFace)));
						}
					}
				}
			}
		}

		/// <summary>
		/// Without a seed there is no merged body to make. Inside one modify command, the extract
		/// command is built with createVolume false, and its merged body and unmerged bodies are
		/// taken, given temporary names and hidden. The command is kept in
		/// createVolumeExtractBodyCommand for later entity mapping.
		/// </summary>
		private void GetMergedBody()
		{
			if (this.seedFace == null)
				return;
            {
                SelectionPointSet seedFaceSp = new SelectionPointSet();
                seedFaceSp.Add((IEvaluation)this.seedFace);
                seedFaceSp.Add((IEvaluation)this.seedFace);
                ModifyCommand.Execute((ModifyCommandTask)(() => {
                    bool previewInsideFaces;
                    createVolumeExtractBodyCommand = CreateVolumeExtractBodyCommand.Create(Window, ((IHasSelection)CurrentContext).SelectionPoints,
                        (ICollection<SelectionPoint>)seedFaceSp, mergeCreatedVolume, imprintCappingEdges, false, true, false, out previewInsideFaces, new Point3D?(), (OblaLio.Commands.Script.ICommandInfo)null);
                    // A null command leaves mergedNominalBody as it was.
                    if (createVolumeExtractBodyCommand == null)
                        return;
                    mergedNominalBody = createVolumeExtractBodyCommand.GetMergedNomBody(out unmergedBodies);
                    CaptionHelper.SetName((IEvaluation)mergedNominalBody, OblaLio.Properties.Resources.SrInternalFlowTempMergeBodyName, false, true);
                    AppearanceHelper.SetVisible((IHasVisibility)mergedNominalBody, new bool?(false), ((IHasVisualOverrideProvider)Window).VisualOverrides);
                    if (unmergedBodies != null)
                    {
                        foreach (INominalBody unmergedBody in unmergedBodies)
                        {
                            CaptionHelper.SetName((IEvaluation)unmergedBody, OblaLio.Properties.Resources.SrInternalFlowTempBodyName, false, true);
                            AppearanceHelper.SetVisible((IHasVisibility)unmergedBody, new bool?(false), ((IHasVisualOverrideProvider)Window).VisualOverrides);
                        }
                    }
                }), OblaLio.Properties.Resources.SrInternalFlowCreateTempBody, true, (string)null);
            }
		}

		/// <summary>
		/// Deletes the merged body and every unmerged body not already deleted, inside one modify
		/// command, and clears both references. If the merged body was already deleted, its
		/// reference is kept; callers test IsDeleted before relying on it.
		/// </summary>
		private void RemoveMergedBody()
		{
			ModifyCommand.Execute((ModifyCommandTask)(() => {
                if (this.mergedNominalBody != null && !((IDeleteStateProvider)this.mergedNominalBody).IsDeleted)
                {
                    ((IEvaluation)this.mergedNominalBody).Delete();
                    this.mergedNominalBody = (INominalBody)null;
                }
                if (this.unmergedBodies == null)
                    return;
                foreach (INominalBody nominalBody in this.unmergedBodies.Where<INominalBody>((Func<INominalBody, bool>)(b => !((IDeleteStateProvider)b).IsDeleted)))
                    ((IEvaluation)nominalBody).Delete();
                this.unmergedBodies.Clear();
                this.unmergedBodies = (ICollection<INominalBody>)null;
            }), OblaLio.Properties.Resources.SrInternalFlowRemoveTempBody, true, (string)null);
		}

		/// <summary>
		/// Drives one extraction after a click. Port previews are rebuilt first. With more than one
		/// visible body and no live merged body, a seed is found and the merged body built, and the
		/// seed is then found again so it reflects the mapping. Outside faces are gathered and the
		/// flood fill checked; if ports exist and the fill stayed inside, the volume is created and
		/// conditions transferred. Nothing happens without a root part.
		/// </summary>
		private void RunTemplateVolumeExtract()
		{
			IPart rootPart = CurrentPartHelper.GetRootPart((IHostWindow) this.Window);
			if (rootPart == null)
				return;
			this.MakePreviewDisplays();

			if (((IHostWindow) this.Window).WalkVisibleBodies(rootPart).Count<IDesignBody>() > 1 && (this.mergedNominalBody == null || ((IDeleteStateProvider) this.mergedNominalBody).IsDeleted))
			{
				this.FindSeedFace();
				this.GetMergedBody();
			}
			this.FindSeedFace();
			this.FindOutsideFaces();
			bool createConditions = false;
			// Conditions stay allowed only when a live seed exists and its flood fill never
			// reaches an outside face.
			if (this.seedFace != null && !((IDeleteStateProvider) this.seedFace).IsDeleted)
			{
				// Selected faces and edges act as walls for the flood fill.
				HashSet<INominalFace> borderFaces = new HashSet<INominalFace>(((IHasSelection) this.CurrentContext).Selection.OfType<INominalFace>());
				HashSet<INominalEdge> borderEdges = new HashSet<INominalEdge>(((IHasSelection) this.CurrentContext).Selection.OfType<INominalEdge>());
				createConditions = true;
				if (this.mergedNominalBody != null && this.createVolumeExtractBodyCommand != null)
				{
					HashSet<INominalFace> mappedBorderFaces = new HashSet<INominalFace>();
					HashSet<INominalEdge> mappedBorderEdges = new HashSet<INominalEdge>();
					IEvaluation entity1;
					// When the seed cannot be mapped onto the merged body, or maps to a face that
					// is not alive, the method stops here and no volume is created.
					if (!this.createVolumeExtractBodyCommand.TryGetMappedEntityFromOriginal((IEvaluation) this.seedFace, out entity1))
						return;
					INominalFace mappedSeedFace = entity1 as INominalFace;
					if (!NominalHelper.IsAlive((IEvaluation) mappedSeedFace))
						return;
					foreach (INominalFace nominalFace in borderFaces)
					{
						IEvaluation entity2;
						if (this.createVolumeExtractBodyCommand.TryGetMappedEntityFromOriginal((IEvaluation) nominalFace, out entity2) && entity2 is INominalFace nomFace && NominalHelper.IsAlive((IEvaluation) nomFace))
							CollectionHelper.AddUnique<INominalFace>((ICollection<INominalFace>) mappedBorderFaces, nomFace);
					}

					foreach (INominalEdge nominalEdge in borderEdges)
					{
						IEvaluation entity2;
						if (this.createVolumeExtractBodyCommand.TryGetMappedEntityFromOriginal((IEvaluation) nominalEdge, out entity2) && entity2 is INominalEdge nomEdge && NominalHelper.IsAlive((IEvaluation) nomEdge))
							CollectionHelper.AddUnique<INominalEdge>((ICollection<INominalEdge>) mappedBorderEdges, nomEdge);
					}
					// The fill steps from a face to the faces across its edges that are not border
					// edges, skipping border faces; the first component returned is the one grown
					// from the seed.
					HashSet<INominalFace> firstGroup = Walk.GroupItemsIntoConnectedComponents<INominalFace>(Walk.Over<INominalFace>(mappedSeedFace), f => f.Edges.Where<INominalEdge>((Func<INominalEdge, bool>)(e => !mappedBorderEdges.Contains(e))).SelectMany<INominalEdge, INominalFace>((Func<INominalEdge, IEnumerable<INominalFace>>)(e => e.Faces)).Where<INominalFace>((Func<INominalFace, bool>)(face => f != face && !mappedBorderFaces.Contains(face)))).First<HashSet<INominalFace>>();
					HashSet<INominalFace> outsideFaces = this.outsideFaces;
					foreach (INominalFace nominalFace in (IEnumerable<INominalFace>) firstGroup)
					{
						if (outsideFaces.Contains(nominalFace))
						{
							createConditions = false;
							break;
						}
					}
				}
				else
				{
					// The same fill without a merged body, run on the original faces and
					// selection.
					foreach (INominalFace nominalFace in (IEnumerable<INominalFace>) Walk.GroupItemsIntoConnectedComponents<INominalFace>(Walk.Over<INominalFace>(this.seedFace), f => f.Edges.Where<INominalEdge>((Func<INominalEdge, bool>) (e => !borderEdges.Contains(e))).SelectMany<INominalEdge, INominalFace>((Func<INominalEdge, IEnumerable<INominalFace>>) (e => e.Faces)).Where<INominalFace>((Func<INominalFace, bool>) (face => f != face && !borderFaces.Contains(face)))).First<HashSet<INominalFace>>())
					{
						if (this.outsideFaces.Contains(nominalFace))
						{
							createConditions = false;
							break;
						}
					}
				}
			}
			// Both operands of & are evaluated. A volume is created only when there is at least
			// one port and conditions are allowed, and conditions are transferred only if creation
			// yields a volume.
			if (!CollectionHelper.IsEmpty<Port>((ICollection<Port>) this.ports) & createConditions && this.CreateVolumeOrPreview(true))
				this.TransferAndBoundaryConditions();
		}

		/// <summary>
		/// Builds the preview for one port face. The loop comes from an existing port on that face,
		/// or else from GetTargetLoop. A trimmed sheet over it is made in the temporary partition,
		/// moved by the occurrence's transform from master, and wrapped in a display whose graphics
		/// are built at once. With no loop or no sheet, an empty dictionary is returned, which
		/// DrawPort skips.
		/// </summary>
		private IDictionary<ISolidBody, BodyDisplayTmp> MakePreviewDisplay(INominalFace nomFace)
		{
			Matrix transform = Matrix.Identity;
			if (nomFace is INominalFaceOcc faceOcc)
				transform = ((ITransformOcc) faceOcc).TransformFromMaster;
			IDictionary<ISolidBody, BodyDisplayTmp> templateBodyDisplays = (IDictionary<ISolidBody, BodyDisplayTmp>) new Dictionary<ISolidBody, BodyDisplayTmp>();
			ILoop targetLoop = (ILoop) null;
			using (IEnumerator<Port> enumerator = this.ports.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Port port = enumerator.Current;
					if (((object) port.NomFace).Equals((object) nomFace))
					{
						targetLoop = port.Loop.Key;
						break;
					}
				}
			}
			if (targetLoop == null)
			{
				KeyValuePair<ILoop, ICollection<INominalEdge>>? loopEntry = this.GetTargetLoop(nomFace);
				if (loopEntry.HasValue)
					targetLoop = loopEntry.Value.Key;
			}
			if (targetLoop == null)
				return templateBodyDisplays;
			using (new SetPartition(Partition.Temporary))
			{
				ISolidBody sheet = this.MakeSheetFromEdgeLoop(targetLoop, nomFace);
				if (sheet == null)
					return templateBodyDisplays;
				((ITransformable) sheet).Transform(transform);
				BodyDisplayTmp tmp = new BodyDisplayTmp(sheet);
				((BodyDisplay) tmp).EnsureGraphics();
				templateBodyDisplays.Add(sheet, tmp);
				return templateBodyDisplays;
			}
		}

		/// <summary>
		/// Lays the sheet in the loop's plane when the edges are planar, or on the face's own
		/// surface otherwise; the modeler may return null, which callers check.
		/// </summary>
		private ISolidBody MakeSheetFromEdgeLoop(ILoop edgeLoop, INominalFace nomFace)
		{
			IList<ITrimmedCurve> curves = edgeLoop.Edges.Select<IEdge, ITrimmedCurve>((Func<IEdge, ITrimmedCurve>) (n => (ITrimmedCurve) n)).ToList<ITrimmedCurve>();
			IPlane plane;
			ISurface surface = TrimmedCurve.IsPlanarSet((IEnumerable<ITrimmedCurve>) curves, out plane) ? (ISurface) plane : ((IGeometric) nomFace).GetGeometry<ISurface>();
			return DefaultModeler.Modeler.CreateModel().CreateTrimmedSheet(surface, curves, Accuracy.FitTolerance);
		}

		/// <summary>
		/// Picks the inner loop of a face that a port would cap, returning none for subdivision
		/// faces. The face's nominal edges are grouped by the master modeler loops they lie on,
		/// skipping outer loops and loops with any straight-convexity edge. With a preselection
		/// point, the loop with the nearest polyline point wins; otherwise the loop with the
		/// longest perimeter wins. For example, hover points 2 and 10 units from holes A and B
		/// choose A.
		/// </summary>
		private KeyValuePair<ILoop, ICollection<INominalEdge>>? GetTargetLoop(INominalFace nomFace)
		{
			if (((IDesignFace) Occurrence.GetMaster<INominalFace>(nomFace)).ModelerFace is ISubDivFace)
				return new KeyValuePair<ILoop, ICollection<INominalEdge>>?();
			ILoop target = (ILoop) null;
			double distance = double.MaxValue;
			Point3D? preselectionPoint = ((IHasSelection) this.CurrentContext).PreselectionPoint.RefinedPoint;
			Matrix matrix = Matrix.Identity;
			if (nomFace is ITransformOcc transformOcc)
				matrix = transformOcc.TransformFromMaster.Inverse;
			Dictionary<ILoop, ICollection<INominalEdge>> loopToDesignEdges = new Dictionary<ILoop, ICollection<INominalEdge>>();
			foreach (INominalEdge designEdge in nomFace.Edges)
			{
				foreach (ILoop loop in ((IDesignEdge) Occurrence.GetMaster<INominalEdge>(designEdge)).ModelerEdge.Loops)
				{
					if (loop.Face == ((IDesignFace) Occurrence.GetMaster<INominalFace>(nomFace)).ModelerFace)
					{
						ICollection<INominalEdge> nominalEdgeCollection;
						if (loopToDesignEdges.TryGetValue(loop, out nominalEdgeCollection))
							((ICollection<INominalEdge>) nominalEdgeCollection).Add(designEdge);
						else
							loopToDesignEdges.Add(loop, (ICollection<INominalEdge>) new List<INominalEdge>((IEnumerable<INominalEdge>) new INominalEdge[1]
							{
								designEdge
							}));
					}
				}
			}
			foreach (KeyValuePair<ILoop, ICollection<INominalEdge>> keyValuePair in loopToDesignEdges)
			{
				if (!keyValuePair.Key.IsOuter && !keyValuePair.Key.Edges.Any<IEdge>((Func<IEdge, bool>) (n => n.Convexity == EdgeConvexity.Straight)))
				{
					if (preselectionPoint.HasValue)
					{
						Point3D point3D = preselectionPoint.Value;
						// The inverse of the transform from master takes the point into the
						// master's space, where the loops lie.
						if (!matrix.IsIdentity)
							point3D = matrix * point3D;
						double loopDistance = double.MaxValue;
						foreach (IEdge candidate in keyValuePair.Key.Edges)
						{
							// Distance is measured to the polyline vertices of each edge, so the
							// pick is only as fine as the default polyline accuracy.
							foreach (Point3D position in ((ITrimmedCurve) candidate).GetPolyline(default(PolylineAccuracy)))
							{
								double magnitude = (point3D - position).Magnitude;
								if (magnitude < loopDistance)
									loopDistance = magnitude;
							}
						}
						if (loopDistance < distance)
						{
							distance = loopDistance;
							target = keyValuePair.Key;
						}
					}
					else if (target == null)
					{
						target = keyValuePair.Key;
					}
					else
					{
						// Without a point, a longer perimeter replaces the current pick; on a tie
						// the loop found first is kept.
						double sum = target.Edges.Sum<IEdge>((Func<IEdge, double>) (e => ((ITrimmedCurve) e).Length));
						if (keyValuePair.Key.Edges.Sum<IEdge>((Func<IEdge, double>) (e => ((ITrimmedCurve) e).Length)) > sum)
							target = keyValuePair.Key;
					}
				}
			}

			if (target == null)
				return new KeyValuePair<ILoop, ICollection<INominalEdge>>?();
			// The target always has an entry in the dictionary, since candidates come from its
			// keys.
			return new KeyValuePair<ILoop, ICollection<INominalEdge>>?(new KeyValuePair<ILoop, ICollection<INominalEdge>>(target, loopToDesignEdges[target]));
		}

		/// <summary>
		/// Each port's old preview bodies are released before a fresh preview replaces them, so
		/// ports do not keep geometry from before the click.
		/// </summary>
		private void MakePreviewDisplays()
		{
			foreach (Port port in this.ports)
			{
				port.Dispose();
				port.SolidBodies = this.MakePreviewDisplay(port.NomFace);
			}
		}

		private void UpdatePreSelPreviewPort()
		{
			if (this.Window != null && ((IHostWindow) this.Window).ActiveView.ViewManipulation != ViewManipulation.Rotate)
				return;
			// The old preview port is disposed here and its reference is cleared, so DrawPort no
			// longer receives it.
			if (this.preSelPreviewPort != null)
			{
				this.preSelPreviewPort.Dispose();
				this.preSelPreviewPort = null;
			}
			// No hover port is made when nothing is preselected or the preselected item is already
			// selected, and only faces get one.
			if (((IHasSelection) this.CurrentContext).Preselection == null || ((IHasSelection) this.CurrentContext).Selection.Contains(((IHasSelection) this.CurrentContext).Preselection))
				return;
			INominalFace face = ((IHasSelection) this.CurrentContext).Preselection as INominalFace;
			if (face == null)
				return;
			// The hover port takes the type the next click would give, with Outlet as the default.
			PortType portType = PortType.Outlet;
			if (this.tool.IsCappingMode)
				portType = PortType.Cap;
			else if (this.tool.IsInletMode)
				portType = PortType.Inlet;
			KeyValuePair<ILoop, ICollection<INominalEdge>>? loopEntry = this.GetTargetLoop(face);
			if (!loopEntry.HasValue)
				return;
			this.preSelPreviewPort = new Port(face, loopEntry.Value, portType)
			{
				SolidBodies = this.MakePreviewDisplay(face)
			};
		}

		/// <summary>
		/// The hover port is drawn last; DrawPort skips it when it is null.
		/// </summary>
		private void DrawPreviewPorts(IGraphics render, double pixelSize)
		{
			foreach (Port port in this.ports)
				this.DrawPort(port, render, pixelSize);
			this.DrawPort(this.preSelPreviewPort, render, pixelSize);
		}

		/// <summary>
		/// Ports without preview bodies draw nothing. Inlets keep the default green, while outlets
		/// and caps get their own colours; only inlets and outlets get an arrow.
		/// </summary>
		private void DrawPort(Port port, IGraphics render, double pixelSize)
		{
			if (port == null || port.SolidBodies == null || (!port.SolidBodies.Any<KeyValuePair<ISolidBody, BodyDisplayTmp>>()))
				return;
			Color overColor = Color.FromArgb(80, Color.Green);
			switch (port.PortType)
			{
				case PortType.Outlet:
					overColor = Color.FromArgb(80, 245, 120, 0);
					break;
				case PortType.Cap:
					overColor = Color.FromArgb(100, 0, 45, 245);
					break;
			}
			foreach (KeyValuePair<ISolidBody, BodyDisplayTmp> solidBody in port.SolidBodies)
			{
				render.DrawBodyDisplay((IBodyDisplayBase) solidBody.Value, DxWrapper.Technique.Shade, overColor, SelectionStyle.None, false, true, overColor);
				if (port.PortType == PortType.Inlet || port.PortType == PortType.Outlet)
					this.DrawPortArrow(port.NomFace, solidBody.Key, port.PortType, overColor, render, pixelSize);
			}
		}

		/// <summary>
		/// Arrow length scales with pixel size, so it stays about the same on screen. Above zoom 2
		/// in perspective, or 5 otherwise, a factor shrinks it further. For example, orthographic
		/// zoom 10 gives factor 0.5, an arrow 40 pixel sizes long and a head size of 4.
		/// </summary>
		private void DrawPortArrow(INominalFace face, ISolidBody solidBody, PortType portType, Color color, IGraphics render, double pixelSize)
		{
			if (face == null || solidBody == null || ((ITopology) solidBody).IsDeleted)
				return;
			double zoomFactor = 1.0;
			double maxZoom = (render.IsPerspectiveView ? 2 : 5);
			if (render.Zoom > maxZoom)
				zoomFactor = maxZoom / render.Zoom;
			double screenPixelTolerance = zoomFactor * render.PixelSize;
			Point3D end;
			Point3D start;
			IFace bodyFace = Enumerable.First<IFace>(((IBodyWithFacesInternal) solidBody).Faces);
			Point3D midPoint = FaceGeometry.MidPoint((ITrimmedSurface) bodyFace);
			ILine designFaceLine = FaceGeometry.NormalLine(((IDesignFace) face).ModelerFace, midPoint);
			ILine bodyFaceLine = FaceGeometry.NormalLine(bodyFace, midPoint);
			Vector positionVector = screenPixelTolerance * 40.0 * 2.0 * ((IHasDirection) bodyFaceLine).Direction;
			double angle;
			// When the sheet's normal points more than a right angle (π/2 radians) away from the
			// port face's normal, the arrow is reversed so it follows the face normal.
			if (Vector.TryGetAngleBetween(((IHasDirection) designFaceLine).Direction, ((IHasDirection) bodyFaceLine).Direction, out angle) && angle > 1.5707963267948966)
				positionVector = -positionVector;
			// Inlet arrows end at the sheet midpoint; outlet arrows start there.
			if (portType == PortType.Inlet)
			{
				end = FaceGeometry.MidPoint((ITrimmedSurface) bodyFace);
				start = end + positionVector;
			}
			else
			{
				start = FaceGeometry.MidPoint((ITrimmedSurface) bodyFace);
				end = start + positionVector;
			}
			render.DrawSharpArrow(start, end, (screenPixelTolerance * 4.0 * 2.0), color, true);
		}

		/// <summary>
		/// Disposes the hover port and every port, then empties the set.
		/// </summary>
		private void CleanupPreviewFaces()
		{
			if (this.preSelPreviewPort != null)
			{
				this.preSelPreviewPort.Dispose();
				this.preSelPreviewPort = null;
			}
			foreach (Port port in this.ports)
				port.Dispose();
			this.ports.Clear();
		}

		/// <summary>
		/// Full reset of picks: seed, secondary selection, ports and preview graphics.
		/// </summary>
		private void TemplateModeCleanupSelection()
		{
			this.seedFace = (INominalFace) null;
			((IHasSelection) this.CurrentContext).ClearSecondarySelection();
			this.CleanupPreviewFaces();
			this.DisposeBodyDisplay();
		}

		/// <summary>
		/// Without a new volume there is nothing to attach conditions to; otherwise the tool's
		/// override setting chooses the path.
		/// </summary>
		private void TransferAndBoundaryConditions()
		{
			if (this.newVolumeBody == null)
				return;
			if (this.tool.IsOverrideBoundaryConditionCreationEnabled)
				this.TransferAndBoundaryConditionsOverride();
			else
				this.TransferAndBoundaryConditionsNormal();
		}

		/// <summary>
		/// Returns the visible occurrence whose master is the new volume body, so conditions go
		/// onto faces of the shown instance; falls back to the body itself.
		/// </summary>
		private INominalVolumeBody GetVolumeBodyOccurrence()
		{
			foreach (IDesignBody designBody in ((IHostWindow) this.Window).WalkVisibleBodies(CurrentPartHelper.GetRootPart((IHostWindow) this.Window)))
			{
				if (designBody is INominalVolumeBody occ && Occurrence.GetMaster<INominalVolumeBody>(occ).Equals((object) this.newVolumeBody))
					return occ;
			}
			return this.newVolumeBody;
		}

		/// <summary>
		/// Connects special results, then adds a fluid solution for the new volume with the
		/// handler's material or the default one, with IgnoreSessionCommandCompleted set for the
		/// call.
		/// </summary>
		private ISpecialResultsSolution SetupSpecialResultsSolution()
		{
            SpecialResultsSetupHelper.ConnectToSpecialResults();
            SpecialResultsModule specialResults = MainForm.Instance.SpecialResults;
            ISpecialResultsSolution specialResultsSolution;
            using (new SetFlag(BodyManagerBase.IgnoreSessionCommandCompleted, true, true))
				specialResultsSolution = specialResults.SolutionManager.AddFluidSolution(string.Empty, !string.IsNullOrEmpty(this.materialName) ? this.materialName : SpecialResultsMaterialHelper.DefaultFluidMaterialName, CollectionHelper.Create<IEvaluation>(this.newVolumeBody), false);
			return specialResultsSolution;
		}

		/// <summary>
		/// For each port, finds the volume face that caps its loop by intersecting the faces on the
		/// volume edges derived from each loop edge until one remains. For example, edges giving
		/// {A, Cap} and {B, Cap} leave Cap. If several remain, the one not derived from any
		/// original face is chosen; Single throws unless exactly one such face exists.
		/// </summary>
		private void CreateConditionsOnVolumeOverride()
		{
			// Keys are master faces and values are occurrence faces, so faces found on the master
			// body can be turned into faces of the shown occurrence.
			Dictionary<INominalFace, INominalFace> dictionary = ((INominalBody) this.GetVolumeBodyOccurrence()).Faces.ToDictionary<INominalFace, INominalFace, INominalFace>((Func<INominalFace, INominalFace>) (f => Occurrence.GetMaster<INominalFace>(f)), (Func<INominalFace, INominalFace>) (f => f));
			foreach (Port port in this.ports)
			{
				IEnumerable<INominalFace> sourceFaces = (IEnumerable<INominalFace>) null;
				foreach (INominalEdge nomEdge in port.Loop.Value)
				{
					ICollection<INominalEdge> edges = this.newVolumeBody.GetVolumeEdges(nomEdge);
					if (edges.Any<INominalEdge>())
					{
						IEnumerable<INominalFace> facesToBeTried = ((IEnumerable<INominalEdge>) edges).SelectMany<INominalEdge, INominalFace>((Func<INominalEdge, IEnumerable<INominalFace>>) (e => e.Faces));
						sourceFaces = sourceFaces == null ? facesToBeTried : facesToBeTried.Intersect<INominalFace>(sourceFaces);
						if (sourceFaces.Count<INominalFace>() == 1)
							break;
					}
				}
				if (sourceFaces != null)
				{
					if (sourceFaces.Count<INominalFace>() == 1)
						this.CreateSingleCondition(port, dictionary[sourceFaces.Single<INominalFace>()]);
					else
					{
						ICollection<INominalFace> originalSourceBodyFaces = this.newVolumeBody.GetOriginalFaces();
						INominalFace newFace = sourceFaces.Single<INominalFace>((Func<INominalFace, bool>) (f => !((IEnumerable<INominalFace>) originalSourceBodyFaces).Any<INominalFace>((Func<INominalFace, bool>) (of => this.newVolumeBody.GetVolumeFaces(of).Contains(f)))));
						this.CreateSingleCondition(port, dictionary[newFace]);
					}
				}
			}
		}

		private void CreateSingleCondition(Port port, INominalFace bcFace)
		{
			this.CreateSingleCondition(port, (ICollection<INominalFace>) new List<INominalFace>()
			{
				bcFace
			});
		}

		/// <summary>
		/// An empty face list creates nothing. Inlets get a direction of half the reversed normal
		/// of the first face, outlets get an outflow, and cap ports get no condition.
		/// </summary>
		private void CreateSingleCondition(Port port, ICollection<INominalFace> bcFaces)
		{
			if (!((IEnumerable<INominalFace>) bcFaces).Any<INominalFace>())
				return;
			if (port.PortType == PortType.Inlet)
			{
				Vector directionVector = 0.5 * -FaceGeometry.Normal(((IDesignFace) bcFaces.FirstOrDefault<INominalFace>()).ModelerFace);
				this.tool.OverrideCreateInlet(bcFaces, directionVector);
			}
			if (port.PortType != PortType.Outlet)
				return;
			this.tool.OverrideCreateOutlet(bcFaces);
		}

		/// <summary>
		/// For each port with preview bodies, builds reference faces, then gives the port's
		/// condition to volume faces that match them. Inlets use the preview sheet; outlets rebuild
		/// a sheet for every inner loop of the port face. Cap ports have no references, so they get
		/// nothing. Timings go to the trace output.
		/// </summary>
		private void CreateConditionsOnVolume()
		{
            double time = SwissClock.SecondsTick;
            // Describes a face by its midpoint, the normal there, its perimeter and a bounding box
            // from its edges; volume faces are compared against these four values.
            Func<IFace, Tuple<Point3D, double, Box, Direction>> tupleFunc = (Func<IFace, Tuple<Point3D, double, Box, Direction>>)(f =>
            {
                Point3D point3D = FaceGeometry.MidPoint((ITrimmedSurface)f);
                Direction direction = ((IHasDirection)FaceGeometry.NormalLine(f, point3D)).Direction;
                Box box = Box.Empty;
                double perimeter = 0.0;
                foreach (IEdge edge in f.Edges)
                {
                    perimeter += ((ITrimmedCurve)edge).Length;
                    box = Box.Unite(box, ((IBounded)edge).GetBoundingBox(Matrix.Identity));
                }
                return new Tuple<Point3D, double, Box, Direction>(point3D, perimeter, box, direction);
            });
            foreach (Port port in ports)
            {
                List<INominalFace> bcFaces = new List<INominalFace>();
                if (port.SolidBodies != null && port.SolidBodies.Any<KeyValuePair<ISolidBody, BodyDisplayTmp>>())
                {
                    double makeBodiesStart = SwissClock.SecondsTick;
                    List<ISolidBody> solidBodyList = new List<ISolidBody>();
                    List<Tuple<Point3D, double, Box, Direction>> tupleList = new List<Tuple<Point3D, double, Box, Direction>>();
                    if (port.PortType == PortType.Inlet)
                    {
                        IFace modelerFace = ((IBodyWithFacesInternal)port.SolidBodies.First<KeyValuePair<ISolidBody, BodyDisplayTmp>>().Key).Faces.First<IFace>();
                        Tuple<Point3D, double, Box, Direction> tuple = tupleFunc(modelerFace);
                        tupleList.Add(tuple);
                    }
                    else if (port.PortType == PortType.Outlet)
                    {
                        IEnumerable<ILoop> loops = ((IDesignFace)port.NomFace).ModelerFace.Loops.Where<ILoop>((Func<ILoop, bool>)(l => l.IsOuter == false));
                        Matrix matrix = Matrix.Identity;
                        if (port.NomFace is IOccurrence)
                            matrix = ComponentHelper.GetMatrix(OccurrenceTransform.GetTransformFromMaster((IEvaluation)port.NomFace));
                        foreach (ILoop edgeLoop in loops)
                        {
                            ISolidBody sheetFromEdgeLoop = this.MakeSheetFromEdgeLoop(edgeLoop, port.NomFace);
                            if (sheetFromEdgeLoop != null)
                            {
                                ((ITransformable)sheetFromEdgeLoop).Transform(matrix);
                                IFace modelerFace = ((IBodyWithFacesInternal)sheetFromEdgeLoop).Faces.First<IFace>();
                                Tuple<Point3D, double, Box, Direction> tuple = tupleFunc(modelerFace);
                                tupleList.Add(tuple);
                                solidBodyList.Add(sheetFromEdgeLoop);
                            }
                        }
                    }
                    Trace.WriteLine(string.Format("***Volume Extract Template: Make Temporary Bodies for {0} = {1} s", port.PortType, (SwissClock.SecondsTick - makeBodiesStart)));
                    double findFacesStart = SwissClock.SecondsTick;
                    foreach (INominalFace face in (IEnumerable<INominalFace>)((INominalBody)newVolumeBody).Faces)
                    {
                        IFace modelerFace = ((IDesignFace)face).ModelerFace;
                        double perimeter = modelerFace.Edges.Sum<IEdge>((Func<IEdge, double>)(e => ((ITrimmedCurve)e).Length));
                        Box boundingBox = ((IBounded)face).GetBoundingBox(Matrix.Identity);
                        foreach (Tuple<Point3D, double, Box, Direction> candidate in tupleList)
                        {
                            Point3D midpoint = candidate.Item1;
                            double portPerimeter = candidate.Item2;
                            Box portBBox = candidate.Item3;
                            Direction portDirection = candidate.Item4;
                            // A volume face matches when the perimeters are equal within
                            // tolerance, its box contains the reference box and its normal at the
                            // reference midpoint is parallel to the reference normal.
                            if (Accuracy.EqualLengths(perimeter, portPerimeter) && boundingBox.Contains(portBBox) && portDirection.IsParallelTo(((IHasDirection)FaceGeometry.NormalLine(modelerFace, midpoint)).Direction))
                                bcFaces.Add(face);
                        }
                    }
                    // Only the outlet sheets made here are disposed; the inlet reference belongs
                    // to the port's preview.
                    foreach (ISolidBody solidBody in solidBodyList)
                    {
                        if (solidBody != null)
                            ((IDisposable)solidBody).Dispose();
                    }
                    solidBodyList.Clear();
                    Trace.WriteLine(string.Format("***Volume Extract Template: Find Boundary Condition Faces for {0} = {1} s", port.PortType, (SwissClock.SecondsTick - findFacesStart)));
                    this.CreateSingleCondition(port, (ICollection<INominalFace>)bcFaces);
                }
            }
            Trace.WriteLine(string.Format("***Volume Extract Template: Total Time for Setting Boundary Condition = {0} ", (object)(SwissClock.SecondsTick - time)));
		}

		/// <summary>
		/// Creates an inflow condition on the given faces in the stored solution, with the given
		/// direction vector and an empty collection of existing conditions.
		/// </summary>
		internal void CreateInlet(ICollection<INominalFace> nomFaces, Vector vector)
		{
            ICollection<INominalBoundaryCondition> nominalBoundaryConditions = (ICollection<INominalBoundaryCondition>)EmptyCollection<INominalBoundaryCondition>.Default;
            SpecialResultsBCVectorCommand.Execute(this.Window, this._solution, nominalBoundaryConditions, (ICollection<IEvaluation>) Enumerable.Cast<IEvaluation>((IEnumerable)nomFaces).ToList<IEvaluation>(), BoundaryConditionType.Inflow, vector);
		}

		/// <summary>
		/// Creates an outflow condition on the given faces in the stored solution, with value 0.0.
		/// </summary>
		internal void CreateOutlet(ICollection<INominalFace> nomFaces)
		{
			ICollection<INominalBoundaryCondition> nominalBoundaryConditions = (ICollection<INominalBoundaryCondition>)EmptyCollection<INominalBoundaryCondition>.Default;
			SpecialResultsBCCommand.Execute(this.Window, this._solution, nominalBoundaryConditions, (ICollection<IEvaluation>) Enumerable.Cast<IEvaluation>((IEnumerable)nomFaces).ToList<IEvaluation>(), BoundaryConditionType.Outflow, 0.0);
		}

		/// <summary>
		/// Every model change runs in one special-results modify command. The volume is swapped for
		/// its visible occurrence, a solution is created, conditions are placed, the solution is
		/// made current, the volume is hidden and the view zoomed to extents. Afterwards the normal
		/// selection tool is set and the solver started.
		/// </summary>
		private void TransferAndBoundaryConditionsNormal()
		{
			OblaLio.Commands.SpecialResultsModifyCommand.Execute((ModifyCommandTask)(() =>
			{
				this.newVolumeBody = this.GetVolumeBodyOccurrence();
				this._solution = this.SetupSpecialResultsSolution();
				this.CreateConditionsOnVolume();
				MainForm.Instance.SpecialResults.SolutionManager.ExecuteSetCurrentSolutionCommand(this._solution);
				AppearanceHelper.SetVisible((IHasVisibility) this.newVolumeBody, new bool?(false), ((IHasVisualOverrideProvider) this.Window).VisualOverrides);
				ZoomExtents.Execute(InteractionWindow.ActiveWindow, false, false, false);
			}), OblaLio.Properties.Resources.SrInternalFlowCreate, false, (string)null, (Func<string, string>) null);
			SetToolCommand.Execute(this.Window, (IInteractionTool) new SelectionTool(this.Window, SelectionToolMode.Normal), (string)null, SetToolOperation.None);
			MainForm.Instance.SpecialResults.StartSolver(true);
		}

		/// <summary>
		/// Conditions go through the tool's override callbacks, and then the tool is told the
		/// volume is finished.
		/// </summary>
		private void TransferAndBoundaryConditionsOverride()
		{
			this.CreateConditionsOnVolumeOverride();
			this.tool.OverrideBoundaryConditionCreationComplete(this.newVolumeBody);
		}
		/// <summary>
		/// Owns one picked face, the modeler loop it is capped across with that loop's nominal
		/// edges, its type, and the preview sheets and displays drawn for it.
		/// </summary>
		private class Port : IDisposable
		{
			private readonly INominalFace nomFace;

			private readonly KeyValuePair<ILoop, ICollection<INominalEdge>> loop;

			private readonly PortType portType;

			public INominalFace NomFace => this.nomFace;

			public KeyValuePair<ILoop, ICollection<INominalEdge>> Loop => this.loop;

			public PortType PortType => this.portType;

			public IDictionary<ISolidBody, BodyDisplayTmp> SolidBodies { get; set; }

			public Port(INominalFace nomFace, KeyValuePair<ILoop, ICollection<INominalEdge>> loop, PortType portType)
			{
				this.nomFace = nomFace;
				this.loop = loop;
				this.portType = portType;
			}

			/// <summary>
			/// Disposes every sheet and display but keeps the dictionary, so callers replace
			/// SolidBodies after disposing.
			/// </summary>
			public void Dispose()
			{
				if (this.SolidBodies == null)
					return;
				foreach (KeyValuePair<ISolidBody, BodyDisplayTmp> solidBody in (IEnumerable<KeyValuePair<ISolidBody, BodyDisplayTmp>>) this.SolidBodies)
				{
					if (solidBody.Key != null)
						((IDisposable) solidBody.Key).Dispose();
					if (solidBody.Value != null)
						((Disposable) solidBody.Value).Dispose();
				}
			}
		}

		/// <summary>
		/// Inlet and outlet ports get arrows and conditions; cap ports get a preview only.
		/// </summary>
		private enum PortType
		{
			Inlet,
			Outlet,
			Cap
		}

		/// <summary>
		/// The stored mode begins at PickingSealingLoops; PickingSeed is also reached by holding
		/// Alt.
		/// </summary>
		public enum ToolMode
		{
			PickingSealingLoops,
			PickingSealingFaces,
			PickingCapFaces,
			PickingSeed
		}
	}
}
