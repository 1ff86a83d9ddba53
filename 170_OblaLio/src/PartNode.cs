/*
 * Shows one part as a node in the structure tree and builds that node's visibility, selection,
 * delete and drag-drop behaviour, its context menu and its child nodes. UpdateCore is the main
 * path: it refreshes the caption, font, colour and check state, then collects the folder
 * evaluations and the other child evaluations and hands them to UpdateNodes. The folder fields and
 * lastDefUpdateStateForChildren carry state from one update to the next. Each folder helper sets
 * that state to ObjectId.Empty whenever it swaps a folder object, and Empty forces a full rebuild
 * of the children. When the state matches the master definition's current update state, the
 * existing child nodes are refreshed in place and no child list is built. MenuOpening passes a
 * running index by ref through one of three menu builders, and that index decides whether any menu
 * is shown.
 */
#region Using directives

using OblaLio.Collections;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Drawing;

using OblaLio.Geometry;

using OblaLio.Modeler;

using Microsoft.CSharp;

using System;

using System.Collections.Generic;

using System.Collections;

using System.Diagnostics;

using System.Linq;

using System.Windows.Forms;

using System.Drawing;

using Point = System.Drawing.Point;

using OblaLio.SheetMetal;


using OblaLio.UserInterface;

using OblaLio.UICommands;
using OblaLio.Sketch;
using OblaLio.Structure.Children;
using OblaLio.Tools;

#endregion

namespace OblaLio
{
    /// <summary>
    /// Wraps an IPart evaluation. The folder fields keep the same folder evaluation objects from
    /// one update to the next, as long as each stays valid for this part.
    /// </summary>
    class PartNode: PartiallyExpandableEvaluationNode<IPart>
    {
        // This class manages the representation of a part node, which manages elements of database (curves, beams etc) and nodes

        #region Member Fields
        ICurveFolder curveFolder;
        /// <summary>
        /// Like curveFolder, each folder field is filled lazily by its helper when the part has
        /// matching content and set to null when it has none. UpdateCore also sets every folder
        /// field to null when the part is concealed, so concealed parts hold no folder objects.
        /// </summary>
        IBeamsFolder beamsFolder;
        ISectionFolder sectionsFolder;
        IBeamProfilesFolder beamProfilesFolder;
        ISheetMetalTextFolder sheetMetalTextFolder;
        IGDTFolder gdtFolder;
        ISpotWeldFolder spotWeldFolder;
        IWeldFolder weldFolder;
        /// <summary>
        /// The master definition's update state recorded after the last full rebuild of the
        /// children. ObjectId.Empty means the state is unknown, and the next UpdateCore then
        /// rebuilds the children instead of reusing the existing nodes. Folder helpers, mates that
        /// belong elsewhere, and the legacy caption path all reset it to Empty.
        /// </summary>
        ObjectId lastDefUpdateStateForChildren;
        /// <summary>
        /// Set on each UpdateCore from the master document's IsComplete flag and read by
        /// IntrinsicForeColor.
        /// </summary>
        bool isIncomplete;
        #endregion

        #region Constructor
        /// <summary>
        /// All fields start as null, Empty or false. Because lastDefUpdateStateForChildren starts
        /// Empty, the first UpdateCore that reaches the children always does a full rebuild.
        /// </summary>
        public PartNode(StructureTreeView treeView, IPart obj) : base(treeView, obj)
        {
        }
        #endregion

        #region Overriden properties

        /// <summary>
        /// Rule out beam profile parts that are not the root part of their design context
        /// </summary>
        public override bool ExplicitVisibility
        {
            get
            {
                IPart part = this.Evaluation;
                if (part != null && part.Type == PartType.BeamProfile)
                {
                    // The design context is looked up against the active window. A beam profile
                    // part is hidden only when a context exists and its root is a different part.
                    // A null context leaves the part visible.
                    IDesignContext dc = DesignContextHelper.GetDesignContext(InteractionWindow.ActiveWindow, null, part);
                    if (dc != null && dc.RootPart != part)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Starts from the base evaluations and adds three more groups: parts from documents that
        /// are not complete, the sketch curves, notes and barcode labels on this part's datums, and
        /// finally the block volumes of any blocking evaluation in that combined list.
        /// </summary>
        public override ICollection<IEvaluation> GetEvaluationsForVisibility()
        {
            List<IEvaluation> ret = new List<IEvaluation>();
            ret.AddRange(base.GetEvaluationsForVisibility());

            // adding dependent evaluations for the unloaded components part.
            foreach (IPart part in Evaluation.WalkParts)
            {
                // Each walked part is checked through its master's document. Parts whose document
                // is not fully loaded are added as their own evaluations.
                if (!part.Master().Context.Document.IsComplete)
                    ret.Add(part);
            }

            // Add the sketch curves, notes and barcode labels lying on the datums of this part.
            foreach (IDatum datum in this.Evaluation.GetChildren<IDatum>())
            {
                ISketch sketch = SketchHelper.GetSketch(datum);
                if (sketch != null)
                    ret.AddRange(sketch.SketchCurves);
                ret.AddRange(datum.GetChildren<INote>());
                ret.AddRange(datum.GetChildren<IBarcodeLabel>());
            }

            // Block volumes go into a separate list first because ret is being enumerated in the
            // loop below. Adding to a List while enumerating it makes the enumerator throw
            // InvalidOperationException.
            List<IEvaluation> blockVols = new List<IEvaluation>();
            foreach (IEvaluation retval in ret)
            {
                IBlocking block = retval as IBlocking;
                if (block != null)
                {
                    foreach (IBlockVolume blockVol in block.BlockVolumes)
                    {
                        blockVols.Add(blockVol);
                    }
                }
            }
            if (blockVols.Any())
                ret.AddRange(blockVols);

            return ret;
        }

        /// <summary>
        /// The children of this node (mainly for the "folder" nodes)
        /// </summary>
        /// <see cref="BeamsFolder"/>
        /// <see cref="SectionFolder"/>
        public override ICollection<IEvaluation> GetChildren()
        {
            // The children are worked out against the root part of the active window, so the same
            // part can list different children in different windows.
            return PartWalkHelper.GetPartChildren(this.Evaluation, CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow));
        }

        public override ICollection<IEvaluation> GetEvaluationsForDelete()
        {
            // Only two cases return deletable evaluations: a part occurrence whose immediate
            // instance is a part component, and a redline part. Every other part returns the
            // shared empty collection, so delete commands get nothing to act on.
            IPartOcc part = this.Evaluation as IPartOcc;
            if (part != null && part.ImmediateInstance is IPartComponent)
            {
                return base.GetEvaluationsForDelete();
            }

            // Explicitly prevent the user from selecting a component and deleting its part, square nodes represent the ability to delete a component
            if (this.Evaluation is IRedlinePart)
            {
                return base.GetEvaluationsForDelete();
            }
            else
            {
                return Collections.EmptyCollection<IEvaluation>.Default;
            }
        }

        public override IEvaluation GetEvaluationForSelection()
        {
            // For a live occurrence placed by a part component, selecting the node selects that
            // component instead of the part occurrence. The IsAlive check keeps a stale occurrence
            // from passing its instance on.
            IPartOcc part = this.Evaluation as IPartOcc;
            if (part != null && part.IsAlive() && part.ImmediateInstance is IPartComponent)
            {
                return part.ImmediateInstance;
            }

            return base.GetEvaluationForSelection();
        }

        /// <summary>
        /// Whether this part can have children: return <c>false</c> for beam profile occurrences
        /// </summary>
        public override bool CanHaveChildren
        {
            get
            {
                // Beam profile occurrences are not expanded.
                if (this.Evaluation is IOccurrence)
                {
                    // Occurrences of either beam profile type never expand. A beam profile that is
                    // not an occurrence falls through to the child-count test.
                    if ((this.Evaluation.Type == PartType.BeamProfile) || (this.Evaluation.Type == PartType.BeamProfileLW))
                        return false;
                }
                // The test uses the master's definition, so an occurrence is expandable exactly
                // when its master definition holds at least one child id.
                return this.Evaluation.Master().Definition.ChildIds.Count > 0;
            }
        }

        /// <summary>
        /// This part may be invisible (concealed inside other parts)
        /// </summary>
        public override bool IsAlwaysInvisible
        {
            get
            {
                try
                {
                    // only for valid parts
                    IPart part = this.Tag as IPart;
                    // The test reads Tag rather than Evaluation. A tag that is not an IPart or is
                    // deleted counts as not always invisible, so the node stays eligible for
                    // display.
                    if ((part == null) || part.IsDeleted)
                        return false;

                    // With no active window or view there is nothing to test concealment against,
                    // so the part is treated as visible.
                    if (InteractionWindow.ActiveWindow == null || InteractionWindow.ActiveWindow.ActiveView == null)
                        return false;

                    // Check in model space, also when the part comes from a drawing view.
                    part = part.ConvertToModelSpace<IPart>();

                    // Check for the unfolded sheet metal parts.
                    IPartOcc fp = part as IPartOcc;
                    // The part has already been converted to model space, so a part reached
                    // through a drawing view is tested the same way as the model part.
                    if (fp != null)
                    {
                        ISheetMetalUnfoldInfo smui = SheetMetalUnfoldInfo.GetUnfoldInfo(fp.Master);
                        // For an occurrence of an unfolded sheet metal master, the part counts as
                        // not always invisible when the recorded folded part differs from the
                        // master of the part that holds this instance. In every other case the
                        // concealment test in model space decides.
                        if (smui != null && smui.FoldedPart != (fp.ImmediateInstance.Parent as IPart).GetMaster())
                            return false;
                    }

                    // Keep the visibility unchanged if the p is concealed
                    return part.IsConcealedInside(Part.GetModelSpace(part));
                }
                catch (EvaluationDeletedException)
                {
                    // The part may be deleted while the tree is being updated; just exit instead of crashing.
                    return false;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }


        #endregion

        #region Overridden methods

        // Adds all the menu items for this node type.
        public override void MenuOpening(MenuEventArgs e, int index)
        {
            // If any body is lightweight, only the first convert command is offered. Otherwise the
            // second convert command is offered only while the incubator flag is on.
            if (Evaluation.WalkAllBodies.Any(p => p.IsLightweight))
            {
                e.InsertMenuItem(index++, "ConvertPartToParasolid");
            }
            else
            {
                //incubator features to be kept behind flag
                if (IncubatorOptions.EnableStrideBackToLightweight)
                {
                    if (Evaluation.WalkAllBodies.All(p => !p.IsLightweight))
                    {
                        e.InsertMenuItem(index++, "ConvertPartToStride");
                    }
                }
            }



            // Suspending sheet metal needs both the tab-rework flag and a single-body part of
            // either kind. Export, below, is limited to the non-lightweight single-body type.
            if (LegacyHelper.SheetMetalTabRework)
            {
                if (Evaluation != null)
                {
                    // Allow suspending the sheet metal of a single body part.
                    if (Evaluation.Type == PartType.SingleBody || Evaluation.Type == PartType.SingleBodyLW)
                        e.InsertMenuItem(index++, "SmtSuspendSheetMetal");
                }
            }

            if (Evaluation != null && Evaluation.Type == PartType.SingleBody)
                e.InsertMenuItem(index++, "SmtExportSheetMetalProperties");

            // The remove-pattern command is offered only for a component pattern that has at least
            // one member. An empty pattern gets no item.
            var componentPatternContainer = this.Evaluation as IComponentPattern;
            if (componentPatternContainer != null
                && componentPatternContainer.Members.Any())
            {
                e.InsertMenuItem(index++, "RemovePattern");
            }

            // Exactly one builder runs. An active redline context wins, then the BeamProfile type,
            // and everything else, including BeamProfileLW, gets the general part menu.
            IRedlineContext redlineContext = StructureViewPanel.GetActiveContext<IRedlineContext>();
            if (redlineContext != null)
            {
                AddRedlinePartMenuItems(ref index, this.Evaluation, e, redlineContext);
            }
            else if (this.Evaluation.Type == PartType.BeamProfile)
                AddBeamProfilePartMenuItems(ref index, this, e, this.Evaluation);
            else
            {
                AddPartMenuItems(ref index, this, e, this.Evaluation);
            }
            // Cancel is set only when the final index is zero. For example, a caller that starts
            // at index 0 and gets no items cancels the menu, while a caller that starts at 3 never
            // cancels here, even if nothing was added.
            e.Cancel = index == 0;		// no menu is shown if no menu items were added
        }

        private static int AddRedlinePartMenuItems(ref int index, IPart part, MenuEventArgs e, IRedlineContext redlineContext)
        {
            // Parts that are not redline parts open as components, and redline parts open as
            // slides.
            if (!(part is IRedlinePart))
            {
                e.InsertMenuItem(index++, "OpenComponent");
            }
            else
            {
                e.InsertMenuItem(index++, "OpenSlide");
            }

            // Making the part active, and the choice between delete and rename below, both depend
            // on whether the part sits under the redline context's base root part.
            bool isChildOfBasePart = RedlineDiffHelper.IsChildOfBasePart(redlineContext.RootPart, part);
            if (isChildOfBasePart)
            {
                e.InsertMenuItem(index++, "MakeActiveNode");
            }
            e.AppendSubMenu(UICommandHelper.MakeSubMenu("LightweightSubmenu", new string[] { "LoadComponentOnly", "LoadComponent", "MakeLightweightComponentOnly", "MakeLightweight" }));
            // AppendSubMenu takes no position, so index is advanced by hand to count the submenu.
            // This keeps the returned count, and any later insert positions, in step.
            index++;

            // CAD-10764 - Slide needs its own menu items, delete is disabled to prevent slide corruption
            if (!isChildOfBasePart)
            {
                e.InsertMenuSeparator(index++);
                e.InsertMenuItem(index++, "DeleteNode");
            }
            else if (part == redlineContext.RootPart)
            {
                e.InsertMenuSeparator(index++);
                e.InsertMenuItem(index++, "RenameNode");
            }
            return index;
        }


        /// <summary>
        /// Is the part the root part of the window's design and the object shown in the window
        /// </summary>
        /// <param name="window"></param>
        /// <param name="part"></param>
        /// <returns></returns>
        public static bool IsRootPartOfDocumentAndWindow(IInteractionWindow window, IPart part)
        {
            // Every missing link in the chain (window, evaluation context, design) returns false.
            // Otherwise the result is true only when the part is the design's root and is also the
            // object the window displays.
            if (window == null)
                return false;

            IEvalContext evalContext = window.EvalContext;
            if (evalContext == null)
                return false;

            IDesign design = Design.GetDesign(evalContext);
            if (design == null)
                return false;

            return part == design.RootPart && window.Object == part;
        }

        private static int AddPartMenuItems(ref int index, CustomTreeNode node, MenuEventArgs e, IPart part)
        {
            bool isRootPart = false;
            bool isInActiveWindow = false;

            if (part != null)
            {
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window != null)
                {
                    isInActiveWindow = IsRootPartOfDocumentAndWindow(window, part);
                    // The two flags never hold together. For example, the design root shown in its
                    // own window gives isInActiveWindow true and isRootPart false, so neither
                    // OpenRootPartWindow nor OpenComponent is added. A part that is root in some
                    // other context gives only isRootPart, which adds OpenRootPartWindow.
                    isRootPart = DesignContextHelper.IsRootPartInAnyContext(window.RootContext, part) && !isInActiveWindow;
                }
            }

            e.InsertMenuItem(index++, "NewComponentNode");
            e.InsertMenuItem(index++, "PlaceInComponent");

            // Create Separate Components appears only when the command manager reports the command
            // as enabled at the time the menu opens.
            if (UICommandManager.Instance.IsUICommandEnabled("CreateSeparateComponents", true))
            {
                e.InsertMenuItem(index++, "CreateSeparateComponents");
            }

            e.InsertMenuSeparator(index++);
            e.InsertMenuItem(index++, "MakeActiveNode");
            if (isRootPart)
                e.InsertMenuItem(index++, "OpenRootPartWindow");

            if (RuntimeHelper.IsAcisOblaLio)
            {
                e.AppendSubMenu(UICommandHelper.MakeSubMenu("LightweightSubmenu", new string[] { "LoadComponentOnly", "LoadComponent", "MakeLightweightComponentOnly", "MakeLightweight" }));
                // Same reason as in the redline menu: the appended submenu is counted by hand so
                // that index stays equal to the number of entries.
                index++;
            }

            if (!isInActiveWindow)
                e.InsertMenuItem(index++, "OpenComponent");

            e.InsertMenuItem(index++, "DeleteEmptyComponents");
            e.InsertMenuItem(index++, "FlattenAssembly");
            List<string> componentTransferCmds = null;
            // Both transfer submenus hold five commands in the same order. Only the second entry
            // changes: update-from-source when special results are active, replace otherwise.
            if (ApplicationHelper.Instance.SpecialResultsActive)
            {
                componentTransferCmds = new List<string>() { "MakeIndependent", "UpdateSourceFromCAD", "InternalizeComponent", "InternalizeComponentRecursively", "ExternalizeComponent" };
            }
            else
            {
                componentTransferCmds = new List<string>() { "MakeIndependent", "ReplaceComponent", "InternalizeComponent", "InternalizeComponentRecursively", "ExternalizeComponent" };
            }
            e.AppendSubMenu(UICommandHelper.MakeSubMenu("ComponentTransferSubMenu", componentTransferCmds.ToArray<string>()));
            index++;

            // Import Groups is added only for occurrences whose master has a stored selection
            // table holding at least one named selection.
            var partOcc = part as IOccurrence;
            if (partOcc != null)
            {
                // Show 'Import Groups' for components that have stored selection sets.
                IStoredSelectionTable storeSetTable = StoredSelectionHelper.GetStoredSelectionTable(part.Master());
                if (storeSetTable != null && storeSetTable.GetChildren<INamedSelection>().Count > 0)
                {
                    e.InsertMenuItem(index++, "ImportComponentGroups");
                }
            }

            // Offer excluding from planar clipping when clipping is in use in the active design window.
            DesignWindow designWindow = InteractionWindow.ActiveWindow as DesignWindow;
            // Excluding from planar clipping is offered only in a design window, and only when
            // this part is already excluded in the active view or the window has at least one clip
            // datum.
            if (designWindow != null)
            {
                if (designWindow.ActiveView.IsAnyExcludeFromClip(part) || designWindow.ClipDatums.Count > 0)
                    e.InsertMenuItem(index++, "ExcludeFromPlanarClipping");
            }

            // The shared helper adds delete and rename and advances index by ref, so the Lock and
            // Check Geometry items after it land after those entries.
            NodeHelper.AddDeleteRenameMenuItems(node, e, ref index);
            e.InsertMenuItem(index++, "Lock");
            e.InsertMenuItem(index++, "CheckGeometry");


            // The BOM section appears under this license flag, and only when the part is not the
            // displayed root of the active window. It looks at the whole current selection, not
            // just this node's part.
            if (License.Instance.IsTorbeFen && !isInActiveWindow)
            {
                e.InsertMenuSeparator(index++);
                IInteractionContext selectionContext = InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>();
                bool addAddBomOption = false;
                bool addRemoveBomOption = false;
                bool? legacyValue = null;
                bool? datastoreValue = null;

                // For each selected component, a datastore value read from the source occurrence's
                // master under "@BomInclude" offers Add when false and Remove when true. When no
                // datastore value was read, the most recently read legacy InBom value decides in
                // the same way, and Add is offered when neither value exists. For example,
                // selecting one component stored as false and one stored as true offers both
                // items.
                foreach (IEvaluation eval in selectionContext.Selection)
                {
                    IComponent component = eval as IComponent;
                    if (component != null)
                    {
                        ICustomBoolAttribute legacyAttrInbom = CustomAttributeHelper.GetCustomAttribute<ICustomBoolAttribute>(component.Master(), ReservedAttributeName.InBom);
                        if (legacyAttrInbom != null)
                        {
                            legacyValue = legacyAttrInbom.Value;
                        }

                        // The out parameter overwrites datastoreValue on every component.
                        // legacyValue is overwritten only when the InBom attribute is found.
                        BillOfMaterials.TryGetPropertyValueByName(component.SourceOccurrence.Master, "@BomInclude", out datastoreValue);

                        if (datastoreValue != null)
                        {
                            if (addAddBomOption == false && datastoreValue == false)
                            {
                                addAddBomOption = true;
                            }
                            if (addRemoveBomOption == false && datastoreValue == true)
                            {
                                addRemoveBomOption = true;
                            }
                        }

                        // A component that carries neither kind of BOM value is treated as not yet
                        // in the BOM, so Add is offered.
                        if ((addAddBomOption == false) && (datastoreValue == null) && (legacyValue == null))
                        {
                            addAddBomOption = true;
                        }

                        if (legacyValue != null && datastoreValue == null)
                        {
                            if (addAddBomOption == false)
                            {
                                if (legacyValue == false)
                                {
                                    addAddBomOption = true;
                                }
                            }
                            if (addRemoveBomOption == false)
                            {
                                if (legacyValue == true)
                                {
                                    addRemoveBomOption = true;
                                }
                            }
                        }

                        // Once both items qualify, no later component can change the outcome, so
                        // the scan stops early.
                        if (addAddBomOption && addRemoveBomOption)// Add or remove both already met no need to continue checking
                        {
                            break;
                        }
                    }
                }

                if (addAddBomOption)
                {
                    e.InsertMenuItem(index++, "AddToBom");
                }
                if (addRemoveBomOption)
                {
                    e.InsertMenuItem(index++, "RemoveFromBom");
                }
                // For order edit selection count must be one
                if (selectionContext.Selection.Count == 1)
                {
                    e.InsertMenuItem(index++, "RsEditOrderingInfo");
                }
                // For view on web, check stock, view datasheet. Selection count must be one and bom values must be added
                if (selectionContext.Selection.Count == 1 && datastoreValue != null)
                {
                    e.InsertMenuItem(index++, "RsGoToProductPage");
                    e.InsertMenuItem(index++, "RsCheckStock");
                    e.InsertMenuItem(index++, "RsViewDatasheet");
                }
            }
            // When the part is the displayed root and exactly one item is selected, a BOM-creation
            // submenu is appended and counted by hand like the other submenus.
            if (License.Instance.IsTorbeFen & isInActiveWindow)
            {
                if (InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>().Selection.Count == 1)
                {
                    e.InsertMenuSeparator(index++);
                    e.AppendSubMenu(UICommandHelper.MakeSubMenu("CreateBillOfMaterialscContextMenu", "RsBomTableFullDetail", "CreateTopLevelBom"));
                    index++;
                }
            }

            // The two body-check debug items are appended last and only when the session shows
            // debug options.
            if (Session.ShowDebugOptions)
            {
                e.InsertMenuSeparator(index++);
                e.InsertMenuItem(index++, "DebugCheckBody30");
                e.InsertMenuItem(index++, "DebugCheckBody70");
            }

            return index;
        }

        private static int AddBeamProfilePartMenuItems(ref int index, CustomTreeNode node, MenuEventArgs e, IPart part)
        {
            // Editing is offered only for occurrences whose master has no user attribute named
            // exactly "@Imported_Beam_Profile". string.Equals(string) compares ordinally, so the
            // case must match. Parts that are not occurrences never get the edit item.
            bool addEditMenuItem = true;

            if (part is IOccurrence)
            {
                foreach (var attr in part.Master().GetChildren<ICustomUserAttribute>())
                {
                    if (attr.Name.Equals("@Imported_Beam_Profile"))
                    {
                        addEditMenuItem = false;
                        break;
                    }
                }
            }
            else
                addEditMenuItem = false;

            if (addEditMenuItem)
                e.InsertMenuItem(index++, "CaeEditBeamProfile");

            e.InsertMenuItem(index++, "CaeSaveBeamProfile");

            e.InsertMenuItem(index++, "ImportComponentGroups");


            // In this menu the debug items come before delete, rename and lock, unlike the general
            // part menu where they come last.
            if (Session.ShowDebugOptions)
            {
                e.InsertMenuSeparator(index++);
                e.InsertMenuItem(index++, "DebugCheckBody30");
                e.InsertMenuItem(index++, "DebugCheckBody70");
            }

            NodeHelper.AddDeleteRenameMenuItems(node, e, ref index);
            e.InsertMenuItem(index++, "Lock");
            return index;
        }

        public override int GetImage(out int overlayIndex)
        {
            // The presenter picks the base image and an overlay from the part and the node's check
            // state. The suppress overlay is then applied on top and may change overlayIndex.
            PartPresenter presenter = new PartPresenter();
            int imageIndex = presenter.GetImage(this.Evaluation, this.State, out overlayIndex);
            AddSuppressOverlay(ref overlayIndex);
            return imageIndex;
        }

        /// <summary>
        /// Gets the list of beam evaluations in the part.
        /// </summary>
        /// <param name="part">The part to check.</param>  
        /// <param name="curvesFolder">The curves folder.</param>  
        /// <returns>
        /// Returns the list of beam evaluations
        /// </returns>
        private static IList<IEvaluation> GetBeamsFolderList(IPart part, ref IBeamsFolder curvesFolder, ref ObjectId lastDefUpdateStateForChildren)
        {
            // Remembers the current folder reference, builds the list, and sets the children state
            // to Empty whenever the reference changed. For example, the first beam added to a part
            // turns null into a new folder, and removing the last beam turns the folder back into
            // null. Either change forces UpdateCore to rebuild the children.
            IBeamsFolder oldCurvesFolder = curvesFolder;
            IList<IEvaluation> ret = GetBeamsFolderList(part, ref curvesFolder);
            if (curvesFolder != oldCurvesFolder)
                lastDefUpdateStateForChildren = ObjectId.Empty;
            return ret;
        }
        private static IList<IEvaluation> GetBeamsFolderList(IPart part, ref IBeamsFolder curvesFolder)
        {
            // A beams folder exists only while the part has at least one beam. An existing folder
            // is reused unless it is null, deleted, or belongs to another parent. With no beams
            // the field becomes null and the returned list is empty.
            LazyList<IEvaluation> ret = new LazyList<IEvaluation>();
            if (part.GetChildren<IBeam>().Count > 0)
            {
                if (curvesFolder == null || curvesFolder.IsDeleted || curvesFolder.Parent != part)
                    curvesFolder = BeamsFolder.Create(part);
                ret.Add(curvesFolder);
            }
            else
                curvesFolder = null;
            return ret.List;
        }

        private static IList<IEvaluation> GetSectionsFolderList(IPart part, ref ISectionFolder curvesFolder, ref ObjectId lastDefUpdateStateForChildren)
        {
            // Same change detection as the beams wrapper, applied to the sections folder.
            ISectionFolder oldCurvesFolder = curvesFolder;
            IList<IEvaluation> ret = GetSectionsFolderList(part, ref curvesFolder);
            if (curvesFolder != oldCurvesFolder)
                lastDefUpdateStateForChildren = ObjectId.Empty;
            return ret;
        }
        private static IList<IEvaluation> GetSectionsFolderList(IPart part, ref ISectionFolder curvesFolder)
        {
            // Follows the beams rule, keyed on cross sections: a section folder only while the
            // part holds at least one, reused while still valid.
            LazyList<IEvaluation> ret = new LazyList<IEvaluation>();
            if (part.GetChildren<ICrossSection>().Count > 0)
            {
                if (curvesFolder == null || curvesFolder.IsDeleted || curvesFolder.Parent != part)
                    curvesFolder = SectionFolder.Create(part);
                ret.Add(curvesFolder);
            }
            else
                curvesFolder = null;
            return ret.List;
        }

        private static IList<IEvaluation> GetBeamProfilesFolderList(IPart part, ref IBeamProfilesFolder beamProfilesFolder, ref ObjectId lastDefUpdateStateForChildren)
        {
            IBeamProfilesFolder oldCurvesFolder = beamProfilesFolder;
            IList<IEvaluation> ret = GetBeamProfilesFolderList(part, ref beamProfilesFolder);
            if (beamProfilesFolder != oldCurvesFolder)
                lastDefUpdateStateForChildren = ObjectId.Empty;
            return ret;
        }
        private static IList<IEvaluation> GetBeamProfilesFolderList(IPart part, ref IBeamProfilesFolder beamProfilesFolder)
        {
            LazyList<IEvaluation> ret = new LazyList<IEvaluation>();
            // The first component returned by GetBeamProfiles creates or reuses the folder, and
            // the loop then breaks. Profiles that are not components never create a folder, so a
            // part with only those ends with a null field and an empty list.
            foreach (IEvaluation eval in BeamProfilesFolder.GetBeamProfiles(part))
            {
                // CAD-20954 - Fix crash when component added to 'Beam Profiles' folder after unload.
                if (eval is IComponent)
                {
                    if (beamProfilesFolder == null || beamProfilesFolder.IsDeleted || beamProfilesFolder.Parent != part)
                    {
                        // For an occurrence, the folder is built on the master and mapped to the
                        // matching occurrence, so the folder's Parent can match this occurrence
                        // the next time the reuse check runs.
                        if (part is IPartOcc)
                        {
                            IPartOcc partOcc = part as IPartOcc;
                            IBeamProfilesFolder profilesFolder = new BeamProfilesFolder(partOcc.Master, false);
                            beamProfilesFolder = partOcc.GetEquivalentOccurrence<IBeamProfilesFolder>(profilesFolder);
                        }
                        else
                            beamProfilesFolder = new BeamProfilesFolder(part, false);
                    }
                    ret.Add(beamProfilesFolder);
                    break;
                }
            }
            if (ret.Count == 0)
                beamProfilesFolder = null;
            return ret.List;
        }

        /// <summary>
        /// Caption notes do not show up in the sketch curves of their containers. Thus we need to manually check for them
        /// and add them to our list of sketch curves.
        /// </summary>
        /// <param name="parent">The evaluation whose sketch curve containers are searched for caption sketch curves</param>
        /// <returns></returns>
        private static List<ISketchCurve> GetSketchCurves(IEvaluation parent)
        {
            // For each sketch-curve container that has curves, the master container's presentation
            // captions are scanned. Captions whose subject is a sketch curve owned by that master
            // are kept, and each is mapped back to its occurrence under the container, so the
            // results match the part that was passed in.
            List<ISketchCurve> ret = new List<ISketchCurve>();
            foreach (ISketchCurveContainer container in parent.GetChildren<ISketchCurveContainer>())
            {
                if (container.HasAnySketchCurves)
                {
                    ISketchCurveContainer master = Occurrence.GetMaster<ISketchCurveContainer>(container);
                    foreach (ICaption caption in Presentation.GetPresentation(master).Captions)
                    {
                        if ((caption.Subject != null) && (caption.Subject.Parent == master))
                        {
                            ISketchCurve captionSketchCurve = caption.Subject as ISketchCurve;
                            if (captionSketchCurve != null)
                            {
                                ret.Add(Occurrence.GetEquivalentOccurrence<ISketchCurve>(container, captionSketchCurve));
                            }
                        }
                    }
                }
            }
            return ret;
        }

        #endregion

        #region DragDrop

        public override bool AllowDrop(TreeNode draggedNode, Point? targetPoint)
        {
            // Drops are refused when this part cannot take them (a redline part), when the dragged
            // node is not an evaluation node or carries nothing, or when any dragged item is a DCM
            // sketch-curve container. Otherwise validation checks only the first dragged
            // evaluation, with Control meaning copy.
            IPart targetPart = GetTargetPartForDrop();
            if (targetPart == null) return false;
            EvaluationNodeBase evalNodeBase = draggedNode as EvaluationNodeBase;
            if (evalNodeBase == null) return false;
            ICollection<IEvaluation> evaluationsForDragDrop = evalNodeBase.GetEvaluationsForDragDrop();
            if (evaluationsForDragDrop.Count == 0) return false;
            // CAD-11160: The structure tree can't currently handle moving curves to 
            // a new component.
            if (evaluationsForDragDrop.Any(p => p is IDCMSketchCurveContainer))
            {
                return false;
            }
            return MoveOrCopyObjectCommand.ValidateArguments(evaluationsForDragDrop.GetFirstMember(), targetPart, ModifierKeyHelper.IsPressed(Keys.Control));
        }

        public override bool Drop(TreeNode draggedNode, ICollection<TreeNode> selectedNodes, Point? targetPoint)
        {
            IPart targetPart = null;
            List<ICommand> commands = new List<ICommand>();
            IEvaluation home = GetEvaluationsForDragDrop().First();
            // Reordering applies only when a drop point is given, the first dragged evaluation is
            // a component, and this node's evaluation is an occurrence. Any other drop falls
            // through to moving into this part.
            if (targetPoint != null && (draggedNode as EvaluationNodeBase).GetEvaluationsForDragDrop().First() is IComponent && Evaluation is IOccurrence)
            {
                Point tp = targetPoint.Value;
                DragDropCode pos = DragDropCode.None;
                // A point within 3 pixels of either edge picks the placement. For bounds Top 100
                // and Bottom 118, Y 101 gives Before, Y 116 gives After, and Y 110 gives None,
                // which falls through to moving into this part. On a row shorter than 6 pixels
                // both tests can pass, and After wins because it is assigned second.
                if (tp.Y < this.Bounds.Top + 3)
                    pos = DragDropCode.Before;
                if(tp.Y > this.Bounds.Bottom - 3)
                    pos = DragDropCode.After;
                if (pos != DragDropCode.None)
                {
                    // The target becomes the parent of this node's own first drag evaluation, so
                    // dropped items are placed before or after it within that parent. Each
                    // evaluation of each selected node gets its own command, and these are
                    // combined into one command named after the first and executed once.
                    targetPart = home.Parent as IPart;
                    foreach (EvaluationNodeBase node in selectedNodes.Filter<EvaluationNodeBase>())
                    {
                        foreach (IEvaluation eval in node.GetEvaluationsForDragDrop())
                        {
                            commands.Add(new MoveOrCopyObjectCommand(TreeView.StructureView, eval, targetPart, home, pos, ModifierKeyHelper.IsPressed(Keys.Control)));
                        }
                    }
                    if (commands.Count > 0)
                    {
                        Session.Current.ExecuteCommand(CommandArrayCommand.MakeCommandFromCommands(commands, commands[0].Name));
                        return true;
                    }
                    return false;
                }
            }

            targetPart = GetTargetPartForDrop();
            if (targetPart == null) return false;
            // The move into this part takes the evaluations of all selected evaluation nodes, not
            // just the dragged node. Control turns the move into a copy.
            IEvaluation[] evals = selectedNodes.Filter<EvaluationNodeBase>().SelectMany(n => n.GetEvaluationsForDragDrop()).ToArray();
            if (evals.Length == 0) return false;
            Session.Current.ExecuteCommand(new MoveOrCopyObjectCommand(evals, targetPart, ModifierKeyHelper.IsPressed(Keys.Control)));
            return true;
        }

        /// <summary>
        /// Gets the target part to moved/copied into by drag drop.
        /// </summary>
        private IPart GetTargetPartForDrop()
        {
            // Redline parts return null, which makes both AllowDrop and the move-into path of Drop
            // refuse the drop.
            IPart targetPart = this.Evaluation;
            if (targetPart is IRedlinePart) return null;
            return targetPart;
        }
        #endregion

        public override Color IntrinsicForeColor
        {
            // Color.Empty means no override, so only parts from incomplete documents get the
            // special colour.
            get { return isIncomplete ? MultiSelectTreeView.IncompleteDocForeColor : Color.Empty; }
        }

        public bool IsBold
        {
            // Uses the same test as the font choice in UpdateCore: the node is the active window's
            // current part.
            get { return (this.Evaluation == CurrentPartHelper.GetCurrentPart(InteractionWindow.ActiveWindow)); }
        }

        /// <summary>
        /// Updates the node based on the active document
        /// </summary>
        /// <param name="updateChildren">Specifies if the children of this node should be updated</param>
        protected override bool UpdateCore(UpdateChildren updateChildren, IPart evaluation, IInteractionContext nativeContext)
        {
            // The base update runs first. Then caption, font, expansion and completeness are set,
            // concealed parts are cleared and left, and the check state is set. Children are
            // rebuilt only when updateChildren is not No.
            base.UpdateCore(updateChildren, evaluation, nativeContext);

            IPartOcc partOcc = evaluation as IPartOcc;
            IPart master = this.Evaluation.Master();

            IDocument doc = master.Context.Document;
            bool blockingExists = false;
            // blockingExists can be true only when the meshing integration flag is on, its tab is
            // visible, and the master document is a concrete Document. When true, it blocks the
            // reuse path below.
            if (IncubatorOptions.MelmedexMeshingIntegration)
            {
                if (ApplicationHelper.Instance.IMainForm.IsMelmedexMeshTabVisible)
                {
                    blockingExists = doc is Document ? ((Document)doc).HasBlocking() : false;
                }
            }
            string text;
            string inlineText;
            string toolTip;
            // The presenter supplies three separate strings: the node text, the inline display
            // text, and the tooltip.
            new PartPresenter().GetName(this.Evaluation, out text, out inlineText, out toolTip);
            Text = text;
            DisplayText = inlineText;
            ToolTipText = toolTip;
            NodeFont = (this.Evaluation == CurrentPartHelper.GetCurrentPart(InteractionWindow.ActiveWindow)) ? StructureViewPanel.BoldFont : StructureViewPanel.RegularFont;

            // A part the tree view reports as just created is expanded here so that its contents
            // show right away.
            if (treeView.RecentlyMadePart == evaluation)
                Expand();

            isIncomplete = !doc.IsComplete;

            // This branch runs only when the update is not forced. A forced update skips it and
            // goes on to state and children, even for a concealed part.
            if (updateChildren != UpdateChildren.Yes && this.IsAlwaysInvisible)
            {
                // The part is concealed, so clear the lastDefUpdateStateForChildren member
                // and force the part's children to be updated the next time the
                // node is made visible.
                this.lastDefUpdateStateForChildren = ObjectId.Empty;

                // all folders are invisible, so clear up the folders
                this.curveFolder = null;
                this.beamsFolder = null;
                this.sectionsFolder = null;
                this.beamProfilesFolder = null;
                this.sheetMetalTextFolder = null;
                this.gdtFolder = null;
                this.spotWeldFolder = null;
                this.weldFolder = null;

                // setting state to No ensures that this Node does not show in the structure tree.
                this.State = CheckState.No;

                // send an empty list of evaluations so that all the child nodes of this node get cleared up
                UpdateNodes(this.treeView, this, nativeContext, this.Nodes, Collections.EmptyCollection<IEvaluation>.Default, false);
                return true;  // update completed
            }

            // The check state comes from the tree view's visibility lookup. With
            // UpdateChildren.No, the update stops here, and the folders and children stay as they
            // were.
            State = treeView.GetVisibilityState(evaluation);
            if (updateChildren == UpdateChildren.No )
                return true;

            // Every folder helper and the child collection run inside the presentation suspend
            // scope. Any helper can set lastDefUpdateStateForChildren to Empty along the way, and
            // that disables the reuse path for this update.
            using (Presentation.CheckUpdateAndSuspend(master, this.treeView.CachedPres))
            {
                CurveFolder.GetCurveFolder(evaluation, ref this.curveFolder, ref this.lastDefUpdateStateForChildren);
                GDTFolder.GetGDTFolder(evaluation, ref this.gdtFolder, ref this.lastDefUpdateStateForChildren);

                // getting folders
                IList<IEvaluation> beamsFolderList = GetBeamsFolderList(evaluation, ref this.beamsFolder, ref this.lastDefUpdateStateForChildren);
                IList<IEvaluation> sectionsFolderList = GetSectionsFolderList(evaluation, ref this.sectionsFolder, ref this.lastDefUpdateStateForChildren);
                IList<IEvaluation> beamProfilesFolderList = GetBeamProfilesFolderList(evaluation, ref this.beamProfilesFolder, ref this.lastDefUpdateStateForChildren);

                SheetMetalTextFolder.GetSheetMetalTextFolder(evaluation, ref this.sheetMetalTextFolder, ref this.lastDefUpdateStateForChildren);
                SpotWeldFolder.GetSpotWeldFolder(evaluation, ref this.spotWeldFolder, ref this.lastDefUpdateStateForChildren);
                WeldFolder.GetWeldFolder(evaluation, ref this.weldFolder, ref this.lastDefUpdateStateForChildren);

                // A master without a definition gives Empty. Empty can never satisfy the reuse
                // test, so such parts rebuild their children on every update that reaches this
                // point.
                ObjectId defUpdateState = master.Definition != null ? master.Definition.UpdateState : ObjectId.Empty;
                bool childrenHaveChanged = false;

                ICollection<IMatingCondition> relevantMates = Collections.EmptyCollection<IMatingCondition>.Default;
                // Mates between the parent and this component are gathered only for an occurrence
                // placed by a part component whose parent is not a redline part. Every other part
                // keeps the empty collection.
                if (partOcc != null)
                {
                    IPartComponent componentForInstance = partOcc.ImmediateInstance as IPartComponent;
                    if (componentForInstance != null)
                    {
                        if (!(componentForInstance.Parent is IRedlinePart))
                        {
                            relevantMates = componentForInstance.GetMatingConditionsOfParentToComponent(MatingDependencyFilter.None);
                        }
                    }
                }
                if (relevantMates != null)
                {
                    // A mate owned by something other than this evaluation marks the children as
                    // changed. That skips the reuse path and leaves the state Empty after the
                    // rebuild, so the next update checks again.
                    foreach (IMatingCondition matingCondition in relevantMates)
                    {
                        if (matingCondition != null && matingCondition.Parent != evaluation)
                        {
                            childrenHaveChanged = true;
                            this.lastDefUpdateStateForChildren = ObjectId.Empty;
                            break;
                        }
                    }
                }

                // CAD-7492 & CAD 8282 Don't show folders until they are needed, but make sure we get rid of them if nothing is in them
                ICollection<IEvaluation> curveFolderList = this.curveFolder == null ? Collections.EmptyCollection<IEvaluation>.Default : Collections.CollectionHelper.Create<IEvaluation>(this.curveFolder);
                // Each folder becomes a one-item collection when it exists and an empty collection
                // otherwise, so the compound child list can list every folder unconditionally.
                ICollection<IEvaluation> sheetMetalTextFolderList = this.sheetMetalTextFolder == null ? Collections.EmptyCollection<IEvaluation>.Default : Collections.CollectionHelper.Create<IEvaluation>(this.sheetMetalTextFolder);
                ICollection<IEvaluation> gdtFolderList = this.gdtFolder == null ? Collections.EmptyCollection<IEvaluation>.Default : Collections.CollectionHelper.Create<IEvaluation>(this.gdtFolder);
                ICollection<IEvaluation> spotWeldFolderList = this.spotWeldFolder == null ? Collections.EmptyCollection<IEvaluation>.Default : Collections.CollectionHelper.Create<IEvaluation>(this.spotWeldFolder);
                ICollection<IEvaluation> weldFolderList = this.weldFolder == null ? Collections.EmptyCollection<IEvaluation>.Default : Collections.CollectionHelper.Create<IEvaluation>(this.weldFolder);
                // The existing nodes are reused only when the update is not forced, the recorded
                // state is known and equals the current definition state, and no blocking exists.
                // For example, if the state recorded at the last rebuild still matches, the
                // current nodes are refreshed and no child list is built.
                if (updateChildren != UpdateChildren.Yes && !this.lastDefUpdateStateForChildren.IsEmpty && this.lastDefUpdateStateForChildren == defUpdateState
                    && !blockingExists
                    )
                {
                    // A node holding only the EmptyNode placeholder always goes on to a real
                    // rebuild. A false return from the in-place refresh also falls through to the
                    // full rebuild below.
                    if (this.Nodes.Count != 1 || !(this.Nodes[0] is EmptyNode))
                    {
                        if (TryUpdateNodeswithUnchangedChildList(this.treeView, this, nativeContext, this.Nodes, false))
                        {
                            this.lastDefUpdateStateForChildren = defUpdateState;
                            return true;
                        }
                    }
                }

                ICollection<ISketchCurve> sketchCurves;
                // Under the legacy behaviour, caption sketch curves are added and
                // childrenHaveChanged is forced. The state is then stored as Empty, so such parts
                // rebuild their children on every update that reaches this point.
                if (LegacyBehavior.IsLegacy(1.21))
                {
                    sketchCurves = GetSketchCurves(evaluation);
                    childrenHaveChanged = true; // Just to force a reset.
                }
                else
                {
                    sketchCurves = Collections.EmptyCollection<ISketchCurve>.Default;
                }

                List<IEvaluation> allChildren = new List<IEvaluation>();
                foreach (IComponent comp in evaluation.Components)
                {
                    // A component without a source occurrence is listed as itself. Otherwise its
                    // source occurrence is listed, except when that source is a beam profile,
                    // lightweight beam profile, or lightweight analytic surface type, in which
                    // case it is left out.
                    IPart source = comp.SourceOccurrence;
                    if (source == null)
                    {
                        allChildren.Add(comp);
                    }
                    else if (source.Type != PartType.BeamProfile &&
                        source.Type != PartType.BeamProfileLW &&
                        source.Type != PartType.AnalyticSurfaceLW)
                    {
                        allChildren.Add(source);
                    }
                }

                // The patterned set is used to filter datums, coordinate systems and custom
                // objects, so items already shown through a pattern are not listed twice.
                ICollection<IEvaluation> patternedEvaluations = GetPatternedEvaluations(evaluation);
                List<ExpansionNode> expandedNodes = new List<ExpansionNode>();

                ICollection<IEvaluation> bodyChildren;
                // Under current behaviour, bodies pass through BodyChildren, which returns only
                // what the stored expansion states allow. If it holds 50 bodies but returns 20, an
                // expansion node is added and passed to UpdateNodes so the hidden rest can be
                // reached.
                if (LegacyBehavior.IsCurrent(1.331))
                {
                    IList<IDesignBody> childrenbodies = evaluation.GetChildren<IDesignBody>();
                    if (childrenbodies.Count == 0)
                    {
                        bodyChildren = Collections.EmptyCollection<IEvaluation>.Default;
                    }
                    else
                    {
                        BodyChildren bodyEvaluations = new BodyChildren(childrenbodies, false);
                        bodyChildren = bodyEvaluations.GetExpandedChildren(this.ExpansionStates);

                        if (bodyEvaluations.Count > bodyChildren.Count)
                        {
                            expandedNodes.Add(bodyEvaluations.GetExpansionNode<IPart>(this.TreeView, this.ExpansionStates));
                        }
                    }
                }
                else
                {
                    bodyChildren = new Collections.CollectionConverter<IDesignBody, IEvaluation>(evaluation.GetChildren<IDesignBody>());
                }
                // The two compound lists draw on the same sources in the same order. The only
                // difference is that the hide-tree variant leaves out the five analysis-mesh
                // control collections.
                if (IncubatorOptions.MelmedexMeshingIntegrationHideTree)
                {
                    ICollection<IEvaluation> children = Collections.CompoundCollection<IEvaluation>.Create(new Collections.CollectionConverter<IMatingCondition, IEvaluation>(relevantMates),
                                                                                                          allChildren,
                                                                                                          bodyChildren,
                                                                                                          new Collections.CollectionConverter<IMesh, IEvaluation>(evaluation.GetChildren<IMesh>()),
                                                                                                          new Collections.CollectionConverter<IEvaluationPattern, IEvaluation>(evaluation.GetChildren<IEvaluationPattern>()),
                                                                                                           GetReferenceGeometryChildren(evaluation, patternedEvaluations),
                                                                                                          new Collections.CollectionConverter<ISketchCurve, IEvaluation>(sketchCurves),
                                                                                                          curveFolderList, beamsFolderList, sectionsFolderList, beamProfilesFolderList,
                                                                                                          sheetMetalTextFolderList, gdtFolderList, spotWeldFolderList, weldFolderList,
                                                                                                          new Collections.CollectionConverter<IBillOfMaterials, IEvaluation>(evaluation.BillsOfMaterials),
                                                                                                          new Collections.CollectionConverter<IRefImage, IEvaluation>(evaluation.RefImages),
                                                                                                          new Collections.CollectionConverter<IPattern, IEvaluation>(evaluation.GetChildren<IPattern>()),
                                                                                                          new Collections.CollectionConverter<IDatumTarget, IEvaluation>(evaluation.GetChildren<IDatumTarget>()),
                                                                                                          new Collections.CollectionConverter<IMfgCurveTable, IEvaluation>(evaluation.GetChildren<IMfgCurveTable>()),
                                                                                                          new Collections.CollectionConverter<ISnippet, IEvaluation>(evaluation.GetChildren<ISnippet>()),
                                                                                                          GetBlockingEvaluation(evaluation),
                                                                                                          GetCustomObjects(evaluation, patternedEvaluations));
                                                                   
                    // The last argument is true only for a forced update, and the reuse path is
                    // skipped in that case.
                    UpdateNodes(this.treeView, this, nativeContext, this.Nodes, children, expandedNodes, updateChildren == UpdateChildren.Yes);
                }
                else
                {
                    ICollection<IEvaluation> children = Collections.CompoundCollection<IEvaluation>.Create(new Collections.CollectionConverter<IMatingCondition, IEvaluation>(relevantMates),
                                                                                                           allChildren,
                                                                                                           bodyChildren,
                                                                                                           new Collections.CollectionConverter<IMesh, IEvaluation>(evaluation.GetChildren<IMesh>()),
                                                                                                           new Collections.CollectionConverter<IEvaluationPattern, IEvaluation>(evaluation.GetChildren<IEvaluationPattern>()),
                                                                                                           GetReferenceGeometryChildren(evaluation, patternedEvaluations),
                                                                                                           new Collections.CollectionConverter<ISketchCurve, IEvaluation>(sketchCurves),
                                                                                                           curveFolderList, beamsFolderList, sectionsFolderList, beamProfilesFolderList,
                                                                                                           sheetMetalTextFolderList, gdtFolderList, spotWeldFolderList, weldFolderList,
                                                                                                           new Collections.CollectionConverter<IBillOfMaterials, IEvaluation>(evaluation.BillsOfMaterials),
                                                                                                           new Collections.CollectionConverter<IRefImage, IEvaluation>(evaluation.RefImages),
                                                                                                           new Collections.CollectionConverter<IPattern, IEvaluation>(evaluation.GetChildren<IPattern>()),
                                                                                                           new Collections.CollectionConverter<IDatumTarget, IEvaluation>(evaluation.GetChildren<IDatumTarget>()),
                                                                                                           new Collections.CollectionConverter<IMfgCurveTable, IEvaluation>(evaluation.GetChildren<IMfgCurveTable>()),
                                                                                                           new Collections.CollectionConverter<ISnippet, IEvaluation>(evaluation.GetChildren<ISnippet>()),
                                                                                                           new Collections.CollectionConverter<IAnalysisMeshEdgeControl, IEvaluation>(evaluation.GetChildren<IAnalysisMeshEdgeControl>()),
                                                                                                           new Collections.CollectionConverter<IAnalysisMeshFaceControl, IEvaluation>(evaluation.GetChildren<IAnalysisMeshFaceControl>()),
                                                                                                           new Collections.CollectionConverter<IAnalysisMeshFaceStyleControl, IEvaluation>(evaluation.GetChildren<IAnalysisMeshFaceStyleControl>()),
                                                                                                           new Collections.CollectionConverter<IAnalysisMeshBoundaryLayersControl, IEvaluation>(evaluation.GetChildren<IAnalysisMeshBoundaryLayersControl>()),
                                                                                                           new Collections.CollectionConverter<IAnalysisMeshMatchControl, IEvaluation>(evaluation.GetChildren<IAnalysisMeshMatchControl>()),
                                                                                                           GetBlockingEvaluation(evaluation),
                                                                                                           GetCustomObjects(evaluation, patternedEvaluations));

                    UpdateNodes(this.treeView, this, nativeContext, this.Nodes, children, expandedNodes, updateChildren == UpdateChildren.Yes);
                }
                // The state recorded here decides the next update: Empty forces another rebuild,
                // and the current definition state allows the reuse path.
                if (childrenHaveChanged)
                    this.lastDefUpdateStateForChildren = ObjectId.Empty; // Need to check the children again
                else
                    this.lastDefUpdateStateForChildren = defUpdateState;
            }

            return true;
        }

        #region Private Methods
        internal static ICollection<IEvaluation> GetBlockingEvaluation(IEvaluation eval)
        {
            // Blocking children are listed only when the meshing integration flag is on and the
            // user's advanced blocking tools setting is enabled. Either check failing returns the
            // shared empty collection.
            if (!IncubatorOptions.MelmedexMeshingIntegration)
                return Collections.EmptyCollection<IEvaluation>.Default;

            //enable advanced tool setting is there to toogle off blocking ui elements in structure tree if user don't want to see them
            if (!(UserSettings.Default.BlockingSettings.EnableAdvancedTools))
                return Collections.EmptyCollection<IEvaluation>.Default;

           var retVal = new Collections.CollectionConverter<IBlocking, IEvaluation>(eval.GetChildren<IBlocking>());
            return retVal;
        }
        /// <summary>
        /// Gets the evaluations for pattern.
        /// </summary>
        /// <param name="patternContainer">The pattern container.</param>
        /// <returns>The list of evaluations for pattern.</returns>
        internal static ICollection<IEvaluation> GetPatternedEvaluations(IPatternContainer patternContainer)
        {
            // A set is used so that an evaluation belonging to several patterns appears only once.
            var result = new Collections.Set<IEvaluation>();
            foreach (var pattern in patternContainer.GetChildren<IEvaluationPattern>())
            {
                result.AddRange(pattern.AllEvaluations);
            }
            return result;
        }
        /// <summary>
        /// Gets custom objects.
        /// </summary>
        /// <param name="evaluation">The evaluation.</param>
        /// <param name="patternedEvaluations">The patterned evaluations.</param>
        /// <returns>Returns the custom objects.</returns>
        internal static ICollection<IEvaluation> GetCustomObjects(IEvaluation evaluation, ICollection<IEvaluation> patternedEvaluations)
        {
            // Custom objects are kept when CustomObjectNode allows them and they are not
            // patterned, then ordered by Type. OrderBy keeps the original order for equal types,
            // and ToArray returns a fixed snapshot.
            return evaluation.GetChildren<ICustomObject>()
                .Where(customObj => CustomObjectNode.ShowNode(customObj) && !patternedEvaluations.Contains(customObj))
                .OrderBy(custom => custom.Type).ToArray();
        }

        private static ICollection<IEvaluation> GetReferenceGeometryChildren(IPart part, ICollection<IEvaluation> patternedEvaluations)
        {
            // Datums from the structure view panel come first, then non-default coordinate
            // systems. In both groups patterned items are skipped. The default coordinate system
            // is always left out, so it cannot be deleted from the tree.
            ICollection<IEvaluation> xs = new List<IEvaluation>();

            foreach (IDatumBase datum in StructureViewPanel.GetDatums(part))
            {
                // We don't want to add datums that have already been added as pattern
                // instances of a patternedEvaluations are managed by a different node.
                if (!patternedEvaluations.Contains(datum))
                {
                    xs.Add(datum);
                }
            }

            // Note: the default coordinate system is excluded from the structure tree,
            // Because we don't want the users to delete the default coordinate system.
            // Deleting the default coordinate system will corrupt the part.
            foreach (ICoordinateSystem coordinateSystem in part.GetChildren<ICoordinateSystem>())
            {
                // We don't want to add datums that have already been added as pattern
                // instances of a patternedEvaluations are managed by a different node.
                if (!patternedEvaluations.Contains(coordinateSystem) && !coordinateSystem.IsDefault)
                {
                    xs.Add(coordinateSystem);
                }
            }
            return xs;
        }

        /// <summary>
        /// Because of Conditional("DEBUG"), calls to this method are left out of builds that do not
        /// define DEBUG. The body reads the instance parent of each live part occurrence in the
        /// list, and any exception is caught, so the check cannot affect its caller.
        /// </summary>
        [Conditional("DEBUG")]
        private static void AssertEvalsAreChildrenOfEval(ICollection<IEvaluation> children, IPart parent)
        {
            // DT 8227/8257. It shouldn't be possible to be adding children that don't live
            // under us, and the code is very likely to break if you do...
            try
            {
                if (children == null)
                {
                    return;
                }

                foreach (IEvaluation evaluation in children)
                {
                    if ((evaluation != null) && (!evaluation.IsDeleted))
                    {
                        IPartOcc po = evaluation as IPartOcc;

                        if (po != null)
                        {
                            _ = po.ImmediateInstance.Parent;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // failures of the check itself are ignored
            }
        }
        #endregion
    }
}
