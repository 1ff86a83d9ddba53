/*
 * An abstract interaction tool that chooses or creates a datum plane and previews candidate planes
 * while the user points at geometry. Selections arrive through the overrides
 * TrySetPlaneFromSelection, TrySetPlaneFromNothing and PreviewPlaneFromSelection, and they run
 * ShowDatumCommand through the session. SetPlane either confirms the stored preview plane or lets
 * ShowDatumCommand work from the window's state. The three preview fields are set and cleared
 * together and are read by SetPlane and Render. Enabling the tool hooks the SelectThisPlane and
 * SelectNewPlane handlers and, when dynamic planes are on, the window's datum-changed event.
 * Static helpers resolve the plane and parent for new annotations.
 */
using System.Collections.Generic;
using System.Drawing;
using OblaLio.UserInterface;
using System;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Sketch;
using System.Linq;
using OblaLio.UICommands;
using OblaLio.SessionCore;

namespace OblaLio.UserInterface
{
    public abstract class DynamicDatumTool : DynamicPlaneTool, IContextMenu, IHasToolHints
    {
        #region Preview Plane
        /// <summary>
        /// The candidate plane drawn while hunting. It is written only by PreviewPlaneFromSelection
        /// and dropped when dynamic datum mode is switched off.
        /// </summary>
        private IPlane previewPlane;

        /// <summary>
        /// Contains the part, if placed within a part, and selection which created the preview plane.
        /// </summary>
        private IPart previewPart;
        /// <summary>
        /// The target that produced the preview. When the preview is confirmed, it is passed to
        /// ShowDatumCommand as a one-item selection.
        /// </summary>
        private IEvaluation previewPlaneSelection;

        /// <summary>
        /// Writes all three fields at once, so the part and selection always describe the plane
        /// currently previewed.
        /// </summary>
        private void SetPreviewPlane(IPlane previewPlane, IPart previewPart, IEvaluation previewPlaneSelection)
        {
            this.previewPlane = previewPlane;
            this.previewPart = previewPart;
            this.previewPlaneSelection = previewPlaneSelection;
        }

        private void ClearPreviewPlane()
        {
            previewPlane = null;
            previewPart = null;
            previewPlaneSelection = null;
        }
        #endregion

        /// <summary>
        /// The dynamic grid is enabled only when no drawing sheet context is active.
        /// </summary>
        public DynamicDatumTool(IInteractionWindow window)
            : base(window, window.GetActiveContext<IDrawingSheetContext>() == null)
        {
        }

        /// <summary>
        /// Even when the caller asks for the dynamic grid, an active drawing sheet context turns it
        /// off.
        /// </summary>
        public DynamicDatumTool(IInteractionWindow window, bool enableDynamicGrid)
            : base(window, enableDynamicGrid && window.GetActiveContext<IDrawingSheetContext>() == null)
        {
        }

        public override bool IsEnabled
        {
            get => base.IsEnabled;
            set
            {
                // Returning on an unchanged value avoids registering the command handlers twice
                // and subscribing to ActiveDatumChanged twice.
                if (value == IsEnabled)
                    return;

                base.IsEnabled = value;

                // Attaches or detaches, according to value, the handlers behind the two menu
                // entries that AddDynamicGridMenuItems inserts.
                UICommandHelper.SetCommandHandlers("SelectThisPlane",
                    selectThisPlaneCommand_Execute, selectThisPlaneCommand_Update
                    , value);
                UICommandHelper.SetCommandHandlers("SelectNewPlane",
                    selectNewPlaneCommand_Execute, selectNewPlaneCommand_Update
                    , value);
                // The datum-changed event is followed only when the base tool's enableDynamicPlane
                // is set.
                if (enableDynamicPlane)
                {
                    if (value)
                    {
                        Window.ActiveDatumChanged += DatumChanged;
                    }
                    else
                    {
                        Window.ActiveDatumChanged -= DatumChanged;
                    }
                }

                if (value == false)
                {
                    // With the UniqueDatum option on, a datum this tool created that still has no
                    // children when the tool is disabled is removed in its own command.
                    // CreatedDatum is cleared in every case, so the next enable starts without a
                    // record.
                    if (IncubatorOptions.UniqueDatum && CreatedDatum != null && CreatedDatum.Definition.ChildIds.Count == 0)
                    {
                        Session.Current.ExecuteCommand("Remove Datum", () => CreatedDatum.Delete());
                    }
                    CreatedDatum = null;
                }
            }
        }

        /// <summary>
        /// Returns an empty name by default. Subclasses override it to supply a name that
        /// ShowDatumCommand receives as a callback.
        /// </summary>
        protected virtual string GenerateOptionalDatumName(IDatum datum)
        {
            return string.Empty;
        }

        /// <summary>
        /// Passed to every oriented-plane lookup and every ShowDatumCommand call made by this tool.
        /// </summary>
        protected virtual bool ShouldStandardizeOrientation => true;

        #region Preview Plane

        public IPlane PreviewPlane => previewPlane;

        /// <summary>
        /// An empty collection when there is no preview selection. Otherwise a one-item array
        /// wrapping the stored target.
        /// </summary>
        private ICollection<SelectionPoint> PreviewPlaneSelections
        {
            get
            {
                if (previewPlaneSelection == null)
                {
                    return Collections.EmptyCollection<SelectionPoint>.Default;
                }
                else
                {
                    return new[] { new SelectionPoint(previewPlaneSelection) };
                }
            }
        }

        /// <summary>
        /// Runs only while the tool is enabled with enableDynamicPlane. If the new active datum
        /// leaves no annotation parent to resolve and the tool is not already hunting, it switches
        /// to dynamic datum mode.
        /// </summary>
        private void DatumChanged(object sender, EventArgs eventArgs)
        {
            if (DynamicDatumMode == false && ShowPlane == false)
            {
                //user is creating a model datum in an assembly context
                DynamicDatumMode = true;
            }
        }
        #endregion

        /// <summary>
        /// The datum this tool brought into the window. SetPlane records it when the active datum
        /// changes, and TrySetPlaneFromNothing records it under UniqueDatum. The IsEnabled setter
        /// reads it when the tool is disabled.
        /// </summary>
        protected IDatum CreatedDatum { get; private set; }

        protected override bool UseInitialSelection => true;

        protected override bool DynamicDatumMode
        {
            get
            {
                // No window, or an active drawing sheet, forces false regardless of the base
                // value.
                if (Window == null || Window.GetActiveContext<IDrawingSheetContext>() != null)
                {
                    return false;
                }
                return base.DynamicDatumMode;
            }
            set
            {
                base.DynamicDatumMode = value;
                if (value == false)
                {
                    // Don't allow a datum to be created from a SS preview plane.
                    ClearPreviewPlane();
                }
            }
        }

        public override bool ShowPlane
        {
            // True when a framed annotation parent can be found under the current AllowSSDatum
            // rule. The setter ignores the assigned value: assigning true or false both clear the
            // active datum.
            get => GetAnnotationParentAsFramed(Window, AllowSSDatum) != null;
            set => Window.ActiveDatum = null;
        }

        /// <summary>
        /// True while the running command is a SetToolCommand popping a tool. The plane-setting
        /// methods return early in that case, so restoring a tool creates no datum.
        /// </summary>
        private bool isInToolPop
        {
            get
            {
                return (Session.Current.CurrentCommand is SetToolCommand command && command.Operation == SetToolOperation.Pop);
            }
        }

        public virtual bool AllowSSDatum => true;

        public override void SetPlane()
        {
            // Also skipped during undo or redo rolling, so replaying history does not add datums.
            if (UndoManagerBase.Instance.IsRolling || isInToolPop)
                return;

            // Captures the active datum before the command runs, so a change afterwards shows that
            // a new datum was made active.
            var datum = InteractionWindow.ActiveWindow?.ActiveDatum;
            // A pending preview plane takes priority. Without one, ShowDatumCommand works from the
            // window's own state.
            if (PreviewPlane != null)
            {
                ShowDatumCommand.Execute(Window, PreviewPlane, PreviewPlaneSelections, GenerateOptionalDatumName, ShouldStandardizeOrientation, AllowSSDatum);
            }
            else
            {
                ShowDatumCommand.Execute(Window, GenerateOptionalDatumName, ShouldStandardizeOrientation, AllowSSDatum);
            }
            var newDatum = InteractionWindow.ActiveWindow?.ActiveDatum;
            // This is a reference comparison. If datum A was active and the command makes B
            // active, CreatedDatum becomes B. If A stays active, CreatedDatum keeps its earlier
            // value.
            if (newDatum != datum)
            {
                CreatedDatum = newDatum;
            }
            base.SetPlane();
        }

        /// <summary>
        /// Only clears the window's active datum; the preview fields are left as they are.
        /// </summary>
        public override void ClearPlane()
        {
            Window.ActiveDatum = null;
        }

        protected override bool TrySetPlaneFromSelection(SelectionPoint selection)
        {
            // An empty selection is rejected without building the array for the collection
            // overload.
            return !selection.IsEmpty && TrySetPlaneFromSelection(new[] { selection });
        }

        protected override bool TrySetPlaneFromSelection(ICollection<SelectionPoint> selection)
        {
            // An empty collection, undo rolling or a tool pop all report failure before any plane
            // lookup.
            if (UndoManagerBase.Instance.IsRolling || selection.Count == 0 || isInToolPop)
                return false;

            // Continues only when a section plane can be derived from the selection. The window's
            // section plane is offered as context only while the section is shown.
            if (ToolPlaneFactory.TryGetSectionPlane(selection, Window.ShowSection ? Window.SectionPlane : null) != null)
            {
                // check to see if we had a note selection
                foreach (var selPoint in selection)
                {
                    // Only the first item is tested. For example, [note, face] returns true
                    // without making a datum. [face, note] breaks out of the loop and creates one.
                    if (!(selPoint.Target is INoteOcc))
                        break;
                    return true;
                }

                // Passes true where TrySetPlaneFromNothing passes AllowSSDatum, so this path
                // ignores the subclass's AllowSSDatum setting.
                var command = new ShowDatumCommand(
                    Window,
                    selection,
                    GenerateOptionalDatumName,
                    ShouldStandardizeOrientation,
                    true); // If someone explicitly selects a dim, we should do it


                Session.Current.ExecuteCommand(command);
                // The tool is told about a datum only when the command picked one. The method
                // still returns true, because the selection was consumed.
                if (command.PickedDatum != null)
                {
                    Window.InvokeToolCreateDatum(command.PickedDatum);
                }
                return true;
            }
            return false;
        }

        protected override bool TrySetPlaneFromNothing()
        {
            // Without a visible section there is no plane to start from, so the base tool gets
            // false.
            if (!Window.ShowSection) return false;

            if (isInToolPop)
                return false;

            // Orients the window's section plane against the active view's projection.
            var plane = Annotation.TryGetOrientedPlane(Window.SectionPlane, Window.ActiveView.Projection, ShouldStandardizeOrientation);
            var command = new ShowDatumCommand(
                Window,
                plane,
                GenerateOptionalDatumName,
                ShouldStandardizeOrientation,
                AllowSSDatum);


            Session.Current.ExecuteCommand(command);
            if (command.PickedDatum != null)
            {
                Window.InvokeToolCreateDatum(command.PickedDatum);
            }
            // Unlike SetPlane, this path records CreatedDatum only when the UniqueDatum option is
            // on.
            if (IncubatorOptions.UniqueDatum && command.PickedDatum != null)
                CreatedDatum = command.PickedDatum;
            // Returns true even when no datum was picked.
            return true;
        }

        /// <summary>
        /// Returns false on every path; the preview is recorded only as a side effect.
        /// </summary>
        protected override bool PreviewPlaneFromSelection(SelectionPoint selection)
        {
            if (selection.IsEmpty)
                return false;

            // Only the target is kept. The plane is computed from the new point, and
            // SetPreviewPlane stores that point's target.
            selection = new SelectionPoint(selection.Target);
            var plane = ShowDatumCommand.TryGetOrientedPlane(new[] { selection }, Window.ActiveView.Projection, ShouldStandardizeOrientation);
            if (plane != null)
            {
                var previewDatumPlane = plane;
                var previewPart = selection.Target.GetParentOrSelf<IPart>();
                var newDatumPart = ShowDatumCommand.CreateInPart(Window);
                // If the target part already has a reference datum on the same plane, that datum's
                // plane and part are previewed, so confirming reuses it rather than making a
                // duplicate. Without AllowSSDatum the search excludes datums holding sketches.
                if (newDatumPart != null)
                {
                    IDatum existingDatum = null;
                    if (!AllowSSDatum)
                    {
                        if (DatumHelper.TryGetFirstNonSSReferenceDatumOnAPlane(newDatumPart, previewDatumPlane, Window.VisualOverrides, out existingDatum))
                        {
                            // The existing datum's plane replaces the computed one, so the preview
                            // shows exactly the plane that will be reused.
                            previewDatumPlane = ((IPlanarEvaluation)existingDatum).Plane;
                            previewPart = newDatumPart;
                        }
                    }
                    else
                    {
                        if (DatumHelper.TryGetFirstReferenceDatumOnAPlane(newDatumPart, previewDatumPlane, Window.VisualOverrides, out existingDatum))
                        {
                            previewDatumPlane = ((IPlanarEvaluation)existingDatum).Plane;
                            previewPart = newDatumPart;
                        }
                    }
                }
                // The part is the target's parent part, unless an existing datum in the creation
                // part replaced it.
                SetPreviewPlane(previewDatumPlane, previewPart, selection.Target);
            }
            return false;
        }

        #region Commands

        /// <summary>
        /// Cancels the current interaction, empties the selection and clears the active tool's
        /// plane, so the next pick chooses a fresh plane.
        /// </summary>
        private static void selectNewPlaneCommand_Execute(object sender, EventArgs e)
        {
            var window = InteractionWindow.ActiveWindow;
            if (window?.ActiveTool != null)
            {
                window.ActiveTool.CancelInteraction();
                window.RootContext.ClearSelection();

                if (window.ActiveTool is DynamicPlaneTool tool)
                    tool.ClearPlane();
            }
        }

        private static void selectNewPlaneCommand_Update(object sender, EventArgs e)
        {
            var window = InteractionWindow.ActiveWindow;
            if (window?.ActiveTool == null)
                return;
            var dynamicDatumTool = window.ActiveTool as DynamicDatumTool;
            if (dynamicDatumTool == null)
                return;
            // Shown only when a plane is in use and the tool is not hunting. For example,
            // ShowPlane true with DynamicDatumMode false enables and shows the entry. If either
            // value flips, the entry is hidden and disabled.
            var showPlane = dynamicDatumTool.ShowPlane;
            var dynamicDatumMode = dynamicDatumTool.DynamicDatumMode;
            var command = sender as UICommand;
            command.Enabled = showPlane && !dynamicDatumMode;
            command.Visible = showPlane && !dynamicDatumMode;
        }

        private static void selectThisPlaneCommand_Execute(object sender, EventArgs e)
        {
            var window = InteractionWindow.ActiveWindow;
            if (window?.ActiveTool == null)
                return;

            if (!(window.ActiveTool is DynamicDatumTool dynamicDatumTool))
                return;
            // Confirms the current preview, or the window state, through SetPlane.
            dynamicDatumTool.SetPlane();
        }

        private static void selectThisPlaneCommand_Update(object sender, EventArgs e)
        {
            var window = InteractionWindow.ActiveWindow;
            if (window?.ActiveTool == null)
                return;
            var dynamicDatumTool = window.ActiveTool as DynamicDatumTool;
            if (dynamicDatumTool == null)
                return;
            var dynamicDatumMode = dynamicDatumTool.DynamicDatumMode;
            var command = sender as UICommand;
            // Available while hunting, or whenever anything is selected in the root context.
            command.Enabled = dynamicDatumMode || window.RootContext.Selection.Count > 0;
            command.Visible = dynamicDatumMode || window.RootContext.Selection.Count > 0;
        }

        public virtual void MenuOpening(MenuEventArgs e)
        {
            AddDynamicGridMenuItems(e);
        }

        protected static void AddDynamicGridMenuItems(MenuEventArgs e)
        {
            var i = 0;
            // Inserts at the top of the menu: SelectThisPlane at index 0, SelectNewPlane at 1,
            // then a separator at 2, ahead of any existing items.
            e.InsertMenuItem(i++, "SelectThisPlane");
            e.InsertMenuItem(i++, "SelectNewPlane");
            e.InsertMenuSeparator(i++);
        }
        #endregion

        #region Drawing
        public static void RenderPreviewPlane(IInteractionWindow window, IGraphics render, IPart previewPart, IPlane previewPlane)
        {
            if (previewPlane == null)
                return;
            var style = new SelectionStyle();
            var color = Color.Cyan;
            // A faint cyan fill: alpha 20 when the style highlights, otherwise 5.
            var shadedColor = style.IsHighlight ? Color.FromArgb(20, color) : Color.FromArgb(5, color);
            var extent = BoxUV.Empty;

            // Sizes the drawn plane from the part's bodies on that plane. With no part, or an
            // empty result, the default extent is used.
            if (previewPart != null)
                extent = DatumPlaneDisplay.GetPartExtent(window, previewPart.WalkAllBodies, previewPlane);
            if (extent == BoxUV.Empty)
                extent = DatumPlaneDisplay.DefaultExtent;
            render.HighLightPlane(previewPlane, extent, shadedColor);
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // The base result is ignored; this override always returns true.
            base.Render(render, pixelSize, highLight);

            if (PreviewPlane != null)
                RenderPreviewPlane(Window, render, previewPart, PreviewPlane);
            return true;
        }
        #endregion

        #region Annotation Helpers

        public static bool TryGetAnnotationPlaneAndParent(IInteractionWindow window, out IFramedEvaluation leaderParent,
                                            out IPlane leaderPlane)
        {
            return TryGetAnnotationPlaneAndParent(window, true, out _, out leaderParent, out leaderPlane);
        }

        /// <summary>
        /// The do/while(false) runs once. On a drawing sheet, the sheet helper decides the result.
        /// Otherwise the active datum is used, unless it holds sketch containers and allowSSDatum
        /// is false. Without a usable datum, a reference datum on the visible section plane in the
        /// creation part is tried. For a found datum, the occurrence is the datum itself and the
        /// parent is its master.
        /// </summary>
        public static bool TryGetAnnotationPlaneAndParent(IInteractionWindow window, bool allowSSDatum,
            out IFramedEvaluation leaderParentOcc, out IFramedEvaluation leaderParent, out IPlane leaderPlane)
        {
            do
            {
                var drawingContext = window.GetActiveContext<IDrawingSheetContext>();
                if (drawingContext != null)
                {
                    if (DrawingViewHelper.TryGetAnnotationPlaneAndParentFromSheetContext(
                        drawingContext, out leaderParentOcc, out leaderParent, out leaderPlane
                    ))
                        return true;
                }
                else
                {
                    var datum = window.ActiveDatum;
                    // Dropping the datum here sends the search on to the section-plane fallback
                    // below.
                    if (datum != null && !allowSSDatum && datum.GetChildren<IDCMSketchCurveContainer>().Any())
                        datum = null;

                    if (datum == null)
                    {
                        var part = ShowDatumCommand.CreateInPart(window);
                        if (part != null && window.ShowSection)
                        {
                            if (!allowSSDatum)
                                DatumHelper.TryGetFirstNonSSReferenceDatumOnAPlane(part, window.SectionPlane, window.VisualOverrides, out datum);
                            else
                                DatumHelper.TryGetFirstReferenceDatumOnAPlane(part, window.SectionPlane, window.VisualOverrides, out datum);
                        }
                    }

                    if (datum != null)
                    {
                        leaderParentOcc = datum;
                        leaderParent = Occurrence.GetMaster(datum);
                        // With the SuperSketcher license, the plane comes first from the container
                        // of the first selected item inside a sketch container. Failing that, it
                        // comes from the datum's active sketch container. Without the license, or
                        // with no match, the datum's own plane is used.
                        if (License.Instance.IsSuperSketcherEnabled)
                        {
                            var sketchSelection = window.RootContext.Selection.FirstOrDefault(p => p.GetParent<IDCMSketchCurveContainer>() != null);
                            if (sketchSelection != null)
                            {
                                leaderPlane = sketchSelection.GetParent<IDCMSketchCurveContainer>().Plane;
                                return true;
                            }

                            foreach (var sketchContainer in datum.GetChildren<IDCMSketchCurveContainer>())
                            {
                                if (sketchContainer.ActiveSketch)
                                {
                                    leaderPlane = sketchContainer.Plane;
                                    return true;
                                }
                            }
                        }

                        leaderPlane = datum.Plane;
                        return true;
                    }
                }
                // Reached when no source yields a parent; TryGetHelper.Failed fills the out values
                // and supplies the return value.
                return TryGetHelper.Failed(out leaderParentOcc, out leaderParent, out leaderPlane);
            } while (false);
        }
        public static IPlane GetAnnotationPlane(IInteractionWindow window)
        {
            // The success flag is ignored, so the caller gets whatever the out value holds after a
            // failure.
            TryGetAnnotationPlaneAndParent(window, out _, out var leaderPlane);
            return leaderPlane;
        }
        /// <summary>
        /// Get the a Planar Evaluation parent that is to be used for creating a new Leader
        /// Does not create a grid, if one does not exist
        /// </summary>
        /// <param name="window"></param>
        /// <returns></returns>
        public static IPlanarEvaluation GetAnnotationParentAsPlanar(IInteractionWindow window)
        {
            return GetAnnotationParentAsPlanar(window, out _);
        }
        /// <summary>
        /// Get the a Planar Evaluation parent that is to be used for creating a new Leader
        /// Does not create a grid, if one does not exist
        /// </summary>
        /// <param name="window"></param>
        /// <param name="parentOcc"></param>
        /// <returns></returns>
        public static IPlanarEvaluation GetAnnotationParentAsPlanar(IInteractionWindow window, out IPlanarEvaluation parentOcc)
        {
            // Success is ignored. Each result is null unless the resolved object is planar.
            TryGetAnnotationPlaneAndParent(window, true, out var datumOcc, out var leaderParent, out var plane);
            parentOcc = datumOcc as IPlanarEvaluation;
            return leaderParent as IPlanarEvaluation;
        }

        public static IFramedEvaluation GetAnnotationParentAsFramed(IInteractionWindow window, bool allowSSDatum = true)
        {
            TryGetAnnotationPlaneAndParent(window, allowSSDatum, out var leaderParentOcc, out var leaderParent, out _);
            // Returns the master outside component sketching, and the occurrence while sketching
            // in a component.
            if (!Sketch.SketchHelper.IsSketchingInComponent())
                return leaderParent;
            return leaderParentOcc;
        }
        /// <summary>
        /// Get the a Framed Evaluation parent that is to be used for creating a new Leader
        /// Does not create a grid, if one does not exist
        /// </summary>
        /// <param name="window"></param>
        /// <param name="parentOcc"></param>
        /// <returns></returns>
        public static IFramedEvaluation GetAnnotationParentAsFramed(IInteractionWindow window, out IFramedEvaluation parentOcc)
        {
            // Always allows datums that hold sketches here, whatever the tool's AllowSSDatum
            // setting.
            TryGetAnnotationPlaneAndParent(window, true, out parentOcc, out var leaderParent, out _);
            return leaderParent;
        }
        #endregion

        #region IHasToolHints Members

        string IHasToolHints.Hint
        {
            get
            {
                // A hint is shown only while hunting for a plane; null means no hint.
                if (DynamicDatumMode)
                {
                    return HintResources.DynamicDatumHunting;
                }
                return null;
            }
        }

        #endregion
    }
}
