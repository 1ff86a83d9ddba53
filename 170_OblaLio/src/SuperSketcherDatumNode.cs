/*
 * Displays a datum that hosts sketches and annotations as a structure-tree node. The constructor
 * numbers each master datum within the current part through a static map, and UpdateCore appends
 * that number when the caption carries the default note-folder name. Notes appear directly, paged
 * through NoteChildList, only when the datum has no sketch containers and no barcode labels.
 * Otherwise a single note folder node comes first, followed by the sketch containers. GetImage
 * picks a plane icon from visibility, content, clipping and pinning, and dropping annotations
 * moves or copies them through a MoveOrCopyObjectCommand calling DoDrop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Journal;

using OblaLio.Sketch;
using OblaLio.UICommands;

using OblaLio.UserInterface;
using TreeNode = System.Windows.Forms.TreeNode;

namespace OblaLio
{
    internal class SuperSketcherDatumNode : PartiallyExpandableEvaluationNode<IDatum>
    {
        /// <summary>
        /// Cached note folder passed by reference to NoteFolder.GetNoteFolder; cleared whenever
        /// notes are shown directly or the node is always invisible.
        /// </summary>
        OblaLio.Annotations.INoteFolder noteFolder;
        /// <summary>
        /// Assigned once in the constructor and appended to the default caption in UpdateCore.
        /// </summary>
        readonly int localId;
        /// <summary>
        /// Static per-part map from master datum to its number; it lives for the whole process and
        /// entries are added or overwritten; a dead datum's entry is removed when its number is reused.
        /// </summary>
        static readonly Dictionary<IPart, Dictionary<IDatum, int>> GlobalDatumDictionary = new Dictionary<IPart, Dictionary<IDatum, int>>();
        public SuperSketcherDatumNode(StructureTreeView iTreeView, IDatum iDatum)
            : base(iTreeView, iDatum)
        {
            int maxId = 0;
            // Numbering is per current part of the cached window and keyed by master, so
            // occurrences of one datum share a number.
            IPart rootPart = CurrentPartHelper.GetCurrentPart(treeView.CachedWindow);
            IDatum realDatum = Occurrence.GetMaster(iDatum);
            Dictionary<IDatum, int> datumDic;
            if (GlobalDatumDictionary.TryGetValue(rootPart, out datumDic))
            {
                int tempMaxId = 0;
                // Iterates a snapshot so entries can be added and removed in the loop; tempMaxId
                // ends as the highest number present, dead datums included.
                foreach (KeyValuePair<IDatum, int> pair in datumDic.ToList())
                {
                    IDatum _datum = pair.Key;
                    if (pair.Value > tempMaxId)
                        tempMaxId = pair.Value;
                    // A dead datum's number is handed to this datum if it has none yet; the first
                    // dead one seen is used and its entry leaves the map.
                    if (!_datum.IsAlive() && !datumDic.ContainsKey(realDatum))
                    {
                        // Example: with a dead P:1 and a live Q:2, a new datum takes 1.
                        datumDic[realDatum] = pair.Value;
                        datumDic.Remove(_datum);
                    }
                }
                // A datum already in the map keeps its number; a new one gets one past the
                // highest, e.g. 4 when 1 and 3 are taken and no datum is dead.
                if (!datumDic.TryGetValue(realDatum, out maxId))
                    datumDic[realDatum] = tempMaxId + 1;
                maxId = datumDic[realDatum];
            }
            else
            {
                // The first datum seen in a part starts that part's map at 1.
                Dictionary<IDatum, int> newDic = new Dictionary<IDatum, int>();
                maxId = 1;
                newDic[realDatum] = maxId;
                SuperSketcherDatumNode.GlobalDatumDictionary[rootPart] = newDic;
            }
            this.localId = maxId;
        }

        public override ICollection<IEvaluation> GetChildren()
        {
            // Returns the datum itself; the displayed child nodes are built separately in
            // UpdateCore.
            return CollectionHelper.Collection<IEvaluation>(this.Evaluation);
        }

        public override bool CanHaveChildren
        {
            get
            {
                // True for notes or barcode labels, or when SketchHelper finds any sketch, whereas
                // UpdateCore lists sketch-curve containers.
                if (((IEvaluation)this.Evaluation).GetChildren<INote>().Count > 0 || ((IEvaluation)this.Evaluation).GetChildren<IBarcodeLabel>().Count > 0)
                    return true;
                else
                {
                    return SketchHelper.GetSketches(this.Evaluation).Count > 0;
                }
            }
        }

        public override void MenuOpening(MenuEventArgs e, int index)
        {
            // Dimension commands appear only while a drawing sheet context is active.
            if (StructureViewPanel.GetActiveContext<IDrawingSheetContext>() != null)
            {
                e.InsertMenuItem(index++, "ShowDimension");
                e.InsertMenuItem(index++, "ShowAllDimensions");
            }
            IDatumPlanarBase dpb = this.Evaluation as IDatumPlanarBase;
            // Clip commands are offered for planar datums whose type is not Plane, unless the path
            // to the master starts at a drawing view.
            if (dpb != null && (dpb.Type != DatumType.Plane))
            {
                IList<IInstance> path = Occurrence.GetPathToMaster((IEvaluation)dpb);
                if (path.Count == 0 || !(path[0] is OblaLio.Drawing.IDrawingView))
                {
                    e.AppendSubMenu(UICommandHelper.MakeSubMenu("ClipWithPlaneSubMenu",
                                                                new[] { "ClipWithDatumPlane", "ClipPlaneFlipDirection", "ClipPlaneUnitePlanes", "ClipPlaneExtractGeometry" }));
                    // The appended submenu is counted here so the Cancel check below sees it.
                    index++;
                }
            }
            NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);
            // The menu is cancelled when nothing at all was added.
            e.Cancel = (index == 0);
        }

        protected override bool UpdateCore(UpdateChildren updateChildren, IDatum datum, IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, datum, nativeContext);

            ICaption caption = CaptionHelper.GetCaption((IEvaluation)datum);
            // Only the default note-folder name gets the node's number appended; other names show
            // unchanged.
            if (caption.Name.Equals(ObjectNameFactory.Instance.GetName(ObjectNameType.NoteFolder)))
            {
                Text = caption.Name + localId.ToString();
            }
            else
            {
                Text = caption.Name;
            }
            
            ToolTipText = caption.Description;

            // Interface operands make == a reference comparison; the node is bold while its datum
            // is the active window's sketching datum.
            bool isActive = (InteractionWindow.ActiveWindow != null && InteractionWindow.ActiveWindow.ActiveDatumForSketching == datum);
            NodeFont = (isActive ? StructureViewPanel.BoldFont : StructureViewPanel.RegularFont);
            // State reflects the datum's own visibility or that of its layer.
            State = TreeView.GetVisibilityOrLayerVisibility(datum);
            
            // Without a child update only the paging state is reset; child nodes are left
            // untouched.
            if (updateChildren == UpdateChildren.No)
            {
                this.ResetExpansionStates();
                return true;
            }
            
            // An always-invisible datum drops the cached folder and clears its child nodes.
            if (IsAlwaysInvisible)
            {
                this.noteFolder = null;
                UpdateNodes(this.TreeView, this, nativeContext, this.Nodes, EmptyCollection<IEvaluation>.Default, updateChildren == UpdateChildren.Yes);
                return true;
            }
            
            List<ExpansionNode> expansionNodes = new List<ExpansionNode>();
            ICollection<INote> notes = ((IEvaluation)datum).GetChildren<INote>();
            ICollection<IBarcodeLabel> barcodeLabeles = ((IEvaluation)datum).GetChildren<IBarcodeLabel>();

            ICollection<IEvaluation> simpleChildren = CollectionHelper.CreateNonNull<IEvaluation>(((IEvaluation)datum).GetChildren<IDCMSketchCurveContainer>());

            ICollection<IEvaluation> expandedChildren;
            // With none of sketch containers, barcode labels or notes, the datum shows no
            // children.
            if (simpleChildren.Count == 0 && barcodeLabeles.Count == 0)
            {
                if (notes.Count == 0)
                {
                    expandedChildren = EmptyCollection<IEvaluation>.Default;
                }
                else
                {
                    NoteChildList children = new NoteChildList(notes, false);
                    // An expansion node is added when the expanded list is shorter than the full
                    // note list.
                    int originalCount = children.Count;
                    expandedChildren = children.GetExpandedChildren(ExpansionStates);
                    int newCount = expandedChildren.Count;
                    if (originalCount > newCount)
                        expansionNodes.Add(children.GetExpansionNode<IDatum>(TreeView, ExpansionStates));
                }
                noteFolder = null;
            }
            else
            {
                // GetNoteFolder can refresh the cached noteFolder through ref; the folder id it
                // fills is not used afterwards.
                ObjectId folderId = ObjectId.Empty;
                NoteFolder.GetNoteFolder(datum, ref noteFolder, ref folderId);
                // The note folder, if present, is the single item placed ahead of the sketch
                // containers.
                expandedChildren = CollectionHelper.CreateNonNull<IEvaluation>(noteFolder);
            }
            // Notes or the note folder come first, then the sketch containers.
            ICollection<IEvaluation> allChildern = CompoundCollection<IEvaluation>.Create(expandedChildren, simpleChildren);
            UpdateNodes(this.TreeView, this, nativeContext, this.Nodes, allChildern, expansionNodes, updateChildren == UpdateChildren.Yes);
            return true;
        }


        bool IsPinned(IDatum datum)
        {
            return datum.Pinned;
        }

        public override int GetImage(out int overlayIndex)
        {
            int image = -1;
            overlayIndex = -1;
            
            ClipInfo clipInfo;
            IDatum datum = this.Evaluation;
            // A null or deleted datum keeps image -1, but the suppress overlay is still applied
            // below.
            if (datum != null && !datum.IsDeleted)
            {
                // The pin overlay is set for any pinned datum, beside the pinned icon chosen when
                // neither content nor clipping applies.
                if (IsPinned(datum))
                {
                    overlayIndex = StructureViewImages.PinOverlay;
                }
                // Each state group applies the same order: content first, then a clip plane of the
                // active window (inverse variant when Inverse is set), then pinned, then plain.
                // Example: a hidden, empty, inversely clipped datum shows ClipPlaneInverseDimmed.
                switch (State)
                {
                    case CheckState.No:
                    {
                        if (DatumHelper.HasContent(datum))
                            image = StructureViewImages.PlaneWithContentDimmed;
                        else if (InteractionWindow.ActiveWindow != null &&
                            InteractionWindow.ActiveWindow.ClipDatums.TryGetValue((IDatumPlanarBase)datum, out clipInfo))
                            image = clipInfo.Inverse ? StructureViewImages.ClipPlaneInverseDimmed : StructureViewImages.ClipPlaneDimmed;
                        else
                            if (IsPinned(datum))
                                image = StructureViewImages.PinnedPlaneDimmed;
                            else
                                image = StructureViewImages.PlaneDimmed;
                        break;
                    }
                    // Hidden by layer, alone or together with the datum's own hiding, selects the
                    // by-layer dimmed icons.
                    case CheckState.NoByLayer:
                    case CheckState.NoAndNoByLayer:
                    {
                        if (DatumHelper.HasContent(datum))
                            image = StructureViewImages.PlaneWithContentDimmedByLayer;
                        else if (InteractionWindow.ActiveWindow != null &&
                            InteractionWindow.ActiveWindow.ClipDatums.TryGetValue((IDatumPlanarBase)datum, out clipInfo))
                            image = clipInfo.Inverse ? StructureViewImages.ClipPlaneInverseDimmedByLayer : StructureViewImages.ClipPlaneDimmedByLayer;
                        else
                            if (IsPinned(datum))
                                image = StructureViewImages.PinnedPlaneDimmedByLayer;
                            else
                                image = StructureViewImages.PlaneDimmedByLayer;
                        break;
                    }
                    // Every other state uses the undimmed icons.
                    default:
                    {
                        if (DatumHelper.HasContent(datum))
                            image = StructureViewImages.PlaneWithContent;
                        else if (InteractionWindow.ActiveWindow != null &&
                            InteractionWindow.ActiveWindow.ClipDatums.TryGetValue((IDatumPlanarBase)datum, out clipInfo))
                            image = clipInfo.Inverse ? StructureViewImages.ClipPlaneInverse : StructureViewImages.ClipPlane;
                        else
                            if (IsPinned(datum))
                                image = StructureViewImages.PinnedPlane;
                            else
                                image = StructureViewImages.Plane;
                        break;
                    }
                }
            }
            // Runs for every node and receives the overlay by reference after the pin choice.
            AddSuppressOverlay(ref overlayIndex);
            return image;
        }

        public override bool Drop(TreeNode draggedNode, ICollection<TreeNode> selectedNodes, System.Drawing.Point? targetPoint)
        {
            IDatum datum = this.Evaluation;
            if (!datum.IsAlive())
                return false;

            // The whole tree selection is gathered, not only the dragged node.
            IEvaluation[] evals = selectedNodes.Filter<EvaluationNodeBase>().SelectMany(n => n.GetEvaluationsForDragDrop()).ToArray();
            if (evals.Length == 0) return false;
            // Holding Control at drop time copies instead of moving.
            Session.Current.ExecuteCommand(new MoveOrCopyObjectCommand(evals, datum, ModifierKeyHelper.IsPressed(Keys.Control), DoDrop));
            return true;
        }

        static bool DoDrop(ICollection<IEvaluation> evals, IEvaluation targetEval, bool copy)
        {
            // Copying goes through AnnotationHelper; moving has the datum's master adopt the
            // masters of the dropped objects.
            if (copy)
                OblaLio.Annotations.AnnotationHelper.CopyAnnotations(evals, targetEval);
            else
                targetEval.GetMaster<IEvaluation>().AdoptChildren(evals.GetMasters<IEvaluation>());
            return true;
        }
    }
}
