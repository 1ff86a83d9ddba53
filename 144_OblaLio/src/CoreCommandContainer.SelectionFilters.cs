/*
 * Handles the container's selection-related UI commands as Execute/Update pairs. Each Update
 * receives its UICommand as sender and recomputes Enabled, Checked or Visible from state read at
 * that moment, and each Execute changes that state. Pattern commands widen the active root
 * context's selection to whole pattern members or corresponding edge sets. Depression and
 * protrusion commands replace the selection with the friends of an inferred relation. Filter
 * commands flip single flags in the active window's FilterSettings, mostly gated by
 * IsFilterEnabled. Pickbox commands set or cycle the shared PickboxSettingsManager.Instance.Mode,
 * and the root pickbox command copies its appearance from the command for that mode.
 */
using System;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Inference;
using OblaLio.Modeler;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    public partial class CoreCommandContainer : System.ComponentModel.Component
    {
        /// <summary>
        /// The three mode commands are created here, each with its own CommandName.
        /// GetPickboxModeCommand returns them so the root pickbox command can copy their Text,
        /// Image, ImageResource and Hint.
        /// </summary>
        internal UICommand pickboxModeLassoCommand = new UICommand { CommandName = "PickboxModeLasso" };
        internal UICommand pickboxModePaintCommand = new UICommand { CommandName = "PickboxModePaint" };
        internal UICommand pickboxModeRectangleCommand = new UICommand { CommandName = "PickboxModeRectangle" };

        #region Select pattern member command
        /// <summary>
        /// Widens the selection to whole pattern members. The LegacyHelper.UpselectPatternMembers
        /// switch picks one of two paths; with no active root context nothing happens.
        /// </summary>
        private void selectPatternMemberCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionContext context = ActiveRootContext;
            if (context != null)
            {
                // Upselect path: the whole current selection is resolved to pattern members. The
                // selection is replaced by those members only when the resolution succeeds; on
                // failure it stays as it was.
                if (LegacyHelper.UpselectPatternMembers)
                {
                    System.Collections.Generic.ICollection<IPatternMember> members;
                    if (Pattern.TryGetMembersFromAnything(context.Selection, out members))
                        context.Selection = members.Cast<IEvaluation>().ToArray();
                }
                else
                {
                    // Other path: works on one face, either the preselected item or the single
                    // selected one. Anything that is not an INominalFace leaves the selection
                    // unchanged. The member is looked up within the face's parent part, and the
                    // selection becomes that member's alive faces; the returned index is not used.
                    INominalFace face = context.PreselectionOrSingleSelection as INominalFace;
                    IPatternMember member;
                    int index;
                    if (face != null && Pattern.TryGetMember(face.GetParent<IPart>(), face, out member, out index))
                        context.Selection = Pattern.GetAliveFaces(member).Cast<IEvaluation>().ToArray();
                }
            }
        }

        /// <summary>
        /// Applies the same two checks as the Execute handler, so the command is enabled when
        /// Execute would find a member to select. With no active root context it is disabled.
        /// </summary>
        private void selectPatternMemberCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            bool enabled = false;
            IInteractionContext context = ActiveRootContext;
            if (context != null)
            {
                if (LegacyHelper.UpselectPatternMembers)
                {
                    System.Collections.Generic.ICollection<IPatternMember> members;
                    enabled = Pattern.TryGetMembersFromAnything(context.Selection, out members);
                }
                else
                {
                    INominalFace face = context.PreselectionOrSingleSelection as INominalFace;
                    if (face != null)
                        enabled = LegacyIsPatternMember(face);
                }
            }
            // Enabled starts false, so any path that finds no context, no face or no member ends
            // with the command disabled.
            command.Enabled = enabled;
        }
        #endregion

        #region Select pattern edges command
        /// <summary>
        /// Replaces the selection with every edge that corresponds to a selected edge. Edges from
        /// all selected INominalEdge items are gathered into a Set, so an edge reached from two
        /// selected edges appears once. An edge whose GetCorrespondingEdgeSet returns null
        /// contributes nothing.
        /// </summary>
        private void selectPatternEdgesCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionContext context = ActiveRootContext;
            if (context != null)
            {
                Set<INominalEdge> selection = new Set<INominalEdge>();
                foreach (INominalEdge edge in context.FilterSelection<INominalEdge>())
                {
                    System.Collections.Generic.ICollection<INominalEdge> edges = Pattern.GetCorrespondingEdgeSet(edge);
                    if (edges != null)
                        selection.AddRange(edges);
                }
                // If no selected edge yields any corresponding edges, the selection is left
                // untouched rather than cleared. The set is handed over as IEvaluation through
                // CollectionConverter.
                if (selection.Count > 0)
                    context.Selection = new CollectionConverter<INominalEdge, IEvaluation>(selection);
            }
        }

        /// <summary>
        /// Enables the command when at least one selected edge borders a pattern-member face. The
        /// loop stops at the first such edge.
        /// </summary>
        private void selectPatternEdgesCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            // When the command has no components and no journal is running, the handler returns
            // before touching Enabled, so the command keeps whatever state it had.
            if (command.Components.Count == 0 && !Session.Current.IsJournalRunning) return;
            bool enabled = false;
            IInteractionContext context = ActiveRootContext;
            if (context != null)
            {
                foreach (INominalEdge nomEdge in context.FilterSelection<INominalEdge>())
                {
                    if (IsPatternMember(nomEdge))
                    {
                        enabled = true;
                        break;
                    }
                }
            }
            command.Enabled = enabled;
        }

        /// <summary>
        /// Face-based membership test used by the non-upselect path of the pattern member command.
        /// The member and index outputs are discarded; only success matters.
        /// </summary>
        bool LegacyIsPatternMember(INominalFace nomFace)
        {
            IPatternMember member;
            int index;
            return Pattern.TryGetMember(nomFace.GetParent<IPart>(), nomFace, out member, out index);
        }

        /// <summary>
        /// Treats an edge as belonging to a pattern when either of its faces is a pattern member
        /// within the edge's parent part. An edge with other than exactly two faces, such as one
        /// with a single face, returns false before any lookup. The second lookup runs only if the
        /// first fails.
        /// </summary>
        bool IsPatternMember(INominalEdge nomEdge)
        {
            INominalFace[] nomFaces = nomEdge.Faces.ToArray();
            if (nomFaces.Length != 2)
                return false;
            IPart part = nomEdge.GetParent<IPart>();
            IPatternMember member;
            int index;
            return Pattern.TryGetMember(part, nomFaces[0], out member, out index) ||
                Pattern.TryGetMember(part, nomFaces[1], out member, out index);
        }
        #endregion

        #region Select depression/protrusion commands
        /// <summary>
        /// Selects the depression for the single selected face. The face is resolved to its master,
        /// and that master's ModelerFace is searched together with the selected face's Parent. The
        /// master must be an IDesignFace; otherwise the direct cast throws InvalidCastException.
        /// </summary>
        private void selectDepressionCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionContext context = ActiveRootContext;
            if (context != null)
            {
                INominalFace nomFace = context.SingleSelection as INominalFace;
                if (nomFace != null)
                {
                    INominalFace nomInside = nomFace.GetMaster();
                    IInferredRelation relation = new RelationSearch(null).FindDepression(nomFace.Parent, ((IDesignFace)nomInside).ModelerFace);
                    if (relation != null)
                    {
                        // The old and new selections are passed to RaiseSelectionChanging as
                        // SelectionPoint collections. The relation's friends become the selection
                        // only when that call returns false. With no single face, or no relation
                        // found, nothing changes.
                        if (!PickboxPlugin.RaiseSelectionChanging(
                            ActiveWindow,
                            SelectionPoint.CreateCollection(context.Selection),
                            SelectionPoint.CreateCollection(relation.Friends),
                            true))
                        {
                            context.Selection = relation.Friends;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enables the command when the master of the single selected face has any depressions,
        /// using the static RelationSearch.AnyDepressions. It does not run FindDepression itself.
        /// The early Components/journal return leaves Enabled unchanged, as in the edge command.
        /// </summary>
        private void selectDepressionCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (command.Components.Count == 0 && !Session.Current.IsJournalRunning) return;
            bool enabled = false;
            IInteractionContext context = ActiveRootContext;
            if (context != null)
            {
                INominalFace nomFace = context.SingleSelection as INominalFace;
                if (nomFace != null)
                {
                    INominalFace nomInside = nomFace.GetMaster();
                    RelationSearch search = new RelationSearch(null);
                    if (RelationSearch.AnyDepressions(((IDesignFace)nomInside).ModelerFace))
                        enabled = true;
                }
            }
            command.Enabled = enabled;
        }

        /// <summary>
        /// Follows the same flow as the depression command but calls FindProtrusion, passing null
        /// as the third argument. The relation's friends are applied through the same
        /// RaiseSelectionChanging check.
        /// </summary>
        private void selectProtrusionCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionContext context = ActiveRootContext;
            if (context != null)
            {
                INominalFace nomFace = context.SingleSelection as INominalFace;
                if (nomFace != null)
                {
                    INominalFace nomInside = nomFace.GetMaster();
                    IInferredRelation relation = new RelationSearch(null).FindProtrusion(nomFace.Parent, ((IDesignFace)nomInside).ModelerFace, null);
                    if (relation != null)
                    {
                        if (!PickboxPlugin.RaiseSelectionChanging(
                            ActiveWindow,
                            SelectionPoint.CreateCollection(context.Selection),
                            SelectionPoint.CreateCollection(relation.Friends),
                            true))
                        {
                            context.Selection = relation.Friends;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enabled when RelationSearch.AnyProtrusions reports any protrusion for the master of the
        /// single selected face, and disabled otherwise. The exception is the early return, which
        /// leaves Enabled untouched.
        /// </summary>
        private void selectProtrusionCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (command.Components.Count == 0 && !Session.Current.IsJournalRunning) return;
            bool enabled = false;
            IInteractionContext context = ActiveRootContext;
            if (context != null)
            {
                INominalFace nomFace = context.SingleSelection as INominalFace;
                if (nomFace != null)
                {
                    INominalFace nomInside = nomFace.GetMaster();
                    if (RelationSearch.AnyProtrusions(((IDesignFace)nomInside).ModelerFace))
                        enabled = true;
                }
            }
            command.Enabled = enabled;
        }
        #endregion

        #region Selection filter commands

        /// <summary>
        /// Enabled exactly when there is an active window; FilterSettings is not consulted.
        /// </summary>
        private void selectionFilterCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = ActiveWindow != null;
        }

        /// <summary>
        /// Flips smart filtering for the active window. IsFilterEnabled reads IsSmart under both of
        /// its LegacyBehavior checks, so turning smart on can disable the individual filter toggles
        /// on their next Update.
        /// </summary>
        private void selectFilterSmartCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = ActiveWindow;
            if (window != null)
                window.FilterSettings.IsSmart = !window.FilterSettings.IsSmart;
        }

        private void selectFilterSmartCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            bool enabled = false;
            IInteractionWindow window = ActiveWindow;
            if (window != null)
            {
                // Checked follows the window's IsSmart. With no active window the command is
                // disabled and Checked keeps its last value.
                command.Checked = window.FilterSettings.IsSmart;
                enabled = true;
            }
            command.Enabled = enabled;
        }

        /// <summary>
        /// Runs when the filter command is initialized. It shows or hides items of the smart
        /// selection filter panel depending on whether the design holds any custom objects.
        /// </summary>
        private void selectionFilterCommand_Initialize(object sender, UICommandEventArgs e)
        {
            MainForm.smartSelectionFilterPanel.UpdateItemVisibility(AnyCustomObjects());
        }

        /// <summary>
        /// Returns false when the update info has no design context. Otherwise it walks the root
        /// part's ICustomObject children, and Any stops at the first one found.
        /// </summary>
        bool AnyCustomObjects()
        {
            IDesignContext context = this.UpdateInfo.DesignContext;
            if (context == null) return false;
            return context.RootPart.WalkChildren<ICustomObject>().Any();
        }

        /// <summary>
        /// Each filter Execute handler from here on inverts one FilterSettings flag on the active
        /// window by reading it and writing back its negation.
        /// </summary>
        private void selectFilterAllCommand_Execute(object sender, UICommandEventArgs e)
        {
            ActiveWindow.FilterSettings.AllAllowed = !ActiveWindow.FilterSettings.AllAllowed;
        }

        /// <summary>
        /// The filter Update handlers share one pattern. With an active window, Checked mirrors the
        /// flag and Enabled follows IsFilterEnabled; with none, the command's state is left as it
        /// was.
        /// </summary>
        private void selectFilterAllCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (ActiveWindow != null)
            {
                command.Checked = ActiveWindow.FilterSettings.AllAllowed;
                command.Enabled = this.IsFilterEnabled;
            }
        }

        /// <summary>
        /// Decides whether the individual filter toggles can be used. Without an active window it
        /// is false. When either LegacyBehavior.IsCurrent check passes, the toggles are usable only
        /// while smart filtering is off; when neither passes, they are always usable. Example:
        /// IsCurrent(1.331) true and IsSmart true gives false.
        /// </summary>
        bool IsFilterEnabled
        {
            get
            {
                if (ActiveWindow == null) return false;
                if (LegacyBehavior.IsCurrent(1.331))
                    return !ActiveWindow.FilterSettings.IsSmart;
                if (LegacyBehavior.IsCurrent(1.214))
                    return !ActiveWindow.FilterSettings.IsSmart;
                return true;
            }
        }

        /// <summary>
        /// Toggles lightweight components. Its Update mirrors the flag and gates Enabled on
        /// IsFilterEnabled like the others.
        /// </summary>
        private void selectFilterLightweightComponentsCommand_Execute(object sender, UICommandEventArgs e)
        {
            ActiveWindow.FilterSettings.LightweightComponents = !ActiveWindow.FilterSettings.LightweightComponents;
        }

        private void selectFilterLightweightComponentsCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (ActiveWindow != null)
            {
                command.Checked = ActiveWindow.FilterSettings.LightweightComponents;
                command.Enabled = this.IsFilterEnabled;
            }
        }

        /// <summary>
        /// Toggles the transparent objects flag. Its Update mirrors only Checked from the flag.
        /// </summary>
        private void selectFilterTransparentObjectsCommand_Execute(object sender, UICommandEventArgs e)
        {
            ActiveWindow.FilterSettings.TransparentObjects = !ActiveWindow.FilterSettings.TransparentObjects;
        }

        private void selectFilterTransparentObjectsCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (ActiveWindow != null)
            {
                command.Checked = ActiveWindow.FilterSettings.TransparentObjects;
            }
        }

        private void selectFilterEdgeCommand_Execute(object sender, UICommandEventArgs e)
        {
            ActiveWindow.FilterSettings.Edge = !ActiveWindow.FilterSettings.Edge;
        }

        private void selectFilterEdgeCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (ActiveWindow != null)
            {
                command.Checked = ActiveWindow.FilterSettings.Edge;
                command.Enabled = this.IsFilterEnabled;
            }
        }

        private void selectFilterFaceCommand_Execute(object sender, UICommandEventArgs e)
        {
            ActiveWindow.FilterSettings.Face = !ActiveWindow.FilterSettings.Face;
        }

        private void selectFilterFaceCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (ActiveWindow != null)
            {
                command.Checked = ActiveWindow.FilterSettings.Face;
                command.Enabled = this.IsFilterEnabled;
            }
        }

        private void selectFilterBodyCommand_Execute(object sender, UICommandEventArgs e)
        {
            ActiveWindow.FilterSettings.Body = !ActiveWindow.FilterSettings.Body;
        }

        /// <summary>
        /// Body's Enabled follows IsFilterEnabled only when LegacyBehavior.IsCurrent(1.331) holds.
        /// Otherwise the Body toggle is always disabled, while Checked still mirrors the flag.
        /// </summary>
        private void selectFilterBodyCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (ActiveWindow != null)
            {
                command.Checked = ActiveWindow.FilterSettings.Body;
                if (LegacyBehavior.IsCurrent(1.331))
                    command.Enabled = this.IsFilterEnabled;
                else
                    command.Enabled = false;
            }
        }

        private void selectFilterAxisCommand_Execute(object sender, UICommandEventArgs e)
        {
            ActiveWindow.FilterSettings.Axis = !ActiveWindow.FilterSettings.Axis;
        }

        private void selectFilterAxisCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (ActiveWindow != null)
            {
                command.Checked = ActiveWindow.FilterSettings.Axis;
                command.Enabled = this.IsFilterEnabled;
            }
        }

        private void selectFilterAnnotationCommand_Execute(object sender, UICommandEventArgs e)
        {
            ActiveWindow.FilterSettings.Annotation = !ActiveWindow.FilterSettings.Annotation;
        }

        private void selectFilterAnnotationCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (ActiveWindow != null)
            {
                command.Checked = ActiveWindow.FilterSettings.Annotation;
                command.Enabled = this.IsFilterEnabled;
            }
        }

        private void selectFilterNoteCommand_Execute(object sender, UICommandEventArgs e)
        {
            ActiveWindow.FilterSettings.Note = !ActiveWindow.FilterSettings.Note;
        }

        private void selectFilterNoteCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (ActiveWindow != null)
            {
                command.Checked = ActiveWindow.FilterSettings.Note;
                command.Enabled = this.IsFilterEnabled;
            }
        }

        private void selectFilterDimensionCommand_Execute(object sender, UICommandEventArgs e)
        {
            ActiveWindow.FilterSettings.Dimension = !ActiveWindow.FilterSettings.Dimension;
        }

        private void selectFilterDimensionCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (ActiveWindow != null)
            {
                command.Checked = ActiveWindow.FilterSettings.Dimension;
                command.Enabled = this.IsFilterEnabled;
            }
        }

        private void selectFilterOtherAnnotationCommand_Execute(object sender, UICommandEventArgs e)
        {
            ActiveWindow.FilterSettings.OtherAnnotation = !ActiveWindow.FilterSettings.OtherAnnotation;
        }

        private void selectFilterOtherAnnotationCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (ActiveWindow != null)
            {
                command.Checked = ActiveWindow.FilterSettings.OtherAnnotation;
                command.Enabled = this.IsFilterEnabled;
            }
        }

        private void selectFilterPlaneCommand_Execute(object sender, UICommandEventArgs e)
        {
            ActiveWindow.FilterSettings.Plane = !ActiveWindow.FilterSettings.Plane;
        }

        private void selectFilterPlaneCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (ActiveWindow != null)
            {
                command.Checked = ActiveWindow.FilterSettings.Plane;
                command.Enabled = this.IsFilterEnabled;
            }
        }

        private void selectFilterSketchCurveCommand_Execute(object sender, UICommandEventArgs e)
        {
            ActiveWindow.FilterSettings.SketchCurve = !ActiveWindow.FilterSettings.SketchCurve;
        }

        private void selectFilterSketchCurveCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (ActiveWindow != null)
            {
                command.Checked = ActiveWindow.FilterSettings.SketchCurve;
                command.Enabled = this.IsFilterEnabled;
            }
        }

        private void selectFilterPointCommand_Execute(object sender, UICommandEventArgs e)
        {
            ActiveWindow.FilterSettings.Point = !ActiveWindow.FilterSettings.Point;
        }

        private void selectFilterPointCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (ActiveWindow != null)
            {
                command.Checked = ActiveWindow.FilterSettings.Point;
                command.Enabled = this.IsFilterEnabled;
            }
        }

        /// <summary>
        /// The flag this toggles depends on LegacyBehavior.IsLegacy(1.327). In the legacy case the
        /// vertex command flips Point, the same flag the point command flips; otherwise it flips
        /// Vertex.
        /// </summary>
        private void selectFilterVertexCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (LegacyBehavior.IsLegacy(1.327))
            {
                ActiveWindow.FilterSettings.Point = !ActiveWindow.FilterSettings.Point;
            }
            else
            {
                ActiveWindow.FilterSettings.Vertex = !ActiveWindow.FilterSettings.Vertex;
            }
        }

        /// <summary>
        /// The vertex command's state is refreshed only when LegacyBehavior.IsCurrent(1.327) holds.
        /// Otherwise this handler leaves Checked and Enabled as they are.
        /// </summary>
        private void selectFilterVertexCommand_Update(object sender, EventArgs e)
        {
            if (LegacyBehavior.IsCurrent(1.327))
            {
                UICommand command = (UICommand)sender;
                if (ActiveWindow != null)
                {
                    command.Checked = ActiveWindow.FilterSettings.Vertex;
                    command.Enabled = this.IsFilterEnabled;
                }
            }
        }

        private void selectFilterImageCommand_Execute(object sender, UICommandEventArgs e)
        {
            ActiveWindow.FilterSettings.Image = !ActiveWindow.FilterSettings.Image;
        }

        private void selectFilterImageCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (ActiveWindow != null)
            {
                command.Checked = ActiveWindow.FilterSettings.Image;
                command.Enabled = this.IsFilterEnabled;
            }
        }

        private void selectFilterMeshCommand_Execute(object sender, UICommandEventArgs e)
        {
            ActiveWindow.FilterSettings.Mesh = !ActiveWindow.FilterSettings.Mesh;
        }

        private void selectFilterMeshCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (ActiveWindow != null)
            {
                command.Checked = ActiveWindow.FilterSettings.Mesh;
                command.Enabled = this.IsFilterEnabled;
            }
        }

        private void selectFilterCustomObjectCommand_Execute(object sender, UICommandEventArgs e)
        {
            ActiveWindow.FilterSettings.CustomObject = !ActiveWindow.FilterSettings.CustomObject;
        }

        private void selectFilterCustomObjectCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (ActiveWindow != null)
            {
                command.Checked = ActiveWindow.FilterSettings.CustomObject;
                command.Enabled = this.IsFilterEnabled;
            }
        }

        /// <summary>
        /// Toggles Blocks and ANDs the result with blocking availability. When advanced tools are
        /// off, or the update info reports no blocking, the flag is forced to false. Example:
        /// Blocks false, tools on, HasBlocking true gives true; the same with HasBlocking false
        /// gives false.
        /// </summary>
        private void selectFilterBlocksCommand_Execute(object sender, UICommandEventArgs e)
        {
            ActiveWindow.FilterSettings.Blocks = !ActiveWindow.FilterSettings.Blocks && UserSettings.Default.BlockingSettings.EnableAdvancedTools && this.UpdateInfo.HasBlocking;
        }

        /// <summary>
        /// blockingToolsAvailable gates all three properties. When it is false the command is
        /// hidden, disabled and unchecked, even if the stored Blocks flag is true.
        /// </summary>
        private void selectFilterBlocksCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (ActiveWindow != null)
            {
                bool blockingToolsAvailable = UserSettings.Default.BlockingSettings.EnableAdvancedTools && this.UpdateInfo.HasBlocking;
                command.Checked = ActiveWindow.FilterSettings.Blocks && blockingToolsAvailable;
                command.Enabled = this.IsFilterEnabled && blockingToolsAvailable;
                command.Visible = blockingToolsAvailable;
            }
        }

        /// <summary>
        /// The block volume, face, edge and vertex toggles depend only on EnableAdvancedTools, not
        /// on HasBlocking. With that setting off, any toggle writes false.
        /// </summary>
        private void selectFilterBlockVolumeCommand_Execute(object sender, UICommandEventArgs e)
        {
            ActiveWindow.FilterSettings.BlockVolume = !ActiveWindow.FilterSettings.BlockVolume && UserSettings.Default.BlockingSettings.EnableAdvancedTools;
        }

        /// <summary>
        /// Visible, Enabled and Checked all become false when advanced tools are off. Checked
        /// reports the stored flag only while they are on.
        /// </summary>
        private void selectFilterBlockVolumeCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (ActiveWindow != null)
            {
                command.Checked = ActiveWindow.FilterSettings.BlockVolume && UserSettings.Default.BlockingSettings.EnableAdvancedTools;
                command.Enabled = this.IsFilterEnabled && UserSettings.Default.BlockingSettings.EnableAdvancedTools;
                command.Visible = UserSettings.Default.BlockingSettings.EnableAdvancedTools;
            }
        }

        /// <summary>
        /// Uses the same gating as the block volume toggle, applied to BlockFace.
        /// </summary>
        private void selectFilterBlockFaceCommand_Execute(object sender, UICommandEventArgs e)
        {
            ActiveWindow.FilterSettings.BlockFace = !ActiveWindow.FilterSettings.BlockFace && UserSettings.Default.BlockingSettings.EnableAdvancedTools;
        }

        private void selectFilterBlockFaceCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (ActiveWindow != null)
            {
                command.Checked = ActiveWindow.FilterSettings.BlockFace && UserSettings.Default.BlockingSettings.EnableAdvancedTools;
                command.Enabled = this.IsFilterEnabled && UserSettings.Default.BlockingSettings.EnableAdvancedTools;
                command.Visible = UserSettings.Default.BlockingSettings.EnableAdvancedTools;
            }
        }

        /// <summary>
        /// Uses the same gating as the block volume toggle, applied to BlockEdge.
        /// </summary>
        private void selectFilterBlockEdgeCommand_Execute(object sender, UICommandEventArgs e)
        {
            ActiveWindow.FilterSettings.BlockEdge = !ActiveWindow.FilterSettings.BlockEdge && UserSettings.Default.BlockingSettings.EnableAdvancedTools;
        }

        private void selectFilterBlockEdgeCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (ActiveWindow != null)
            {
                command.Checked = ActiveWindow.FilterSettings.BlockEdge && UserSettings.Default.BlockingSettings.EnableAdvancedTools;
                command.Enabled = this.IsFilterEnabled && UserSettings.Default.BlockingSettings.EnableAdvancedTools;
                command.Visible = UserSettings.Default.BlockingSettings.EnableAdvancedTools;
            }
        }

        /// <summary>
        /// Uses the same gating as the block volume toggle, applied to BlockVertex.
        /// </summary>
        private void selectFilterBlockVertexCommand_Execute(object sender, UICommandEventArgs e)
        {
            ActiveWindow.FilterSettings.BlockVertex = !ActiveWindow.FilterSettings.BlockVertex && UserSettings.Default.BlockingSettings.EnableAdvancedTools;
        }

        private void selectFilterBlockVertexCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (ActiveWindow != null)
            {
                command.Checked = ActiveWindow.FilterSettings.BlockVertex && UserSettings.Default.BlockingSettings.EnableAdvancedTools;
                command.Enabled = this.IsFilterEnabled && UserSettings.Default.BlockingSettings.EnableAdvancedTools;
                command.Visible = UserSettings.Default.BlockingSettings.EnableAdvancedTools;
            }
        }

        #endregion

        #region Pickbox mode commands

        /// <summary>
        /// Maps a mode to its command so the root command can copy that command's appearance. Any
        /// mode other than the three listed yields null.
        /// </summary>
        UICommand GetPickboxModeCommand(PickboxSelectionMode mode)
        {
            switch (mode)
            {
                case PickboxSelectionMode.Rectangle: return pickboxModeRectangleCommand;
                case PickboxSelectionMode.Lasso: return pickboxModeLassoCommand;
                case PickboxSelectionMode.Paint: return pickboxModePaintCommand;
                default: return null;
            }
        }

        /// <summary>
        /// Cycles Rectangle to Lasso to Paint and back to Rectangle. An unrecognised mode restarts
        /// the cycle at Rectangle.
        /// </summary>
        PickboxSelectionMode AdvancePickboxMode(PickboxSelectionMode mode)
        {
            switch (mode)
            {
                case PickboxSelectionMode.Rectangle: return PickboxSelectionMode.Lasso;
                case PickboxSelectionMode.Lasso: return PickboxSelectionMode.Paint;
                case PickboxSelectionMode.Paint: return PickboxSelectionMode.Rectangle;
                default: return PickboxSelectionMode.Rectangle;
            }
        }

        /// <summary>
        /// Advances the shared mode one step each time the root command runs; for example, Lasso
        /// becomes Paint.
        /// </summary>
        private void pickboxModeRootCommand_Execute(object sender, UICommandEventArgs e)
        {
            PickboxSettingsManager.Instance.Mode = AdvancePickboxMode(PickboxSettingsManager.Instance.Mode);
        }

        /// <summary>
        /// Makes the root command look like the command for the current mode by copying its Text,
        /// Image, ImageResource and Hint. When the mode has no command, the root keeps its previous
        /// appearance.
        /// </summary>
        private void pickboxModeRootCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            UICommand mode = GetPickboxModeCommand(PickboxSettingsManager.Instance.Mode);
            if (mode != null)
            {
                command.Text = mode.Text;
                command.Image = mode.Image;
                command.ImageResource = mode.ImageResource;
                command.Hint = mode.Hint;
            }
        }

        /// <summary>
        /// The per-mode Execute handlers set the shared mode directly. Their Update handlers go
        /// through UpdatePickboxMode, so only the command matching the current mode is checked.
        /// </summary>
        private void pickboxModeRectangleCommand_Execute(object sender, UICommandEventArgs e)
        {
            PickboxSettingsManager.Instance.Mode = PickboxSelectionMode.Rectangle;
        }

        private void pickboxModeRectangleCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            this.UpdatePickboxMode(command, PickboxSelectionMode.Rectangle);
        }

        private void pickboxModeLassoCommand_Execute(object sender, UICommandEventArgs e)
        {
            PickboxSettingsManager.Instance.Mode = PickboxSelectionMode.Lasso;
        }

        private void pickboxModeLassoCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            this.UpdatePickboxMode(command, PickboxSelectionMode.Lasso);
        }

        private void pickboxModePaintCommand_Execute(object sender, UICommandEventArgs e)
        {
            PickboxSettingsManager.Instance.Mode = PickboxSelectionMode.Paint;
        }

        private void pickboxModePaintCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            this.UpdatePickboxMode(command, PickboxSelectionMode.Paint);
        }

        /// <summary>
        /// Disables the mode command when there is no active window and leaves Checked unchanged.
        /// Otherwise it enables the command and checks it only when the shared mode equals mode, so
        /// at most one of the three mode commands is checked at a time.
        /// </summary>
        void UpdatePickboxMode(UICommand command, PickboxSelectionMode mode)
        {
            if (this.ActiveWindow == null)
            {
                command.Enabled = false;
            }
            else
            {
                command.Enabled = true;
                command.Checked = PickboxSettingsManager.Instance.Mode == mode;
            }
        }

        #endregion
    }
}
