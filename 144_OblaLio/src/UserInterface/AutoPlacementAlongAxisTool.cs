/*
 * Drives a step-by-step placement tool: five shared guide commands (select component, select axis,
 * move along direction, anchor, complete) set the step on an AutoPlacementAlongAxisToolHandler,
 * which does the actual work, while this class wires window, command and option events to it.
 * Enabling the tool through IsEnabled attaches this instance to the shared commands and, when an
 * active window exists, to the window's selection events and post-filter stack; disabling detaches
 * them. InitializeToolOptions(true) builds the options group, resets spacing and depth to
 * defaults, and only then subscribes to its change events; InitializeToolOptions(false)
 * unsubscribes and disposes it. The handler's spacing value is the one value that both the spacing
 * combo and the slider are derived from, so editing either control rewrites the other from it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class AutoPlacementAlongAxisTool : WindowTool, ISelectionPostFilter, IHasToolHints, IToolGuide, IHasToolOptions
    {
        /// <summary>
        /// Created once per tool in the constructor and never replaced; every option, command and
        /// selection event ends up as a call or property change on it.
        /// </summary>
        private readonly AutoPlacementAlongAxisToolHandler handler;
        /// <summary>
        /// Non-null only between InitializeToolOptions(true) and InitializeToolOptions(false); the
        /// option event handlers read it, and they are subscribed only while it exists.
        /// </summary>
        private AutoPlacementAlongAxisToolOptionsPanelGroup optionsGroup;

        #region IToolGuide Members

        /// <summary>
        /// Static, so every instance of the tool shares the same command objects;
        /// SetCommandHandlers adds and removes this instance's handlers on them, and each handler
        /// returns early when the tool is not active.
        /// </summary>
        private static List<UICommand> toolGuideCommands;
        /// <summary>
        /// Each step array is kept apart from the flat list so InitializeToolGuideDialog can add
        /// the steps as separate button groups, while the flat list serves the loops that attach
        /// handlers.
        /// </summary>
        private static UICommand[] selectComponent;
        private static UICommand[] selectAxis;
        private static UICommand[] moveAndAnchor;
        private static UICommand[] complete;

        /// <summary>
        /// Builds the commands once per process. Each command's Tag holds its
        /// AutoPlacementAlongAxisToolStep, which is the value the Execute, Update and
        /// ChangeLanguage handlers read back to decide what to do.
        /// </summary>
        static AutoPlacementAlongAxisTool()
        {
            toolGuideCommands = new List<UICommand>();
            toolGuideCommands.AddRange(
                selectComponent = new[]
                                      {
                                          new UICommand { CommandName = "AutoPlacementAlongAxisToolSelectComponent", Image = ImageResources.SelectBody, Text = Resources.AutoPlacementAlongAxisToolSelectComponent, Hint = Resources.AutoPlacementAlongAxisToolSelectComponentHint, Tag = AutoPlacementAlongAxisToolStep.SelectComponent }
                                      });
            
            toolGuideCommands.AddRange(
                selectAxis = new[]
                                 {
                                     new UICommand {CommandName = "AutoPlacementAlongAxisToolSelectAxis", Image = ImageResources.SetTransformDirection, Text = Resources.AutoPlacementAlongAxisToolSelectAxis, Hint = Resources.AutoPlacementAlongAxisToolSelectAxisHint, Tag = AutoPlacementAlongAxisToolStep.SelectAxis}
                                 });

            // The only group with two commands; moving and anchoring are offered side by side.
            toolGuideCommands.AddRange(
                moveAndAnchor = new[]
                                       {
                                           new UICommand { CommandName = "AutoPlacementAlongAxisToolMoveAlongDirection", Image = ImageResources.MoveAlongDirection48, Text = Resources.AutoPlacementAlongAxisToolMoveAlongDirection, Hint = Resources.AutoPlacementAlongAxisToolMoveAlongDirectionHint, Tag = AutoPlacementAlongAxisToolStep.MoveAlongDirection },
                                           new UICommand { CommandName = "AutoPlacementAlongAxisToolAnchor", Image = ImageResources.Anchor48, Text = Resources.AutoPlacementAlongAxisToolAnchor, Hint = Resources.AutoPlacementAlongAxisToolAnchorHint, Tag = AutoPlacementAlongAxisToolStep.Anchor }
                                       });

            toolGuideCommands.AddRange(
                complete = new[]
                                {
                                    new UICommand {CommandName = "AutoPlacementAlongAxisToolComplete", Image = ImageResources.Complete32, Text = Resources.AutoPlacementAlongAxisToolComplete, Hint = Resources.AutoPlacementAlongAxisToolCompleteHint, Tag = AutoPlacementAlongAxisToolStep.Complete}
                                });
       }

        public AutoPlacementAlongAxisTool(IInteractionWindow window) : base(window)
        {
            handler = new AutoPlacementAlongAxisToolHandler(window);
        }

        #endregion

        #region IToolValidate Members

        /// <summary>
        /// Also called from SelectionChanged with preselection set to true, to check the cached
        /// preselected object before it is forwarded to the handler.
        /// </summary>
        public bool IsValid(IEvaluation target, bool preselection)
        {
            return handler.IsValid(target, preselection);
        }

        #endregion

        #region IToolHints Members

        string IHasToolHints.Hint
        {
            get { return handler.Hint; }
        }

        #endregion

        #region IToolGuide Members

        public void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // Groups are added in step order; the move-and-anchor group, which holds two commands,
            // is the one added with 2 in place of 1.
            dialog.AddButtonGroup(selectComponent, 1, 1);
            dialog.AddButtonGroup(selectAxis, 1, 1);
            dialog.AddButtonGroup(moveAndAnchor, 2, 1);
            dialog.AddButtonGroup(complete, 1, 1);
        }

        #endregion

        #region IToolGuideWithReset Members

        /// <summary>
        /// Always false; the guide never reports itself as locked.
        /// </summary>
        public bool Locked { get { return false; } }

        public event EventHandler Reset;

        /// <summary>
        /// Raises Reset only when something is subscribed; with no subscribers the call does
        /// nothing.
        /// </summary>
        public void ResetToolGuide()
        {
            if (Reset != null)
                Reset(this, EventArgs.Empty);
        }

        #endregion

        #region IHasToolOptions Members

        // The options are dynamic panel groups (InitializeToolOptions); there is no Windows Forms panel.
        public UserControl OptionsPanel
        {
            get { return null; }
        }

        public string OptionsPanelName
        {
            get { return Resources.AutoPlacementAlongAxisToolOptions; }
        }

        public event EventHandler PanelChanged;

        protected virtual void OnPanelChanged()
        {
            if (PanelChanged != null)
                PanelChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// With enable true, builds a fresh options group and writes default values; with enable
        /// false, tears the group down, and does nothing if no group exists.
        /// </summary>
        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                optionsGroup = new AutoPlacementAlongAxisToolOptionsPanelGroup(optionsPanel, this);

                // It is important to initialize groups in the right order 
                // to keep some options in sync.
                // Do not change the order of the following lines until you are 100% sure what you are doing.

                // Spacing combo _MUST_ be set before the spacing slider so as to avoid a bug
                // when handler.ExplodeSpacing is changed after handler.SpacingValue in the
                // handler's initializer (AutoPlacementAlongAxisToolHandler). 
                // If this order is changed the default value becomes dependent
                // on the last spacing value used by the user.

                handler.ExplodeSpacing = ExplodeSpacingType.Normal;
                // The combo is set from the Normal name, and the slider is then derived from the
                // handler's spacing value, which setting ExplodeSpacing to Normal has just set.
                optionsGroup.SpacingCombo.Value = Resources.ExplodeSpacingTypeNormal;
                optionsGroup.SpacingSlider.Value = ExplodeSpacingExtensions.
                    SpacingSliderValue(handler.ExplodeSpacingValue);
                // The chained assignment sets the handler and the panel to a depth of 1, so each
                // time the options are initialized, depth and spacing start from defaults rather
                // than the last values used.
                optionsGroup.Depth.Value = handler.Depth = 1;
                AssertInSync();


                #region Subscribe to changed events

                // Subscribing only after the initial values are written means those writes cannot
                // reach optionsGroup_ValueChanged through this subscription.
                optionsGroup.ValueChanged += optionsGroup_ValueChanged;
                optionsGroup.SpacingSlider.ValueChanging += spacingSlider_ValueChanging;

                #endregion

                // Realigns the panel once the new group's controls are in place.
                optionsPanel.UpdateAlignment();
            }
            else
            {
                if (optionsGroup != null)
                {
                    #region Unsubscribe from changed events

                    // Handlers are removed before Dispose so the disposed group holds no
                    // references back to this tool.
                    optionsGroup.ValueChanged -= optionsGroup_ValueChanged;
                    optionsGroup.SpacingSlider.ValueChanging -= spacingSlider_ValueChanging;

                    #endregion

                    optionsGroup.Dispose();
                    optionsGroup = null;
                }
            }
        }

        private void AssertInSync()
        {
        }

        /// <summary>
        /// Dispatches on e.Source to the control that changed. Each branch updates the handler
        /// first and then derives the other control from the handler, which keeps combo, slider and
        /// handler agreeing. The window is refreshed after any change from the group, even when
        /// nothing changed.
        /// </summary>
        private void optionsGroup_ValueChanged(object sender, InputValueChangedEventArgs e)
        {
            if (sender is AutoPlacementAlongAxisToolOptionsPanelGroup)
            {
                if (e.Source == optionsGroup.SpacingCombo)
                {
                    // Holds the spacing type that the combo's name maps to; the handler is touched
                    // only when that type differs from the handler's current one.
                    var previousSpacing = ExplodeSpacingExtensions.ExplodeSpacingType(optionsGroup.SpacingCombo.Value);
                    if (handler.ExplodeSpacing != previousSpacing)
                    {
                        handler.ExplodeSpacing = previousSpacing;
                        // The slider is set from the handler's spacing value, which setting the
                        // type has just changed, and not from the combo directly.
                        optionsGroup.SpacingSlider.Value = ExplodeSpacingExtensions.
                            SpacingSliderValue(handler.ExplodeSpacingValue);
                    }
                }
                else if (e.Source == optionsGroup.SpacingSlider)
                {
                    // The slider branch goes the other way: the slider position becomes the
                    // handler's spacing value, and the combo then shows the type name that value
                    // maps to.
                    handler.ExplodeSpacingValue = ExplodeSpacingExtensions.
                        ExplodeSpacingValue(optionsGroup.SpacingSlider.Value);
                    optionsGroup.SpacingCombo.Value = ExplodeSpacingExtensions.
                        ExplodeSpacingTypeName(handler.ExplodeSpacingValue);
                }
                else if (e.Source == optionsGroup.Depth)
                {
                    int previousDepth = handler.Depth;
                    int depth = (int) optionsGroup.Depth.Value;
                    // Example: if the depth control changes to 2 while the handler's depth is 1,
                    // the handler takes 2 and the bounding-box extents projection is recomputed;
                    // if the value is still 1, nothing is recomputed.
                    if (depth != previousDepth)
                    {
                        handler.Depth = depth;
                        handler.SetNewRenderingBoundBoxExtentsProjection(false);
                    }
                }

                AssertInSync();

                // refresh UI
                Window.Control.Refresh();
            }
        }

        /// <summary>
        /// Runs while the slider is still changing, not only once it settles, so the placement
        /// preview follows the drag. It does the same spacing and combo sync as the slider branch
        /// of optionsGroup_ValueChanged, and in addition recomputes the bounding-box extents
        /// projection and restores the rendering scene, which that branch does not.
        /// </summary>
        private void spacingSlider_ValueChanging(object sender, EventArgs e)
        {
            handler.ExplodeSpacingValue = ExplodeSpacingExtensions.
                ExplodeSpacingValue(optionsGroup.SpacingSlider.Value);
            optionsGroup.SpacingCombo.Value = ExplodeSpacingExtensions.
                ExplodeSpacingTypeName(handler.ExplodeSpacingValue);
            AssertInSync();
            handler.SetNewRenderingBoundBoxExtentsProjection(false);

            // refresh UI
            Window.Control.Refresh();
            Window.UpdateScenes(UpdateSceneType.RestoreRenderingScene, false, false);
        }

        #endregion

        /// <summary>
        /// The setter returns early when the value does not change, so command handlers and window
        /// events are never added twice or removed when not added. Order on change: base state,
        /// then the handler, then the shared commands, then the window hooks.
        /// </summary>
        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                if (value == IsEnabled)
                    return;

                base.IsEnabled = value;
                EnableHandler(handler, value);

                SetCommandHandlers(value);

                if (value)
                {
                    // The window events and selection post filter are attached only when an active
                    // window exists. They are removed whenever the window exists, so none stays
                    // attached when the active window is gone at disable; removing what was not
                    // added does nothing.
                    if (InteractionWindow.ActiveWindow != null && Window != null)
                    {
                        Window.SelectionChanged += SelectionChanged;
                        Window.PreselectionChanged += PreselectionChanged;
                        Window.PreselectionHitListChanged += PreselectionHitListChanged;

                        Window.PushSelectionPostFilter(this);
                    }
                }
                else
                {
                    if (Window != null)
                    {
                        Window.SelectionChanged -= SelectionChanged;
                        Window.PreselectionChanged -= PreselectionChanged;
                        Window.PreselectionHitListChanged -= PreselectionHitListChanged;
                        Window.PopSelectionPostFilter(this);
                    }
                }
            }
        }

        /// <summary>
        /// Adds or removes this instance's three handlers on every shared guide command; add and
        /// remove must be called in matching pairs, which the guard in IsEnabled ensures.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            foreach (UICommand item in toolGuideCommands)
            {
                if (add)
                {
                    item.Execute += AutoPlacementAlongAxisToolStep_Execute;
                    item.Update += AutoPlacementAlongAxisToolStep_Update;
                    item.ChangeLanguage += AutoPlacementAlongAxisToolStep_ChangeLanguage;
                }
                else
                {
                    item.Execute -= AutoPlacementAlongAxisToolStep_Execute;
                    item.Update -= AutoPlacementAlongAxisToolStep_Update;
                    item.ChangeLanguage -= AutoPlacementAlongAxisToolStep_ChangeLanguage;
                }
            }
        }

        /// <summary>
        /// Switches the handler to the step held in the clicked command's Tag; each command built
        /// in the static constructor carries a step, so the cast holds for them.
        /// </summary>
        private void AutoPlacementAlongAxisToolStep_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            var item = (UICommand)sender;

            handler.Step = (AutoPlacementAlongAxisToolStep)item.Tag;
        }

        /// <summary>
        /// Recomputes each button's state: SelectComponent is always enabled, SelectAxis depends on
        /// IsSelectDirectionButtonAllowed, and the three later steps all depend on
        /// IsCompleteButtonAllowed. In every case Checked marks only the button whose step matches
        /// the handler's current step. Commands whose Tag is not a step are left unchanged.
        /// </summary>
        private void AutoPlacementAlongAxisToolStep_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            var item = (UICommand)sender;

            if (!(item.Tag is AutoPlacementAlongAxisToolStep))
                return;

            var step = (AutoPlacementAlongAxisToolStep)item.Tag;

            if (step == AutoPlacementAlongAxisToolStep.SelectComponent)
            {
                item.Enabled = true;
                item.Checked = handler.Step == step;
            }
            else if (step == AutoPlacementAlongAxisToolStep.SelectAxis)
            {
                item.Enabled = handler.IsSelectDirectionButtonAllowed;
                item.Checked = handler.Step == step;
            }
            else if (step == AutoPlacementAlongAxisToolStep.MoveAlongDirection)
            {
                item.Enabled = handler.IsCompleteButtonAllowed;
                item.Checked = handler.Step == step;
            }
            else if (step == AutoPlacementAlongAxisToolStep.Anchor)
            {
                item.Enabled = handler.IsCompleteButtonAllowed;
                item.Checked = handler.Step == step;
            }
            else if (step == AutoPlacementAlongAxisToolStep.Complete)
            {
                item.Enabled = handler.IsCompleteButtonAllowed;
                item.Checked = handler.Step == step;
            }
        }

        /// <summary>
        /// Reloads each command's Text and Hint from the same Resources entries used in the static
        /// constructor, so the buttons show the current language.
        /// </summary>
        private void AutoPlacementAlongAxisToolStep_ChangeLanguage(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            var item = (UICommand)sender;

            if (!(item.Tag is AutoPlacementAlongAxisToolStep))
                return;

            var step = (AutoPlacementAlongAxisToolStep)item.Tag;

            if (step == AutoPlacementAlongAxisToolStep.SelectComponent)
            {
                item.Text = Resources.AutoPlacementAlongAxisToolSelectComponent;
                item.Hint = Resources.AutoPlacementAlongAxisToolSelectComponentHint;
            }
            else if (step == AutoPlacementAlongAxisToolStep.SelectAxis)
            {
                item.Text = Resources.AutoPlacementAlongAxisToolSelectAxis;
                item.Hint = Resources.AutoPlacementAlongAxisToolSelectAxisHint;
            }
            else if (step == AutoPlacementAlongAxisToolStep.MoveAlongDirection)
            {
                item.Text = Resources.AutoPlacementAlongAxisToolMoveAlongDirection;
                item.Hint = Resources.AutoPlacementAlongAxisToolMoveAlongDirectionHint;
            }
            else if (step == AutoPlacementAlongAxisToolStep.Anchor)
            {
                item.Text = Resources.AutoPlacementAlongAxisToolAnchor;
                item.Hint = Resources.AutoPlacementAlongAxisToolAnchorHint;
            }
            else if (step == AutoPlacementAlongAxisToolStep.Complete)
            {
                item.Text = Resources.AutoPlacementAlongAxisToolComplete;
                item.Hint = Resources.AutoPlacementAlongAxisToolCompleteHint;
            }
        }

        /// <summary>
        /// Caches the window's current preselection in the handler so SelectionChanged can act on
        /// the object that was under the cursor.
        /// </summary>
        private void PreselectionChanged(object sender, EventArgs e)
        {
            handler.CurrentContextPreselection = CurrentContext.Preselection;
        }

        /// <summary>
        /// When the cached preselection is still alive and valid, a synthetic single left-button
        /// mouse-up at 0,0, with a cursor ray at 0,0 in the active view, is sent to the handler, as
        /// though the object had been clicked. Otherwise, only during component selection, a status
        /// message explains why nothing can be placed.
        /// </summary>
        private void SelectionChanged(object sender, SelectionEventArgs e)
        {
            var preselection = handler.CurrentContextPreselection;
            if (NominalHelper.IsAlive(preselection) && IsValid(preselection, true))
            {
                handler.OnMouseUp(new MouseHandlerEventArgs(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)),
                                  new CursorRay(Window.ActiveView, 0, 0, true));
            }
            else
            {
                if(handler.Step == AutoPlacementAlongAxisToolStep.SelectComponent)
                {
                    // Reads the live preselection, not the cached one, to pick the message; IPart
                    // is tested before IComponent, so an object that is both gets the part
                    // message, and a null preselection reports nothing.
                    var hoverObject = CurrentContext.Preselection;
                    if (hoverObject is IPart)
                        Session.Current.StatusQueue.ReportStatus(Resources.NothingToExplodeInAssembly);
                    else if (hoverObject is IComponent)
                        Session.Current.StatusQueue.ReportStatus(Resources.NothingToExplodeInSubassembly);
                    else if (hoverObject != null)
                        Session.Current.StatusQueue.ReportStatus(Resources.SelectedObjectCannotBeExploded);
                } 
            }
        }

        /// <summary>
        /// Leaves an empty hit list, or any hit list after the component step, unchanged; only
        /// while a component is being selected is the hit list passed to
        /// ToolHelper.UpselectComponentsToRoot.
        /// </summary>
        private void PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            if (e.Hitlist.Count == 0)
                return;
            if (handler.Step != AutoPlacementAlongAxisToolStep.SelectComponent)
                return;

            ToolHelper.UpselectComponentsToRoot(e);
        }

        /// <summary>
        /// Passes the abort straight to the handler; no event or command hooks are removed here,
        /// which stays the job of the IsEnabled setter.
        /// </summary>
        public void Abort()
        {
            handler.AbortTool();
        }
    }
}
