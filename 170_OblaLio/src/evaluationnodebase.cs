/*
 * Maps evaluations onto tree nodes and keeps those nodes current. An instance Update takes the
 * document read traversal lock unless this thread already holds it. It then resolves the tag into
 * the active window's context, calls the derived UpdateCore, refreshes suppress state and
 * selection membership, and raises Updated. The static UpdateNodes reconciles a child collection
 * with a wanted tag list: it drops placeholders, keeps matching expansion nodes, updates existing
 * nodes while claiming their evaluations from a tag set, and creates nodes for the tags that
 * remain. The static lookup helpers convert a tag into a context unless the node was built while
 * view-specific design nodes were shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// A node which represents an IEvaluation.
    /// <para/>
    /// It is up to derived classes to determine how children are represented; therefore,
    /// no assumptions should be made by code that accesses instances of this class or
    /// derivatives.  Derived classes can have 0 or more child nodes - implementations of
    /// functions that depend on traversal of nodes should be implemented on a per node basis,
    /// not on the existence of nodes in a specific type.
    /// </summary>
    public abstract class EvaluationNodeBase : StructureNode
    {
        /// <summary>
        /// Summary state produced by GetEvalSuppressState. Mixed comes only from the part branch,
        /// where some but not all suppressible children are suppressed. BlockingSuppressed comes
        /// only from the meshing integration branch.
        /// </summary>
        public enum EvalSuppressState
        {
            Suppressed,
            Mixed,
            Active,
            BlockingSuppressed
        }

        /// <summary>
        /// Set in the constructor and recomputed on each successful Update that is not a
        /// visibility-only change; AddSuppressOverlay reads it.
        /// </summary>
        private EvalSuppressState suppressState = EvalSuppressState.Active;

        /// <summary>
        /// Caches the value of <see cref="StructureTreeView.ShowViewSpecificDesignNodes"/> to determine
        /// if this node is allowed to be undernodes from the root UI context.
        /// </summary>
        private readonly bool showDesignNodesUnderRootContext;

        protected EvaluationNodeBase(StructureTreeView treeView, IEvaluation obj)
            : base(treeView, obj)
        {
            // A snapshot taken once, so later changes to the tree view's setting do not change how
            // this node's tag is mapped to a context.
            showDesignNodesUnderRootContext = treeView.ShowViewSpecificDesignNodes;
            // Computed from obj as passed in, before any conversion into a window context.
            suppressState = this.GetEvalSuppressState(obj);
        }

        public IEvaluation Evaluation
        {
            // Resolved on every read through the active window, so the value can differ between
            // reads when the active window changes.
            get { return GetEvalFromNode<IEvaluation>(this); }
        }

        /// <summary>
        /// Gets this object as a command so it can be used as a visibility state setter for the node.
        /// </summary>
        public virtual void GetNodeVisibilityCommand(List<ICommand> visibilityCommands, List<StructureNode> nodes, bool showSpecificDesignNodes)
        {
            // The check states listed below map to false; every other state maps to null, which is
            // passed unchanged to ChangeObjectVisibilityCommand.
            bool? visibility;
            switch (State)
            {
                case StructureNode.CheckState.None:
                case StructureNode.CheckState.Mixed:
                case StructureNode.CheckState.MixedByLayer:
                case StructureNode.CheckState.YesByLayer:
                case StructureNode.CheckState.NoByLayer:
                    visibility = false;
                    break;
                default:
                    visibility = null;
                    break;
            }

            // An always-invisible node adds no command unless the request is to hide it.
            if (this.IsAlwaysInvisible && visibility != false)
            {
                return;
            }

            ICollection<IEvaluation> evaluations = GetEvaluationsForVisibility();
            // With no evaluations the method returns without adding anything to either list.
            if (evaluations.Count > 0)
            {
                // Filter out the nodes that we want to toggle that are always invisible
                // That way we can't accidentally turn them on later.
                if (visibility != false)
                {
                    List<IEvaluation> filteredEvaluations = new List<IEvaluation>(evaluations.Count);
                    foreach (IEvaluation evaluation in evaluations)
                    {
                        StructureNode node;
                        treeView.TryGetNode(evaluation, out node);
                        // Evaluations with no node in the tree are kept; only those whose node is
                        // always invisible are dropped.
                        if (node == null || !node.IsAlwaysInvisible)
                        {
                            filteredEvaluations.Add(evaluation);
                        }
                    }
                    evaluations = filteredEvaluations;
                }

                // The drawing view is found from this node's own evaluation, not from the children
                // being changed.
                IDrawingView parentView = DrawingSheetHelper.TryGetViewOfOccurrence(this.Evaluation, false);
                // Aligned sub-views are only considered when the caller asks for view-specific
                // design nodes and this node's evaluation lies in a drawing view.
                bool handleViewAlignedNodes = showSpecificDesignNodes && parentView != null;
                ICollection<IEvaluation> affectedChildren = evaluations;
                if (handleViewAlignedNodes)
                {
                    ICollection<IDrawingView> aligned = DrawingViewHelper.GetAllAlignedSubViews(parentView);
                    if (aligned.Count > 0)
                    {
                        affectedChildren = new Set<IEvaluation>(evaluations);

                        // Each evaluation is mapped to model space and then to its occurrence in
                        // every aligned sub-view. An evaluation with no model-space counterpart,
                        // or a view with no matching occurrence, adds nothing.
                        foreach (IEvaluation master in evaluations)
                        {
                            IEvaluation nativeMaster = DrawingViewHelper.ConvertToModelSpace(master);
                            if (nativeMaster != null)
                            {
                                foreach (IDrawingView view in aligned)
                                {
                                    IEvaluation occurrence = view.GetOccurrence(nativeMaster);
                                    if (occurrence != null)
                                    {
                                        affectedChildren.Add(occurrence);
                                    }
                                }
                            }
                        }
                    }
                }

                ICommand command = new ChangeObjectVisibilityCommand(
                    InteractionWindow.ActiveWindow,
                    visibility,
                    affectedChildren,
                    handleViewAlignedNodes,
                    false);
                // The command and this node are appended together, so each call that reaches here
                // adds one matching entry to each list.
                visibilityCommands.Add(command);
                nodes.Add(this);
            }
        }

        public virtual ICollection<IEvaluation> GetEvaluationsForDragDrop()
        {
            // Both defaults return a one-element collection holding the selection evaluation;
            // derived nodes can override either.
            return CollectionHelper.Create(GetEvaluationForSelection());
        }

        public virtual ICollection<IEvaluation> GetEvaluationsForDelete()
        {
            return CollectionHelper.Create(GetEvaluationForSelection());
        }

        public virtual ICollection<IEvaluation> GetEvaluationsForVisibility() 
        {
            // By default visibility acts on the node's children from GetChildren, not on its own
            // evaluation.
            return GetChildren();
        }

        public virtual IEvaluation GetEvaluationForSelection() 
        {
            // Update matches the active selection against this value, so overriding it changes
            // which selection entries highlight the node.
            return Evaluation;
        }

        public bool TryGetEvaluationFromNodeAndContext(IInteractionContext nativeContext, out IEvaluation windowEval)
        {
            // Fails on a tag of the wrong type, a null context or a deleted evaluation. With the
            // design-node snapshot off, it also fails if the conversion into the context fails.
            return TryGetEvalFromNodeAndContext(this, nativeContext, out windowEval);
        }

        /// <summary>
        /// Returns an IEvaluation that is in the same occurrence context as the passed in nativeContext.
        /// </summary>
        /// <param name="nativeContext">The context to convert the IEvaluation to.</param>
        public IEvaluation GetEvaluationFromNodeAndContext(IInteractionContext nativeContext)
        {
            // For an IEvaluation tag this never returns null. A null context, a deleted
            // evaluation, the design-node snapshot or a failed conversion all give back the
            // unconverted tag.
            return GetEvalFromNodeAndContext<IEvaluation>(this, nativeContext);
        }

        public bool GetEvaluationAndNativeContext(out IEvaluation eval, out IInteractionContext nativeContext)
        {
            // Every path except a tag of the wrong type returns true, including the case with no
            // active window, where the context is null.
            return GetEvalFromNode<IEvaluation>(this, out eval, out nativeContext);
        }

        /// <summary>
        /// Updates the node's tag.  If the node can no longer display the Object in its tag, remove it.
        /// </summary>
        protected override void Update(UpdateChildren updateChildren)
        {
            // The thread-static flag shows whether an outer Update on this thread already holds
            // the read traversal lock, so the lock is not taken twice.
            if (IsDocumentTraversalLockedInThisThread)
            {
                IEvaluation eval;
                IInteractionContext nativeContext;
                GetEvaluationAndNativeContext(out eval, out nativeContext);
                Update(updateChildren, eval, nativeContext);
            }
            else
            {
                using (new Document.TraversalLock(LockType.Read))
                {
                    // The previous value is restored in finally, so outer callers still see the
                    // right flag after this update returns or throws.
                    bool oldLocked = IsDocumentTraversalLockedInThisThread;
                    try
                    {
                        // Set inside the lock so that nested Update calls on this thread take the
                        // first branch.
                        IsDocumentTraversalLockedInThisThread = true;
                        IEvaluation eval;
                        IInteractionContext nativeContext;
                        GetEvaluationAndNativeContext(out eval, out nativeContext);
                        Update(updateChildren, eval, nativeContext);
                    }
                    finally
                    {
                        IsDocumentTraversalLockedInThisThread = oldLocked;
                    }
                }
            }
        }

        protected void Update(
            UpdateChildren updateChildren,
            IEvaluation evaluation,
            IInteractionContext nativeContext)
        {
            // Passing a null snapshot makes the final overload read the active window's selection
            // itself; the selected result is not used here.
            bool selected;
            SelectionByType selectedByType = null;
            this.Update(updateChildren, evaluation, nativeContext, ref selectedByType, out selected);
        }

        protected bool Update(
            IEvaluation evaluation,
            IInteractionContext nativeContext,
            bool forceUpdateChildren,
            ref SelectionByType selectedByType,
            out bool selected)
        {
            // Children are updated only when the node is expanded, unless forceUpdateChildren
            // demands it.
            UpdateChildren updateChildren = this.IsExpanded ? UpdateChildren.Yes : UpdateChildren.No;
            if (forceUpdateChildren)
            {
                updateChildren = UpdateChildren.Yes;
            }

            return this.Update(updateChildren, evaluation, nativeContext, ref selectedByType, out selected);
        }

        public EvalSuppressState SuppressState
        {
            get { return suppressState; }
        }

        protected static bool ShowDesignNodesOfNodeUnderRootContext(TreeNode node)
        {
            // Any other node type reports true, which makes the lookup helpers keep the tag
            // unconverted.
            EvaluationNodeBase evalNode = node as EvaluationNodeBase;
            if (evalNode == null)
            {
                //Expansion Nodes and Empty Nodes are always shown...
                return true;
            }
            // Returns the snapshot from construction, not the tree view's current setting.
            return evalNode.showDesignNodesUnderRootContext;
        }

        protected bool ShowViewSpecificDesignNodes
        {
            get
            {
                StructureTreeView tv = this.TreeView;
                if (tv == null)
                {
                    // A node with no tree view never shows view-specific design nodes.
                    return false;
                }
                return tv.ShowViewSpecificDesignNodes;
            }
        }

        // This cannot return TEvaluation because the tag might be of the wrong type
        public static IEvaluation GetEvalFromNode(TreeNode node)
        {
            return GetEvalFromNode<IEvaluation>(node);
        }

        /// <summary>
        /// Get the Evaluation for a particular tree node under an unknown context.  
        /// 
        /// NOTE: The node that is passed in may not correspond directly to the selected <see cref="IInteractionContext"/>,
        /// so the Evaluation (if it exists) will be converted to an evaluation in the current context of this tree.
        /// 
        /// <para>
        /// When using the Evaluation with functions like GetPath, it is very important to use the UIContext.
        /// Using the root context will give you a path that is correct for the ROOT occurrence, not the current UI context.
        /// 
        /// Don't do:
        ///   window.RootContext.GetPath(window.FocusContext, eval) 
        /// 
        /// Do:
        ///   window.FocusContext.HostContext.GetPath(window.FocusContext, eval)
        ///   
        /// Or use the [inline method], SelectionHelper.GetUiSelectedEvalsOfType which passes in the correct UIContext to corresopnd with
        /// the evaluations that are being returned.
        /// 
        /// </para>
        /// </summary>
        public static TEvaluation GetEvalFromNode<TEvaluation>(TreeNode node) where TEvaluation : class, IEvaluation
        {
            // The context is discarded; the result is null when the tag is not a TEvaluation.
            TEvaluation windowEval;
            IInteractionContext nativeContext;
            GetEvalFromNode(node, out windowEval, out nativeContext);
            return windowEval;
        }

        protected static bool GetEvalFromNode<TEvaluation>(TreeNode node, out TEvaluation windowEval, out IInteractionContext nativeContext)
            where TEvaluation : class, IEvaluation
        {
            try
            {
                // True selects the root context and keeps the tag as it is; false looks up the
                // evaluation's own context and converts the tag into it.
                bool showDesignNodesHotUpdate = ShowDesignNodesOfNodeUnderRootContext(node);

                windowEval = node.Tag as TEvaluation;
                if (windowEval == null)
                {
                    // Every other path returns true, so only this branch can report failure.
                    return TryGetHelper.Failed(out windowEval, out nativeContext);
                }

                IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
                if (activeWindow == null)
                {
                    // Without an active window the tag is returned unconverted, with no context,
                    // as a success.
                    nativeContext = null;
                    return true;
                }

                if (showDesignNodesHotUpdate)
                {
                    nativeContext = activeWindow.RootContext;
                }
                else
                {
                    nativeContext = NativeContextHelper.GetContext<IInteractionContext>(activeWindow.RootContext, windowEval);
                    // If the evaluation has no context, the unconverted tag is returned with a
                    // null context and success.
                    if (nativeContext == null)
                        return true;
                    TEvaluation newWindowEval = nativeContext.ConvertToWindow(windowEval);
                    if (newWindowEval == null)
                    { // If the context conversion failed revert to original conversion.
                        newWindowEval = windowEval;
                    }
                    windowEval = newWindowEval;
                }
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        protected static bool TryGetEvalFromNodeAndContext<TEvaluation>(TreeNode node, IInteractionContext nativeContext, out TEvaluation windowEval)
            where TEvaluation : class, IEvaluation
        {
            try
            {
                bool showDesignNodesHotUpdate = ShowDesignNodesOfNodeUnderRootContext(node);

                windowEval = node.Tag as TEvaluation;

                if (windowEval == null)
                {
                    return TryGetHelper.Failed(out windowEval);
                }

                // Unlike GetEvalFromNodeAndContext, a null context or a deleted evaluation is a
                // failure here, not a fallback to the raw tag.
                if (nativeContext == null)
                {
                    return TryGetHelper.Failed(out windowEval);
                }

                if (windowEval.IsDeleted)
                {
                    return TryGetHelper.Failed(out windowEval);
                }

                if (showDesignNodesHotUpdate)
                {
                    // With the design-node snapshot on, the tag itself is the result in any
                    // context.
                    return true;
                }
                else
                {
                    // The tag is the input, and the converted result is written back through the
                    // same out variable.
                    return nativeContext.TryConvertToWindow(windowEval, out windowEval);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns an IEvaluation that is in the same occurrence context as the passed in nativeContext.
        /// </summary>
        /// <param name="nativeContext">The context to convert the IEvaluation to.</param>
        protected static TEvaluation GetEvalFromNodeAndContext<TEvaluation>(TreeNode node, IInteractionContext nativeContext) where TEvaluation : class, IEvaluation
        {
            bool showDesignNodesHotUpdate;
            TEvaluation windowEval;
            try
            {
                showDesignNodesHotUpdate = ShowDesignNodesOfNodeUnderRootContext(node);

                windowEval = node.Tag as TEvaluation;

                if (windowEval == null)
                {
                    return null;
                }

                if (nativeContext == null)
                {
                    // A null context or a deleted evaluation returns the tag unconverted instead
                    // of null.
                    return windowEval;
                }

                if (windowEval.IsDeleted)
                {
                    return windowEval;
                }

                if (showDesignNodesHotUpdate)
                {
                    return windowEval;
                }
                else
                {
                    TEvaluation newWindowEval = nativeContext.ConvertToWindow(windowEval);
                    if (newWindowEval == null)
                    { // If the context conversion failed revert to original conversion.
                        newWindowEval = windowEval;
                    }
                    return newWindowEval;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the input in model space.
        /// </summary>
        public static IEvaluation ConvertToNativeSpace(IEvaluation eval)
        {
            return DrawingViewHelper.ConvertToModelSpace(eval);
        }

        public static IPart GetPart(TreeNode node)
        {
            // Both lookups go through GetEvalFromNode, so the results are in the active window's
            // context. A component tag yields its source occurrence unless the component is
            // deleted.
            IPart part = GetEvalFromNode<IPart>(node);
            if (part == null)
            {
                IComponent component = GetEvalFromNode<IComponent>(node);
                if (component != null && !component.IsDeleted)
                {
                    part = component.SourceOccurrence;
                }
            }
            return part;
        }

        /// <summary>
        /// Supplies the evaluations that GetEvaluationsForVisibility uses by default.
        /// </summary>
        public abstract ICollection<IEvaluation> GetChildren();

        public class StructureNodeUpdatedEventArgs : EventArgs
        {
            public StructureNodeUpdatedEventArgs(UpdateChildren updateChildren)
            {
                UpdateChildren = updateChildren;
            }

            public UpdateChildren UpdateChildren { get; private set; }
        }

        /// <summary>
        /// Raised at the end of every Update whose UpdateCore succeeds, including visibility-only
        /// changes, with the UpdateChildren value that was used.
        /// </summary>
        public event EventHandler<StructureNodeUpdatedEventArgs> Updated;

        /// <summary>
        /// Returning false makes Update return false without touching selection or raising Updated;
        /// UpdateOneNode then removes the node.
        /// </summary>
        protected abstract bool UpdateCore(UpdateChildren updateChildren, IEvaluation evaluation, IInteractionContext nativeContext);

        protected bool Update(UpdateChildren updateChildren, IEvaluation evaluation, IInteractionContext nativeContext, ref SelectionByType selectedByType, out bool selected)
        {
            // Callers updating siblings share one ref variable, so only the first call in a batch
            // reads the active window's selection and later calls reuse it.
            if (selectedByType == null)
            {
                IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
                selectedByType = (activeWindow == null) ? SelectionByType.Empty : activeWindow.Selected;
            }

            selected = false;

            if (!UpdateCore(updateChildren, evaluation, nativeContext))
            {
                return false;
            }

            // Visibility-only changes skip recomputing suppress state and selection.
            if(!VisibilityChangeOnly)
            {
                suppressState = GetEvalSuppressState(evaluation);
                SelectionType selectiontype;
                IEvaluation eval = GetEvaluationForSelection();
                // A node goes into both SelectedNodes and SecondaryNodes when the selection type
                // carries both flags.
                if (selectedByType.IsEvalSelected(eval, out selectiontype))
                {
                    if ((selectiontype & SelectionType.Primary) == SelectionType.Primary)
                    {
                        TreeView.SelectedNodes.Add(this);
                        selected = true;
                    }
                    if ((selectiontype & SelectionType.Secondary) == SelectionType.Secondary)
                    {
                        TreeView.SecondaryNodes.Add(this);
                        selected = true;
                    }
                }

                if (!selected)
                {
                    // Clearing the state here stops a selection state from an earlier update from
                    // staying on a node that is no longer selected.
                    TreeView.SetSelectionState(this, NodeSelectionState.None);
                }
            }
            
            if (Updated != null)
            {
                Updated(this, new StructureNodeUpdatedEventArgs(updateChildren));
            }
            return true;
        }

        private EvalSuppressState GetEvalSuppressState(IEvaluation evaluation)
        {
            // During background loading, and for dead or implicit evaluations, the state is Active
            // and no attributes are read.
            if (BackgroundLoading.IsInProgress || !NominalHelper.IsAlive(evaluation) || Occurrence.GetMaster(evaluation).IsImplicit)
            {
                return EvalSuppressState.Active;
            }

            IPart part = evaluation as IPart;
            if (part != null)
            {
                // Imprint parts and empty parts are always Active.
                if (part.Type == PartType.Imprint)
                {
                    return EvalSuppressState.Active;
                }

                if (PartHelper.IsEmpty(part))
                {
                    return EvalSuppressState.Active;
                }
                HashSet<IEvaluation> suppressedSet = new HashSet<IEvaluation>();

                // A part's state summarises its suppressible children, and the part's own
                // attribute is not read. None suppressed gives Active, all suppressed gives
                // Suppressed, and some gives Mixed. For example, 2 of 5 suppressed gives Mixed,
                // and a part with no such children gives Active.
                List<IEvaluation> childList = SuppressCommandHelper.WalkAllSuppressableChildrenInPart(part).ToList<IEvaluation>();
                foreach (IEvaluation eval in childList)
                {
                    if (SuppressAttributeHelper.IsSuppressed(eval))
                    {
                        suppressedSet.Add(eval);
                    }
                }

                if (suppressedSet.Count == 0)
                {
                    return EvalSuppressState.Active;
                }
                else if (suppressedSet.Count > 0)
                {
                    if (suppressedSet.Count == childList.Count)
                    {
                        return EvalSuppressState.Suppressed;
                    }
                    return EvalSuppressState.Mixed;
                }
            }
            else
            {
                // A non-part evaluation is first mapped by ProcessSelectedEvalForSuppress, and the
                // attribute of that result decides Suppressed.
                if (SuppressAttributeHelper.IsSuppressed(SuppressCommandHelper.ProcessSelectedEvalForSuppress(evaluation)))
                {
                    return EvalSuppressState.Suppressed;
                }

                // With meshing integration on, a body reports BlockingSuppressed when its master
                // is paired with a live blocking whose master exports as engineering topology. A
                // missing or deleted pairing stays Active.
                if (IncubatorOptions.MelmedexMeshingIntegration)
                {
                    INominalBody visibleBody = evaluation as INominalBody;
                    if (visibleBody == null)
                    {
                        return EvalSuppressState.Active;
                    }
                    INominalBody masterBody = Occurrence.GetMaster(visibleBody);
                    if (masterBody != null && BlockingBodies.BodyToBlocking.ContainsKey(masterBody))
                    {
                        IBlocking pairedBlocking = null;
                        BlockingBodies.BodyToBlocking.TryGetValue(masterBody, out pairedBlocking);

                        if(pairedBlocking == null || pairedBlocking.IsDeleted)
                        {
                            return EvalSuppressState.Active;
                        }

                        IBlocking masterBlocking = Occurrence.GetMaster(pairedBlocking);
                        if (masterBlocking != null && masterBlocking.ExportAsEngineeringTopology)
                        {
                            return EvalSuppressState.BlockingSuppressed;
                        }
                    }
                }
            }

            return EvalSuppressState.Active;
        }

        internal static bool TryUpdateNodeswithUnchangedChildList(StructureTreeView treeView, StructureNode parentNode, IInteractionContext parentNativeContext, TreeNodeCollection nodes, bool forceUpdateChildren)
        {
            // Updates existing children in place without a tag list, so no node is created. It
            // returns false at the first child that fails, and later siblings are not visited.
            SelectionByType selectedByType = null;
            foreach (TreeNode treeNode in nodes)
            {
                if (treeNode is ExpansionNode)
                {
                    IHasNodeExpansionStates incrementingParentNode = parentNode as IHasNodeExpansionStates;
                    if (incrementingParentNode != null)
                    {
                        // An expansion node fails the whole attempt only while the parent is
                        // incrementing an expansion state; otherwise expansion nodes are skipped.
                        if (incrementingParentNode.IsIncrementing)
                        {
                            return false;
                        }
                    }
                    continue;
                }

                EvaluationNodeBase node = treeNode as EvaluationNodeBase;
                if (node != null)
                {
                    bool selected;
                    // A null tag table makes UpdateOneNode accept any non-null evaluation.
                    if (!UpdateOneNode(treeView, parentNativeContext, nodes, node, null, forceUpdateChildren, ref selectedByType, out selected))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        internal static void UpdateNodes(StructureTreeView treeView, StructureNode parentNode, IInteractionContext parentNativeContext, TreeNodeCollection nodes, ICollection<IEvaluation> tags, bool forceUpdateChildren)
        {
            // With no expansion nodes requested, every existing expansion node in nodes ends up
            // removed.
            UpdateNodes(treeView, parentNode, parentNativeContext, nodes, tags, EmptyCollection<ExpansionNode>.Default, forceUpdateChildren);
        }

        internal static void UpdateNodes(StructureTreeView treeView, StructureNode parentNode, IInteractionContext parentNativeContext, TreeNodeCollection nodes, ICollection<IEvaluation> tags, ICollection<ExpansionNode> expansionNodes, bool forceUpdateChildren)
        {
            // tagTable starts with all wanted tags. Each existing node that updates claims its
            // evaluation from it, so the tags left afterwards still need a node.
            Set<IEvaluation> tagTable = new Set<IEvaluation>(tags);
            LittleDictionary<Type, ExpansionNode> expandNodeTable = null;
            LazyList<ExpansionNode> deadExpansionNodeList = default(LazyList<ExpansionNode>);

            if (expansionNodes.Count > 0)
            {
                expandNodeTable = new LittleDictionary<Type, ExpansionNode>();

                foreach (ExpansionNode node in expansionNodes)
                {
                    expandNodeTable[node.SubjectType] = node;
                }
            }

            SelectionByType selectedByType = null;
            // The loop can remove entries from nodes, so it walks the collection returned by
            // CopyTypelessCollection instead of nodes itself.
            foreach (TreeNode treeNode in CollectionHelper.CopyTypelessCollection(nodes))
            {
                EmptyNode emptyNode = treeNode as EmptyNode;
                if (emptyNode != null)
                {
                    // Placeholder EmptyNodes are always dropped once the real child list is known.
                    treeView.RemoveNode(nodes, emptyNode);
                }
                else
                {
                    ExpansionNode expansionNode = treeNode as ExpansionNode;
                    if (expansionNode != null)
                    {
                        ExpansionNode matchingExpansionNode;
                        // An existing expansion node stays only if a requested one has the same
                        // subject type and expansion level. The match is taken out of the table so
                        // it is not added again below.
                        if (expandNodeTable != null && expandNodeTable.TryGetValue(expansionNode.SubjectType, out matchingExpansionNode)
                            && matchingExpansionNode.ExpansionLevel == expansionNode.ExpansionLevel)
                        {
                            expandNodeTable.Remove(expansionNode.SubjectType);
                        }
                        else
                        {
                            // Mismatched expansion nodes are removed after any new evaluation
                            // nodes have been added.
                            deadExpansionNodeList.Add(expansionNode);
                        }
                    }
                    else
                    {
                        EvaluationNodeBase node = treeNode as EvaluationNodeBase;
                        if (node != null)
                        {
                            bool selected;
                            UpdateOneNode(treeView, parentNativeContext, nodes, node, tagTable, forceUpdateChildren, ref selectedByType, out selected);
                        }
                    }
                }
            }

            // Recorded after placeholders and failed nodes are removed, but before new nodes are
            // added, for the auto-expand check at the end.
            bool childNodesRemain = nodes.Count > 0;

            if (tagTable.Count > 0)
            {
                // If no existing node claimed a tag, every tag is created without a per-tag
                // lookup; otherwise only the leftovers are created, in the order of tags. For
                // example, with tags A, B and C and an existing node for B, the table holds A and
                // C, and only those two are created.
                bool wasEmpty = tagTable.Count == tags.Count;
                foreach (IEvaluation tag in tags)
                {
                    if (wasEmpty || tagTable.Contains(tag))
                    {
                        EvaluationNodeBase child = treeView.CreateNode(tag);
                        if (child != null)
                        {
                            bool selected;
                            // A new node is updated before insertion and is only added if that
                            // update succeeds.
                            if (UpdateOneNode(treeView, parentNativeContext, null, child, null, forceUpdateChildren, ref selectedByType, out selected))
                                treeView.AddNode(nodes, child);
                        }
                    }
                }
            }

            foreach (ExpansionNode node in deadExpansionNodeList)
            {
                treeView.RemoveNode(nodes, node);
            }

            foreach (ExpansionNode expandNode in expansionNodes)
            {
                ExpansionNode r;
                // expandNodeTable is never null here, because this loop only runs when
                // expansionNodes is non-empty. Its remaining entries are requested expansion nodes
                // with no matching existing node.
                if (expandNodeTable.TryGetValue(expandNode.SubjectType, out r))
                {
                    treeView.AddNode(nodes, r);
                }
            }

            if (parentNode != null)
            {
                bool childNodesAdded = nodes.Count > 0;

                // The parent auto-expands only when its collection was empty after the first pass
                // and has entries now, in a non-forced update, and never for a pattern parent.
                if (!childNodesRemain && childNodesAdded && !forceUpdateChildren)
                {
                    IEvaluationPattern pattern = parentNode.Tag as IEvaluationPattern;
                    if (parentNode.ShouldAutoExpandWhenChildrenAreAdded && !parentNode.IsExpanded && pattern == null)
                    {
                        parentNode.Expand();
                    }
                }
            }
        }

        private static bool UpdateOneNode(StructureTreeView treeView, IInteractionContext parentNativeContext, TreeNodeCollection nodes, EvaluationNodeBase node, Set<IEvaluation> newTagTableOrNull, bool forceUpdateChildren, ref SelectionByType selectedByType, out bool selected)
        {
            selected = false;

            IEvaluation eval;
            IInteractionContext nativeContext;
            // A given parent context is used as it is, and the Try result is not checked, so eval
            // alone decides below. Without one, the node resolves its own context from the active
            // window.
            if (parentNativeContext != null)
            {
                nativeContext = parentNativeContext;
                node.TryGetEvaluationFromNodeAndContext(nativeContext, out eval);
            }
            else
            {
                node.GetEvaluationAndNativeContext(out eval, out nativeContext);
            }

            if (eval != null
                && (newTagTableOrNull == null || newTagTableOrNull.Remove(eval)))
            {
                if (node.Update(eval, nativeContext, forceUpdateChildren, ref selectedByType, out selected))
                {
                    return true;
                }
                if (newTagTableOrNull != null)
                {
                    newTagTableOrNull.Add(eval);
                }
            }
            else if (eval != null 
                && IncubatorOptions.MelmedexMeshingIntegration 
                && node.AlternativeTag != null && node.AlternativeTag is IBeam)//Beam pair
            {
                Beam beam = node.AlternativeTag as Beam;
                if (beam != null && !beam.IsDeleted)
                {
                    IList<IAnalysisMeshAspect> meshAspects = beam.GetChildren<IAnalysisMeshAspect>();
                    bool hasMeshChildren = meshAspects != null && meshAspects.Count > 0;
                    if ((newTagTableOrNull == null || System.Linq.Enumerable.Contains<object>(newTagTableOrNull, node.AlternativeTag)) && hasMeshChildren) //If beam pair is in the new tag table update it, or if tag table is null
                    {
                        if (UpdateOneBeamNode(node, eval, nativeContext, newTagTableOrNull, forceUpdateChildren, ref selectedByType, ref selected))
                        {
                            return true;
                        }
                    }
                }
            }

            // Every path that does not return true removes the node from nodes.
            treeView.RemoveNode(nodes, node);

            return false;
        }

        private static bool UpdateOneBeamNode(EvaluationNodeBase node, IEvaluation tag, IInteractionContext nativeContext, Set<IEvaluation> newTagTableOrNull, bool forceUpdateChildren, ref SelectionByType selectedByType, ref bool selected)
        {
            IEvaluation pair = node.AlternativeTag as IEvaluation;
            IBeam beam = node.AlternativeTag as IBeam;
            bool beamPairOK = pair != null && !pair.IsDeleted && beam != null;

            bool isBeamSelected = false;
            if(beamPairOK && !node.VisibilityChangeOnly)
            {
                IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
                // Reads the active window's selection directly instead of the shared snapshot, so
                // this check does not depend on selectedByType.
                SelectionByType selectedByTypeBypass = (activeWindow == null) ? SelectionByType.Empty : activeWindow.Selected;

                node.GetEvalSuppressState(tag);
                SelectionType selectiontype;
                IEvaluation eval2 = node.GetEvaluationForSelection();
                // A primary or secondary selection of the node keeps it, whatever its mesh
                // children or the tag table.
                if (selectedByTypeBypass.IsEvalSelected(eval2, out selectiontype))
                {
                    if ((selectiontype & SelectionType.Primary) == SelectionType.Primary)
                    {
                        isBeamSelected = true;
                    }
                    else if ((selectiontype & SelectionType.Secondary) == SelectionType.Secondary)
                    {
                        isBeamSelected = true;
                    }
                }
            }

            bool hasMeshChildren = beamPairOK && (beam as IEvaluation).GetChildren<IAnalysisMeshAspect>().Count > 0;
            // tagtablecheck is true when there is no table or the table still holds the pair. The
            // pair is claimed before the update and put back if the update fails, as in
            // UpdateOneNode.
            bool tagtablecheck = (newTagTableOrNull == null || newTagTableOrNull.Contains(pair));
            if (isBeamSelected || (hasMeshChildren && tagtablecheck))//If beam pair is in the new tag table update it, or if tag table is null
            {
                if (newTagTableOrNull != null && tagtablecheck)
                {
                    newTagTableOrNull.Remove(pair);
                }
                if (node.Update(tag, nativeContext, forceUpdateChildren, ref selectedByType, out selected))
                {
                    return true;
                }
                if (newTagTableOrNull != null && tagtablecheck)
                {
                    newTagTableOrNull.Add(pair);
                }
            }
            // False lets UpdateOneNode remove the node.
            return false;
        }
        
        internal void AddSuppressOverlay(ref int overlayImage)
        {
            // Only Suppressed and BlockingSuppressed add an overlay, and only when suppression is
            // enabled. A value of -1 is replaced by the suppressed overlay image, and any other
            // value is increased by one.
            if (ApplicationHelper.Instance.EnableSuppress)
            {
                if (suppressState == EvalSuppressState.Suppressed || suppressState == EvalSuppressState.BlockingSuppressed)
                {
                    if (overlayImage == -1)
                    {
                        overlayImage = StructureViewImages.AnalysisSuppressedOverlay;
                    }
                    else
                    {
                        overlayImage += 1;
                    }
                }
            }
        }
        
        public virtual void DoubleClick()
        {
        }
    }
}
