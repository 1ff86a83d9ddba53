/*
 * Hosts a StructureTreeView that mirrors the structure of the active interaction window's
 * document, and keeps the tree's selection, secondary selection, preselection highlight and
 * visibility checkboxes in step with that window's root context. Session and document updates only
 * mark the tree as needing a rebuild (PostUpdate). The rebuild runs later in HandlePendingRebuild,
 * which is called from OnPaint, from journal replay events and before any node lookup such as
 * FindNode. UpdateTreeInternal collects the top-level objects, clears and repopulates the nodes
 * when the context or window changes, and saves or restores each window's expansion state in a
 * static dictionary. Tree events flow back out as commands or selection changes:
 * ApplyTreeSelection for clicks, command arrays for checkboxes, RenameCommand for label edits and
 * ITreeNode.Drop for drag and drop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Journal;
using OblaLio.SheetMetal;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.UIFoundation;
using Point = System.Drawing.Point;
using StandardMenuId = OblaLio.MenuId;

namespace OblaLio.UserInterface
{
    public class StructureViewPanel : BasePanel, INotifyDisposed, IStructureView
{
		/// <summary>
		/// Pending-state token that UpdateOnMainThread passes to InvokeHelper when it posts
		/// PostUpdate to the main thread; it is kept apart from invalidatePendingState, which
		/// OnPaint uses to post re-invalidations.
		/// </summary>
		private readonly InvokeHelper.PendingState sessionUpdatePendingState = new InvokeHelper.PendingState();
		private readonly InvokeHelper.PendingState invalidatePendingState = new InvokeHelper.PendingState();
		/// <summary>
		/// Re-entrancy guard: HandlePendingRebuild returns at once while it is set, and both
		/// HandlePendingRebuild and UpdateTree hold it through SetFlag for the length of a rebuild.
		/// </summary>
		private readonly Flag inRebuild = false;
		/// <summary>
		/// Node left by an earlier single click. A second click on the same single selected node,
		/// inside its text bounds, starts timerEditNode, and the timer's tick begins a label edit
		/// on this node.
		/// </summary>
		private TreeNode previouslySelected;
		/// <summary>
		/// Gate read by treeView_BeforeLabelEdit. It is set true only on rename paths (F2,
		/// RenameNode, a repeat click, a new component, EditNodeName) and cleared again on click,
		/// right click and mouse leave.
		/// </summary>
		private bool allowEdit;
		/// <summary>
		/// Set while treeView_JournalNodeChecked runs visibility commands. A PostUpdate that
		/// arrives while it is set only resets it and does not mark the tree for rebuild, because
		/// the handler refreshes the affected nodes itself.
		/// </summary>
		private bool skipUpdate;
		public static string TranslatedSpotWeldNodeName = Properties.Resources.SpotWeldNodeName;
		public static string TranslatedFilletWeldNodeName = Properties.Resources.FilletWeldNodeName;
		/// <summary>
		/// Fonts are static and shared by every panel instance. The constructor creates the bold,
		/// italic and bold-italic fonts only when they are null, and Dispose releases the italic
		/// and bold ones.
		/// </summary>
		private static Font regularFont;
		private static Font boldFont;
		private static Font italicFont;
		private static Font boldItalicFont;
		/// <summary>
		/// Expansion snapshot for each window, taken when the tree switches away from that window.
		/// An entry is removed when it is restored, or when its window raises Disposed.
		/// </summary>
		private static readonly Dictionary<IInteractionWindow, TreeViewState> savedTreeState = new Dictionary<IInteractionWindow, TreeViewState>();
		/// <summary>
		/// When true, PostUpdate rebuilds at once instead of waiting for the next paint, and a drop
		/// in the tree rebuilds right after the drop is handled.
		/// </summary>
		public bool ImmediateUpdate;
		/// <summary>
		/// Together with the two fields below, this holds the selection tokens seen at the last
		/// sync. UpdateSelection returns early when all three still match the current tokens, and
		/// UpdateTreeInternal refreshes them after every rebuild.
		/// </summary>
		private SelectionUpdateState lastSelectionUpdateState;
		private SelectionUpdateState lastSecondarySelectionUpdateState;
		private TreeSelectionUpdateState lastTreeSelectionUpdateState;

		/// <summary>
		/// Registers the debug commands, marked not to be journaled, and binds execute/update
		/// handlers to command ids defined elsewhere; a null update handler leaves that command's
		/// state untouched.
		/// </summary>
		private void InitializeCommands()
		{
			UICommands.UICommandHelper.AddCommand("DebugCheckBody5","Debug - Check Sanity","Calls Check with level=5",null,ExecuteDebugCheckBody5).Journal = false;
			UICommands.UICommandHelper.AddCommand("DebugCheckBody30","Debug - Check Topology","Calls Check with level=30",null,ExecuteDebugCheckBody30).Journal = false;
			UICommands.UICommandHelper.AddCommand("DebugCheckBody70","Debug - Check Topology and Geometry","Calls Check with level=70",null,ExecuteDebugCheckBody70).Journal = false;
			UICommands.UICommandHelper.AddCommand("DebugShowLaminar","Debug - Laminar Edges","Show Laminar Edges",null,ExecuteDebugLaminarEdges).Journal = false;
			UICommands.UICommandHelper.AddCommand("DebugScaleToSize","Debug - Scale To Size","Scale To Body Size",null,ExecuteDebugScaleToSize).Journal = false;
			UICommands.UICommandHelper.SetCommandHandlers("NewComponentNode",ExecuteNewComponent,null,true);
			UICommands.UICommandHelper.SetCommandHandlers("RenameNode",ExecuteRename,UpdateRename,true);
			UICommands.UICommandHelper.SetCommandHandlers("DeleteNode",ExecuteDelete,UpdateDelete,true);
			UICommands.UICommandHelper.SetCommandHandlers("MakeActiveNode",ExecuteMakeActive,UpdateMakeActive,true);
			UICommands.UICommandHelper.SetCommandHandlers("Expand",ExecuteExpand,null,true);
			UICommands.UICommandHelper.SetCommandHandlers("ExpandAll",ExecuteExpandAll,null,true);
			UICommands.UICommandHelper.SetCommandHandlers("Collapse",ExecuteCollapse,null,true);
			UICommands.UICommandHelper.SetCommandHandlers("SelectAnchorFace",this.ExecuteSelectAnchorFaceCommand,this.UpdateSelectAnchorFaceCommand,true);
			UICommands.UICommandHelper.SetCommandHandlers("AlwaysVisible",this.ExecuteAlwaysVisibleCommand,this.UpdateAlwaysVisibleCommand,true);
			UICommands.UICommandHelper.SetCommandHandlers("HideStructurePicksInSelectedView",this.ExecuteHideStructurePicksInSelectedView,this.UpdateHideStructurePicksInSelectedView,true);
			UICommands.UICommandHelper.SetCommandHandlers("SortStructureTreeAscending",this.ExecuteSortAscending,null,true);
			UICommands.UICommandHelper.SetCommandHandlers("SortStructureTreeDescending",this.ExecuteSortDescending,null,true);
			UICommands.UICommandHelper.SetCommandHandlers("UpdatePattern", this.UpdatePattern_Execute, this.UpdatePattern_Update, true);
			UICommands.UICommandHelper.SetCommandHandlers("FlattenAssembly", this.FlattenAssembly_Execute, this.FlattenAssembly_Update, true);
		}

		private void ExecuteExpand(object sender, EventArgs e)
		{
			if (treeView.SelectedNode == null) return;
			// Expansion goes through the session as a command rather than a direct Expand call.
			// The node's Tag is passed as IEvaluation (null when it is not one), along with the
			// invoking command's text, which is null when the sender is not a UICommand.
			Session.Current.ExecuteCommand(new ExpandTreeCommand(treeView.SelectedNode.Tag as IEvaluation, treeView, (sender as UICommand)?.Text));
		}

		private void ExecuteExpandAll(object sender, EventArgs e)
		{
			if (treeView.SelectedNode == null) return;
			Session.Current.ExecuteCommand(new ExpandAllTreeCommand(treeView.SelectedNode.Tag as IEvaluation, treeView, (sender as UICommand)?.Text));
		}

		private void ExecuteCollapse(object sender, EventArgs e)
		{
			if (treeView.SelectedNode == null) return;
			Session.Current.ExecuteCommand(new CollapseTreeCommand(treeView.SelectedNode.Tag as IEvaluation, treeView, (sender as UICommand)?.Text));
		}

		private void ExecuteDelete(object sender, EventArgs e)
		{
			// Deletion acts on the active window and is given this panel, so the command can read
			// the panel's selected nodes.
			DeleteSelectedStructureItemsCommand.Execute(InteractionWindow.ActiveWindow, this);
		}

		private void UpdateDelete(object sender, EventArgs e)
		{
			// Enabled is forced false only when there is no active window; with nothing selected
			// the previous state is left unchanged.
			UICommand uiCommand = (UICommand) sender;
			if(InteractionWindow.ActiveWindow == null)
			{
				uiCommand.Enabled = false;
				return;
			}

			if(treeView.SelectedNodes.Count > 0)
			{
				// Flattens the delete targets of every selected evaluation node into one array for
				// validation. Selected nodes that are not EvaluationNodeBase contribute nothing.
				uiCommand.Enabled = DeleteSelectedHelper.ValidateArguments(treeView.SelectedNodes.OfType<EvaluationNodeBase>().SelectMany((t) =>
				                {
					                return t.GetEvaluationsForDelete();
				                }).ToArray());
			}
		}

		/// <summary>
		/// The order matters here. The native context and source part are resolved before the
		/// command changes the model, the node is expanded so the new child can appear, and the
		/// label edit is started last, once the tree has been rebuilt.
		/// </summary>
		private void ExecuteNewComponent(object sender, EventArgs e)
		{
			var node = treeView.SelectedNode;
			if(node == null)
				return;
			var target = EvaluationNodeBase.GetPart(node);
			IPart sourcePart;
			// Returns the interaction context that natively owns the target part and, through the
			// out parameter, that part as seen in that context; this is what NewPartCommand
			// receives.
			IInteractionContext nativeContext = InteractionWindow.ActiveWindow.GetNativeContextAndNativeEval<IPart>(target, out sourcePart);
			// An active sketch-curve tool is swapped for the selection tool before the new part is
			// created.
			if (License.Instance.IsSuperSketcherEnabled && InteractionWindow.ActiveWindow.ActiveTool is ISketchCurveTool)
				Session.ApplicationContext.SuperSketchContext.SetSelectionTool();
			node.Expand();
			// The command's result is kept on the tree so that treeView_JournalAfterLabelEdit
			// renames only this node, skips the rest of the selection and then clears the flag.
			treeView.IsRenamingNewComponent = session.ExecuteCommand(new NewPartCommand(InteractionWindow.ActiveWindow.RootContext, sourcePart));
			if (!LegacyBehavior.IsLegacy(1.194))
			{
				IDesignContext context1 = nativeContext as IDesignContext;
				if (context1 != null)
					treeView.RecentlyMadePart = context1.CurrentPart;
			}
			// The label edit is posted with BeginInvoke when called off the UI thread, so it runs
			// on the thread that owns the tree.
			System.Action beginEdit = () => this.BeginCurrentPartLabelEdit();
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(beginEdit));
				return;
			}
			beginEdit();
		}

		private void BeginCurrentPartLabelEdit()
		{
			// The pending rebuild is run first so that the new part already has a node when
			// FindNode looks for it.
			this.HandlePendingRebuild();
			IPart currentPart = CurrentPartHelper.GetCurrentPart(InteractionWindow.ActiveWindow);
			if (currentPart == null)
				return;
			TreeNode node = this.FindNode(currentPart, true, true);
			if (node == null)
				return;
			this.allowEdit = true;
			this.treeView.BeginLabelEdit(node);
		}

		private void ExecuteMakeActive(object sender, EventArgs e)
		{
			var node = treeView.SelectedNode;
			if (node == null)
				return;
			IPart target = EvaluationNodeBase.GetPart(node);
			session.ExecuteCommand(new ActivatePartCommand(InteractionWindow.ActiveWindow.RootContext, target));
		}

		/// <summary>
		/// Enabled only when the selection resolves to a part other than the current part. The
		/// object casts force a reference comparison and bypass any == overload on the part types.
		/// With no selection, Enabled is left as it was.
		/// </summary>
		private void UpdateMakeActive(object sender, EventArgs e)
		{
			if (treeView.SelectedNode == null)
			{
				return;
			}
			IPart sourceOccurrence = EvaluationNodeBase.GetPart(treeView.SelectedNode);
			IPart currentPart = CurrentPartHelper.GetCurrentPart(InteractionWindow.ActiveWindow);
			((UICommand) sender).Enabled = sourceOccurrence != null && (object) sourceOccurrence != (object) currentPart;
		}

		/// <summary>
		/// The selected occurrence is converted to its master part before flattening, so the
		/// command receives the master rather than the occurrence.
		/// </summary>
		private void FlattenAssembly_Execute(object sender, EventArgs e)
		{
			IPart target = EvaluationNodeBase.GetPart(treeView.SelectedNode);
			target = target.GetMaster<IPart>();
			session.ExecuteCommand(new FlattenAssemblyCommand(target));
		}

		private void FlattenAssembly_Update(object sender, EventArgs e)
		{
			if (treeView.SelectedNode == null)
			{
				return;
			}
			IPart sourceOccurrence = EvaluationNodeBase.GetPart(treeView.SelectedNode);
			((UICommand)sender).Enabled = sourceOccurrence != null && sourceOccurrence.GetChildren<IInstance>().Any();
		}

		private void UpdateRename(object sender, EventArgs e)
		{
			TreeNode node = treeView.SelectedNode;
			if(node != null)
			{
				// Renaming is allowed when the node resolves to no part (a null master) or to a
				// part that is not deleted. The node's own evaluation must also be live and not
				// locked for presentation modification.
				IPart sourceOccurrence = EvaluationNodeBase.GetPart(treeView.SelectedNode).GetMaster<IPart>();
				bool canRename = sourceOccurrence == null || !sourceOccurrence.IsDeleted;
				IEvaluation eval = node.Tag as IEvaluation;
				((UICommand) sender).Enabled = canRename && !eval.IsDeleted && !eval.IsLockedForPresentationModification();
			}
		}

		private void ExecuteRename(object sender, EventArgs e)
		{
			TreeNode node = treeView.SelectedNode;
			if(node != null)
			{
				allowEdit = true;
				treeView.BeginLabelEdit(node);
			}
		}

		/// <summary>
		/// The three debug checks differ only in the ModelerCheckLevel passed; each does nothing
		/// when the selected nodes yield no children.
		/// </summary>
		private void ExecuteDebugCheckBody5(object sender, EventArgs e)
		{
			ICollection<IEvaluation> selectedObjects = GetSelectedObjects();
			if(selectedObjects.Count > 0)
				session.ExecuteCommand(new CheckModelerBodyCommand(InteractionWindow.ActiveWindow, ModelerCheckLevel.CheckSanity, selectedObjects, false));
		}

		private void ExecuteDebugCheckBody30(object sender, EventArgs e)
		{
			ICollection<IEvaluation> selectedObjects = GetSelectedObjects();
			if(selectedObjects.Count > 0)
				session.ExecuteCommand(new CheckModelerBodyCommand(InteractionWindow.ActiveWindow, ModelerCheckLevel.CheckTopology, selectedObjects, false));
		}

		private void ExecuteDebugCheckBody70(object sender, EventArgs e)
		{
			ICollection<IEvaluation> selectedObjects = GetSelectedObjects();
			if(selectedObjects.Count > 0)
				session.ExecuteCommand(new CheckModelerBodyCommand(InteractionWindow.ActiveWindow, ModelerCheckLevel.CheckTopologyAndGeometry70, selectedObjects, false));
		}

		private ICollection<IEvaluation> GetSelectedObjects()
		{
			// The Set drops duplicates that arise when several selected nodes share children.
			return new Set<IEvaluation>(GetChildrenFromSelectedNodes());
		}

		private void ExecuteDebugLaminarEdges(object sender, EventArgs e)
		{
			EvaluationNodeBase evalNode = this.treeView.SelectedNode as EvaluationNodeBase;
			if(evalNode != null)
			{
				var body = evalNode.Evaluation as INominalBody;
				if(body != null)
					session.ExecuteCommand(new DebugShowLaminarEdgesCommand(InteractionWindow.ActiveWindow, body));
			}
		}

		private void ExecuteDebugScaleToSize(object sender, EventArgs e)
		{
			EvaluationNodeBase evalNode = this.treeView.SelectedNode as EvaluationNodeBase;
			if(evalNode != null)
			{
				var body = evalNode.Evaluation as INominalBody;
				if(body != null)
					session.ExecuteCommand(new DebugScaleToSizeCommand(InteractionWindow.ActiveWindow, body));
			}
		}

		/// <summary>
		/// Hides the selected objects by passing visibility false and true as the trailing flag;
		/// the always-visible command passes false there instead.
		/// </summary>
		private void ExecuteHideStructurePicksInSelectedView(object sender, UICommandEventArgs e)
		{
			ICollection<IEvaluation> selectedObjects = GetChildrenFromSelectedNodesAndSelectedNode();
			if (selectedObjects.Count == 0) return;
			ChangeObjectVisibilityCommand.Execute(InteractionWindow.ActiveWindow, false, selectedObjects, true);
		}

		private void UpdateHideStructurePicksInSelectedView(object sender, EventArgs e)
		{
			UICommand command = (UICommand) sender;
			// The command is shown and enabled only in a DrawingWindow when the tree is showing
			// view-specific design nodes. Otherwise it is hidden and disabled.
			if (!(InteractionWindow.ActiveWindow is DrawingWindow) || treeView == null || !treeView.ShowViewSpecificDesignNodes)
			{
				command.Visible = false;
				command.Enabled = false;
				return;
			}
			command.Visible = true;
			ICollection<IEvaluation> evalsToChange;
			ICollection<IEvaluation> selectedObjects = GetChildrenFromSelectedNodesAndSelectedNode();
			command.Enabled = ChangeObjectVisibilityCommand.TryGetArguments(selectedObjects, true, false, out evalsToChange);
		}

		/// <summary>
		/// A component is resolved to its source occurrence, and any other evaluation to its
		/// nearest IPart ancestor or itself. The anchor face of that part's unfold info is appended
		/// to the current selection, which is extended rather than replaced.
		/// </summary>
		private void ExecuteSelectAnchorFaceCommand(object sender, UICommandEventArgs e)
		{
			if(treeView.SelectedNode != null)
			{
				IEvaluation evaluation = EvaluationNodeBase.GetEvalFromNode(treeView.SelectedNode);
				if(evaluation != null)
				{
					IPart part = null;
					IComponent component = evaluation as IComponent;
					if(component != null)
						part = component.SourceOccurrence;
					else
						part = evaluation.GetParentOrSelf<IPart>();
					ISheetMetalUnfoldInfo unfoldInfo = SheetMetalUnfoldInfo.GetUnfoldInfo(part);
					IInteractionWindow interactionWindow = InteractionWindow.ActiveWindow;
					if(interactionWindow != null && unfoldInfo != null && unfoldInfo.UnfoldAnchorFace != null)
					{
						var selection = new List<IEvaluation>(interactionWindow.RootContext.Selection);
						selection.Add(part.GetEquivalentOccurrence<INominalFace>(unfoldInfo.UnfoldAnchorFace));
						interactionWindow.RootContext.Selection = selection;
					}
				}
			}
		}

		private void UpdateSelectAnchorFaceCommand(object sender, EventArgs e)
		{
		}

		private void ExecuteAlwaysVisibleCommand(object sender, UICommandEventArgs e)
		{
		    UICommand command = sender as UICommand;
			// Toggles the override. Unchecked yields true, which forces the objects visible.
			// Checked yields null, which clears the override.
			bool? visible = true;
			if(command.Checked)
				visible = null;
			ICollection<IEvaluation> selectedObjects = GetChildrenFromSelectedNodesAndSelectedNode();
			if (selectedObjects.Count == 0) return;
			ChangeObjectVisibilityCommand.Execute(InteractionWindow.ActiveWindow, visible, selectedObjects, false);
		}

		private void UpdateAlwaysVisibleCommand(object sender, EventArgs e)
		{
		    // Checked reports whether every selected object is fully overridden visible. Example:
		    // if the first object is overridden and the second is not, overridden ends false and
		    // the item shows unchecked.
		    UICommand command = sender as UICommand;
			ICollection<IEvaluation> selectedObjects = GetChildrenFromSelectedNodesAndSelectedNode();
			if (selectedObjects.Count == 0)
			{
				command.Checked = false;
				return;
			}
			IHasVisualOverride overrider = InteractionWindow.ActiveWindow == null ? null : InteractionWindow.ActiveWindow.VisualOverrides;
			bool overridden = true;
			bool layerOverridden = false;
			bool linkOverridden = false;
			foreach (IEvaluation eval in selectedObjects)
			{
				bool anyLayerOverridden = false;
				bool evalOverridden = true;
				// The flags are passed by position: linkOverridden receives the callee's
				// independentFromParentFound and anyLayerOverridden receives its
				// linkedToParentFound.
				GetAlwaysVisibleState(eval, overrider, ref evalOverridden, ref linkOverridden, ref anyLayerOverridden);
				overridden &= evalOverridden;
				layerOverridden |= anyLayerOverridden;
				// Once overridden is false and linkOverridden is true, later objects can change
				// neither Checked (the AND stays false) nor Enabled (the OR with linkOverridden
				// stays true), so the scan stops early.
				if(!anyLayerOverridden && !overridden && linkOverridden)
					break;
			}
			command.Enabled = !layerOverridden || linkOverridden;
			command.Checked = overridden;
		}

		/// <summary>
		/// Decides whether one object counts as always-visible. overridden starts true and any
		/// failing check clears it. A null or deleted object returns with every flag left as it
		/// was. Linked visibility is resolved first: appearance-only linkage defers entirely to the
		/// controlling object, and parent linkage records whether that parent is currently visible.
		/// </summary>
		private static void GetAlwaysVisibleState(IEvaluation eval, IHasVisualOverride overrider, ref bool overridden, ref bool independentFromParentFound, ref bool linkedToParentFound)
		{
			if(eval == null || eval.IsDeleted)
				return;
			overridden = true;
			IHasLinkedVisibility linkedVisibility = eval as IHasLinkedVisibility;
			if(linkedVisibility != null)
			{
				VisibilityLinkageType linkageType = linkedVisibility.LinkedVisibilityType;
				IHasVisibility controllingVisibility = null;
				if(linkageType != VisibilityLinkageType.None)
				{
					if (linkedVisibility.HasSpecialVisibilityParent)
					{
						controllingVisibility = linkedVisibility.SpecialVisibilityParent;
					}
					else
					{
						controllingVisibility = linkedVisibility.Parent as IHasVisibility;
					}

				}
				// A linked object with no controlling visibility is treated as unlinked, so it
				// counts as independent of its parent.
				if(controllingVisibility == null)
					linkageType = VisibilityLinkageType.None;
				switch(linkageType)
				{
					case VisibilityLinkageType.LinkedToParent:
						if(!AppearanceHelper.IsVisible(controllingVisibility, overrider, true))
						{
							linkedToParentFound = true;
							break;
						}
						independentFromParentFound = true;
						break;
					case VisibilityLinkageType.LinkedForApperanceOnly:
						// Appearance-only linkage reports the controlling object's state in place
						// of this object's and skips the part and layer checks below.
						GetAlwaysVisibleState(controllingVisibility, overrider, ref overridden, ref independentFromParentFound, ref linkedToParentFound);
						return;
					default:
						independentFromParentFound = true;
						break;
				}
			}
			else
				independentFromParentFound = true;
			IPart part = eval as IPart;
			if(part != null)
			{
				// For a part, every body and then every datum must carry an explicit true
				// visibility override. The first one with no override, or with a false one, clears
				// overridden and ends the check.
				foreach (INominalBody body in part.WalkAllBodies)
				{
					var visible = AppearanceHelper.GetVisibleOverride(body, overrider, true);
					if(!visible.HasValue || !visible.Value)
					{
						overridden = false;
						return;
					}
				}
				if(!overridden)
					return;
				foreach (IDatum datum in part.WalkDatums)
				{
					var visible =AppearanceHelper.GetVisibleOverride(datum, overrider, true);
					if(!visible.HasValue || !visible.Value)
					{
						overridden = false;
						return;
					}
				}
				if(!overridden)
					return;
			}
			// Objects without a layer can never be reported as overridden, whatever their parents
			// did above.
			if(!(eval is IHasLayer))
			{
				overridden = false;
				return;
			}
			var overriddenLayer = AppearanceHelper.GetVisibleOverride(eval as IHasLayer, overrider, true);
			if(!overriddenLayer.HasValue || !overriddenLayer.Value)
				overridden = false;
		}

		/// <summary>
		/// Skips selected nodes that are not EvaluationNodeBase, whose evaluation is no longer
		/// alive, or that are always invisible. Duplicates are kept.
		/// </summary>
		private List<IEvaluation> GetChildrenFromSelectedNodes()
		{
			List<IEvaluation> children = new List<IEvaluation>();
			foreach (EvaluationNodeBase node in Collections.Walk.Filter<EvaluationNodeBase>(treeView.SelectedNodes))
			{
				if(node.Evaluation.IsAlive() && !node.IsAlwaysInvisible)
					children.AddRange(node.GetChildren());
			}
			return children;
		}

		private IEnumerable<IEvaluation> GetChildrenFromSelectedNode()
		{
			List<IEvaluation> children = new List<IEvaluation>();
			if(treeView.SelectedNode != null)
			{
				EvaluationNodeBase node = treeView.SelectedNode as EvaluationNodeBase;
				if(node != null && node.Evaluation.IsAlive() && !node.IsAlwaysInvisible)
					children.AddRange(node.GetChildren());
			}
			return children;
		}

		private ICollection<IEvaluation> GetChildrenFromSelectedNodesAndSelectedNode()
		{
			// Appends the single SelectedNode's children to those of every selected node; no
			// de-duplication is done here.
			List<IEvaluation> visualOperationEvals = GetChildrenFromSelectedNodes();
			visualOperationEvals.AddRange(GetChildrenFromSelectedNode());
			return visualOperationEvals;
		}

		private void ExecuteSortAscending(object sender, EventArgs e)
		{
			if (treeView.SelectedNode != null)
			{
				IEvaluation node = EvaluationNodeBase.GetEvalFromNode(treeView.SelectedNode);
				// Sorting is a command built on this panel, so it runs through the session's
				// command path.
				session.ExecuteCommand(new ArrangeStructureTreeCommand(this, node, ArrangeStructureTreeType.SortAscending));
			}
		}

		private void ExecuteSortDescending(object sender, EventArgs e)
		{
			if (treeView.SelectedNode != null)
			{
				IEvaluation node = EvaluationNodeBase.GetEvalFromNode(treeView.SelectedNode);
				session.ExecuteCommand(new ArrangeStructureTreeCommand(this, node, ArrangeStructureTreeType.SortDescending));
			}
		}


	    private void UpdatePattern_Execute(object sender, EventArgs e)
	    {
		    // The selected evaluation is cast to IPatternBase and its master is handed to the
		    // fill-pattern update.
		    var pattern = EvaluationNodeBase.GetEvalFromNode(treeView.SelectedNode) as IPatternBase;
		    session.ExecuteCommand(
				new UpdateFillPatternCommand(InteractionWindow.ActiveWindow, pattern.GetMaster<IPatternBase>()));
	    }

	    private void UpdatePattern_Update(object sender, EventArgs e)
	    {
	    }

		/// <summary>
		/// Runs before a structure-tree context menu opens. It sets e.Target to the selected node's
		/// selection evaluation, which PopulateContextMenu later reads as the menu's object.
		/// </summary>
		private void MenuManager_ContextMenuSetup(object sender, MenuEventArgs e)
		{
			if(e.MenuInfo.Id != StandardMenuId.StructureTree)
				return;
			System.Windows.Forms.TreeView tree = e.MenuInfo.ContextMenu.SourceControl as System.Windows.Forms.TreeView;
			if(tree == null)
				return;
			EvaluationNodeBase node = tree.SelectedNode as EvaluationNodeBase;
			if(node == null)
				return;
			e.Target = node.GetEvaluationForSelection();
		}

		/// <summary>
		/// Only the structure-tree menu is handled; other menu ids pass through untouched.
		/// </summary>
		private void MenuManager_ContextMenuOpening(object sender, MenuEventArgs e)
		{
			switch (e.MenuInfo.Id)
			{
				case StandardMenuId.StructureTree:
					TreeItemContextMenuStripOpening(e);
					break;
			}
		}

		/// <summary>
		/// Only the graphics-scene menu is handled, at initialization time, to add visibility
		/// items.
		/// </summary>
		private void MenuManager_ContextMenuInitialized(object sender, MenuEventArgs e)
		{
			switch (e.MenuInfo.Id)
			{
				case StandardMenuId.GraphicsScene:
					GraphicsSceneMenuStripOpening(e);
					break;
			}
		}

		/// <summary>
		/// Adds visibility items to the graphics-scene menu directly after the "SelectSubmenu"
		/// item, passing the index by ref so that the items keep their order. With special results
		/// active and no target, only a separator and ShowAll are appended. With no SelectSubmenu
		/// component found, nothing is added.
		/// </summary>
		private void GraphicsSceneMenuStripOpening(MenuEventArgs e)
		{
			ContextMenuStrip contextMenu = e.MenuInfo.ContextMenu;
			IEvaluation target = e.Target as IEvaluation;

			if (ApplicationHelper.Instance.SpecialResultsActive && target == null)
			{
				e.AppendMenuSeparator();
				e.AppendMenuItem("ShowAll");
				return;
			}
			ToolStripMenuItem selectSubmenu = UICommandHelper.GetSingleComponent("SelectSubmenu") as ToolStripMenuItem;
			if (selectSubmenu == null)
				return;
			if(target == null)
			{
				// Example: if SelectSubmenu sits at index 3, the first inserted item lands at 4
				// and each later one follows it. A submenu absent from this menu gives IndexOf -1,
				// so insertion starts at 0.
				int index1 = contextMenu.Items.IndexOf(selectSubmenu) + 1;
				AddShowHideAllSuppressedItems(e, ref index1);
				e.InsertMenuItem(index1++, "InvertVisibility");
				e.InsertMenuItem(index1, "ShowAll");
			}
			else
			{
				// Picks on faces, edges or mesh points are mapped to the object that owns a tree
				// node (see GetHighlightObject) before support is checked.
				IEvaluation highlightObject = GetHighlightObject(target);
				if(IsEvaluationSupported(highlightObject))
				{
					int index = contextMenu.Items.IndexOf(selectSubmenu) + 1;
					AddSuppressContextMenuItems(e, ref index);
					AddShowHideAllSuppressedItems(e, ref index);
					e.InsertMenuItem(index++, "Hide");
					if (InteractionWindow.ActiveWindow is IDrawingWindow)
					{
						e.InsertMenuItem(index++, "HideInSelectedView");
					}
					// An object that belongs to a drawing view gets IsolateInView; any other
					// object gets Isolate followed by InvertVisibility.
					if(target.TryGetViewOfOccurrence(false) != null)
						e.InsertMenuItem(index++, "IsolateInView");
					else
					{
						e.InsertMenuItem(index++, "Isolate");
						e.InsertMenuItem(index++, "InvertVisibility");
					}
					e.InsertMenuItem(index++, "ShowAll");
					if(!License.Instance.IsViewer)
					{
						bool value = true;
						IDrawingView view = DrawingViewHelper.TryGetView(highlightObject);
						// LocateInTree is left out for objects in a composite aligned
						// cross-section view.
						if (view != null && view.IsCompositeAlignedCrossSectionView)
						{
							value = false;
						}

						if (value)
						{
							e.InsertMenuItem(index, "LocateInTree");
						}
					}
				}
				else
				{
					// Unsupported objects get only LocateInTree, and only when they are GDT
					// presentation symbols and the licence is not viewer-only.
					if(!IsEvaluationSupportedGDTPresentation(highlightObject) || License.Instance.IsViewer)
						return;
					e.InsertMenuItem(contextMenu.Items.IndexOf(selectSubmenu) + 1, "LocateInTree");
				}
			}
		}

		private static void TreeItemContextMenuStripOpening(MenuEventArgs e)
		{
			ContextMenuStrip contextMenu = e.MenuInfo.ContextMenu;
			if (contextMenu == null)
				return;
			StructureTreeView tree = contextMenu.SourceControl as StructureTreeView;
			if (tree == null)
				return;
			PopulateContextMenu(e, tree);
		}

		/// <summary>
		/// Rebuilds the tree's context menu from command ids. Suppress items go at the top.
		/// Extension and node items come next, each followed by a separator when it added items.
		/// Visibility, anchor-face, view and property items are appended at the end. Expansion
		/// nodes cancel the menu. Drawing and sheet nodes cancel it under certain licence flags or
		/// while special results are active.
		/// </summary>
		public static void PopulateContextMenu(MenuEventArgs e, StructureTreeView structureTreeView)
		{
			ContextMenuStrip contextMenu = e.MenuInfo.ContextMenu;
			if (contextMenu == null)
				return;
			MenuManager.ResetMenu(contextMenu);
			CustomTreeNode node = structureTreeView.SelectedNode as CustomTreeNode;
			if (node == null)
				return;
			ExpansionNode expansionNode = node as ExpansionNode;
			if(expansionNode != null)
			{
				e.Cancel = true;
				return;
			}
			if((node is DrawingNode || node is DrawingSheetNode) && (License.Instance.IsGardaTraBase || License.Instance.IsGardaTraExchange || GraphicsSceneContext.SpecialResultsActive))
			{
				e.Cancel = true;
				return;
			}
			int index = 0;
			IEvaluation obj = e.Target as IEvaluation;
			AddSuppressContextMenuItems(e, ref index);
			if (e.ShowObjectCommands)
			{
				IObjectContextMenu provider = MenuManager.Instance.GetExtension(obj);
				if (provider != null)
				{
					provider.MenuOpening(e);
					// After an extension provider adds its items, the insertion point moves to the
					// end so later items follow them.
					index = contextMenu.Items.Count;
				}
			}
			NodeHelper.AddTreeManagementMenuItems(node, e, ref index);
			if(e.ShowObjectCommands)
			{
				int count = contextMenu.Items.Count;
				// node.MenuOpening inserts at the current index. A separator is appended only when
				// the item count grew, so a node that adds nothing leaves no stray separator.
				node.MenuOpening(e, index++);
				if(contextMenu.Items.Count > count)
					UICommandHelper.AddMenuSeparator(contextMenu, contextMenu.Items.Count);
			}
			bool isUnfoldedComponent = false;
			if (obj is IComponent && !(node is UnloadedPartComponentNode))
			{
				var comp = obj as IComponent;
				// An unfolded sheet-metal component whose parent is folded gets SelectAnchorFace
				// in place of AlwaysVisible.
				isUnfoldedComponent = comp.IsUnfoldedSheetMetal() && comp.Parent.IsFoldedSheetMetal();
			}
			int index1 = contextMenu.Items.Count;
			AddShowHideAllSuppressedItems(e, ref index1);
			if (!License.Instance.IsViewer)
			{
				IEvaluation eval = e.Target as IEvaluation;
				if(eval != null && structureTreeView.IsEvaluationSupported(eval) && eval.TryGetViewOfOccurrence(false) == null)
				{
					e.InsertMenuItem(contextMenu.Items.Count, "Isolate");
					e.InsertMenuItem(contextMenu.Items.Count, "InvertVisibility");
				}
				e.InsertMenuItem(contextMenu.Items.Count, isUnfoldedComponent ? "SelectAnchorFace" : "AlwaysVisible");
			}

			if (InteractionWindow.ActiveWindow is IDrawingWindow)
			{
				if (obj is IOccurrence || obj is IComponent)
				{
					e.InsertMenuItem(contextMenu.Items.Count, "CopyVisualOverrides");
				}
			}

			if (structureTreeView.ShowViewSpecificDesignNodes && obj.TryGetViewOfOccurrence(false) != null)
			{
				e.InsertMenuItem(contextMenu.Items.Count, "IsolateInView");
				e.InsertMenuItem(contextMenu.Items.Count, "HideInAllViews");
				e.InsertMenuItem(contextMenu.Items.Count, "ShowInAllViews");
			}

			if(node.HasProperties && !MinimalHelper.Instance.IsMinimalSr)
				e.InsertMenuItem(contextMenu.Items.Count, "ShowProperties");
			// Validation mode runs an idle update to refresh command states and writes a journal
			// line, so replay rebuilds this menu through CreateContextMenuForValidation; it then
			// forces menu validation.
			if(!Options.Default.ValidateContextMenus)
				return;
			UICommandManager.Instance.DoOnIdle(true, false);
			JournalManager.Instance.WriteJournalClick(JournalKeyNames.WC, JournalScenes.MainForm, "CreateContextMenuForValidation", JournalKeyNames.JAE, StandardMenuId.StructureTree);
			MenuValidation.ValidateContextMenuCommand.ForceValidation(e.MenuInfo.Id, e.MenuInfo.ContextMenu);
		}

		/// <summary>
		/// False when suppression is disabled, the active window is a drawing window, or the
		/// document's design is a redline design.
		/// </summary>
		private static bool ShowSuppressMensuItems
		{
			get
			{
				if(!ApplicationHelper.Instance.EnableSuppress)
					return false;
				IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
				if(activeWindow is IDrawingWindow)
					return false;
				IEvalContext docContext = DocManager.Instance.GetContext(activeWindow.Document);

				return !(Design.GetDesign(docContext) is IRedlineDesign);
			}
		}

		/// <summary>
		/// For parts and components, the suppressible children are scanned. Any suppressed child
		/// yields ActivateForAnalysis and any unsuppressed one yields SuppressForAnalysis; both can
		/// appear, and the scan stops once both are known. Any other object gets one item that
		/// toggles its current state, unless it cannot be suppressed or lies in a beam profile.
		/// </summary>
		public static void AddSuppressContextMenuItems(MenuEventArgs menuEventArgs, ref int index)
		{
			if(!ShowSuppressMensuItems)
				return;
			IEvaluation obj = menuEventArgs.Target as IEvaluation;
			if(obj is IPart || obj is IComponent)
			{
				bool showActivateForAnalysis = false;
				bool showSuppressForAnalysis = false;
				IPart part = obj as IPart;
				if(part == null)
					part = ((IComponent)obj).SourceOccurrence;
				// Parts of type PartType.Part are not scanned, so they get neither item.
				if(part != null && part.Type != PartType.Part)
				{
					IAttributeTable attribTable = SuppressAttributeHelper.GetAttributeTable(part);
					if(attribTable != null)
					{
						foreach(IEvaluation child in SuppressCommandHelper.WalkAllSuppressableChildrenInPart(part))
						{
							SuppressedAttribute attrib = attribTable.GetAttribute<SuppressedAttribute>(child);
							// Only an explicit true IsSuppressed counts as suppressed; a missing
							// attribute or a null value counts as unsuppressed.
							if(attrib != null && attrib.IsSuppressed != null && attrib.IsSuppressed.Value)
								showActivateForAnalysis = true;
							else
								showSuppressForAnalysis = true;
							if(showActivateForAnalysis && showSuppressForAnalysis)
								break;
						}
					}
				}
				if(showActivateForAnalysis)
					menuEventArgs.InsertMenuItem(index++, "ActivateForAnalysis");
				if(showSuppressForAnalysis)
					menuEventArgs.InsertMenuItem(index++, "SuppressForAnalysis");
			}
			else
			{
				IEvaluation child = SuppressCommandHelper.ProcessSelectedEvalForSuppress(obj);
				if(SuppressAttributeHelper.CanSuppress(child) && !SuppressCommandHelper.IsEvalInBeamProfile(child))
					menuEventArgs.InsertMenuItem(index++, SuppressAttributeHelper.IsSuppressed(child) ? "ActivateForAnalysis" : "SuppressForAnalysis");
			}
		}

		private static void AddShowHideAllSuppressedItems(MenuEventArgs menuEventArgs, ref int index)
		{
			if(!ShowSuppressMensuItems)
				return;
			// Gathers the suppressed suppressible children of the root part, with beams mapped to
			// their curves, so their current visibility can be tested.
			List<IEvaluation> source = SuppressCommandHelper.WalkAllSuppressableChildrenInPart(CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow)).Where(SuppressAttributeHelper.IsSuppressed).Select(b => SuppressCommandHelper.TryGetCurveForBeam(b)).ToList();
			// HideAllSuppressed appears when any suppressed object is visible and
			// ShowAllSuppressed when any is hidden, so a mixed set offers both.
			if (source.Any(s => AppearanceHelper.IsVisible(s as IHasVisibility, InteractionWindow.ActiveWindow.VisualOverrides)))
			{
				menuEventArgs.InsertMenuItem(index++, "HideAllSuppressed");
			}
			if (source.Any(s => !AppearanceHelper.IsVisible(s as IHasVisibility, InteractionWindow.ActiveWindow.VisualOverrides)))
			{
				menuEventArgs.InsertMenuItem(index++, "ShowAllSuppressed");
			}
		}

		/// <summary>
		/// Builds a throwaway menu for the selected node and runs the same population logic a right
		/// click would, then disposes the menu. This is the journal-replay counterpart of the
		/// validation step in PopulateContextMenu.
		/// </summary>
		public void CreateContextMenuForValidation()
		{
			CancelEventArgs e = new CancelEventArgs(false);
			ContextMenuStrip ctx = new ContextMenuStrip();
			OblaLio.MenuInfo menuInfo = new OblaLio.MenuInfo(ctx, StandardMenuId.StructureTree);
			MenuEventArgs args = new MenuEventArgs(e, menuInfo);
			EvaluationNodeBase node = this.treeView.SelectedNode as EvaluationNodeBase;
			if (node == null)
				return;
			args.Target = node.GetEvaluationForSelection();
			PopulateContextMenu(args, this.treeView);
			ctx.Dispose();
		}

		/// <summary>
		/// Hides the move-here strip first. A node drag uses the multi-node path when the dragged
		/// node is one of several selected nodes, and the single path otherwise. With no dragged
		/// node, a named file and a target node, the file handlers are raised.
		/// </summary>
		public void treeView_JournalDragDrop(object sender, JournalDragEventArgs e)
		{
			string str = e.FileName;  
			JournalTreeView.HideMoveHereStrip();
			if(e.DragNode != null && e.TargetNode != null)
			{
				if(treeView.SelectedNodes.Count > 1 && treeView.SelectedNodes.Contains(e.DragNode))
					DoMultipleDragDrop(e);
				else
					DoDragDrop(e);
			}
			else if(!string.IsNullOrEmpty(str) && e.TargetNode != null)
				DoDragDropFile(str, e);
			if(!ImmediateUpdate)
				return;
			HandlePendingRebuild();
		}

		private void DoDragDrop(JournalDragEventArgs e)
		{
			// Dropping a node on itself is ignored silently. A target that is not an ITreeNode,
			// that refuses the node, or whose Drop fails produces a beep. Drop runs only when
			// AllowDrop succeeded.
			if(e.DragNode == e.TargetNode)
				return;
			ITreeNode targetNode = e.TargetNode as ITreeNode;
			if(targetNode == null)
			{
				OblaLio.Sounds.Beep.Play();
			}
			else if(!targetNode.AllowDrop(e.DragNode, e.TargetPoint) || !targetNode.Drop(e.DragNode, CollectionHelper.Create(e.DragNode), e.TargetPoint))
			{
				OblaLio.Sounds.Beep.Play();
			}
		}

		/// <summary>
		/// The drop is refused with a beep when the target is itself selected or refuses any
		/// selected node. Otherwise Drop receives the dragged node and the whole selection.
		/// </summary>
		private void DoMultipleDragDrop(JournalDragEventArgs e)
		{
			foreach (TreeNode selectedNode in treeView.SelectedNodes)
			{
				if(selectedNode == e.TargetNode)
				{
					OblaLio.Sounds.Beep.Play();
					return;
				}
			}
			ITreeNode targetNode = e.TargetNode as ITreeNode;
			if(targetNode == null)
			{
				OblaLio.Sounds.Beep.Play();
			}
			else
			{
				foreach (TreeNode selectedNode in treeView.SelectedNodes)
				{
					if(!targetNode.AllowDrop(selectedNode, e.TargetPoint))
					{
						OblaLio.Sounds.Beep.Play();
						return;
					}
				}
				if(!targetNode.Drop(e.DragNode, treeView.SelectedNodes, e.TargetPoint))
				{
					OblaLio.Sounds.Beep.Play();
				}
			}
		}

		/// <summary>
		/// A dropped file is reported with the target node's evaluation, so subscribers to
		/// DragDropFile decide what to do with it.
		/// </summary>
		private void DoDragDropFile(string sourceFilename, JournalDragEventArgs e)
		{
			OnDragDropFile(new DragDropFileEventArgs(EvaluationNodeBase.GetEvalFromNode(e.TargetNode), sourceFilename));
		}

		public event DragDropFileEventHandler DragOverFile;

		protected virtual void OnDragOverFile(DragDropFileEventArgs e)
		{
			if(DragOverFile == null)
				return;
			DragOverFile(this, e);
		}

		/// <summary>
		/// Sets the drag effect as the pointer moves. A view-only licence gives None. A node drag
		/// gives Copy with Ctrl held and Move otherwise, and shows the move-here strip; a refused
		/// drop hides the strip and falls through to None. A file drag takes whatever Effect the
		/// DragOverFile subscribers set.
		/// </summary>
		public void treeView_JournalDragOver(object sender, JournalDragEventArgs e)
		{
			if(e.DragEventArgs == null)
				return;
			if(!License.Instance.IsViewOnly)
			{
				if(e.DragNode != null)
				{
					ITreeNode targetNode = e.TargetNode as ITreeNode;
					// A target that is not an ITreeNode returns without touching Effect, so the
					// previous effect stays in force.
					if(targetNode == null)
						return;
					if(targetNode.AllowDrop(e.DragNode, e.TargetPoint))
					{
						e.DragEventArgs.Effect = ModifierKeyHelper.IsPressed(Keys.Control) ? DragDropEffects.Copy : DragDropEffects.Move;
						Rectangle r;
						treeView.TryGetMoveHereStripPosition((TreeNode) targetNode, e.DragNode, e.DragEventArgs, out r);
						JournalTreeView.ShowMoveHereStrip(r);
						return;
					}
					JournalTreeView.HideMoveHereStrip();
				}
				else if(!string.IsNullOrEmpty(e.FileName))
				{
					DragDropFileEventArgs args = new DragDropFileEventArgs(EvaluationNodeBase.GetEvalFromNode(e.TargetNode), e.FileName);
					OnDragOverFile(args);
					e.DragEventArgs.Effect = args.Effect;
					if(args.Effect != DragDropEffects.None)
					{
						Rectangle r;
						ITreeNode targetNode = e.TargetNode as ITreeNode;
						treeView.TryGetMoveHereStripPosition((TreeNode) targetNode, null, e.DragEventArgs, out r);
						JournalTreeView.ShowMoveHereStrip(r);
					}
					return;
				}
			}
			e.DragEventArgs.Effect = DragDropEffects.None;
		}

		public event DragDropFileEventHandler DragDropFile;

		protected virtual void OnDragDropFile(DragDropFileEventArgs e)
		{
			if(DragDropFile == null)
				return;
			DragDropFile(this, e);
		}

		private void treeView_JournalStructureHandlePending(object sender, EventArgs e)
		{
			HandlePendingRebuild();
		}

		/// <summary>
		/// Expansion, whether live or replayed from the journal, and collapse all call the node's
		/// Update, so the node refreshes after its expanded state changes.
		/// </summary>
		private static void treeView_JournalNodeExpanded(object sender, JournalEventArgs e)
		{
			AfterExpand(e.Node);
		}

		private static void treeView_AfterExpand(object sender, TreeViewEventArgs e)
		{
			AfterExpand(e.Node);
		}

		private static void AfterExpand(TreeNode treeNode)
		{
			ITreeNode node = treeNode as ITreeNode;
			if(node == null)
				return;
			node.Update();
		}

		private static void treeView_AfterCollapse(object sender, TreeViewEventArgs e)
		{
			ITreeNode node = e.Node as ITreeNode;
			if(node == null)
				return;
			node.Update();
		}

		/// <summary>
		/// Delete matches KeyData, so only the bare key triggers it, while F2 and Escape match
		/// KeyCode and so fire with any modifiers. Escape clears the root context selection. Other
		/// keys go to shortcut processing first when embedded, then to mnemonic processing.
		/// </summary>
		private void treeView_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyData == Keys.Delete)
			{
				ExecuteDelete(this, null);
			}
			else if(e.KeyCode == Keys.F2)
			{
				allowEdit = true;
				ExecuteRename(this, null);
			}
			else if (e.KeyCode == Keys.Escape)
			{
				IRootContext rc = RootContext;
				if (rc != null)
				{
					rc.Selection = EmptyCollection<IEvaluation>.Default;
				}
			}
			else
			{
				if(ApplicationHelper.Instance.IsEmbedded && UICommandManager.Instance.ProcessShortcuts(e.KeyData))
					return;
				UICommandManager.Instance.ProcessMnemonic(e.KeyCode);
			}
		}
  
		private void treeView_JournalGroupSelectionChanged(object sender, EventArgs e)
		{
			ICollection<IEvaluation> list = new List<IEvaluation>();
			IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
			// During journal replay with the meshing integration option on, while an add-mesh tool
			// has blocking objects selected, the group selection change is ignored so the tool's
			// selection stays as it is.
			if (IncubatorOptions.MelmedexMeshingIntegration && JournalManager.Instance.IsJournalRunning && activeWindow != null && activeWindow.ActiveTool is IAddMeshTool && activeWindow.RootContext.Selection.OfType<IBlocking>().Any())
			{
				return;
			}
			foreach (EvaluationNodeBase node in Collections.Walk.Filter<EvaluationNodeBase>(treeView.SelectedNodes))
			{
				IEvaluation obj = node.GetEvaluationForSelection();
				if(IsSuitableWindow(activeWindow, obj))
				{
					// AddToSelection may add related objects instead of the object itself. An
					// unchecked node's object is then added directly when it is missing, so it
					// still ends up in the list.
					SelectionHelper.AddToSelection(list, obj, true);
					if (!list.Contains(obj) && node.State == CustomTreeNode.CheckState.No)
					{
						list.Add(obj);
					}
				}
			}
			if(activeWindow != null)
				activeWindow.RootContext.Selection = list;
		}

		/// <summary>
		/// These folder and aspect tags never accept an inline rename; both BeforeLabelEdit and the
		/// multi-node rename in AfterLabelEdit skip them.
		/// </summary>
		private bool IsNodeNotEditable(TreeNode node)
		{
			return node.Tag is INoteFolder || 
			       node.Tag is ICurveFolder || 
			       node.Tag is IBeamsFolder || 
			       node.Tag is IBeamProfilesFolder || 
			       node.Tag is ISpotWeldFolder || 
			       node.Tag is IMatingCondition || 
			       node.Tag is IGDTFolder ||
			       node.Tag is IAnalysisMeshAspect;
		}

		private void treeView_JournalNodeClick(object sender, JournalEventArgs e)
		{
			// The click is applied to the window selection, except when the click came from the
			// tree setting SelectedNode itself.
			if (!this.treeView.SettingSelectedNodeInNodeClick)
				this.ApplyTreeSelection(true);
			ExpansionNode expansionNode = e.Node as ExpansionNode;
			if(expansionNode != null)
			{
				// A click on an expansion node is forwarded to its parent, which reveals more
				// children, and is not treated as a selection click.
				expansionNode.NotifyParent();
			}
			else
			{
				allowEdit = false;
				if(treeView.SelectedNodes.Count == 1)
				{
					// Slow double click: a second click on the same single selected node within
					// its text bounds starts the edit timer. Its interval of 1.5 double-click
					// times keeps a real double click from also starting an edit.
					if(previouslySelected != null && previouslySelected == treeView.SelectedNode)
					{
						allowEdit = true;
						if(treeView.GetNodeTextBounds(previouslySelected).Contains(new Point(e.X, e.Y)))
						{
							timerEditNode.Start();
						}
					}
					else
					{
						previouslySelected = treeView.SelectedNode;
					}
				}
				else
					previouslySelected = null;
			}
		}

		/// <summary>
		/// A right click applies the selection like a left click but cancels any pending slow-click
		/// rename.
		/// </summary>
		private void treeView_JournalNodeRightClick(object sender, JournalEventArgs e)
		{
			if (!this.treeView.SettingSelectedNodeInNodeClick)
				this.ApplyTreeSelection(true);
			this.allowEdit = false;
			this.previouslySelected = null;
		}

		private void treeView_JournalAfterSelect(object sender, EventArgs e)
		{
			ApplyTreeSelection(true);
		}

		private void treeView_JournalAfterAltSelect(object sender, EventArgs e)
		{
			this.ApplyTreeSelection(true);
		}

		/// <summary>
		/// Builds the secondary selection from secondary nodes whose evaluation belongs to the
		/// active window's eval context. Objects from other contexts are dropped.
		/// </summary>
		private void treeView_JournalAltSelectionChanged(object sender, EventArgs e)
		{
			ICollection<IEvaluation> query = new List<IEvaluation>();
			IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
			if(activeWindow == null)
				return;
			foreach (EvaluationNodeBase node in Walk.Filter<EvaluationNodeBase>(treeView.SecondaryNodes))
			{
				IEvaluation evaluation = node.GetEvaluationForSelection();
				if(evaluation.Context == activeWindow.EvalContext)
					SelectionHelper.AddToSelection(query, evaluation, true);
			}
			if(activeWindow != null)
				activeWindow.RootContext.SecondarySelection = query;
		}

		/// <summary>
		/// Returns true when the fast single-command visibility path may be used, and fills the two
		/// sets for it. With one or no selected nodes it returns true with empty sets. A selected
		/// evaluation with no node, the USESLOW environment variable, or a mix of hide and show all
		/// return false. Example: three nodes, two in Yes and one in No, fill both sets and so
		/// return false.
		/// </summary>
		private bool GroupEvalsByVisibility(ICollection<IEvaluation> evals, out ICollection<IEvaluation> evalsToBeHidden, out ICollection<IEvaluation> evalsToBeShown)
		{
			evalsToBeHidden = new Set<IEvaluation>();
			evalsToBeShown = new Set<IEvaluation>();

			if(treeView.SelectedNodes.Count <= 1)
				return true;

			foreach(IEvaluation eval in evals)
			{
				StructureNode treeNode;
				treeView.TryGetNode(eval, out treeNode);
				if(treeNode != null)
				{
					// Unchecked, mixed and any layer-driven state go to the hide set; only plain
					// checked states go to the show set.
					if(treeNode.State == CustomTreeNode.CheckState.No || treeNode.State == CustomTreeNode.CheckState.Mixed || treeNode.State == CustomTreeNode.CheckState.MixedByLayer || treeNode.State == CustomTreeNode.CheckState.YesByLayer || treeNode.State == CustomTreeNode.CheckState.NoByLayer)
						evalsToBeHidden.Add(eval);
					else
						evalsToBeShown.Add(eval);
				}
				else
					return false;
			}

			if(!String.IsNullOrEmpty(Environment.GetEnvironmentVariable("USESLOW")))
				return false;

			// If we have a mixed set of show and hide, send them through the slow method.
			if(evalsToBeHidden.Count > 0 && evalsToBeShown.Count > 0)
				return false;

			return true;
		}

		/// <summary>
		/// Handles a visibility checkbox click on a node and, when that node is part of a
		/// multi-selection, on every selected node. The commands are executed as one array, either
		/// as a single ChangeObjectVisibilityCommand (fast) or as all node commands (slow).
		/// Affected nodes are then refreshed without a rebuild.
		/// </summary>
		private void treeView_JournalNodeChecked(object sender, JournalEventArgs e)
		{
			// A read traversal lock is taken only while background loading runs; a null in a using
			// statement simply disposes nothing.
			using (BackgroundLoading.IsInProgress ? new Document.TraversalLock(LockType.Read) : null)
			{
				bool oldLockState = StructureNode.IsDocumentTraversalLockedInThisThread;
				bool includeSelectedNodes = false;
				try
				{
					// Marks this thread as holding the traversal lock so node code does not try to
					// take it again. The previous value is restored in finally.
					StructureNode.IsDocumentTraversalLockedInThisThread = true;
					EvaluationNodeBase node = e.Node as EvaluationNodeBase;
					if (node == null)
						return;
					List<ICommand> list = new List<ICommand>();
					var updateCommandList = new List<ICommand>();
					List<StructureNode> nodes = new List<StructureNode>();
					node.GetNodeVisibilityCommand(list, nodes, this.treeView.ShowViewSpecificDesignNodes);
					ICommand defaultUpdateCommand = null;
					if (list.Count > 0)
					{
						defaultUpdateCommand = list[0];
						updateCommandList.Add(defaultUpdateCommand);
					}
					else
					{
						// A clicked node that yields no command forces the slow path. This also
						// means the fast path, which uses defaultUpdateCommand.Name, runs only
						// when a default command exists.
						includeSelectedNodes = true;
					}
					if (treeView.SelectedNodes.Count > 1 && treeView.SelectedNodes.Contains(node))
					{
						foreach (EvaluationNodeBase selectedNode in Walk.Filter<EvaluationNodeBase>(treeView.SelectedNodes))
						{
							selectedNode.GetNodeVisibilityCommand(list, nodes, this.treeView.ShowViewSpecificDesignNodes);
						}
					}
					if (list.Count > 0)
					{
						skipUpdate = true;
						var evals = new Set<IEvaluation>();
						ApplicationHelper.Instance.IMainForm.ShowSuppressPopup(true);
						foreach (StructureNode structureNode in nodes)
						{
							var evalNode = structureNode as EvaluationNodeBase;
							IDrawingView viewOfOccurrence = evalNode.Evaluation.TryGetViewOfOccurrence(false);
							if (this.treeView.ShowViewSpecificDesignNodes && viewOfOccurrence != null)
							{
								// Any view-specific occurrence among the nodes forces the slow
								// path, because the fast command does not carry per-view context.
								includeSelectedNodes = true;
								break;
							}
							else if (evalNode != null)
							{
								foreach (IEvaluation eval in evalNode.GetEvaluationsForVisibility())
									evals.Add(eval);
							}
						}

						ICollection<IEvaluation> evalsToTreatHidden;
						ICollection<IEvaluation> evalsToTreatShow;
						if (GroupEvalsByVisibility(evals, out evalsToTreatHidden, out evalsToTreatShow) &&
						    !includeSelectedNodes)
						{
							Trace.WriteLine("Using fast");
							ICommand c = null;
							if (evalsToTreatHidden.Count > 0)
							{
								c = new ChangeObjectVisibilityCommand(InteractionWindow.ActiveWindow, false, evalsToTreatHidden, false, false);
							}
							// When both sets are non-empty the show command would replace the hide
							// one, but GroupEvalsByVisibility returns false in that case, so the
							// fast path sees at most one non-empty set.
							if (evalsToTreatShow.Count > 0)
							{
								c = new ChangeObjectVisibilityCommand(InteractionWindow.ActiveWindow, null, evalsToTreatShow, false, false);
							}
							if ( c != null)
							{
								updateCommandList.Add(c);
							}
							CommandArrayCommand.Execute(updateCommandList, defaultUpdateCommand.Name);
						}
						else
						{
							Trace.WriteLine("Using slow");
							CommandArrayCommand.Execute(list, list[0].Name);
						}

						treeView.ClearVisibilityCache();
						// Top-level nodes are refreshed with VisibilityChangeOnly set, so they
						// update only their visibility state. The cache is cleared first so states
						// are read afresh.
						treeView.VisibilityChangeOnly = true;
						foreach (TreeNode node1 in treeView.Nodes)
						{
							StructureNode treeNode = node1 as StructureNode;
							if (treeNode != null)
								treeNode.Update();
						}
						treeView.VisibilityChangeOnly = false;
						treeView.Invalidate();
						skipUpdate = false;
						GraphicsWindow window = InteractionWindow.ActiveWindow as GraphicsWindow;
						if (window != null)
							window.OnVisibilityChanged(EventArgs.Empty);
					}
				}
				finally
				{
					StructureNode.IsDocumentTraversalLockedInThisThread = oldLockState;
				}
			}
		}

		/// <summary>
		/// Cancels any label edit not authorised through allowEdit, and any edit on non-editable or
		/// presentation-locked nodes. Drawing views and cross sections are renamed through a dialog
		/// instead, posted to the active view's host control and placed below the node, so the
		/// inline edit is cancelled. An EmptyNode returns without cancelling.
		/// </summary>
		private void treeView_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			TreeNode node = e.Node;
			if(node == null || node is EmptyNode)
				return;
			if(!allowEdit || IsNodeNotEditable(node))
			{
				e.CancelEdit = true;
			}
			else
			{
				IDrawingView drawingView = EvaluationNodeBase.GetEvalFromNode<IDrawingView>(node);
				if(drawingView != null)
				{
					Point location = GetRenameBoxLocation(node, this);
					JournalManager.Instance.JournalBeginInvoke(InteractionWindow.ActiveWindow.ActiveView.Host.Control, (MethodInvoker) (() => ShowRenameViewDialogBox(InteractionWindow.ActiveWindow, drawingView, location)));
					e.CancelEdit = true;
				}
				else
				{
					ICrossSection xsec = EvaluationNodeBase.GetEvalFromNode<ICrossSection>(node);
					if(xsec != null)
					{
						Point location = GetRenameBoxLocation(node, this);
						JournalManager.Instance.JournalBeginInvoke(InteractionWindow.ActiveWindow.ActiveView.Host.Control, (MethodInvoker) (() => ShowRenameSectionDialogBox(InteractionWindow.ActiveWindow, xsec, location)));
						e.CancelEdit = true;
					}
					else if(node.Tag is IEvaluation && (node.Tag as IEvaluation).IsLockedForPresentationModification())
						e.CancelEdit = true;
				}
			}
		}

		/// <summary>
		/// For body nodes whose component, if any, has a source occurrence, the edit box starts
		/// from the body's name from GetName rather than from the node's current display text.
		/// </summary>
		private static void treeView_JournalBeginLabelEdit(object sender, JournalLabelEditEventArgs e)
		{
			IComponent eval = EvaluationNodeBase.GetEvalFromNode<IComponent>(e.Node);
			if(eval != null && eval.SourceOccurrence == null)
				return;
			INominalBody eval1 = EvaluationNodeBase.GetEvalFromNode<INominalBody>(e.Node);
			if(eval1 == null)
				return;
			EvaluationNodeBase node = e.Node as EvaluationNodeBase;
			if(node == null)
				return;
			string name;
			string description;
			StructureViewPanel.GetName(eval1, out name, out description);
			node.Text = name;
		}

		/// <summary>
		/// Collects the master of the edited node's evaluation, with AlternativeTag taking
		/// precedence when present. Unless a new component is being named, the masters of every
		/// editable selected node are added too, de-duplicated by the HashSet. All of them are
		/// renamed in one command from the node's old text to the new label.
		/// </summary>
		private void treeView_JournalAfterLabelEdit(object sender, JournalLabelEditEventArgs e)
		{
			HashSet<IEvaluation> evalList = new HashSet<IEvaluation>();
			EvaluationNodeBase node = e.Node as EvaluationNodeBase;
			if (node == null)
				return;
			IEvaluation evaluation = node.Evaluation;
			if(evaluation == null)
				return;
			if(node.AlternativeTag != null)
			{
				// An AlternativeTag that is not an IEvaluation leaves evaluation null, so the
				// edited node itself is not renamed.
				evaluation = node.AlternativeTag as IEvaluation;
			}
			if (evaluation != null)
			{
				evalList.Add(evaluation.GetMaster<IEvaluation>());
			}
			if(!treeView.IsRenamingNewComponent)
			{
				foreach (TreeNode selectedNode in treeView.SelectedNodes)
				{
					if(!IsNodeNotEditable(selectedNode))
					{
						EvaluationNodeBase selectedEvalNode = selectedNode as EvaluationNodeBase;
						IEvaluation selectedEval = selectedEvalNode.Evaluation;
						if(selectedEval != null)
						{
							if(selectedEvalNode.AlternativeTag != null)
								selectedEval = selectedEvalNode.AlternativeTag as IEvaluation;
							if(selectedEval != null && !evalList.Contains(selectedEval.GetMaster<IEvaluation>()))
								evalList.Add(selectedEval.GetMaster<IEvaluation>());
						}
					}
				}
			}
			else
				treeView.IsRenamingNewComponent = false;
			session.ExecuteCommand(new RenameCommand(evalList, node.Text, e.Label));
		}

		/// <summary>
		/// Repaints the full-width rows of the previously and newly hovered nodes so the hover
		/// highlight moves with the pointer.
		/// </summary>
		private void treeView_MouseMove(object sender, MouseEventArgs e)
		{
			TreeNode nodeAt = treeView.GetNodeAt(e.Location);
			if (treeView.hitNode != null)
			{
				Rectangle rectangle = new Rectangle(0, treeView.hitNode.Bounds.Top,Width,treeView.hitNode.Bounds.Height);
				treeView.Invalidate(rectangle);
			}
		    if (nodeAt != null)
		    {
			    Rectangle rectangle1 = new Rectangle(0,nodeAt.Bounds.Y,Width,nodeAt.Bounds.Height);
			    treeView.Invalidate(rectangle1);
		    }
		    treeView.hitNode = nodeAt;
		}
		/// <summary>
		/// Builds a diagnostic dump of a draw event and its node, and notes when the node is not a
		/// CustomTreeNode.
		/// </summary>
		private static string DumpDrawTreeNodeEventArgs(DrawTreeNodeEventArgs e)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("DrawTreeNodeEventArgs: ");
			if(e == null)
			{
				sb.Append(" -- null -- ");
				return sb.ToString();
			}
			sb.AppendLine();
			sb.DebugAppendPropertiesAndMembers(e, "   ", false, false);
			sb.AppendLine();
			sb.Append("   e.Node: ");
			sb.Append(e.Node == null ? " -- null -- " : e.Node.GetType().FullName);
			if(e.Node != null)
			{
				if(!(e.Node is CustomTreeNode))
					sb.Append(" (not a CustomTreeNode)");
				sb.AppendLine();
				sb.DebugAppendPropertiesAndMembers(e.Node, "      ", false, false);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Returns the bottom-left corner of the node in screen coordinates, where the rename
		/// dialogs open. Example: node bounds (20,40,100,18) that map to screen (320,540) give
		/// (320,558). Either argument null gives Point.Empty.
		/// </summary>
		public static Point GetRenameBoxLocation(TreeNode node, Control control)
		{
			if(node == null || control == null)
				return Point.Empty;
			Rectangle screenBounds = control.RectangleToScreen(node.Bounds);
			return new Point(screenBounds.X, screenBounds.Y + screenBounds.Height);
		}

		/// <summary>
		/// Shows the modal rename dialog and runs the rename command only on OK. Any exception from
		/// the dialog or the command is caught and dropped.
		/// </summary>
		public static void ShowRenameViewDialogBox(IInteractionWindow window, IDrawingView view, Point location)
		{
			try
			{
				using (RenameDrawingViewForm form = new RenameDrawingViewForm(window, view, location))
				{
					form.ShowDialog(ApplicationHelper.Instance.TopWindow);
					if (form.DialogResult != DialogResult.OK)
						return;
					RenameDrawingViewCommand.Execute(window, view, form.ViewName, form.OverrideName, form.ShowPrefix, !form.ViewEnabled);
				}
			}
			catch(Exception)
			{
			}
		}

		public static void ShowRenameSectionDialogBox(IInteractionWindow window, ICrossSection view, Point location)
		{
			try
			{
				using (RenameSectionForm renameSectionForm = new RenameSectionForm(window, view, location))
				{
					renameSectionForm.ShowDialog(ApplicationHelper.Instance.TopWindow);
					if (renameSectionForm.DialogResult != DialogResult.OK)
						return;
					RenameSectionCommand.Execute(window, view, renameSectionForm.ViewName);
				}
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Block folders are never suitable and blocks always are, whatever the window. Any other
		/// live object is suitable when it converts into the window's root context.
		/// </summary>
		public static bool IsSuitableWindow(IInteractionWindow suitableWindow, IEvaluation eval)
		{
			if(suitableWindow == null)
				return false;
			if(eval == null || eval.IsDeleted)
				return false;
			if(eval is IBlockFolder)
				return false;
			if(eval is IBlock)
				return true;
			if(suitableWindow.RootContext.ConvertToContext<IEvaluation>(eval) == null)
				return false;
			return true;
		}

		/// <summary>
		/// Prefers the active window. Otherwise it scans all windows and keeps the last suitable
		/// one, so with several matches the final one in AllWindows wins; null when none match.
		/// </summary>
		public static IInteractionWindow FindSuitableWindow(IInteractionWindow activeWindow, IEvaluation eval)
		{
			IInteractionWindow window = null;

			if(IsSuitableWindow(activeWindow, eval))
				window = activeWindow;
			else
			{
				foreach (IInteractionWindow t in InteractionWindow.AllWindows)
				{
					if (IsSuitableWindow(t, eval))
						window = t;
				}
			}
			return window;
		}

		/// <summary>
		/// Drawing windows get the sheet image. A design window's root part with an empty document
		/// path gets Design when it has components and Component otherwise, and one with a path
		/// gets ExternalComponent. Non-root parts choose by component count alone. Other windows
		/// get null.
		/// </summary>
		public static Image GetWindowImage(IInteractionWindow window)
		{
			if(window is DrawingWindow)
				return StructureViewImages.Images[StructureViewImages.DrawingSheet];
			else if(window is DesignWindow && window.Object != null)
			{
				IPart part = window.Object as IPart;
				IPart rootPart = part.Parent.RootPart;
				string documentPath = DocManager.Instance.GetDocumentPath(((IEvaluation)part).Context.Document);
				if(part == rootPart)
				{
					if(documentPath.Length == 0)
					{
						if(part.Components.Count > 0)
							return StructureViewImages.Images[StructureViewImages.Design];
						else
							return StructureViewImages.Images[StructureViewImages.Component];
					}
					else
						return StructureViewImages.Images[StructureViewImages.ExternalComponent];
				}
				else
				{
					if(part.Components.Count > 0)
						return StructureViewImages.Images[StructureViewImages.Design];
					else
						return StructureViewImages.Images[StructureViewImages.Component];
				}
			}
			return null;
		}

		private void treeView_JournalMouseDown(object sender, JournalMouseEventArgs e)
		{
			// Clicking empty space clears the tree's context menu, so no item menu opens there.
			treeView.ContextMenuStrip = e.Node != null ? e.Node.ContextMenuStrip : null;
		}

		/// <summary>
		/// Fires after the hover delay. It sets the window preselection to the hovered node's
		/// evaluation when that converts into the root context, is not deleted, and its master's
		/// exact runtime type is in typeToPreselect; subclasses of listed types do not match.
		/// Anything else, including an occurrence whose root-instance layer is hidden, clears the
		/// preselection.
		/// </summary>
		private void treeView_JournalStructureTimerTick(object sender, EventArgs e)
		{
			treeView.TreeViewTimer.Stop();
			// During journal replay the pending rebuild runs first, so the hovered node refers to
			// a current tree.
			if (JournalManager.Instance.IsJournalRunning)
			{
				this.HandlePendingRebuild();
			}
			IRootContext rootContext = RootContext;
			if (rootContext == null)
				return;
			IEvaluation preselection = null;

			var evaluationNodeBase = this.hoverNode as EvaluationNodeBase;
			if(hoverNode != null && evaluationNodeBase != null && !evaluationNodeBase.IsAlwaysInvisible)
			{
				var eval = evaluationNodeBase.GetEvaluationForSelection();
				if (eval != null && rootContext.ConvertToContext(eval) != null)
				{
					var instance = eval as IOccurrence;
					var layer = instance != null ? instance.RootInstance as IHasLayer : null;
					if (layer != null && !AppearanceHelper.IsVisible(layer, InteractionWindow.ActiveWindow.VisualOverrides, true))
					{
						preselection = null;
					}
					else if(!eval.IsDeleted && this.typeToPreselect.Contains(eval.GetMaster<IEvaluation>().GetType()))
						preselection = eval;
				}
			}

			IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
			if (activeWindow != null)
				activeWindow.RootContext.Preselection = preselection;
		}

		/// <summary>
		/// Leaving the tree cancels hover and any pending rename. Preselection is kept while a
		/// context menu is open so the menu's object stays highlighted.
		/// </summary>
		private void treeView_JournalMouseLeave(object sender, EventArgs e)
		{
			CancelHover();
			previouslySelected = null;
			allowEdit = false;
			if (!MenuManager.Instance.IsContextMenuOpen)
			{
				IRootContext rootContext = RootContext;
				if (rootContext != null)
                    rootContext.Preselection = null;
			}
		}

		/// <summary>
		/// Each change of hovered node restarts the hover timer. During journal replay the tick
		/// runs directly under the legacy behaviour and not at all otherwise.
		/// </summary>
		private void treeView_JournalMouseMove(object sender, JournalMouseEventArgs e)
		{
			TreeNode node = e.Node;
			if(node != hoverNode)
			{
				hoverNode = node;
				if(JournalManager.Instance.IsJournalRunning)
				{
					if(LegacyBehavior.IsLegacy(1.099))
					{
						this.treeView_JournalStructureTimerTick(this,EventArgs.Empty);
					}
				}
				else
				{
					treeView.TreeViewTimer.Start();
				}
			}
		}

		public static Font ItalicFont
		{
			get
			{
				return italicFont;
			}
		}

		public static Font BoldFont
		{
			get
			{
				return boldFont;
			}
		}

		public static Font RegularFont
		{
			get
			{
				return regularFont;
			}
		}

		public static Font BoldItalicFont
		{
			get
			{
				return boldItalicFont;
			}
		}

		/// <summary>
		/// The rebuild flag lives on the tree view so the tree can read it too.
		/// </summary>
		private bool NeedsRebuilding
		{
			get
			{
				return this.treeView.needsRebuilding;
			}
			set
			{
				this.treeView.needsRebuilding = value;
			}
		}

		private void UpdateOnMainThread(object sender, SubjectEventArgs<IDocument> e)
		{
			// Document-completed events can come from other threads; PostUpdate is marshalled to
			// the main thread through the pending-state token.
			InvokeHelper.ExecuteOnMainThreadIfNotPending(sessionUpdatePendingState, (INotifyDisposed) this, new Task(this.PostUpdate));
		}

		/// <summary>
		/// Three outcomes. With ImmediateUpdate the tree is marked and rebuilt at once. If a
		/// rebuild is already pending, or skipUpdate is set, only skipUpdate is reset. Otherwise
		/// the tree is marked and the panel invalidated, so OnPaint performs the rebuild.
		/// </summary>
		public void PostUpdate()
		{
			if(ImmediateUpdate)
			{
				NeedsRebuilding = true;
				HandlePendingRebuild();
			}
			else if(NeedsRebuilding || skipUpdate)
			{
				skipUpdate = false;
			}
			else
			{
				NeedsRebuilding = true;
				Invalidate();
			}
		}

		/// <summary>
		/// A change of current part rebuilds the tree when the old part is gone. It also rebuilds
		/// when either part was already in model space (the conversion returned it unchanged) or
		/// the two map to different model parts. Parts sharing a model part rebuild only when their
		/// drawing sheets or root parts differ.
		/// </summary>
		private void UpdateCurrentPart(object sender, ValueChangedEventArgs<IPart> e)
		{
			if(e.OldValue == null || e.OldValue.IsDeleted)
			{
				PostUpdate();
				return;
			}
			IList<IInstance> path1;
			IPart part1 = e.OldValue.ConvertToModelSpace<IPart>(out path1);
			IList<IInstance> path2;
			IPart part2 = e.NewValue.ConvertToModelSpace<IPart>(out path2);
			if(part1 == e.OldValue || part2 == e.NewValue || part1 != part2)
			{
				PostUpdate();
			}
			else
			{
				if(e.NewValue != null && !e.NewValue.IsDeleted)
				{
					IDrawingSheet sheet1;
					if(!e.OldValue.TryGetSheet(out sheet1))
						sheet1 = null;
					IDrawingSheet sheet2;
					if(!e.NewValue.TryGetSheet(out sheet2))
						sheet2 = null;
					if(sheet1 != sheet2)
					{
						PostUpdate();
						return;
					}
				}
				IPart rootPart1;
				IPart rootPart2;
				if(e.OldValue.TryGetRootPart(out rootPart1) && e.NewValue.TryGetRootPart(out rootPart2) && rootPart1 != rootPart2)
					PostUpdate();
			}
		}

		/// <summary>
		/// Mirrors preselection made elsewhere (for example in the graphics) into a highlighted
		/// row, but only while the pointer is outside the tree, where the hover timer drives it
		/// instead. The old and new highlighted rows are repainted.
		/// </summary>
		private void UpdatePreSelection(object sender, EventArgs e)
		{
			TreeNode oldVal = treeView.preselectedNode;
			treeView.preselectedNode = null;
			if(!treeView.IsMouseOver)
			{
				IRootContext rootContext = RootContext;
				if (rootContext != null)
				{
					IEvaluation preselection = rootContext.Preselection;
					Set<IEvaluation> evals = new Set<IEvaluation>();
					// Walks the preselected object and all its ancestors. Part occurrences are
					// replaced by their immediate instance first, so the walk continues from that
					// instance's parent. Folders and GDT representations that stand for each
					// object are added too.
					for(; preselection != null; preselection = preselection.Parent)
					{
						if(preselection is IPartOcc)
							preselection = ((IOccurrence) preselection).GetImmediateInstance();
						TryAddBeamFolder(preselection, evals);
						TryAddSketchCurveFolder(preselection, evals);
						TryAddGDTRepresentation(preselection, evals);
						evals.Add(preselection);
					}
					if(evals.Count > 0)
					{
						TreeNode topNode = treeView.TopNode;
						// Only rows on screen from TopNode onward are scanned, up to VisibleCount,
						// and later matches overwrite earlier ones, so the lowest matching row
						// wins.
						for(int visibleIndex = 0; topNode != null && visibleIndex < treeView.VisibleCount; visibleIndex++)
						{
							EvaluationNodeBase evaluationNode = topNode as EvaluationNodeBase;
							if(evaluationNode != null)
							{
								preselection = evaluationNode.GetEvaluationForSelection();
								if(!topNode.IsVisible)
									break;
								if(evals.Contains(preselection))
									treeView.preselectedNode = topNode;
							}
							// Every node advances topNode, including nodes that are not
							// EvaluationNodeBase.
							topNode = topNode.NextVisibleNode;
						}
						if(treeView.preselectedNode != null)
						{
							Rectangle rect = new Rectangle(0, treeView.preselectedNode.Bounds.Top,Width,treeView.preselectedNode.Bounds.Height);
							treeView.Invalidate(rect);
						}
					}
				}
			}
			if(oldVal != treeView.preselectedNode && oldVal != null)
			{
				Rectangle rectangle = new Rectangle(0,oldVal.Bounds.Top,Width,oldVal.Bounds.Height);
				treeView.Invalidate(rectangle);
			}
		}

		/// <summary>
		/// Returns true for every beam, even when no beams folder could be created.
		/// </summary>
		private static bool TryAddBeamFolder(IEvaluation eval, ICollection<IEvaluation> evals)
		{
			IBeam beam = eval as IBeam;
			if(beam == null)
				return false;
			IEvaluation beamsFolder = BeamsFolder.Create(beam.Parent);
			if(beamsFolder != null)
				evals.Add(beamsFolder);
			return true;
		}

		/// <summary>
		/// Maps a sketch curve to the node that lists it. Curves backing a beam map to the beams
		/// folder. Curves in a sketch on a datum map to that datum, and in a sketch owned by the
		/// part to the part's curve folder. Curves in other containers map to the container when it
		/// has a caption and to the curve folder otherwise. Returns true for every sketch curve.
		/// </summary>
		private static bool TryAddSketchCurveFolder(IEvaluation eval, ICollection<IEvaluation> evals)
		{
			ISketchCurve sketchCurve = eval as ISketchCurve;
			if(sketchCurve == null)
				return false;
			ISketchCurveContainer container = sketchCurve.Parent;
			ISketch sketch = container as ISketch;
			IPart part = ((IEvaluation) container).GetParent<IPart>();
			IPartSketchCurveContainer curveContainer;
			if(part != null)
			{
				IBeam beamFromCurve = BeamReferenceHelper.GetBeam(part.GetMaster<IPart>(), sketchCurve);
				if(beamFromCurve != null)
					return TryAddBeamFolder(beamFromCurve, evals);
			}
			if(sketch != null)
			{
				if(sketch.Parent is IDatum)
				{
					evals.Add(sketch.Parent);
				}
				else if(sketch.Parent == part)
				{
					evals.Add(CurveFolder.Create(part));
				}

				return true;
			}
			curveContainer = container as IPartSketchCurveContainer;
			if(curveContainer != null)
			{
				if(curveContainer.GetCaption() != null)
                    evals.Add(curveContainer);
                else
				    evals.Add(CurveFolder.Create(part));
			}
			return true;
		}


		/// <summary>
		/// Maps GDT symbols to the feature or frame they present, which is the object that has a
		/// tree node; false when that object is null or the type does not match.
		/// </summary>
		private static bool TryAddGDTRepresentation(IEvaluation eval, ICollection<IEvaluation> evals)
		{
			var datumFeature1 = eval as IDatumFeatureSymbol;
			if (datumFeature1 != null)
			{
				IDatumFeature datumFeature = datumFeature1.DatumFeature;
				if (datumFeature == null)
					return false;
				evals.Add(datumFeature);
				return true;
			}
			var datumFeature2 = eval as IFeatureControlFrameSymbol;
			if (datumFeature2 != null)
			{
				IFeatureControlFrame dimension2 = datumFeature2.FeatureControlFrame;
				if (dimension2 == null)
					return false;
				evals.Add(dimension2);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Adds the part's GDT folder for datum features, feature control frames and dimension
		/// presentations whose parent is a part, so FindNode can expand that folder.
		/// </summary>
		private static bool TryAddGDTFolder(IEvaluation eval, ICollection<IEvaluation> evals)
		{
			if(!(eval is IDatumFeature) && 
				!(eval is IFeatureControlFrame) &&
				!(eval is IDimensionPresentation))
				return false;
			IPart part = eval.Parent as IPart;
			if(part == null)
				return false;
			IEvaluation gdtFolder = GDTFolder.Create(part);
			if(gdtFolder != null)
				evals.Add(gdtFolder);
			return true;
		}

		private void UpdateSelection(object sender, EventArgs e)
		{
			UpdateSelection();
		}

		/// <summary>
		/// Pushes the root context's selection into the tree. It does nothing while a rebuild is
		/// pending, since the rebuild resyncs the tokens, or when the three selection tokens are
		/// unchanged. Only EvaluationNodeBase nodes are visited, and children of other nodes are
		/// never pushed, so they are not searched.
		/// </summary>
		private void UpdateSelection()
		{
			if(this.NeedsRebuilding)
				return;

			IRootContext rootContext = RootContext;
			if (rootContext == null)
				return;

			ICollection<IEvaluation> selection = rootContext.Selection;
			SelectionUpdateState localState = rootContext.SelectionUpdateState;
			ICollection<IEvaluation> secondarySelection = rootContext.SecondarySelection;
			SelectionUpdateState localSecondaryState = rootContext.SecondarySelectionUpdateState;
			var remainingSelected = new HashSet<IEvaluation>(selection);
			var remainingSecondarySelected = new HashSet<IEvaluation>(secondarySelection);
			if(localState == lastSelectionUpdateState
				&& localSecondaryState == lastSecondarySelectionUpdateState
				&& treeView.TreeSelectionUpdateState == lastTreeSelectionUpdateState)
				return;
			SelectionByType selectedObjects = InteractionWindow.ActiveWindow.Selected;
			Stack<TreeNode> stack = new Stack<TreeNode>();
			for (int i = 0; i < treeView.Nodes.Count; ++i)
			{
				stack.Push(treeView.Nodes[i]);
			}
			while(stack.Count > 0)
			{
				var node = stack.Pop() as EvaluationNodeBase;
				if (node != null)
				{
					for(int i = 0; i < node.Nodes.Count; ++i)
					{
						stack.Push(node.Nodes[i]);
					}
					// Deleted nodes are dropped from both node selections so stale nodes do not
					// stay highlighted.
					if(node.Evaluation.IsDeleted)
					{
						if(treeView.SelectedNodes.Contains(node))
							treeView.SelectedNodes.Remove(node);
						if(treeView.SecondaryNodes.Contains(node))
							treeView.SecondaryNodes.Remove(node);
					}
					else
					{
						var eval = node.GetEvaluationForSelection();
						SelectionType selectionType;
						// Only selections whose type includes the Mouse flag mark a node as
						// selected.
						if(selectedObjects.IsEvalSelected(eval, out selectionType) && (selectionType & SelectionType.Mouse) == SelectionType.Mouse)
						{
							if(!treeView.SelectedNodes.Contains(node))
								treeView.SelectedNodes.Add(node);
							remainingSelected.Remove(eval);
						}
						else
						{
							bool shouldBeSelected = false;
							if(!eval.IsDeleted)
							{
								INominalBody body = eval as INominalBody;
								// A body with faces counts as selected when every one of its faces
								// is mouse-selected. A body with no faces is never inferred this
								// way.
								if(body != null && body.Faces.Any())
								{
									shouldBeSelected = true;
									foreach(IEvaluation face in body.Faces)
									{
										if(!selectedObjects.IsEvalSelected(face, out selectionType) || (selectionType & SelectionType.Mouse) != SelectionType.Mouse)
										{
											shouldBeSelected = false;
											break;
										}
									}
								}
							}
							if(shouldBeSelected)
							{
								if(!treeView.SelectedNodes.Contains(node))
									treeView.SelectedNodes.Add(node);
							}
							else if(treeView.SelectedNodes.Contains(node))
								treeView.SelectedNodes.Remove(node);
						}
						if(secondarySelection.Contains(eval))
						{
							if(!treeView.SecondaryNodes.Contains(node))
								treeView.SecondaryNodes.Add(node);
							remainingSecondarySelected.Remove(eval);
						}
						else if(treeView.SecondaryNodes.Contains(node))
							treeView.SecondaryNodes.Remove(node);
					}
				}
			}
			// Selected objects the tree supports but has no node for, for example under collapsed
			// branches, trigger a rebuild that includes collapsed children. That rebuild records
			// the tokens itself.
			if(remainingSelected.Any(treeView.IsEvaluationSupported) || remainingSecondarySelected.Any(treeView.IsEvaluationSupported))
			{
				this.UpdateTree(true);
			}
			else
			{
				TreeNode selectedNode = treeView.SelectedNode;
				TreeNode nullable = selectedNode;
				// A focused node that is in neither node selection is cleared so it no longer
				// appears selected.
				if(selectedNode != null && !treeView.SelectedNodes.Contains(nullable) && !treeView.SecondaryNodes.Contains(nullable))
					treeView.SelectedNode = null;

				treeView.Invalidate();
			    lastSelectionUpdateState = localState;
			    lastSecondarySelectionUpdateState = localSecondaryState;
			    lastTreeSelectionUpdateState = treeView.TreeSelectionUpdateState;
			}
		}

		public void RefreshTree()
		{
			treeView.Refresh();
		}

		/// <summary>
		/// Runs a rebuild with inRebuild set, using and then clearing the flags left by
		/// InvalidateTree, and traces the elapsed time. Unlike HandlePendingRebuild it does not
		/// check NeedsRebuilding.
		/// </summary>
		public void UpdateTree(bool updateCollapsedChildren = false)
		{
			using(new SetFlag(inRebuild, true, true))
			{
				Autosave.Instance.BeamCache.State = BeamCacheMode.Clearing;
				double start = SwissClock.SecondsTick;
				UpdateTreeInternal(forceRebuild, forceSaveState, updateCollapsedChildren);
				forceRebuild = false;
				forceSaveState = false;
				double end = SwissClock.SecondsTick;
				double elapsed = end - start;
				Trace.WriteLine("Finished UpdateTree at " + DateTime.Now.ToLongTimeString() + ". Elapsed time was " + elapsed);
			}
		}

		/// <summary>
		/// Only records flags for the next UpdateTree and repaints the tree; it does not set
		/// NeedsRebuilding, so no rebuild is scheduled by this call.
		/// </summary>
		public void InvalidateTree(bool rebuild, bool saveState)
		{
			forceRebuild = rebuild;
			forceSaveState = saveState;
			treeView.Invalidate();
		}

		/// <summary>
		/// Redraws the tree without rebuilding it, keeping its state (as most callers ask).
		/// </summary>
		public void InvalidateTree()
		{
			InvalidateTree(false, true);
		}

		/// <summary>
		/// Rebuilds at once, without updating collapsed children.
		/// </summary>
		public void ForceUpdateTree()
		{
			UpdateTree(false);
		}

		public event EventHandler Updated;

		private void NotifyUpdated()
		{
			if(Updated != null)
				Updated(this, new EventArgs());
		}

		/// <summary>
		/// Set by every session update and cleared after each pending rebuild, so the optional
		/// solve-order sort runs only after model changes.
		/// </summary>
		private bool needSorting = true;

		/// <summary>
		/// Holds a read traversal lock for the whole rebuild and brackets node changes with
		/// BeginUpdate/EndUpdate. The tree selection is cleared with after-select events
		/// suppressed, so clearing does not reach the window. The tree is cleared and repopulated
		/// only on a forced rebuild or when the context or window changes; otherwise nodes are
		/// updated in place. Afterwards the expansion state is restored or roots are expanded, and
		/// the selection tokens are recorded.
		/// </summary>
		private void UpdateTreeInternal(bool rebuild, bool saveState, bool updateCollapsedChildren)
		{
			bool autoExpanded = false;
			using(new Document.TraversalLock(LockType.Read))
			{
				treeView.BeginUpdate();
				treeView.ClearVisibilityCache();
				try
				{
					using(new SetFlag(treeView.isOnAfterSelectDisabled, true, true))
					{
						treeView.ClearSelection();
						treeView.ClearSecondarySelection();
						treeView.ShowViewSpecificDesignNodes = LegacyBehavior.IsCurrent(1.255);
						IInteractionWindow window = InteractionWindow.ActiveWindow;
						if(window == null)
						{
							treeView.CachedContext = null;
							treeView.CachedPres = null;
							treeView.CachedSectionPathView = null;
							treeView.CachedWindow = null;
							treeView.Clear();
						}
						else
						{
							bool save = StructureNode.IsDocumentTraversalLockedInThisThread;
							try
							{
								StructureNode.IsDocumentTraversalLockedInThisThread = true;
								var topLevelObjects =
									GetTopLevelObjects(treeView.ShowViewSpecificDesignNodes);
								if(topLevelObjects.Count > 0)
								{
									// The first top-level object's context identifies what the
									// tree shows; comparing it with CachedContext detects a
									// document switch.
									IEvalContext context = topLevelObjects.GetFirstMember().Context;
									IDrawingSheetContext sheetContext = window.GetActiveContext<IDrawingSheetContext>();
									// A change of section path view on the active sheet triggers
									// root expansion even when the context did not change.
									if(sheetContext != null && treeView.CachedSectionPathView != sheetContext.SectionPathView)
									{
										autoExpanded = true;
										treeView.CachedSectionPathView = sheetContext.SectionPathView;
									}
									if(rebuild || treeView.CachedContext != context || treeView.CachedWindow != window)
									{
										treeView.CachedPres = Presentation.GetPresentation(context);
										treeView.CachedContext = context;
										// State is saved when asked for or when the previous
										// window is still alive, and always before CachedWindow is
										// replaced, because SaveTreeViewState keys the entry by
										// CachedWindow.
										if(saveState || (treeView.CachedWindow != null && !treeView.CachedWindow.IsDisposed))
											SaveTreeViewState();
										treeView.CachedWindow = window;
										tryExpand = true;
										treeView.Clear();
									}
								}
								else
								{
									treeView.CachedContext = null;
									treeView.CachedPres = null;
									treeView.CachedSectionPathView = null;
									treeView.CachedWindow = null;
								}
								// Presentation updates are suspended while nodes are updated, so
								// the presentation is not recomputed mid-update.
								using(Presentation.CheckUpdateAndSuspend(treeView.CachedPres, null))
								{
									treeView.UpdateNodes(topLevelObjects, updateCollapsedChildren);
									treeView.RecentlyMadePart = null;
                                    if(needSorting && IncubatorOptions.Default.SortComponentsInSolveOrder)
									    treeView.Sort();
								}
							}
							finally
							{
								StructureNode.IsDocumentTraversalLockedInThisThread = save;
							}
						}
					}
				}
				finally
				{
					treeView.EndUpdate();
				}
				// Roots are expanded by rule when a switch found no saved state for the new
				// window, or when the section path view changed. TryRestoreTreeViewState is called
				// only after a switch.
				if ((tryExpand && !TryRestoreTreeViewState()) || autoExpanded)
				{
					foreach(TreeNode node in treeView.Nodes)
						ExpandRootNodeIfRequired(node);
				}
				tryExpand = false;
				IRootContext rootContext = RootContext;
				if(rootContext == null)
				{
					lastSelectionUpdateState = SelectionUpdateState.Empty;
					lastSecondarySelectionUpdateState = SelectionUpdateState.Empty;
					lastTreeSelectionUpdateState = TreeSelectionUpdateState.Empty;
				}
				else
				{
					// Recording the tokens here makes the next UpdateSelection skip, since the
					// rebuild already reflects the current selection.
					lastSelectionUpdateState = rootContext.SelectionUpdateState;
					lastSecondarySelectionUpdateState = rootContext.SecondarySelectionUpdateState;
					lastTreeSelectionUpdateState = treeView.TreeSelectionUpdateState;
				}
			}
			NotifyUpdated();
		}

		/// <summary>
		/// Expands nodes whose rules allow it, and descends only where ShouldExpandRootSubnodes
		/// also allows it.
		/// </summary>
		private void ExpandRootNodeIfRequired(TreeNode node)
		{
			if(ShouldExpandRootNode(node))
			{
				node.Expand();
				if(ShouldExpandRootSubnodes(node))
				{
					foreach(TreeNode branchNode in node.Nodes)
						ExpandRootNodeIfRequired(branchNode);
				}
			}
		}

		/// <summary>
		/// Descent continues only into the drawing that owns the active sheet, the active sheet
		/// itself, and the active section path view.
		/// </summary>
		private bool ShouldExpandRootSubnodes(TreeNode node)
		{
			if(!(node is ITreeNode))
				return false;
			IEvaluation obj = EvaluationNodeBase.GetEvalFromNode(node);
			if(obj == null)
				return false;
			if(obj is IDrawing)
			{
				IDrawingSheet activeSheet = DrawingWindowHelper.TryGetSheet(InteractionWindow.ActiveWindow);
				if(activeSheet == null)
					return false;
				if(activeSheet.Parent != obj)
					return false;
				return true;
			}
			if(obj is IDrawingSheet)
			{
				IDrawingSheet activeSheet = DrawingWindowHelper.TryGetSheet(InteractionWindow.ActiveWindow);
				if(activeSheet == null)
					return false;
				return activeSheet == obj;
			}
			if(obj is IDrawingView)
			{
				IDrawingSheetContext context = GetActiveContext<IDrawingSheetContext>();
				if(context == null)
					return false;
				return context.SectionPathView == obj;
			}
			return false;
		}

		/// <summary>
		/// Folders for blocks and notes stay collapsed. Drawing views expand only when they are the
		/// section path view. With no active sheet every other node expands. On a sheet, parts
		/// expand only when they are the active design context's root part (or there is no such
		/// context), and sheets only when active.
		/// </summary>
		private bool ShouldExpandRootNode(TreeNode node)
		{
			if(!(node is ITreeNode))
				return false;
			IEvaluation obj = EvaluationNodeBase.GetEvalFromNode(node);
			if(obj == null)
				return false;
			if(obj is IBlockFolder)
				return false;
			if(obj is INoteFolder)
				return false;
			if(obj is IDrawingView)
			{
				IDrawingSheetContext context = GetActiveContext<IDrawingSheetContext>();
				if(context == null)
					return false;
				return context.SectionPathView == obj;
			}
			IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet(InteractionWindow.ActiveWindow);
			if(sheet == null)
				return true;
			if(obj is IPart)
			{
				IDesignContext context = GetActiveContext<IDesignContext>();
				if(context == null)
					return true;
				if(context.RootPart == obj)
					return true;
				return false;
			}
			if(obj is IDrawingSheet)
			{
				if(sheet == obj)
					return true;
				return false;
			}
			return true;
		}

		private void UpdateActiveDatumNode(object sender, ValueChangedEventArgs<IDatum> e)
		{
			UpdateActiveDatumNode();
		}

		/// <summary>
		/// When the active datum changes, every live datum node in the whole tree is updated,
		/// including those under non-evaluation nodes.
		/// </summary>
		private void UpdateActiveDatumNode()
		{
			if(RootContext == null)
				return;
			Stack<TreeNode> stack = new Stack<TreeNode>();
			for(int i = 0; i < treeView.Nodes.Count; ++i)
			{
				stack.Push(treeView.Nodes[i]);
			}
			while(stack.Count > 0)
			{
				TreeNode node = stack.Pop();
				for(int i = 0; i < node.Nodes.Count; ++i)
				{
					stack.Push(node.Nodes[i]);
				}
				EvaluationNode<IDatum> datumNode = node as EvaluationNode<IDatum>;
				if(datumNode != null)
				{
					IDatum datum = datumNode.Evaluation;
					if(datum != null && !datum.IsDeleted)
						datumNode.Update();
				}
			}
		}

		/// <summary>
		/// Null when there is no active window; most handlers test this before touching selection.
		/// </summary>
		public static IRootContext RootContext
		{
			get
			{
				IInteractionWindow interactionWindow = InteractionWindow.ActiveWindow;
				if(interactionWindow == null)
					return null;
				return interactionWindow.RootContext;
			}
		}

		public static TInteractionContext GetActiveContext<TInteractionContext>() where TInteractionContext : class, IInteractionContext
		{
			IInteractionWindow interactionWindow = InteractionWindow.ActiveWindow;
			if(interactionWindow == null)
				return default(TInteractionContext);
			return interactionWindow.GetActiveContext<TInteractionContext>();
		}

		/// <summary>
		/// Must be called once after construction. It subscribes to session and document updates,
		/// creates the watchers that call back into selection, preselection, current-part and datum
		/// handling, and fills typeToPreselect, which the hover tick reads.
		/// </summary>
		public void Initialize(ISession session)
		{
			this.session = session;
			session.HandleUpdated(this, HandleUpdated);
			session.HandleCommandPlayCompleted(this, session_CommandPlayCompleted);
			Document.HandleDocumentCompleted(this, UpdateOnMainThread);
			watchCurrentPart = new WatchCurrentPart(UpdateCurrentPart);
			watchPreselection = new WatchPreselection(UpdatePreSelection);
			watchSelection = new WatchSelection(UpdateSelection);
			watchActiveDatum = new WatchActiveDatum(UpdateActiveDatumNode);
			treeView.Clear();
			// Matched by exact runtime type of an evaluation's master in
			// treeView_JournalStructureTimerTick, so a new evaluation class must be listed here to
			// get hover preselection.
			typeToPreselect = new Set<Type>()
			{
				typeof(NominalBody), typeof(Part), typeof(Component),
				typeof(Datum), typeof(DatumLine), typeof(DCMSketchCurveContainer),
				typeof(SketchCurve), typeof(SketchCurveGroup), typeof(Note),
				typeof(MatingCondition), typeof(CoordinateSystem),
				typeof(NominalMidsurfaceBody), typeof(Beam), typeof(Mesh), typeof(ComponentPatternMember),
				typeof(DatumTargetPoint), typeof(DatumTargetLine), typeof(DatumTargetCircle),
				typeof(SpotWeld), typeof(FilletWeld), typeof(RefImage), typeof(NominalThread),
				typeof(DrawingView), typeof(PublishedPlanarCrossSection),
				typeof(PlanarSurfaceDatumFeature), typeof(SphericalSurfaceDatumFeature), 
				typeof(CylindricalSurfaceDatumFeature), typeof(WidthDatumFeature), 
				typeof(PatternDatumFeature), typeof(ConicalSurfaceDatumFeature), typeof(DatumTargetSetDatumFeature),
				typeof(FeatureControlFrameEval), typeof(DatumReferenceFrame), 
				typeof(DimensionRepresentation),
				typeof(Feature), typeof(PlanarSurfaceFeature),
				typeof(SphericalSurfaceFeature), typeof(CylindricalSurfaceFeature), 
				typeof(WidthFeature), typeof(PatternFeature), typeof(ConicalSurfaceFeature), 
				typeof(AllOverFeature), typeof(AllAroundFeature), typeof(BetweenFeature), 


				typeof(DatumTargetSetFeature), typeof(BarcodeLabel),
				typeof(CustomObject),
				typeof(AnalysisMeshEdgeControl), typeof(AnalysisMeshFaceControl),
				typeof(AnalysisMeshFaceStyleControl), typeof(AnalysisMeshBoundaryLayersControl),
				typeof(AnalysisMeshMatchControl)
			};
		}

		/// <summary>
		/// If OnPaint deferred a rebuild because the world was out of date during a command, the
		/// panel is invalidated on the main thread once play completes, so the next paint performs
		/// the rebuild.
		/// </summary>
		private void session_CommandPlayCompleted(object sender, EventArgs e)
		{
			if(updateDeferredInOnPaint)
			{
				InvokeHelper.ExecuteOnMainThread(new Task(Invalidate));
			}
		}

		private void HandleUpdated(object sender, EventArgs e)
		{
			HandleUpdated();
		}

		private void HandleUpdated()
		{
			// Session updates ask for the optional sort on the next rebuild, then schedule that
			// rebuild.
			needSorting = true;
			PostUpdate();
		}


		private WatchPreselection watchPreselection;
		private WatchSelection watchSelection;
		private WatchCurrentPart watchCurrentPart;
		private WatchActiveDatum watchActiveDatum;


		/// <summary>
		/// Groups the nodes' selection evaluations by the window able to show them. AddToSelection
		/// may add related objects, so the evaluation itself is added when it is missing.
		/// </summary>
		private static void CreateSelectionList(SelectedNodesList nodeList, Dictionary<IInteractionWindow, ICollection<IEvaluation>> selections)
		{
			IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
			foreach (EvaluationNodeBase node in Walk.Filter<EvaluationNodeBase>(nodeList))
			{
				IEvaluation eval = node.GetEvaluationForSelection();
				IInteractionWindow suitableWindow = FindSuitableWindow(activeWindow, eval);
				if(suitableWindow != null)
				{
					if(!selections.ContainsKey(suitableWindow))
						selections[suitableWindow] = new List<IEvaluation>();
					SelectionHelper.AddToSelection(selections[suitableWindow], eval, true);
					if(!selections[suitableWindow].Contains(eval))
						selections[suitableWindow].Add(eval);
				}
			}
		}

		private Set<Type> typeToPreselect;
		private static ContextMenuStrip itemContextMenuStrip;
		internal Timer timerEditNode;

		/// <summary>
		/// Turns the tree's node selections into window selections. A window is chosen, preferring
		/// the active one that holds primary picks, and is made active when it differs. With Alt
		/// held or NextSelectionAlt set, primary picks become secondary when there are no secondary
		/// picks. With fireOnSelecting, a change is announced through OnSelectingChanged, which can
		/// cancel it; an unchanged selection resyncs the tree through UpdateSelection instead.
		/// </summary>
		private void ApplyTreeSelection(bool fireOnSelecting)
		{
			var activeWindow = InteractionWindow.ActiveWindow;
			var treeWindowSelections = new Dictionary<IInteractionWindow, ICollection<IEvaluation>>();
			var treeWindowSecondarySelections = new Dictionary<IInteractionWindow, ICollection<IEvaluation>>();
			CreateSelectionList(treeView.SelectedNodes, treeWindowSelections);
			CreateSelectionList(treeView.SecondaryNodes, treeWindowSecondarySelections);
			if(treeWindowSelections.Count == 0 && treeWindowSecondarySelections.Count == 0)
			{
				if(activeWindow != null)
					activeWindow.RootContext.Selection = EmptyCollection<IEvaluation>.Default;
			}
			else
			{
				IInteractionWindow selectedWindow = null;
				if(activeWindow != null && treeWindowSelections.ContainsKey(activeWindow))
					selectedWindow = activeWindow;
				else if(treeWindowSelections.Count != 0)
					selectedWindow = treeWindowSelections.Keys.GetFirstMember();
				if(selectedWindow == null && activeWindow != null && treeWindowSecondarySelections.ContainsKey(activeWindow))
					selectedWindow = activeWindow;
				else if(selectedWindow == null && treeWindowSecondarySelections.Count != 0)
					selectedWindow = treeWindowSecondarySelections.Keys.GetFirstMember();
				var priSelection = new SelectionPointSet();
				if(treeWindowSelections.ContainsKey(selectedWindow))
					priSelection.AddRange(treeWindowSelections[selectedWindow]);
				var secSelection = new SelectionPointSet();
				if(treeWindowSecondarySelections.ContainsKey(selectedWindow))
					secSelection.AddRange(treeWindowSecondarySelections[selectedWindow]);
				if(selectedWindow != activeWindow)
					InteractionWindow.ActiveWindow = selectedWindow;
				// selectedWindow is non-null here because at least one of the two dictionaries has
				// a key.
				bool augmentSelection = ModifierKeyHelper.IsPressed(Keys.Alt) || selectedWindow.NextSelectionAlt;
				if (augmentSelection && treeWindowSecondarySelections.IsEmpty() && treeWindowSelections.ContainsKey(selectedWindow))
				{
					treeWindowSecondarySelections.AddRange(treeWindowSelections);
					secSelection.AddRange(treeWindowSecondarySelections[selectedWindow]);
					treeWindowSelections.Clear();
					priSelection.Clear();
				}
				if(fireOnSelecting)
				{
					var currentSelection = new SelectionPointSet();
					currentSelection.AddRange(selectedWindow.RootContext.Selection);
					var currentSecSelection = new SelectionPointSet();
					currentSecSelection.AddRange(selectedWindow.RootContext.SecondarySelection);
					if(!augmentSelection && !Collections.CollectionHelper.Equals(priSelection.Evaluations, currentSelection.Evaluations))
					{
						var changingEventArgs = new SelectionChangingEventArgs(SelectionAction.Changed, UserInputSelectionMethod.Other, priSelection, currentSelection, true);
						selectedWindow.OnSelectingChanged(changingEventArgs);
						if(changingEventArgs.Cancel)
						{
							return;
						}
						// Under this incubator option the window's current selection is merged
						// into the new one, so tree picks add to the selection rather than replace
						// it.
						if (IncubatorOptions.SpeosTreeSelectionBehavior)
						{
							priSelection.AddRange(currentSelection);
						}
						selectedWindow.RootContext.Selection = priSelection.Evaluations;
					}
					else
						UpdateSelection();
					if(augmentSelection && !Collections.CollectionHelper.Equals(secSelection.Evaluations, currentSecSelection.Evaluations))
						selectedWindow.RootContext.SecondarySelection = secSelection.Evaluations;
				}
				else
				{
					if(!augmentSelection)
						selectedWindow.RootContext.Selection = treeWindowSelections[selectedWindow];
					if(augmentSelection)
						selectedWindow.RootContext.SecondarySelection = treeWindowSecondarySelections[selectedWindow];
				}
			}
		}

		/// <summary>
		/// Stopping the timer before clearing hoverNode keeps a pending tick from preselecting a
		/// node that is no longer hovered.
		/// </summary>
		private void CancelHover()
		{
			treeView.TreeViewTimer.Stop();
			hoverNode = null;
		}
		private TreeNode hoverNode;

		public void Clear()
		{
			CancelHover();
			treeView.Clear();
		}

		/// <summary>
		/// Runs any pending rebuild, maps the object to the node-owning object and expands down to
		/// it so its row can be scrolled into view.
		/// </summary>
		public void EnsureNodeVisibleInTree(IEvaluation obj)
		{
			if(obj == null)
				return;
			HandlePendingRebuild();
			IEvaluation highlightObject = GetHighlightObject(obj);
			TreeNode treeNode = FindNode(highlightObject, true, true);
			if(treeNode == null)
				return;
			treeNode.EnsureVisible();
		}

		/// <summary>
		/// Adds the node to the existing selection rather than replacing it.
		/// </summary>
		public void HighlightObject(IEvaluation obj)
		{
			if(obj == null)
				return;
			HandlePendingRebuild();
			IEvaluation highlightObject = GetHighlightObject(obj);
			TreeNode treeNode = FindNode(highlightObject, true, true);
			if(treeNode == null)
				return;
			treeNode.EnsureVisible();
			treeView.SelectedNodes.Add(treeNode);
		}

		/// <summary>
		/// Returns how many of the objects were found and added to the tree selection after one
		/// pending rebuild; objects without a node are skipped.
		/// </summary>
		public int HighlightObjects(ICollection<IEvaluation> objects)
		{
			HandlePendingRebuild();
			int highlightedCount = 0;
			foreach (IEvaluation obj in objects)
			{
				IEvaluation highlightObject = GetHighlightObject(obj);
				TreeNode treeNode = FindNode(highlightObject, true, true);
				if(treeNode != null)
				{
					treeNode.EnsureVisible();
					treeView.SelectedNodes.Add(treeNode);
					++highlightedCount;
				}
			}
			return highlightedCount;
		}

		/// <summary>
		/// Maps an object to the nearest object with a tree node, in order: body ancestor or self,
		/// coordinate system ancestor or self, a mesh point's parent, the indirect parent body, and
		/// the beam behind a sketch curve. It falls back to the object itself; null gives null.
		/// </summary>
		private static IEvaluation GetHighlightObject(IEvaluation obj)
		{
			if(obj == null)
				return null;
			IEvaluation highlightObject = obj.GetParentOrSelf<INominalBody>();
			if(highlightObject == null)
				highlightObject = obj.GetParentOrSelf<ICoordinateSystem>();
			if(highlightObject == null)
			{
				var mpo = obj as IMeshPoint;
				if(mpo != null)
				{
					highlightObject = mpo.Parent;
				}
			}
			if (highlightObject == null)
			{
				var ihaip = obj as IHasIndirectParentBody;
				if(ihaip != null)
				{
					highlightObject = ihaip.ParentBody;
				}
			}

			if (highlightObject == null && obj is ISketchCurve)
			{
				var beam = obj.GetBeamFromEval();
				if (beam != null)
				{
					highlightObject = beam;
				}
			}
			if(highlightObject == null)
				highlightObject = obj;
			return highlightObject;
		}

		/// <summary>
		/// Expands, among the direct child nodes of the parent part's node only, the first node for
		/// each listed part; deeper parts are not searched.
		/// </summary>
		public void ExpandPartsUnderParent(ICollection<IPart> parts, IPart parentPart)
		{
			if(parts == null || parentPart == null)
				return;
			treeView.BeginUpdate();
			try
			{
				TreeNode parentNode = FindNode(parentPart, true, false);
				if(parentNode == null)
					return;
				foreach (IPart part in parts)
				{
					foreach (TreeNode node in parentNode.Nodes)
					{
						IPart part1 = EvaluationNodeBase.GetEvalFromNode(node) as IPart;
						if(part1 != null && part1 == part)
						{
							node.Expand();
							break;
						}
					}
				}
			}
			finally
			{
				treeView.EndUpdate();
			}
		}

		public void EditNodeName(IPart part)
		{
			TreeNode node = FindNode(part, true, true);
			if(node == null)
				return;
			allowEdit = true;
			treeView.BeginLabelEdit(node);
		}

		/// <summary>
		/// Finds, and expands down to, the node for an evaluation. GDT objects with a
		/// representation are redirected to it (null when it is missing) and components to their
		/// source occurrence. Nested occurrences are reached level by level along the path to the
		/// master. Fallbacks expand the beam, curve or GDT folder, and finally step the parent's
		/// expansion nodes until the node appears.
		/// </summary>
		internal TreeNode FindNode(IEvaluation eval, bool expandLast, bool suspendUpdate)
		{
			TreeNode node = null;
			IEvaluation gdtPresentation;
			if(GDTSymbolExtensions.TryFindGDTRepresentation(eval, out gdtPresentation))
			{
				if(gdtPresentation == null)
					return node;
				eval = gdtPresentation;
			}
			IComponent component = eval as IComponent;
			if(component != null)
				eval = component.SourceOccurrence;
			// BeginUpdate is called only here, after the early GDT return, so it is always paired
			// with the EndUpdate at the end.
			if(suspendUpdate)
				treeView.BeginUpdate();
			IList<IInstance> pathToMaster = eval.GetPathToMaster();
			int count = pathToMaster.Count;
			if(count > 0)
			{
				// Example with a path of 2 instances: with expandLast false, lastToExpand is 1 and
				// only the first level's node is expanded; with it true, both levels are expanded.
				// The loop then resets node so the evaluation's own node is looked up below.
				int lastToExpand = expandLast ? count : count - 1;
				int depth = 0;
				IInstance[] path = new IInstance[0];
				while(true)
				{
					// path holds the first depth instances, so each step resolves the next instance
					// within the occurrence already reached.
					component = Occurrence.GetEquivalentOccurrence<IInstance, IInstance>(path, pathToMaster[depth]) as IComponent;
					if(!treeView.TryGetNode(component.SourceOccurrence, out node))
						break;
					if(depth++ >= lastToExpand)
						break;
					if(!node.IsExpanded)
						node.Expand();
					if(depth >= count)
						break;
					path = new IInstance[depth];
					for(int index = 0; index < depth; ++index)
						path[index] = pathToMaster[index];
				}
				node = null;
			}
			else if(!treeView.TryGetNode(eval, out node) && !this.TreeView.Nodes[0].IsExpanded)
				this.TreeView.Nodes[0].Expand();
			if(node == null && !treeView.TryGetNode(eval, out node))
			{
				var evalList = new List<IEvaluation>();
				TryAddBeamFolder(eval, evalList);
				TryAddSketchCurveFolder(eval, evalList);
				TryAddGDTFolder(eval, evalList);
				foreach (IEvaluation eval1 in evalList)
				{
					if(treeView.TryGetNode(eval1, out node))
					{
						if(!node.IsExpanded)
							node.Expand();
						if(treeView.TryGetNode(eval, out node))
							break;
					}
				}
				if(node == null)
				{
					TreeNode parentNode;
					if(treeView.TryGetNode(eval.Parent, out parentNode))
					{
						var haveExpansions = parentNode as IHasNodeExpansionStates;
						if(haveExpansions != null)
						{
							foreach (object obj in parentNode.Nodes)
							{
								ExpansionNode childNode = obj as ExpansionNode;
								if(childNode != null)
								{
									int previousCount = 0;
									// GetNodeCount(false) counts direct children only. Each step
									// increments that expansion state and retries the lookup, and
									// stops when a step adds no children.
									int nodeCount = parentNode.GetNodeCount(false);
									while(previousCount != nodeCount)
									{
										haveExpansions.IncrementExpansionState(childNode.SubjectType);
										if(treeView.TryGetNode(eval, out node))
											break;
										previousCount = nodeCount;
										nodeCount = parentNode.GetNodeCount(false);
									}
									if(node != null)
										break;
								}
							}
						}
					}
				}
			}
			if(suspendUpdate)
				treeView.EndUpdate();
			return node;
		}

		/// <summary>
		/// Null is never supported; everything else defers to the tree view's rules.
		/// </summary>
		public bool IsEvaluationSupported(IEvaluation obj)
		{
			if(obj == null)
				return false;
			return TreeView.IsEvaluationSupported(obj);
		}

		private bool IsEvaluationSupportedGDTPresentation(IEvaluation obj)
		{
			if(obj == null)
				return false;
			return obj is IDatumFeatureSymbol || obj is IFeatureControlFrameSymbol || obj.Parent is IFeatureControlFrameSymbol;
		}

		public bool IsMouseOver
		{
			get
			{
				return treeView.IsMouseOver;
			}
		}

		/// <summary>
		/// BeginUpdate/EndUpdate stop the tree repainting while it re-sorts.
		/// </summary>
		public void Sort()
		{
			treeView.BeginUpdate();
			try
			{
				treeView.Sort();
			}
			finally
			{
				treeView.EndUpdate();
			}
		}

		/// <summary>
		/// Returns false when a node exists but is not of type T, and sets node to null in that
		/// case.
		/// </summary>
		public bool TryGetNode<T>(IEvaluation eval, out T node) where T : class
		{
			TreeNode treeNode;
			if(treeView.TryGetNode(eval, out treeNode))
			{
				node = treeNode as T;
				return node != null;
			}
			node = default(T);
			return false;
		}

		public StructureTreeView TreeView
		{
			get
			{
				return treeView;
			}
		}

		public void ShowSearchForm(Form parent)
		{
			SearchStructureForm.ShowForm(parent, this);
		}

		/// <summary>
		/// Releases the shared italic and bold fonts and nulls them, so a later panel recreates
		/// them. It also detaches from static events, which would otherwise keep this panel
		/// reachable after disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(italicFont != null)
				{
					italicFont.Dispose();
					italicFont = null;
				}
				if(boldFont != null)
				{
					boldFont.Dispose();
					boldFont = null;
				}
				if(components != null)
					components.Dispose();
				InteractionWindow.ActiveWindowChanged -= InteractionWindow_ActiveWindowChanged;
				BackgroundLoading.Completed -= BackgroundLoading_Completed;
				GraphicsSceneContext.OnResumeGraphics -= OnResumeGraphics;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets up the owner-drawn tree with checkboxes, hot tracking, 16x16 24-bit images and
		/// inline label editing switched off at the control level, then docks it into the panel;
		/// renames are started through BeginLabelEdit.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(StructureViewPanel));
			this.treeView = new StructureTreeView(this);
			this.treeImageList = new ImageList(components);
			this.showAllToolStripMenuItem = new ToolStripMenuItem();
			this.hideAllToolStripMenuItem = new ToolStripMenuItem();
			SuspendLayout();
			treeView.AllowDrop = true;
			treeView.BorderStyle = BorderStyle.None;
			treeView.CheckBoxes = true;
			treeView.HotTracking = true;
			treeView.ImageIndex = 0;
			treeView.ImageList = treeImageList;
			treeView.LabelEdit = false;
			treeView.Location = new Point(1, 1);
			treeView.Margin = new Padding(0);
			treeView.Name = "treeView";
			treeView.SelectedImageIndex = 0;
			treeView.ShowLines = false;
			treeView.ShowNodeToolTips = true;
			treeView.Size = new Size(1000, 1000);
			treeView.TabIndex = 0;
			treeView.DrawMode = TreeViewDrawMode.OwnerDrawAll;
			treeImageList.ColorDepth = ColorDepth.Depth24Bit;
			treeImageList.ImageSize = new Size(16, 16);
			this.showAllToolStripMenuItem.Name = "showAllToolStripMenuItem";
			this.showAllToolStripMenuItem.Size = new Size(32, 19);
			this.hideAllToolStripMenuItem.Name = "hideAllToolStripMenuItem";
			this.hideAllToolStripMenuItem.Size = new Size(32, 19);
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			BackColor = this.treeView.BackColor;
			Controls.Add(treeView);
			Name = "StructureViewPanel";
			Padding = new Padding(0, 2, 0, 0);
			Size = new Size(1000, 1002);
			ResumeLayout(false);
		}
		/// <summary>
		/// The owned tree; most members read or change its node selections, caches and flags
		/// directly.
		/// </summary>
		StructureTreeView treeView;
		ImageList treeImageList;
        private ToolStripMenuItem showAllToolStripMenuItem;
		private ToolStripMenuItem hideAllToolStripMenuItem;

		private IContainer components;
		/// <summary>
		/// Guards against re-entering OnPaint when a rebuild inside it causes another paint.
		/// </summary>
		private bool inOnPaint;
		/// <summary>
		/// Set when OnPaint had to skip a rebuild during a command; cleared after the next pending
		/// rebuild.
		/// </summary>
		private bool updateDeferredInOnPaint;
		/// <summary>
		/// forceRebuild and forceSaveState are set by InvalidateTree and consumed by the next
		/// UpdateTree.
		/// </summary>
		private bool forceRebuild;
		private bool forceSaveState;
		/// <summary>
		/// Set when the tree was cleared for a new context or window, or by
		/// OnBackgroundLoadingCompleted, so the next rebuild restores or expands roots; reset after
		/// every rebuild.
		/// </summary>
		private bool tryExpand;
		private ISession session;

		

		bool INotifyDisposed.IsDisposed
		{
			get
			{
				return IsDisposed;
			}
		}

		/// <summary>
		/// In design mode the panel stops after InitializeComponent. Otherwise it installs the node
		/// comparer, registers commands, creates the shared fonts, wires tree, menu and static
		/// events, creates the one shared item context menu and sets up the slow-click edit timer.
		/// </summary>
		public StructureViewPanel()
		{
			this.InitializeComponent();
			if(this.DesignMode)
				return;
			treeView.Sorted = true;
			treeView.TreeViewNodeSorter = new CustomTreeNodeComparer();
			treeView.Dock = DockStyle.Fill;
			this.InitializeCommands();
			// regularFont is set null on every construction, so RegularFont returns null.
			regularFont = (Font) null;
			if(boldFont == null)
				boldFont = new Font(this.treeView.Font, FontStyle.Bold);
			// In minimal mode the bold font is replaced with a fixed 9-point bold face, disposing
			// the one created from the tree font.
			if (MinimalHelper.Instance.IsMinimalSr)
			{
				if(boldFont != null)
					boldFont.Dispose();
				boldFont = new Font("BankGothic", 9, FontStyle.Bold);
			}
			if(italicFont == null)
				italicFont = new Font(this.treeView.Font, FontStyle.Italic);
			if(boldItalicFont == null)
				boldItalicFont = new Font(this.treeView.Font, FontStyle.Bold | FontStyle.Italic);
			this.treeView.Initialize("StructureView");
			this.treeView.BeforeExpand += this.treeView_DebugBeforeExpand;
			this.treeView.JournalMouseDown += this.treeView_JournalMouseDown;
			this.treeView.JournalMouseLeave += this.treeView_JournalMouseLeave;
			this.treeView.JournalMouseMove += this.treeView_JournalMouseMove;
			this.treeView.JournalGroupSelectionChanged += this.treeView_JournalGroupSelectionChanged;
			this.treeView.JournalAltSelectionChanged += this.treeView_JournalAltSelectionChanged;
			this.treeView.JournalNodeExpanded += treeView_JournalNodeExpanded;
			this.treeView.JournalAfterSelect += this.treeView_JournalAfterSelect;
			this.treeView.JournalAfterAltSelect += this.treeView_JournalAfterAltSelect;
			this.treeView.JournalNodeChecked += this.treeView_JournalNodeChecked;
			this.treeView.JournalBeginLabelEdit += treeView_JournalBeginLabelEdit;
			this.treeView.JournalAfterLabelEdit += this.treeView_JournalAfterLabelEdit;
			this.treeView.JournalDragDrop += this.treeView_JournalDragDrop;
			this.treeView.JournalDragOver += this.treeView_JournalDragOver;
			this.treeView.JournalNodeClick += this.treeView_JournalNodeClick;
			this.treeView.JournalNodeRightClick += this.treeView_JournalNodeRightClick;
			this.treeView.BeforeLabelEdit += this.treeView_BeforeLabelEdit;
			this.treeView.KeyDown += this.treeView_KeyDown;
			this.treeView.MouseMove += this.treeView_MouseMove;
			this.treeView.JournalTimerTick += this.treeView_JournalStructureTimerTick;
			this.treeView.JournalStructureHandlePending += this.treeView_JournalStructureHandlePending;
			this.treeView.AfterExpand += treeView_AfterExpand;
			this.treeView.AfterCollapse += treeView_AfterCollapse;
			if (StructureViewPanel.itemContextMenuStrip == null)
			{
				StructureViewPanel.itemContextMenuStrip = MenuManager.Instance.AddContextMenu((ContextMenuStrip) new UICommandContextMenuStrip(), StandardMenuId.StructureTree);
			}
			
			MenuManager.Instance.HandleContextMenuSetup(this, MenuManager_ContextMenuSetup);
			MenuManager.Instance.HandleContextMenuOpening(this, MenuManager_ContextMenuOpening);
			InteractionWindow.ActiveWindowChanged += InteractionWindow_ActiveWindowChanged;
			BackgroundLoading.Completed += BackgroundLoading_Completed;
			// The edit delay is 1.5 times the system double-click time. Example: 500 ms gives 750
			// ms, and a reported 0 falls back to 250 ms, giving 375 ms.
			int doubleClickTime = SystemInformation.DoubleClickTime;
			if (doubleClickTime == 0)
				doubleClickTime = 250;
			timerEditNode = new Timer();
			timerEditNode.Interval = doubleClickTime * 3 / 2;
			this.timerEditNode.Tick += timerEditNode_Tick;
			GraphicsSceneContext.OnResumeGraphics += OnResumeGraphics;
			if (MinimalHelper.Instance.IsMinimalSr)
			{
				treeView.BackColor = MinimalColors.PanelBackground;
				treeView.ForeColor = MinimalColors.ControlText;
			}
		}

		/// <summary>
		/// Loading completes on another thread, so the work is posted to the UI thread, and only
		/// once the handle exists, since BeginInvoke needs one.
		/// </summary>
		private void BackgroundLoading_Completed(object sender, EventArgs e)
		{
			if (this.IsHandleCreated)
				this.BeginInvoke((MethodInvoker) OnBackgroundLoadingCompleted);
		}

		/// <summary>
		/// Forces a full rebuild when the active sheet has an aligned section subview. It then
		/// expands the first root node now, or sets tryExpand so the next rebuild expands it when a
		/// rebuild is still pending.
		/// </summary>
		private void OnBackgroundLoadingCompleted()
		{
			IInteractionWindow window = InteractionWindow.ActiveWindow;
			if (window != null)
			{
				IDrawingSheet activeSheet = window.Object as IDrawingSheet;
				if (activeSheet != null)
				{
					foreach (IDrawingView view in activeSheet.Views)
					{
						if (view.IsAlignedSectionSubView)
						{
							UpdateTreeInternal(true, false, false);
							break;
						}
					}
				}
			}

			if (TreeView.Nodes.Count > 0 && !TreeView.Nodes[0].IsExpanded)
			{
				if (NeedsRebuilding)
				{
					// if we need rebuilding, the root node may not be there,
					// and we have to expand it, once it's done
					tryExpand = true;
				}
				else
				{
					TreeView.Nodes[0].Expand();
				}
			}
		}

		private void timerEditNode_Tick(object sender, EventArgs e)
		{
			// The timer is one-shot: it stops first, then edits the remembered node and forgets
			// it.
			timerEditNode.Stop();

			if (previouslySelected != null)
			{
				treeView.BeginLabelEdit(previouslySelected);
				previouslySelected = null;
			}
		}

		private void InteractionWindow_ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs e)
		{
			// Switching windows marks the tree canvas for clearing and repaints the panel and its
			// children, which leads to the rebuild for the new window.
			treeView.clearCanvas = true;
			Invalidate(true);
		}

		private void OnResumeGraphics()
		{
			// Calls from the background loading thread are ignored. Otherwise the panel is
			// repainted, with paint suspension lifted, when a rebuild is pending or painting was
			// suspended.
			if (BackgroundLoading.IsBackgroundLoadingThread)
				return;
			if (treeView.needsRebuilding || treeView.suspendPaint)
			{
				treeView.suspendPaint = false;
				Invalidate(true);
			}
		}

		private void treeView_DebugBeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
		}

		/// <summary>
		/// Paint drives the deferred rebuild. It skips when re-entered, when graphics are suspended
		/// or while a write lock is active. During a ping or lock acquisition the repaint is
		/// re-posted for later. Mid-command with an out-of-date world it only records the deferral.
		/// Otherwise it writes a journal line and rebuilds, except during non-legacy journal
		/// replay, where replayed journal lines trigger the rebuild instead.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			if(inOnPaint || Session.Current.GraphicsSuspended || DisposableReaderWriterLock.IsWriteLockActive)
				return;
			try
			{
				inOnPaint = true;
				if(Pinger.InPingOrAcquiringLock)
				{
					InvokeHelper.InvokeOnMainThreadIfNotPending(invalidatePendingState, Invalidate);
					return;
				}
				if(Session.Current.InCommandAndWorldIsOutOfDate)
				{
					updateDeferredInOnPaint = true;
				}
				else
				{
					if(LegacyBehavior.IsLegacy(1.099))
					{
						treeView.WriteJournalStructureHandlePendingLine();
						HandlePendingRebuild();
					}
					else if(!JournalManager.Instance.IsJournalRunning)
					{
						treeView.WriteJournalStructureHandlePendingLine();
						HandlePendingRebuild();
					}
				}
				base.OnPaint(e);
			}
			finally
			{
				inOnPaint = false;
			}
		}
		
		/// <summary>
		/// Rebuilds only when one is pending, and never re-entrantly, in design mode or after an
		/// assertion failure. The flags are cleared only after UpdateTree has finished.
		/// </summary>
		private void HandlePendingRebuild()
		{
			if(!NeedsRebuilding || inRebuild || DesignMode || Debug.AssertFailed)
				return;
			using(new SetFlag(inRebuild, true, true))
			{
				CancelHover();
				UpdateTree();
				updateDeferredInOnPaint = false;
				NeedsRebuilding = false;
				needSorting = false;
				treeView.Invalidate();
			}
		}

		/// <summary>
		/// On a drawing sheet the roots are the paper-space design contexts' root parts, unless
		/// view-specific design nodes are shown. Elsewhere the root is the active design's root
		/// part, or every redline part for a redline context. A block folder and the non-format
		/// drawings of the document's design follow. The caller guarantees an active window.
		/// </summary>
		private static ICollection<IEvaluation> GetTopLevelObjects(bool showViewSpecificDesignNodes)
		{
			var roots = new LazyList<IEvaluation>();
			IEvaluation doc = InteractionWindow.ActiveWindow.Object;
			if(doc is IDrawingSheet)
			{
				if (!showViewSpecificDesignNodes)
				{
					if(RootContext != null)
					{
						foreach (var paperSpaceDrawingSheetDesignContext in RootContext.WalkContexts<IPaperSpaceDrawingSheetDesignContext>())
							roots.Add(paperSpaceDrawingSheetDesignContext.RootPart);
					}
				}
			}
			else
			{
				IDesignContext designContext = GetActiveContext<IDesignContext>();
				IPart rootPart = designContext == null ? null : designContext.RootPart;
				if(designContext is IRedlineContext)
				{
					foreach (IRedlinePart redlinePart in ((IRedlineDesign) rootPart.Parent).Parts)
						roots.Add(redlinePart);
				}
				else if(rootPart != null)
					roots.Add(rootPart);
			}
			if(doc != null && !doc.IsDeleted)
			{
				IBlockFolder blockFolder;
				if(TryGetBlockFolder(doc, out blockFolder))
					roots.Add(blockFolder);

                var drawings = Design.GetDesign(doc.Context).GetChildren<IDrawing>().Where(d => !d.IsFormat);
                roots.AddRange(drawings);

			}
			return roots.List;
		}

		/// <summary>
		/// A block folder is created only when the presentation has at least one block child; an
		/// empty presentation yields none.
		/// </summary>
		private static bool TryGetBlockFolder(IEvaluation eval, out IBlockFolder blockFolder)
		{
			blockFolder = null;
			if(eval == null)
				return false;
			var presentation = Presentation.GetPresentation(eval);
			if(presentation == null)
				return false;
			if (presentation.GetChildren<IBlock>().Count < 1)
				return false;
			blockFolder = BlockFolder.Create(presentation);
			return blockFolder != null;
		}

		/// <summary>
		/// A section folder is created only when the root part has at least one cross section.
		/// </summary>
		private static bool TryGetSectionFolder(IPart rootPart, out ISectionFolder sectionFolder)
		{
			sectionFolder = null;
			if(rootPart == null)
				return false;
			if(rootPart.GetChildren<ICrossSection>().Count < 1)
				return false;
			sectionFolder = SectionFolder.Create(rootPart);
			return sectionFolder != null;
		}

		/// <summary>
		/// Only datums with a caption are returned, so uncaptioned ones get no node.
		/// </summary>
		public static ICollection<IDatumBase> GetDatums(IPart part)
		{
			LazyList<IDatumBase> datumBaseList = new LazyList<IDatumBase>();
			foreach (IDatumBase datumBase in part.GetChildren<IDatumBase>())
			{
				if(datumBase.HasCaption())
					datumBaseList.Add(datumBase);
			}
			return datumBaseList.List;
		}

		/// <summary>
		/// Falls back to the default body name, with an empty description, when the body has no
		/// name of its own; a null body gives empty strings.
		/// </summary>
		private static void GetName(INominalBody body, out string name, out string description)
		{
			name = description = string.Empty;
			if(body == null)
				return;
			if(!body.TryGetName(out name, out description, true, true))
			{
				name = NominalBody.GetDefaultBodyName(body);
				description = string.Empty;
			}
		}

		#region view specific node expansion push

		/// <summary>
		/// Saves the tree layout for the window being left. Every expanded node's evaluation is
		/// stored, with AlternativeTag taking precedence over Tag, along with the chain of
		/// evaluations from TopNode up to its root. The entry is keyed by CachedWindow and dropped
		/// when that window is disposed. Nothing is saved when no node is expanded.
		/// </summary>
		private void SaveTreeViewState()
		{
			HashSet<IEvaluation> expanded = new HashSet<IEvaluation>();
			foreach (TreeNode node in this.treeView.WalkNodes())
			{
				ITreeNode iTreeNode = node as ITreeNode;
				if (iTreeNode != null && node.IsExpanded)
				{
					IEvaluation eval = iTreeNode.AlternativeTag as IEvaluation ?? node.Tag as IEvaluation;
					if (eval != null)
						expanded.Add(eval);
				}
			}
			if (expanded.Count > 0 && !this.treeView.CachedWindow.IsDisposed)
			{
				List<IEvaluation> top = new List<IEvaluation>();
				TreeNode tn = this.treeView.TopNode;
				do
				{
					IEvaluation eval = (tn as ITreeNode).AlternativeTag as IEvaluation ?? tn.Tag as IEvaluation;
					top.Add(eval);
					tn = tn.Parent;
				}
				while (tn != null);

				TreeViewState state = new TreeViewState(top.ToArray(), expanded);
				savedTreeState.Add(this.treeView.CachedWindow, state);
				this.treeView.CachedWindow.Disposed += DisposeWindowState;
			}
		}

		private static void DisposeWindowState(object sender, EventArgs e)
		{
			var window = (IInteractionWindow)sender;
			TreeViewState state;
			if(savedTreeState.TryGetValue(window, out state))
			{
				state.Clear();
				savedTreeState.Remove(window);
			}
		}

		/// <summary>
		/// Restores and then removes the saved entry for the current window. It returns true
		/// whenever an entry existed, even if no node matched, which stops root auto-expansion.
		/// </summary>
		private bool TryRestoreTreeViewState()
		{
			TreeViewState state;
			if(savedTreeState.TryGetValue(this.treeView.CachedWindow, out state))
			{
				TreeNode topNode = null;
				this.treeView.BeginUpdate();
				try
				{
					ExpandNodes(this.treeView.Nodes, state, ref topNode);
					state.Clear();
					savedTreeState.Remove(this.treeView.CachedWindow);
				}
				finally
				{
					this.treeView.EndUpdate();
				}
				if (topNode != null)
					this.treeView.TopNode = topNode;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Expands nodes whose evaluation is in the saved set and recurses only into them. A node
		/// becomes the top node when its evaluation and every ancestor match the saved chain from
		/// index 0 upward.
		/// </summary>
		private static void ExpandNodes(TreeNodeCollection nodes, TreeViewState state, ref TreeNode topNode)
		{
			foreach (TreeNode node in nodes)
			{
				ITreeNode iTreeNode = node as ITreeNode;
				if (iTreeNode != null)
				{
					IEvaluation eval = iTreeNode.AlternativeTag as IEvaluation ?? node.Tag as IEvaluation;
					if (eval != null)
					{
						if (eval == state.topToRoot[0])
						{
							int i = 1;
							TreeNode parent = node.Parent;
							bool isMatch = true;
							while (i < state.topToRoot.Length && parent != null)
							{
								IEvaluation parentEval = (parent as ITreeNode).AlternativeTag as IEvaluation ?? parent.Tag as IEvaluation;
								if (parentEval != state.topToRoot[i])
								{
									isMatch = false;
									break;
								}
								parent = parent.Parent;
								++i;
							}
							// i reaching the chain length means every saved ancestor matched, not
							// just a prefix that ran out of tree parents.
							if (isMatch && i >= state.topToRoot.Length)
								topNode = node;
						}
						if (state.Contains(eval))
						{
							node.Expand();
							ExpandNodes(node.Nodes, state, ref topNode);
						}
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// One context menu is shared by all panels; it is created by the first constructor and
		/// registered for the structure-tree menu id.
		/// </summary>
		public static ContextMenuStrip ItemContextMenuStrip
		{
			get
			{
				return itemContextMenuStrip;
			}
		}
	}
}
