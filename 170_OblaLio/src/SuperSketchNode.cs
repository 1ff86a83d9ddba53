/*
 * Displays a sketch-curve container under a datum as a folder node whose children are its sketch
 * curves. The constructor gives each container a number per master datum, kept in a process-wide
 * static map, and UpdateCore appends it when the caption carries the default super-sketch name.
 * UpdateCore hides polygon-center proxy curves and pages the rest through the nested Children
 * list. Dropping moves or copies the selection through a MoveOrCopyObjectCommand that calls
 * DoDrop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Sketch;
using OblaLio.Structure.Nodes;
using OblaLio.Commands;
using OblaLio.Journal;
using OblaLio.UserInterface;
using OblaLio.UICommands;
using TreeNode = System.Windows.Forms.TreeNode;
namespace OblaLio
{
    internal class SuperSketchNode : PartiallyExpandableEvaluationNode<IDCMSketchCurveContainer>
    {
        /// <summary>
        /// Fixed at construction, so later changes to the map do not alter the label of an existing
        /// node.
        /// </summary>
        readonly int localId;
        internal SuperSketchNode(StructureTreeView treeView, IDCMSketchCurveContainer obj) : base(treeView, obj)
        {
            int maxId = 0;
            // Both keys are masters, so occurrences of the same datum and sketch share one
            // numbering.
            IDatum realDatum = (IDatum)(this.Evaluation.Parent.GetMaster());
            ISketch realSketch = (ISketch)(this.Evaluation.GetMaster());
            Dictionary<ISketch, int> sketchDic;
            if (GlobalDatumSketchDictionary.TryGetValue(realDatum, out sketchDic))
            {
                int tempMaxId = 0;
                // Iterates a snapshot because entries are removed and added inside the loop;
                // tempMaxId ends as the highest number seen, dead sketches included.
                foreach (KeyValuePair<ISketch, int> pair in sketchDic.ToList<KeyValuePair<ISketch, int>>())
                {
                    ISketch _sketch = pair.Key;
                    if (pair.Value > tempMaxId)
                        tempMaxId = pair.Value;
                    // Example: with entries A:1 and a dead B:2, this sketch takes 2 and B leaves
                    // the map; after that first hand-over ContainsKey is true, so any later dead
                    // entries stay.
                    if (!_sketch.IsAlive() && !sketchDic.ContainsKey(realSketch))
                    {
                        sketchDic.Remove(_sketch);
                        sketchDic[realSketch] = pair.Value;
                    }
                }
                // A sketch already in the map keeps its number; otherwise it gets one past the
                // highest, e.g. 3 after entries 1 and 2.
                if (!sketchDic.TryGetValue(realSketch, out maxId))
                    sketchDic[realSketch] = tempMaxId + 1;
                maxId = sketchDic[realSketch];
            }
            else
            {
                // The first container seen for a datum starts that datum's map at 1.
                Dictionary<ISketch, int> newDic = new Dictionary<ISketch, int>();
                maxId = 1;
                newDic[realSketch] = maxId;
                SuperSketchNode.GlobalDatumSketchDictionary[realDatum] = newDic;
            }

            this.localId = maxId;

        }

        public override ICollection<IEvaluation> GetChildren()
        {
            List<IEvaluation> list = new List<IEvaluation>();
            // Lists every curve, polygon-center proxies included; UpdateCore filters those out for
            // display but uses this list for the visibility state, and drag-and-drop uses it too.
            foreach (ISketchCurve curve in this.Evaluation.SketchCurves)
                list.Add(curve);
            return list;
        }

        public override bool CanHaveChildren
        {
            get
            {
                return true;
            }
        }

        public override void MenuOpening(MenuEventArgs e, int index)
        {
            // Each item goes at the current index, which is then advanced.
            e.InsertMenuItem(index++, "AdvSk_ActivateSuperSketch");
            e.InsertMenuItem(index++, "AdvSk_RetainSuperSketch");
            if (this.Evaluation != null)
            {
                // The drafting-sketch item appears only for containers flagged as drafting
                // sketches.
                if (this.Evaluation != null && this.Evaluation.IsDraftingSketch)
                    e.InsertMenuItem(index++, "AdvSk_UseSketchFor3D");
            }
            // e.Cancel is left unchanged here; the two items above always give the menu content.
            NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);
        }
        
        public override bool AllowDrop(TreeNode draggedNode, System.Drawing.Point? targetPoint)
        {
            // Accepts only a sketch curve from another container of the same datum. Example: a
            // curve of container X under datum D may drop on container Y under D, but not on X or
            // on a container under another datum.
            SketchCurveNode node = draggedNode as SketchCurveNode;
            if (node != null && (!node.Evaluation.Parent.Equals(this.Evaluation)) && node.Evaluation.Parent.Parent.Equals(this.Evaluation.Parent))
                return true;
            return false;
        }

        public override bool Drop(TreeNode draggedNode, ICollection<TreeNode> selectedNodes, System.Drawing.Point? targetPoint)
        {
            IDCMSketchCurveContainer container = this.Evaluation;
            // A container that is no longer alive refuses the drop.
            if (!container.IsAlive())
                return false;

            // The whole tree selection is gathered, not only the dragged node.
            IEvaluation[] evals = selectedNodes.Filter<EvaluationNodeBase>().SelectMany(n => n.GetEvaluationsForDragDrop()).ToArray();
            if (evals.Length == 0) return false;
            // Holding Control at drop time makes the command copy instead of move.
            Session.Current.ExecuteCommand(new MoveOrCopyObjectCommand(evals, container, ModifierKeyHelper.IsPressed(Keys.Control), DoDrop));
            return true;
        }

        static bool DoDrop(ICollection<IEvaluation> evals, IEvaluation targetEval, bool copy)
        {
            // Copying needs the target to be a curve container, otherwise the drop fails; moving
            // instead has the target's master adopt the masters of the dropped objects.
            if (copy)
            {
                List<ISketchCurve> curves = evals.Select(p => p as ISketchCurve).ToList();
                IDCMSketchCurveContainer realContainer = targetEval as IDCMSketchCurveContainer;
                if (realContainer == null)
                    return false;

                CopyHelper.CopySketchCurves(curves, realContainer, null);
            }
            else
                targetEval.GetMaster().AdoptChildren(evals.GetMasters());
            return true;
        }

        public override ICollection<IEvaluation> GetEvaluationsForDragDrop()
        {
            // Dragging the folder drags its curves rather than the container itself.
            return GetChildren();
        }

        public override IEvaluation GetEvaluationForSelection()
        {
            return this.Evaluation;
        }

        protected override bool UpdateCore(UpdateChildren updateChildren, IDCMSketchCurveContainer container, IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, container, nativeContext);

            // The caption is read from the master, so every occurrence shows the same label.
            ICaption caption = CaptionHelper.GetCaption((IEvaluation)container.GetMaster());
            if (caption != null)
            {
                // Only the default super-sketch name gets the number, e.g. that name followed by 2
                // for the second container of a datum; renamed containers show their name alone.
                if (caption.Name.Equals(ObjectNameFactory.Instance.GetName(ObjectNameType.SuperSketch)))
                {
                    Text = caption.Name + localId.ToString();
                }
                else
                {
                    Text = caption.Name;
                }
                
            }
            else
                Text = Properties.Resources.Curves;
            NodeFont = StructureViewPanel.RegularFont;
            // Bold only when the container's datum is the active window's sketching datum and the
            // container is its active sketch.
            if (container != null && InteractionWindow.ActiveWindow != null && object.Equals(container.Parent, InteractionWindow.ActiveWindow.ActiveDatumForSketching) &&
                container.ActiveSketch)
            {
                NodeFont = StructureViewPanel.BoldFont;
            }


            if (container == null) return false;
            
            // Polygon-center proxy curves are left out of the displayed children.
            List<ISketchCurve> children = container.SketchCurves.Where(sketchCurve => !DCMSketchCurveProxyHelper.IsPolygonCenterProxy((IDatum)container.Parent, sketchCurve)).ToList();
            // State is computed over all curves from GetChildren, including the proxies excluded
            // above.
            State = TreeView.CollectVisibilityStatistics(GetChildren());

            // Without a child update only the paging state is reset; child nodes are not touched
            // here.
            if (updateChildren == UpdateChildren.No)
            {
                this.ResetExpansionStates();
                return true;
            }

            // An always-invisible container shows unchecked and its child nodes are cleared by
            // updating against an empty collection.
            if (IsAlwaysInvisible)
            {
                State = CheckState.No;
                UpdateNodes(TreeView, this, nativeContext, Nodes, EmptyCollection<IEvaluation>.Default, updateChildren == UpdateChildren.Yes);
                return true;
            }

            List<ExpansionNode> expansionNodes = new List<ExpansionNode>();
            ICollection<IEvaluation> expandedChildren;
            if (children.Count == 0)
                expandedChildren = EmptyCollection<IEvaluation>.Default;
            else
            {
                Children childList = new Children(children, false);
                expandedChildren = childList.GetExpandedChildren(ExpansionStates);
                // An expansion node is added only when the current page shows fewer curves than
                // the list holds.
                if (childList.Count > expandedChildren.Count)
                    expansionNodes.Add(childList.GetExpansionNode<IDCMSketchCurveContainer>(TreeView, ExpansionStates));
            }

            UpdateNodes(TreeView, this, nativeContext, Nodes, expandedChildren, expansionNodes, updateChildren == UpdateChildren.Yes);
            return true;
        }

        public override int GetImage(out int overlayIndex)
        {
            overlayIndex = -1;
            // The folder image follows the node's expansion, and no overlay is used.
            return IsExpanded ? StructureViewImages.FolderOpen : StructureViewImages.FolderClosed;
        }

        public override bool HasProperties
        {
            get { return false; }
        }

        /// <summary>
        /// Pages sketch curves, captioned ones first; extraLevel is false where this file builds
        /// it, so the expansion label is always MoreNotes.
        /// </summary>
        class Children : ChildEvaluationList
        {
            readonly bool extraLevel;
            const int maxNotes = 1000;
            public Children(ICollection<ISketchCurve> children, bool extraLevel)
                : base(children.ToArray())
            {
                this.extraLevel = extraLevel;
            }
            public override ICollection<IEvaluation> GetExpandedChildren(IDictionary<Type, int> states)
            {
                // index is the page stored for ISketchCurve; page n allows (n + 1) * 1000 curves.
                int index = GetIndex<ISketchCurve>(states);
                if (extraLevel) index--;
                // A negative page shows no curves.
                if (index < 0)
                    return EmptyCollection<IEvaluation>.Default;
                
                List<IEvaluation> comments = new List<IEvaluation>();
                List<IEvaluation> noncomments = new List<IEvaluation>();
                int countToAdd = (index + 1) * maxNotes;
                // Walks the curves in order, splitting captioned from uncaptioned, and stops once
                // the captioned list alone fills the allowance.
                foreach (ISketchCurve child in this)
                {
                    ICaption caption = CaptionHelper.GetCaption(child);
                    if (caption != null)
                        comments.Add(child);
                    else
                        noncomments.Add(child);
                    if (comments.Count == countToAdd)
                        break;
                }
                // On the first page, any captioned curves are returned alone. Example: with 1500
                // curves of which 10 are captioned, page 0 shows 10; page 1 allows 2000, so all 10
                // plus the 1490 others show.
                if (index == 0 && comments.Count > 0) return comments;
                // Tops up with uncaptioned curves in their original order until the allowance is
                // met or none remain; e.g. page 0 with no captioned curves shows the first 1000.
                while (comments.Count < countToAdd && noncomments.Count > 0)
                {
                    IEvaluation evaluation = noncomments[0];
                    noncomments.RemoveAt(0);
                    comments.Add(evaluation);
                }
                return comments;
            }

            public override ExpansionNode GetExpansionNode<TParent>(StructureTreeView treeView, IDictionary<Type, int> states)
            {
                int index = GetIndex<ISketchCurve>(states);
                return new ExpansionNode<TParent, ISketchCurve>(treeView, index)
                {
                    Text = (extraLevel && index == 0 ? Properties.Resources.Notes : Properties.Resources.MoreNotes),
                    ToolTipText = Properties.Resources.NoteSubFolderTooltip
                };
            }
        }
        /// <summary>
        /// Process-wide map from master datum to a map of master sketch and its number; entries are
        /// added or reassigned, and leave only when a dead sketch's number is reused.
        /// </summary>
        static readonly Dictionary<IDatum, Dictionary<ISketch, int>> GlobalDatumSketchDictionary = new Dictionary<IDatum, Dictionary<ISketch, int>>();
    }
}
