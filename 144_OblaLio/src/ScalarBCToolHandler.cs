/*
 * Base handler for boundary-condition tools that edit values through a dimensioning scheme shown
 * on the model. Window_SelectionChanged filters selection events and calls HandleSelectionChanged,
 * which builds a one-value scheme and subscribes to its ValueChanged event. A committed value
 * either is stored and rebuilds the scheme (create mode), with an immediate commit when
 * exitWhenDone is set, or is applied at once to the edited condition (edit mode). ExecuteBcCommand
 * reads the scheme's value to create conditions. The multi-value handlers override the
 * scheme-building and command methods but keep this selection filtering.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SpecialResultsFoundation.Commands;
using OblaLio.UserInterface;
using OblaLio.UICommands;
using OblaLio.Collections;

namespace OblaLio
{
    class ScalarBCToolHandler : BaseBCToolHandler
    {

        /// <summary>
        /// Last value committed in create mode, passed to each new scheme; null until the first
        /// commit.
        /// </summary>
        protected double? currentValue;

        public ScalarBCToolHandler(SpecialResultsBCTool tool, IInteractionWindow window, MainForm mainForm, SpecialResultsBCToolOptions options)
            : base(tool, window, mainForm, options) { }

        protected override void Window_SelectionChanged(object sender, SelectionEventArgs e)
        {
            //cleans the tool after escape from dimension editbox
            if (isPostCommandExecute) return;

            // Several early returns leave the current scheme untouched: this one covers selection
            // modes other than SelectInModel.
            if (ToolSelectionMode != SelectionMode.SelectInModel) return;
            // If the old selection shares any item with the context's selection points, the change
            // is treated as continuing the same pick and nothing is rebuilt.
            if (e.OldSelection != null && e.OldSelection.Intersect(CurrentContext.SelectionPoints).Any())
                return;
            // Once the tool needs an origin and has one, selection changes no longer reset it.
            if (HasOrigin)
                if (SelectedOrigin != null)
                    return;
            ClearAllDimensions();
            ResetDirectionAndOrigin();
            HandleSelectionChanged();
        }

        protected void dimScheme_ValueChanged(object sender, ValueChangedEventArgs<double> e)
        {
            ClearAllDimensions();
            if (!IsEdit)
            {
                currentValue = e.NewValue;
                HandleSelectionChanged();
                Window.UpdateScenes(UpdateSceneType.VideoMemory, false, true);
                // With exitWhenDone, the value is committed at once. If the tool then exits, the
                // new conditions become the selection.
                if (exitWhenDone)
                {
                    var resultbcs = ExecuteBcCommand();
                    if (TryExitTool())
                        SetSelection(resultbcs);
                } //exit if keep creating is false
            }
            else
            {
                // Edit mode wraps the single editBc in a collection and applies the new value with
                // the handler's bcType.
                var command = new SpecialResultsBCCommand(Window, CurrentSolutionEval, CollectionHelper.Create(new INominalBoundaryCondition[] { editBc }),
                    GetCurrentSelection(), bcType, e.NewValue);

                //after this execute command, this handler is abandoned, new handler was created;
                if (Session.Current.ExecuteCommand(command) && TryExitTool())
                    SetSelection(command.ResultBCs);
            }
        }

        protected override bool TryExitTool()
        {
            // Exit is attempted only when exitWhenDone is set and more than one tool sits on the
            // window's stack; otherwise the caller gets false and keeps the tool.
            if (exitWhenDone && Window.ToolStack.Count > 1)
            {
                tool.ExitTool();
                return true;
            }
            return false;
        }
        protected override void ResetDirectionAndOrigin()
        {
            // Only the origin is cleared here; this handler has no direction to reset.
            selectedOrigin = null;
        }

        public override void StartClick(ILine cursorRay)
        {
            // Clicks on a handle, on the window's hit handle, or during a dimension text box focus
            // change are ignored, so they do not start a new pick.
            if (tool.SelectedHandle != null || Window.HandleHit != null || SpecialResultsBCTool.IsDimTextBoxFocusChange)
                return;
            base.StartClick(cursorRay);
        }
        internal override void HandleSelectionChanged()
        {
            ClearAllDimensions();
            var eval = GetEvalOfSelection();
            if ((eval != null || editBc.IsAlive()))
            {     //this shows ths ruler even if we haven't selected anything so you can select it
                  //set up the dimension
                if (CanComplete)
                {
                    // The scheme is seeded with bcType and currentValue, so a rebuild shows the
                    // last value committed.
                    var dimScheme = new SpecialResultsDimensioningScheme(Window.RootUIObject, bcType, currentValue);
                    this.dimScheme = dimScheme;
                    dimScheme.ValueChanged += dimScheme_ValueChanged;
                    dimScheme.Update(eval, editBc);
                }
            }
            else
            {
                ClearAllDimensions();
                TryExitTool();
            }
        }
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand("BcToolGuideSelectFaces"));
            if (HasOrigin)
                dialog.AddButton(UICommandManager.Instance.GetUICommand("BcToolGuideSelectOrigin"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("BcToolGuideComplete"));
        }

        protected override ICollection<INominalBoundaryCondition> ExecuteBcCommand()
        {
            if (!CanComplete)
                return null;
            var currentSelection = GetCurrentSelection();
            if (dimScheme is SpecialResultsDimensioningScheme)
            {
                double value = ((SpecialResultsDimensioningScheme)dimScheme).Value;
                var command = new SpecialResultsBCCommand(Window, CurrentSolutionEval, EditBcs,
                    currentSelection, bcType, value);

                // PostCommandExecute runs only on success, but ResultBCs is returned either way.
                if (Session.Current.ExecuteCommand(command))
                    PostCommandExecute(command.ResultBCs);
                return command.ResultBCs;
            }
            return null;
        }
    }
}
