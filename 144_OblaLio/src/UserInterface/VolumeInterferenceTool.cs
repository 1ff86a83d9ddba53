/*
 * Finds the overlapping volume between bodies taken from different selected groups, draws each
 * overlap as its own tessellated display, and reports the overlaps' mass properties in a measure
 * text box and on the clipboard. The tool has two modes. In Body mode, selection, clicks and box
 * picks go to the base interference tool. In Volume mode, clicking or box-picking an overlap
 * region turns it into a solid in the current part. The dictionary of overlap bodies is the shared
 * state: ComputeInterference fills it, Render, the hit list and the hints read it, Click and the
 * pick box remove entries from it, and ClearIntersections disposes all of it. Enabling the tool
 * registers the guide commands and a selection post filter, and the mini-toolbar measure commands
 * act on the highlighted field of the measure text box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Text;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Annotations;
using OblaLio.UICommands;
using OblaLio.Tools;
using OblaLio.Numeric;
using System.Runtime.InteropServices;
using OblaLio.Journal;
using OblaLio.Collections;
using MeasureCommandInitializer = OblaLio.Commands.MeasureCommandInitializer;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Adds a volume-picking mode on top of the base interference tool. It keeps three pieces of
    /// state: the current SelectMode, the overlap bodies with their displays, and the guide
    /// commands registered while the tool is enabled.
    /// </summary>
    class VolumeInterferenceTool : BaseInterferenceTool, IHasToolHints, IToolGuide, ICustomSelector, IMiniToolbar, IHasUnits, IHasHudViewModelInfo
    {
        public VolumeInterferenceTool(IInteractionWindow window)
            : base(window)
        {
        }

        #region Properties
        /// <summary>
        /// The key by which this tool is represented in scripting.
        /// </summary>
        public string CommandName
        {
            get
            {
                return "VolumeInterferenceTool";
            }
        }
        /// <summary>
        /// Customizable behavior for recording tool use through journaling
        /// </summary>
        public string ToolState
        {
            get
            {
                return string.Empty;
            }
        }
        #endregion

        #region Extended Interface
        /// <summary>
        /// Returns a list of command hints used to update on-screen guidance interface
        /// </summary>
        public new IList<OblaLio.UICommands.UICommand> GestureHints
        {
            // Builds a new empty list on each read. Because the member is declared with new, it
            // hides the base member only when the tool is used through this class's type; a
            // base-typed reference still reaches the base implementation.
            get { return CollectionHelper.ToList<UICommand>(EmptyCollection<UICommand>.Default); }
        }

        /// <summary>
        /// Create and handler 'advanced' toolbars
        /// </summary>
        /// <param name="extended"></param>
        /// <param name="enable"></param>
        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            //super simple, one item
            if (enable)
            {
                // Nothing is created when enable is false. When it is true, one group holds a
                // vertical container that holds a single checkbox, which starts unchecked and has
                // no handler attached here.
                IDynamicToolOptionsPanelGroup gItems = extended.CreateGroup(true);
                IOptionGroup gItemsCol = gItems.CreateItemContainer(OptionGroupOrientation.Vertical, false);

                ICheckBoxOption checkBox = gItems.CreateCheckBox("InterferenceCollapseToParentComponent", false);
                // The checkbox is created by the group but added to the container's items, and the
                // container is then added to the group, so the checkbox appears once, inside the
                // container.
                gItemsCol.SubItems.Add(checkBox);

                gItems.SubItems.Add(gItemsCol);
            }
        }

        /// <summary>
        /// Set up 'basic' toolbar options
        /// </summary>
        /// <param name="primaryOptionsPanel"></param>
        /// <param name="enable"></param>
        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }
        #endregion

        /// <summary>
        /// Starts as Body because Body is the first enum member, so the default value of the field
        /// is Body. CancelMode sets it back to Body.
        /// </summary>
        private SelectMode selectMode;

        /// <summary>
        /// Owns both each overlap body and its display. ClearIntersections disposes both, and Click
        /// and OnPickBoxSelect dispose only the display of a region they hand on for body creation.
        /// </summary>
        private Dictionary<ISolidBody, BodyDisplay> intersectBodies = new Dictionary<ISolidBody, BodyDisplay>();

        /// <summary>
        /// Read by the pick box plugin each time it builds a pick box, and by the hint text.
        /// </summary>
        internal SelectMode Mode
        {
            get { return selectMode; }
        }

        #region BaseInterferenceTool overrides
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Setting the same value twice returns here, so the post filter is never pushed or
                // popped a second time and the guide commands are not registered again.
                if (value == IsEnabled) return;
                base.IsEnabled = value;
                // The list is emptied before the handlers are set again, so entries do not pile up
                // when the tool is toggled on and off.
                this.toolGuideCommands.Clear();
                UICommandHelper.SetCommandHandlers("ToolGuideVolumeInterferenceSelectBody", ExecuteGuideSelectBody, UpdateGuideSelectBody, value, this.toolGuideCommands);
                UICommandHelper.SetCommandHandlers("ToolGuideVolumeInterferenceSelectVolume", ExecuteGuideSelectVolume, UpdateGuideSelectVolume, value, this.toolGuideCommands);
                IInteractionWindow iW = Window;
                // Push on enable and pop on disable are paired through the same check, and the
                // tool itself is passed as the filter.
                if (value) { iW.PushSelectionPostFilter(this, true); }
                else { iW.PopSelectionPostFilter(this, true); }

                // Journal recording: register journaling commands if we are journaling.
                if (JournalManager.Instance.IsJournalRunning || !value)
                {
                    SetMiniToolBarCommandHandlers(value);
                }
            }
        }
        #endregion

        #region Journal Playback Commands
        /// <summary>
        /// Enable mini tool bar commands for Journal Playback.
        /// </summary>
        /// <param name="add">Register journaling handlers. If false, then unregister</param>
        public void SetMiniToolBarCommandHandlers(bool add)
        {
            // Each command name is paired with an execute handler and an update handler. The add
            // flag decides whether the pair is registered or removed.
            UICommandHelper.SetCommandHandlers("MeasureToolCopyText", MeasureToolCopyText_Execute, MeasureToolCopyText_Update, add);
            UICommandHelper.SetCommandHandlers("MeasureToolCreateFlagGroup", MeasureToolCreateFlagGroup_Execute, MeasureToolCreateFlagGroup_Update, add);
            UICommandHelper.SetCommandHandlers("MeasureToolRecordScript", MeasureToolRecordScript_Execute, MeasureToolRecordScript_Update, add);
        }

        /// <summary>
        /// Copies the value text of the highlighted field in the first MeasureToolTextBox of the
        /// window. It does nothing when the active window is not this tool's window, when the
        /// sender is not an enabled UICommand, or when no text box exists.
        /// </summary>
        public void MeasureToolCopyText_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;

            if (window == null || window != this.Window) return;

            UICommand cmd = sender as UICommand;
            if (cmd == null || !cmd.Enabled) return;

            MeasureToolTextBox textBox = window.RootUIObject.UIObjects.OfType<MeasureToolTextBox>().FirstOrDefault();
            if (textBox != null)
            {
                IList<UITextField> fields = textBox.VisibleFields;
                // The highlighted index is used directly as an index into the visible fields, so
                // it must fall within their range.
                int index = textBox.highlightedIndex;
                string valueText = fields[index].ValueText;
                try
                {
                    // A clipboard failure of type ExternalException is written to the debug trace
                    // and not rethrown, so a busy clipboard does not break the command.
                    JournalClipboard.SetDataObject(valueText, true, 30, 100);
                }
                catch (ExternalException ex)
                {
                    DebugOrTrace.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Enables the command only when the active window is this tool's window. For other windows
        /// it returns without touching the command's state.
        /// </summary>
        public void MeasureToolCopyText_Update(object sender, EventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;

            if (window == null || window != this.Window) return;

            UICommand cmd = sender as UICommand;

            // always enable
            cmd.Enabled = true;
        }

        /// <summary>
        /// Turns the highlighted measurement into a flag group. It needs at least one primary or
        /// secondary selection, and it uses the same window and enabled checks as the copy command.
        /// </summary>
        public void MeasureToolCreateFlagGroup_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null || window != this.Window) return;

            UICommand cmd = sender as UICommand;
            if (cmd == null || !cmd.Enabled) return;

            IRootContext ctx = ((IHasRootContext)window).RootContext;

            ICollection<IEvaluation> selection = ctx.Selection;
            ICollection<IEvaluation> secondarySelection = ctx.SecondarySelection;
            if (!selection.Any() && !secondarySelection.Any()) return;

            MeasureToolTextBox textBox = window.RootUIObject.UIObjects.OfType<MeasureToolTextBox>().FirstOrDefault();
            if (textBox != null)
            {
                IList<UITextField> fields = textBox.VisibleFields;
                int index = textBox.highlightedIndex;
                // A direct cast is used, so the highlighted field must be a MeasureTextField. The
                // as cast yields null when the field's value is not a double-valued derived value,
                // and that null is what gets passed to the command.
                IDerivedValue<Double> derivedValue = ((MeasureTextField)fields[index]).DerivedValue as IDerivedValue<Double>;
                // Execute the selected command
                Commands.CreateFlagGroupCommand.Execute(window, derivedValue);
            }
        }

        /// <summary>
        /// Like the copy update handler, it enables the command only for this tool's window.
        /// </summary>
        public void MeasureToolCreateFlagGroup_Update(object sender, EventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;

            if (window == null || window != this.Window) return;

            // always enable
            UICommand cmd = sender as UICommand;
            cmd.Enabled = true;
        }

        /// <summary>
        /// Records a script for the highlighted measurement. It reads the primary and secondary
        /// selections and selection points, works out the kind and value of the field's derived
        /// value, and adds a generated script to the record manager.
        /// </summary>
        public void MeasureToolRecordScript_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null || window != this.Window) return;

            UICommand cmd = sender as UICommand;
            if (cmd == null || !cmd.Enabled) return;

            IRootContext ctx = ((IHasRootContext)window).RootContext;

            ICollection<IEvaluation> selection = ctx.Selection;
            ICollection<IEvaluation> secondarySelection = ctx.SecondarySelection;
            ICollection<SelectionPoint> selectionPoint = ctx.SelectionPoints;
            ICollection<SelectionPoint> secondarySelectionPoint = ctx.SecondarySelectionPoints;

            if (!selection.Any() && !secondarySelection.Any())
                return;

            // force record enabled
            bool forcedRecord = false;
            // Recording is switched on for the active environment when it is off. forcedRecord
            // remembers this so that the finally block turns off only what this method turned on.
            if (!Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                Session.Current.ScriptingContext.ActiveEnvironment.RecordEnabled = true;
                forcedRecord = true;
            }

            try
            {
            MeasureToolTextBox textBox = window.RootUIObject.UIObjects.OfType<MeasureToolTextBox>().FirstOrDefault();
            // This return sits inside the try, so the finally block still resets forced recording
            // when no text box is present.
            if (textBox == null) return;
            IList<UITextField> fields = textBox.VisibleFields;
            int index = textBox.highlightedIndex;
            MeasureTextField field = (MeasureTextField)fields[index];
            IDerivedValue derivedValue = field.DerivedValue;
            OblaLio.Commands.DerivedValueType? derivedType = null;
            bool dummyDerivedBool = false;
            // isGui is true whenever the window's active tool is a VolumeInterferenceTool.
            bool isGui = window.ActiveTool is VolumeInterferenceTool;
            bool isString = false;
            ValueInfo valueInfo = field.ValueInfo;
            object value = null;
            // The three type tests and the string test are separate if statements, not else-if. If
            // more than one matched, the last match would win, because each one overwrites
            // derivedType and value.
            DummyDerivedValue<Double> derivedDouble = field.DerivedValue as DummyDerivedValue<Double>;
            if (derivedDouble != null)
            {
                dummyDerivedBool = true;
                derivedType = derivedDouble.type;
                // The value is evaluated in the context of the first primary selection. When only
                // secondary items are selected, the null-conditional passes a null context.
                value = derivedDouble.GetValue(selection.FirstOrDefault()?.Context);
            }
            DummyDerivedValue<Point3D> derivedPoint = field.DerivedValue as DummyDerivedValue<Point3D>;
            if (derivedPoint != null)
            {
                dummyDerivedBool = true;
                derivedType = derivedPoint.type;
                value = derivedPoint.GetValue(selection.FirstOrDefault()?.Context);
            }
            DummyDerivedValue<Pair<double, Direction>> derivedPair = field.DerivedValue as DummyDerivedValue<Pair<double, Direction>>;
            if (derivedPair != null)
            {
                dummyDerivedBool = true;
                derivedType = derivedPair.type;
                value = derivedPair.GetValue(selection.FirstOrDefault()?.Context);
            }
            // A string value is taken as stored and marked with isString, and dummyDerivedBool
            // stays false for it.
            StringDerivedValue derivedString = field.DerivedValue as StringDerivedValue;
            if (derivedString != null)
            {
                isString = true;
                derivedType = derivedString.type;
                value = derivedString.value;
            }
            MeasureCommandInitializer scripter = new MeasureCommandInitializer(selection, secondarySelection, selectionPoint, secondarySelectionPoint, sender, derivedValue, valueInfo, derivedType, dummyDerivedBool, isGui, isString, value);
            // The label is lowercased and its colons removed. For example, a label of "Volume:"
            // gives the measure resource text followed by " volume".
            scripter.Name = String.Format(Properties.Resources.Measure + " " + field.LabelText.ToLower().Replace(":", ""));
            Session.Current.ScriptingContext.ScriptRecordManager.AddGeneratedScript(scripter);
            // Only in a feature-tracking environment, an empty action runs as a command under the
            // script's name, or under "Measure" when the name is null.
            if (Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment)
            {
                Session.Current.ExecuteCommand(scripter.Name ?? "Measure", () => { });
            }
            }
            finally
            {
            // reset record
            if (forcedRecord)
            {
                Session.Current.ScriptingContext.ActiveEnvironment.RecordEnabled = false;
            }
            }
        }

        /// <summary>
        /// Unlike the other two update handlers, this static one enables the command whenever any
        /// window is active, not only this tool's window.
        /// </summary>
        public static void MeasureToolRecordScript_Update(object sender, EventArgs e)
        {
            if (InteractionWindow.ActiveWindow == null) return;

            UICommand cmd = sender as UICommand;
            cmd.Enabled = true;
        }
        #endregion

        #region Mode Commands
        /// <summary>
        /// The member order matters: Body comes first, so it is the default value of a SelectMode
        /// field.
        /// </summary>
        public enum SelectMode
        {
            Body, Volume
        }
        #endregion

        #region Extended Commands

        /// <summary>
        /// The check mark follows the current mode. While the tool is inactive the command's state
        /// is left unchanged.
        /// </summary>
        void UpdateGuideSelectBody(object sender, EventArgs e)
        {
            if (!IsActive) return;
            (sender as UICommand).Checked = (selectMode == SelectMode.Body);
            (sender as UICommand).Enabled = true;
        }

        /// <summary>
        /// Switching to Body mode hands IsValid, Click and box picks back to the base tool from the
        /// next event on.
        /// </summary>
        public void ExecuteGuideSelectBody(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
            selectMode = SelectMode.Body;
        }

        /// <summary>
        /// Mirrors UpdateGuideSelectBody for the Volume mode button.
        /// </summary>
        void UpdateGuideSelectVolume(object sender, EventArgs e)
        {
            if (!IsActive) return;
            (sender as UICommand).Checked = (selectMode == SelectMode.Volume);
            (sender as UICommand).Enabled = true;
        }

        /// <summary>
        /// From the next event on, Volume mode makes IsValid reject every target, makes Click and
        /// box picks create bodies from overlap regions, and sets the Volume flag passed to the
        /// overlay drawing.
        /// </summary>
        public void ExecuteGuideSelectVolume(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
            selectMode = SelectMode.Volume;
        }

        #endregion

        #region Event Override

        /// <summary>
        /// Cancelling takes two steps. The first cancel in Volume mode only returns to Body mode
        /// and reports it as handled; a cancel in Body mode goes to the base tool.
        /// </summary>
        public override bool CancelMode()
        {
            if (selectMode != SelectMode.Body)
            {
                selectMode = SelectMode.Body;
                return true;
            }
            else
            {
                return base.CancelMode();
            }
        }

        /// <summary>
        /// In Volume mode every target is rejected, so the normal selection cannot change, and
        /// Click works from the preselection hit instead.
        /// </summary>
        public override bool IsValid(IEvaluation target, bool preselection)
        {
            return (selectMode == SelectMode.Body) && base.IsValid(target, preselection);
        }

        /// <summary>
        /// In Body mode the click goes to the base tool. In Volume mode a click with an empty
        /// preselection hit does nothing.
        /// </summary>
        public override void Click()
        {
            if (selectMode == SelectMode.Body)
            {
                base.Click();
                return;
            }

            SelectionHit hit = Window.RootContext.PreselectionHit;
            if (hit.IsEmpty)
                return;

            // Volume Interference single intersection-region creation:
            // Click on an intersection region to create its body.
            //
            // This lets you define multiple Solid bodies from co-resident or overlapping
            // volumes in several iterations.
            //
            // Clicking on a volume region that does not have an associated intersection
            // body has no effect.

            var body = hit.Target as ISolidBody;
            BodyDisplay displayond;

            // Only hits on a body that is a key in the overlap dictionary create anything. The
            // display is disposed and the entry removed so the region stops being drawn and cannot
            // be created twice. Unlike ClearIntersections, the body itself is not disposed here,
            // because it was passed to the create command.
            if ((body != null) && intersectBodies.TryGetValue(body, out displayond))
            {
                IPart currentPart = CurrentPartHelper.GetCurrentPart(Window);
                OblaLio.Commands.VolumeInterferenceCreateBody.Execute(Window, currentPart, new ISolidBody[] { body });
                displayond.Dispose();
                intersectBodies.Remove(body);
                Session.Current.StatusQueue.ReportStatus(OblaLio.Properties.Resources.VolumeInterferenceOneSolidCreatedStatus, OblaLio.StatusMessageType.Information);
            }
        }

        /// <summary>
        /// The base drawing runs first, and the overlay is added only when overlaps exist. Its last
        /// argument tells the scene whether Volume mode is active. The method returns true in every
        /// case.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            base.Render(render, pixelSize, highLight);
            if (intersectBodies.Count > 0)
            {
                (render as GraphicsScene).DrawAnalysisVolumeInterference(this.nomBodies, this.intersectBodies, selectMode == SelectMode.Volume);
            }
            return true;
        }
        #endregion

        #region Implementation

        /// <summary>
        /// Reports whether the last computation left any overlap region, counting regions that were
        /// not yet turned into bodies.
        /// </summary>
        protected override bool HasIntersection() { return intersectBodies.Count > 0; }

        /// <summary>
        /// Intersects every body of group i with every body of each later group j, so bodies in the
        /// same group are never tested against each other. For example, three groups of two bodies
        /// give 3 group pairs times 4 body pairs, which is 12 intersection calls. The same body
        /// appearing in two groups, and deleted bodies, are skipped.
        /// </summary>
        protected override void ComputeInterference(IList<IList<INominalBody>> bodyGroups)
        {
            // Earlier results, their displays and the old text box are disposed before new results
            // are collected.
            ClearIntersections();
            // Perf instrumentation - capture tick and report at end
            double starttick = SwissClock.SecondsTick;

            IEvalContext commonContext;

            for (int i = 0; i < bodyGroups.Count; i++)
            {
                for (int j = i + 1; j < bodyGroups.Count; j++)
                {
                    foreach (INominalBody body1 in bodyGroups[i])
                    {
                        foreach (INominalBody body2 in bodyGroups[j])
                        {
                            if (body1 != body2 && !body1.IsDeleted && !body2.IsDeleted)
                            {
                                var resultLists = Commands.IntersectHelper.ComputeVolumeIntersection(CollectionHelper.Create(body1, body2), true);

                                foreach (var resultBlock in resultLists)
                                {
                                    foreach (var body in resultBlock.VolumeBodies)
                                    {
                                        // An overlap body already in the dictionary keeps its
                                        // first display, so a result returned by more than one
                                        // pair is not added twice.
                                        if (!intersectBodies.ContainsKey(body))
                                        {
                                            BodyDisplay bd = new BodyDisplayTmp(body);
                                            // Faceting is built once, when the body is added, at
                                            // the current tessellation quality, and the dictionary
                                            // keeps that display.
                                            bd.BuildBodyFaceting(true, GraphicsSceneContext.TessellationQuality, 0, null);
                                            intersectBodies.Add(body, bd);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The start tick is always taken, but the elapsed time is written to the trace only
            // when debug options are shown.
            if (Session.ShowDebugOptions)
            {
                // Perf instrumentation - end time
                double endtick = SwissClock.SecondsTick;
                double elapsed = endtick - starttick;
                Trace.WriteLine(String.Format("ash: volumeInterference {0:F3} s." , elapsed));
            }

            // Mass properties are reported only when every body in all groups has the same
            // evaluation context. Otherwise no text box is shown, since ClearIntersections already
            // removed the previous one.
            if (CollectionHelper.TryGetCommonValue<INominalBody, IEvalContext>(
                bodyGroups.SelectMany(b => b),
                e => e.Context,
                out commonContext))
            {
                // A null density asks for mass properties without an explicit density.
                ProcessMassProperties(intersectBodies.Keys, null, commonContext);
            }
        }

        /// <summary>
        /// Disposes every overlap body and its display before clearing the dictionary. The text box
        /// and the principal frame are removed even when there was nothing to clear.
        /// </summary>
        protected override void ClearIntersections()
        {
            if (intersectBodies.Count > 0)
            {
                foreach (var kv in intersectBodies)
                {
                    kv.Key.Dispose();
                    kv.Value.Dispose();
                }
                intersectBodies.Clear();
            }
            RemoveTextRenderer();
        }
        #endregion

        /// <summary>
        /// Mini toolbar shown for this tool
        /// </summary>
        public MiniToolbarBase MiniToolbarInstance
        {
            // Returns null while a context menu is open. Otherwise every read builds a new
            // measure-tool mini toolbar, whose commands are served by the MeasureTool handlers
            // above.
            get
            {
                if (MenuManager.Instance.IsContextMenuOpen)
                    return null;

                return new MeasureTool.MeasureToolMiniToolbar();
            }
        }

        /// <summary>
        /// Selections for which this monitor is displayed
        /// </summary>
        /// <param name="selectedObject"></param>
        /// <returns></returns>
        public bool DisplayedOnSelection(Object selectedObject)
        {
            // Returns false for any object, so the tool's monitor is never shown for a selection.
            return false;
        }

        /// <summary>
        /// A rectangle pick box whose mode is fixed when it is built. In Volume mode it selects
        /// nothing and reports no abort, so dragging a box leaves the selection unchanged and the
        /// tool's OnPickBoxSelect decides what to commit.
        /// </summary>
        public class VolumePickBox : RectanglePickBox
        {
            SelectMode selectMode;

            public VolumePickBox(IInteractionWindow window, IInteractionContext context, Point3D startVertex, Point3D endVertex, IPlane plane, GraphicsScene view, SelectMode selectMode)
                : base(window, context, startVertex, endVertex, plane, view)
            {
                this.selectMode = selectMode;
            }

            public override ICollection<SelectionPoint> Select(PickBoxFilter filter, bool applyPostFilter, bool abortIfMouseMoved, out bool aborted)
            {
                if (selectMode == SelectMode.Body)
                    return base.Select(filter, applyPostFilter, abortIfMouseMoved, out aborted);

                aborted = false;
                return EmptyCollection<SelectionPoint>.Default;
            }
        }

        /// <summary>
        /// Builds VolumePickBox instances for the tool and passes their results back to the tool.
        /// </summary>
        class InterferencePickboxPlugin : PickboxPlugin
        {
            readonly VolumeInterferenceTool tool;

            public InterferencePickboxPlugin(VolumeInterferenceTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate) : base(tool, pickBoxFilter, showDelegate, true) { this.tool = tool; }

            protected override IPickBox GetPickBox(ICursorRay cursorRay, Point3D startVertex, Point3D snappedStartVertex, Point3D endVertex, IPlane plane, GraphicsScene view, PickBox.MatchMethod matchMethod)
            {
                // The tool's mode is read each time a pick box is built, so a mode change takes
                // effect on the next drag. The start point is already snapped, and the end point
                // is snapped to the grid here.
                return new VolumePickBox(tool.Window, tool.CurrentContext, snappedStartVertex, SnapPointToGrid(endVertex), plane, view, tool.Mode);
            }

            protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
            {
                // The plugin's filter and both selections are handed to the tool unchanged.
                tool.OnPickBoxSelect(Filter, originalSelection, pickboxSelection);
            }
        }

        /// <summary>
        /// In Volume mode, every overlap region whose mesh lies inside the dragged rectangle
        /// becomes a solid in the current part. Regions outside it are kept, and entries whose body
        /// is deleted are dropped with their displays disposed.
        /// </summary>
        public override void OnPickBoxSelect(PickBoxFilter pickBoxFilter, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
        {
            if (selectMode == SelectMode.Body)
            {
                base.OnPickBoxSelect(pickBoxFilter, originalSelection, pickboxSelection);
                return;
            }

            RectanglePickBox pb = pickboxPlugin.PickBox as RectanglePickBox;
            // Nothing happens unless the plugin's current pick box is a RectanglePickBox.
            if (pb == null) return;

            List<ISolidBody> bodiesToCommit = new List<ISolidBody>();
            IPart part = CurrentPartHelper.GetCurrentPart(Window);
            // The inverse of the transform to the active view's screen-plane frame is used. ptow
            // is the identity, so tranform equals wtos.
            Matrix wtos = Matrix.CreateTransformToFrame(Window.ActiveView.ScreenPlane.Frame).Inverse;
            Matrix ptow = Matrix.Identity; 
            Matrix tranform = wtos * ptow;

            // A new dictionary is built instead of removing entries while enumerating. Entries
            // that are already deleted are dropped and their displays disposed.
            var newIntersectBodies = new Dictionary<ISolidBody, BodyDisplay>();
            foreach (var kv in intersectBodies)
            {
                if (kv.Key.IsDeleted) { kv.Value.Dispose(); continue; }
                BodyDisplay bodyDisplay = kv.Value;
                Box boundingBox = bodyDisplay.GetBoundingBox(Matrix.Identity);
                // Each body's own bounding box is used to get the pick region it is tested
                // against.
                Box pickbox = pb.GetPickBox(boundingBox, wtos);

                if (GraphicsSceneContext.IsBodyMeshInsideBox(bodyDisplay, pickbox, tranform))
                {
                    bodiesToCommit.Add(kv.Key);
                    bodyDisplay.Dispose();
                }
                else
                {
                    newIntersectBodies.Add(kv.Key, kv.Value);
                }
            }
            // The rebuilt dictionary replaces the old one, which now holds only regions that were
            // neither committed nor deleted.
            intersectBodies = newIntersectBodies;

            // All bodies inside the box are created with one command call. When none are inside,
            // no command runs, and unlike Click no status message is reported.
            if (bodiesToCommit.Count > 0)
            {
                OblaLio.Commands.VolumeInterferenceCreateBody.Execute(Window, part, bodiesToCommit);
            }
        }

        /// <summary>
        /// Adds each overlap display's hits under the cursor to the shared hit list, so overlap
        /// regions can be hit-tested alongside other geometry. Deleted bodies, null hit lists and
        /// empty hit lists add nothing.
        /// </summary>
        public void UpdateSelectionHitList(SelectionHitList selectionHitList, ICursorRay cursorRay, SelectionHitListParams param)
        {
            if (intersectBodies.Count > 0)
            {
                foreach (var bd in intersectBodies)
                {
                    if (bd.Key.IsDeleted) continue;

                    SelectionHitList rangeList = bd.Value.GetHitListOrNull(null, cursorRay);
                    if ((rangeList != null) && (rangeList.Count > 0))
                    {
                        selectionHitList.AddRange(rangeList);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the MeasureToolTextBox collection built over the window's root UI object and
        /// hides the mass principal frame. Callers do this before showing new results or after
        /// clearing them.
        /// </summary>
        void RemoveTextRenderer()
        {
            UIObjectCollection<MeasureToolTextBox> ens = new UIObjectCollection<MeasureToolTextBox>(Window.RootUIObject);
            ens.Clear();
            Window.HideMassPrincipalFrame();

        }

        /// <summary>
        /// Units come from the window's root context, and they are used to format every value in
        /// the text box.
        /// </summary>
        public IUnits Units
        {
            get
            {
                return Window.RootContext.Units;
            }
        }

        public IUnits UnitsSecondary
        {
            get
            {
                // The root context must also implement IHasUnits, because a direct cast is used.
                return ((IHasUnits)Window.RootContext).UnitsSecondary;
            }
        }

        #region Mass Properties Implementation

        /// <summary>
        /// Rebuilds the result box from the given bodies. It sums their face areas, combines their
        /// mass properties, adds moments and accuracy, then adds a text box and copies the same
        /// values to the clipboard. The old box is always removed first, and an empty collection
        /// ends here with nothing shown.
        /// </summary>
        private void ProcessMassProperties(ICollection<ISolidBody> solidBodies, double? density, IEvalContext commonContext)
        {
            RemoveTextRenderer();
            if (solidBodies.Count == 0)
                return;

            double totalArea = 0;
            MassProperties massProps = default(MassProperties);
            bool hasMassProps = true;
            foreach (ISolidBody body in solidBodies)
            {
                if (body == null) continue;
                // Null and deleted bodies add neither area nor mass properties.
                if (((ITopology)body).IsDeleted) continue;

                foreach (IFace face in body.Faces)
                {
                    totalArea += face.Area;
                }

                MassProperties? getProp;
                if (density != null)
                {
                    // With a density the mass is computed from it; otherwise mass properties are
                    // made without one.
                    getProp = MassProperties.TryCreate(body.Body, true, density);
                }
                else
                {
                    getProp = MassProperties.TryCreate(body.Body, true);
                }
                if (getProp != null)
                {
                    // Each body's properties are added under the identity transform. One body
                    // whose TryCreate fails turns off mass output for the whole set, while its
                    // faces still count toward the total area.
                    massProps += Matrix.Identity * getProp.Value;
                }
                else
                {
                    hasMassProps = false;
                }
            }

            // Null axes on the combined properties also turn off mass output, leaving the surface
            // area as the only reported value.
            if (massProps.VolumeOrAreaProperties.Axes == null)
            {
                hasMassProps = false;
            }

            // results and prefixes are parallel lists: index i of prefixes holds the label for
            // result i, and null means the value's long name is used. The order is mass
            // measurements, total surface area, moments, and accuracy.
            List<Pair<IDerivedValue, IEvalContext>> results = new List<Pair<IDerivedValue, IEvalContext>>();
            List<string> prefixes = new List<string>();

            Point3D? centerOfMass = null;
            if (hasMassProps)
            {
                var mpMeas = MassPropertiesTool.GetMeasurements(new FreeMassPropertiesDerivedValue(massProps), commonContext, null, out centerOfMass);
                results.AddRange(mpMeas.Select(p => new Pair<IDerivedValue, IEvalContext>(p.First, commonContext)));
                prefixes.AddRange(mpMeas.Select(p => !string.IsNullOrEmpty(p.Second) ? p.Second : null));

                Window.ShowMassPrincipalFrame(massProps.VolumeOrAreaProperties.Frame);
            }

            // The total surface area is always reported, and it carries a null context, unlike the
            // mass values.
            results.Add(new Pair<IDerivedValue, IEvalContext>(new DummyDerivedValue<double>(Properties.Resources.MeasureTotalSurfaceArea, totalArea, AreaValueInfo.Instance) { type = OblaLio.Commands.DerivedValueType.Area }, null));
            prefixes.Add(null);

            // Accuracy
            if (hasMassProps)
            {
                var valueProps = new FreeMassPropertiesDerivedValue(massProps).GetValue(commonContext).Value;
                var mo = MassPropertiesTool.GetMoments(valueProps, null, null, centerOfMass);
                results.AddRange(mo.Select(p => new Pair<IDerivedValue, IEvalContext>(p.First, commonContext)));
                prefixes.AddRange(mo.Select(p => !string.IsNullOrEmpty(p.Second) ? p.Second : null));

                // The relative accuracy is added only when it is greater than zero.
                double accy = MassPropertiesTool.GetRelAccy(valueProps);
                if (accy > 0)
                {
                    results.Add(new Pair<IDerivedValue, IEvalContext>(new DummyDerivedValue<double>(Properties.Resources.MassPropertiesRelativeAccuracy, accy, new UnitlessDoubleValueInfo()) { type = OblaLio.Commands.DerivedValueType.Accuracy }, commonContext));
                    prefixes.Add(null);
                }
            }

            var text = new StringBuilder();
            MeasureToolTextBox fields = new MeasureToolTextBox(Window.RootUIObject, this.CurrentContext.Selection, false);
            // Every result gets a field in the box, but only results whose value is not null are
            // written to the clipboard text, one "name: formatted value" line each.
            for (int i = 0; i < results.Count; ++i)
            {
                IDerivedValue derivedValue = results[i].First;
                string valueName = derivedValue.GetValueInfo(results[i].Second).LongName;
                object value = results[i].First.DerivedObject(results[i].Second);
                if (value != null)
                {
                    text.Append(prefixes[i] ?? valueName);
                    text.Append(": ");
                    text.Append(results[i].First.GetValueInfo(results[i].Second).Format(value, Units));
                    text.AppendLine();
                }

                fields.AddField(new MeasureTextField(fields, derivedValue, results[i].Second, prefixes[i]));
            }

            // The box is added to the root UI only after all of its fields are in place. The
            // clipboard copy then follows, and its failures are logged as in
            // MeasureToolCopyText_Execute.
            Window.RootUIObject.Add(fields);

            try
            {
                JournalClipboard.SetDataObject(text.ToString(), true, 30, 100);
            }
            catch (ExternalException ex)
            {
                DebugOrTrace.WriteLine(ex.Message);
            }
        }

        #region IHasToolHints Members

        /// <summary>
        /// Hints for constructing the volume interference
        /// </summary>
        string IHasToolHints.Hint
        {
            // In Volume mode the hint depends, in this order, on whether something is under the
            // cursor and whether any overlap exists. In Body mode it depends on the number of
            // selected groups: zero, one, or two or more, with the last case split by whether any
            // overlap was found.
            get
            {
                // check mode
                if(Mode == SelectMode.Volume)
                {
                    if (!this.Window.RootContext.PreselectionHit.IsEmpty)
                    {
                        return OblaLio.Properties.HintResources.VolumeInterferenceInterferingVolumePreSelect;
                    }
                    else if (intersectBodies.Count == 0)
                    {
                        return OblaLio.Properties.HintResources.VolumeInterferenceCreateBodyNoRegions;
                    }
                    else
                    {
                        return OblaLio.Properties.HintResources.VolumeInterferenceCreateBody;
                    }
                }
                else
                {
                    if (this.nomBodyGroups.Count == 0)
                    {
                        return OblaLio.Properties.HintResources.InterferenceNothingSelected;
                    }
                    else if (this.nomBodyGroups.Count == 1)
                    {
                        return OblaLio.Properties.HintResources.InterferenceOneSelected;
                    }
                    else if (this.intersectBodies.Count > 0)
                    {
                        return OblaLio.Properties.HintResources.VolumeInterferenceIntersectingBodies;
                    }
                    else
                    {
                        return OblaLio.Properties.HintResources.InterferenceNothingInterferes;
                    }
                }
            }
        }

        #endregion
        #endregion

        #region IToolGuide Members

        /// <summary>
        /// The buttons come from the commands registered in the IsEnabled setter, and that list is
        /// rebuilt on every toggle.
        /// </summary>
        public void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButtons(this.toolGuideCommands);
        }

        #endregion

        #region IToolGuide members
        /* Commands used in the tool guidance interface while this tool is active.
         */
        private readonly ICollection<UICommand> toolGuideCommands = new List<UICommand>();
        #endregion

        #region ICustomSelector Members

        public bool Locked
        {
            // Returns false in every case.
            get { return false; }
        }

        #endregion

        public event EventHandler Reset;
        /// <summary>
        /// Raises Reset with the tool as sender. When there are no subscribers nothing happens.
        /// </summary>
        public void OnReset()
        {
            if (Reset != null)
            {
                Reset(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Supplies the rectangle pick box that OnPickBoxSelect reads in Volume mode.
        /// </summary>
        private InterferencePickboxPlugin pickboxPlugin;
    }
}
