/*
 * Colours faces or bodies as an interactive tool. A static constructor registers four UI commands
 * once per type. Enabling the handler attaches this instance's execute and update callbacks and a
 * preselection listener, and disabling detaches them. The user picks objects with the normal
 * selection and chooses a colour in an options group or in a mini toolbar that mirrors it.
 * Complete then runs a colour command and records the handler's mode and colour as UI undo state.
 * The options group exists only while the tool options are enabled, and GetState, RestoreState and
 * Complete all read it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class SnippetSelectToolHandler : BaseToolHandler, IUndoableState<SnippetSelectToolHandler.HandlerUndoState>
    {
        /// <summary>
        /// Snapshot of the selection mode and chosen colour. Complete takes one before and one
        /// after its command, and RestoreState hands it back.
        /// </summary>
        public class HandlerUndoState : IUIState
        {
            internal Mode Mode { get; set; }
            internal Color Color { get; set; }
            public string Name { get { return "SnippetSelectToolHandler"; } }
        }

        /// <summary>
        /// Created by InitializeToolOptions(true) and disposed on false. Every reader assumes the
        /// options panel is open.
        /// </summary>
        private ColorOptionsGroup optionsGroup;

        /// <summary>
        /// Registers the command ids without handlers. The same strings are used in
        /// SetCommandHandlers and InitializeToolGuideDialog, so renaming one means renaming all.
        /// </summary>
        static SnippetSelectToolHandler()
        {
            UICommandHelper.CreateTemporaryCommand(
                "ToolGuideSnippetSelectFaces",
                "Select Faces",
                ImageResources.SelectFace,
                "Select faces to be colorized.",
                null);

            UICommandHelper.CreateTemporaryCommand(
                "ToolGuideSnippetSelectBodies",
                "Select Bodies",
                ImageResources.SelectBody,
                "Select bodies to be colorized.",
                null);

            UICommandHelper.CreateTemporaryCommand(
                "ToolGuideSnippetComplete",
                "Complete",
                ImageResources.Complete,
                "Colorize selected faces",
                null);

            UICommandHelper.CreateTemporaryCommand(
                "SnippetRemoveColor",
                "Remove Color",
                ImageResources.Placeholder16,
                "Remove color from selected faces.",
                null);
        }

        public SnippetSelectToolHandler(IInteractionWindow window)
            : base(window)
        { }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            // Handlers and the event subscription follow the enabled flag, so a disabled instance
            // stops responding to the shared command ids and to preselection changes.
            set
            {
                base.IsEnabled = value;

                SetCommandHandlers(value);
                if (value)
                {
                    Window.PreselectionHitListChanged += Window_PreselectionHitListChanged;
                }
                else
                {
                    Window.PreselectionHitListChanged -= Window_PreselectionHitListChanged;
                }
            }
        }

        /// <summary>
        /// The hit list goes to ToolHelper.UpselectFacesToBodies only in body mode; in face mode
        /// the hits are left unchanged.
        /// </summary>
        void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            if (this.mode == Mode.SelectBodies)
            {
                ToolHelper.UpselectFacesToBodies(e);
            }
        }

        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            return (target is INominalFace) || (target is INominalBody);
        }
        
        /// <summary>
        /// Clicks only change the selection through the window's normal handling, and no colour is
        /// applied until Complete runs.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            this.Window.HandleSelection();
        }

        /// <summary>
        /// The face and body commands form one horizontal group, followed by the Complete button.
        /// </summary>
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButtonGroup(new[] {
                UICommandManager.Instance.GetUICommand("ToolGuideSnippetSelectFaces"),
                UICommandManager.Instance.GetUICommand("ToolGuideSnippetSelectBodies")},
            ButtonGroupAlignment.Horizontal);
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSnippetComplete"));
        }

        public MiniToolbarBase CreateMiniToolbar()
        {
            return new SnippetMiniToolbar(this);
        }

        public enum Mode
        {
            SelectFaces,
            SelectBodies
        }
        /// <summary>
        /// Starts as SelectFaces, the enum's zero value, until a tool-guide button changes it.
        /// </summary>
        private Mode mode;

        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers(
                "ToolGuideSnippetSelectFaces",
                ToolGuideSnippetSelectFaces_Execute,
                ToolGuideSnippetSelectFaces_Update,
                add);

            UICommandHelper.SetCommandHandlers(
                "ToolGuideSnippetSelectBodies",
                ToolGuideSnippetSelectBodies_Execute,
                ToolGuideSnippetSelectBodies_Update,
                add);

            UICommandHelper.SetCommandHandlers(
                "ToolGuideSnippetComplete",
                ToolGuideSnippetComplete_Execute,
                ToolGuideSnippetComplete_Update,
                add);

            UICommandHelper.SetCommandHandlers(
                "SnippetRemoveColor",
                SnippetRemoveColor_Execute,
                SnippetRemoveColor_Update,
                add);
        }

        /// <summary>
        /// Each command handler returns early when this tool is not active, leaving the shared
        /// command untouched. Here null is passed as the colour, applied to the selected faces and
        /// edges.
        /// </summary>
        private void SnippetRemoveColor_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            SetColorCommand.Execute(this.Window, null, false, true, FaceColorTarget.SelectedFaces, EdgeColorTarget.SelectedEdges);
        }

        /// <summary>
        /// Enabled whenever anything is selected, whatever its type.
        /// </summary>
        private void SnippetRemoveColor_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            UICommand cmd = (UICommand)sender;
            cmd.Enabled = this.Window.RootContext.Selection.Any();
        }

        private void ToolGuideSnippetSelectFaces_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            mode = Mode.SelectFaces;
        }

        /// <summary>
        /// Checked mirrors the current mode, so exactly one of the face and body buttons shows as
        /// checked.
        /// </summary>
        private void ToolGuideSnippetSelectFaces_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            UICommand cmd = (UICommand)sender;
            cmd.Checked = (mode == Mode.SelectFaces);
        }

        private void ToolGuideSnippetSelectBodies_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            mode = Mode.SelectBodies;
        }
        private void ToolGuideSnippetSelectBodies_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            UICommand cmd = (UICommand)sender;
            cmd.Checked = (mode == Mode.SelectBodies);
        }

        /// <summary>
        /// The old state is taken before the command runs. The staged callback then records the old
        /// and new state as a UI undo action and returns true.
        /// </summary>
        private void ToolGuideSnippetComplete_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            var oldState = GetState();
            SetColorCommand command = new SetColorCommand(
                this.Window,
                optionsGroup.SelectedColor,
                false,
                true,
                false,
                0,
                FaceColorTarget.SelectedFaces,
                EdgeColorTarget.SelectedEdges);

            Session.Current.ExecuteCommandInStages(
                command,
                () =>
                {
                    UIStateChangeHelper.AddUIStateUndoAction(this, oldState, GetState());
                    return true;
                }
            );
        }

        /// <summary>
        /// Complete is available only when the selection holds at least one face or body, the two
        /// kinds IsValid lets the user pick.
        /// </summary>
        private void ToolGuideSnippetComplete_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            ICollection<IEvaluation> selection = this.Window.RootContext.Selection;
            UICommand cmd = (UICommand)sender;
            cmd.Enabled = selection.OfType<INominalFace>().Any() || selection.OfType<INominalBody>().Any();
        }

        public override void InitializeToolOptions(
            IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                optionsGroup = new ColorOptionsGroup(optionsPanel, this);
            }
            else
            {
                optionsGroup.Dispose();
            }
        }

        public HandlerUndoState GetState()
        {
            return new HandlerUndoState
            {
                Mode = this.mode,
                Color = optionsGroup.SelectedColor
            };
        }

        /// <summary>
        /// The SelectedColor setter ignores a colour that is missing from ColorList, so in that
        /// case only the mode changes.
        /// </summary>
        public void RestoreState(HandlerUndoState state)
        {
            this.mode = state.Mode;
            optionsGroup.SelectedColor = state.Color;
        }

        /// <summary>
        /// Tool-options group whose colour combo supplies the colour for Complete. A change in the
        /// length list also steps that colour.
        /// </summary>
        private sealed class ColorOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            private readonly IComboOption<string> colorInput;
            private readonly IComboOption<double?> lengthInput;
            private readonly INumericInputOption textLengthInput;
            private readonly IComboOption<double?> doubleInput;

            /// <summary>
            /// The sample options: the colour list (red first), a length list, a free length input
            /// and a number list.
            /// </summary>
            public ColorOptionsGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
                : base(panel)
            {
                int index = 0;
                colorInput = CreateComboInput(SubItems, () => "Color", ColorHelper.ColorNames, handler, index++);
                colorInput.SelectedIndex = 0;
                lengthInput = CreateNumericComboInput(SubItems, NumericComboValueType.Length, () => "Length", new double?[] { 0.001, 0.01, 0.1 }, handler, index++);
                textLengthInput = CreateTextInput(SubItems, UserInterface.OptionValueType.Length, () => "Text length", handler, index++);
                doubleInput = CreateNumericComboInput(SubItems, NumericComboValueType.Double, () => "Number", new double?[] { 1, 2, 5 }, handler, index++);
            }

            protected override string HeaderText
            {
                get
                {
                    return "Sample Options";
                }
            }

            public Color SelectedColor
            {
                get
                {
                    // An out-of-range index, such as -1 when nothing is selected, falls back to
                    // red in GetColorFromIndex.
                    return ColorHelper.GetColorFromIndex(colorInput.SelectedIndex);
                }
                set
                {
                    int index = ColorHelper.GetIndexFromColor(value);
                    if (index == -1)
                        return;
                    colorInput.SelectedIndex = index;
                }
            }

            public IComboOption<string> ColorInput
            {
                get
                {
                    return colorInput;
                }
            }
            
            /// <summary>
            /// A change to the length list moves the colour to the next entry, wrapping around.
            /// With nine colours, Black at index 8 becomes (8 + 1) % 9 = 0, which is Red. The base
            /// handler still runs for every source.
            /// </summary>
            public override void OnValueChanged(IOption source)
            {
                if (source == lengthInput)
                {
                    int index = colorInput.SelectedIndex;
                    index = (index + 1) % colorInput.Items.Count;
                    colorInput.SelectedIndex = index;
                }

                base.OnValueChanged(source);
            }
        }

        public static class ColorHelper
        {
            /// <summary>
            /// Array positions are the combo indexes, so ColorNames, GetColorFromIndex and
            /// GetIndexFromColor all depend on this order.
            /// </summary>
            public static readonly Color[] ColorList = new Color[]
            {
                Color.Red,
                Color.Green,
                Color.Blue,
                Color.Magenta,
                Color.Cyan,
                Color.Yellow,
                Color.Orange,
                Color.Teal,
                Color.Black
            };

            public static IList<string> ColorNames
            {
                get
                {
                    // Builds a new list of colour names on each call, in ColorList order.
                    return ColorList.Select(color => color.Name).ToList();
                }
            }

            public static Color GetColorFromIndex(int index)
            {
                if (index < 0 || index >= ColorList.Length)
                    return Color.Red;
                return ColorList[index];
            }

            /// <summary>
            /// Uses System.Drawing Color equality, which compares the colour's name and kind as
            /// well as its ARGB value. So Color.FromArgb(255, 0, 0) does not match Color.Red and
            /// gives -1.
            /// </summary>
            public static int GetIndexFromColor(Color color)
            {
                for (int i = 0; i < ColorList.Length; i++)
                    if (ColorList[i] == color)
                        return i;
                return -1;
            }
        }

        /// <summary>
        /// Mini toolbar with a single colour combo that copies its choice into the options group,
        /// so both controls drive the same selected colour.
        /// </summary>
        private class SnippetMiniToolbar : DynamicMiniToolbar
        {
            private readonly SnippetSelectToolHandler handler;
            private readonly ComboInput colorInput;

            /// <summary>
            /// The toolbar's colour list, showing the options group's colour.
            /// </summary>
            public SnippetMiniToolbar(SnippetSelectToolHandler handler)
            {
                this.handler = handler;
                this.colorInput = ComboInput.Create(this, ItemContainer.SubItems, () => "Color", ColorHelper.ColorNames, handler, 0);
                // If the toolbar is built before the options group exists, the combo's selection
                // is left as created.
                if (handler.optionsGroup != null)
                {
                    this.colorInput.SelectedIndex = handler.optionsGroup.ColorInput.SelectedIndex;
                }
                AddInput(this.colorInput);
            }

            // pass the selected color to our tool options
            public override void  OnValueChanged(IToolOptionsPanelInput source)
            {
                // After disposal, the toolbar no longer writes into the options group.
                if (IsDisposed)
                    return;
                // Colour is the toolbar's only input, so the source is not checked.
                this.handler.optionsGroup.ColorInput.SelectedIndex = this.colorInput.SelectedIndex;
            }
        }
    }
}
