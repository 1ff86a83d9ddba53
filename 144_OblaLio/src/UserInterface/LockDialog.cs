/*
 * Shows one lock toggle button per lockable dimension type, placed next to the text of that
 * dimension. ShowDialog rebuilds the buttons from a LockableDimensionSet and the focused type.
 * Update keeps each command's check state, image and enabled state in step with the set, and
 * Execute turns a toggle into a Lock or Unlock call on the set with the tool proxy.
 * PreControlRender moves the buttons beside each dimension's text rectangle before drawing, and
 * ActiveViewChanged hides or restores the dialog as its view loses or regains activity.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.UICommands;
using OblaLio.UserInterface.DxUI;
using OblaLio.Properties;


namespace OblaLio.UserInterface
{
    internal sealed class LockDialog : ToolWatchDialog
    {
        GraphicsScene view;
        ISelectionToolProxy toolProxy;
        LockableDimensionSet set;
        LockableDimensionType focused;
        /// <summary>
        /// Maps each created button to the dimension whose text it sits beside; GetButton and
        /// CalcLocation scan its keys.
        /// </summary>
        Dictionary<ToolOptionButton, LockableDimension> buttons;

        /// <summary>
        /// The dialog is registered under the view it shows its lock buttons in.
        /// </summary>
        public LockDialog(GraphicsScene view, string name)
            : base(view, name)
        {
            buttons = new Dictionary<ToolOptionButton, LockableDimension>();
            // SetView registers the dialog with the dialog resource manager under this view.
            SetView(view);
        }

        public void ShowDialog(LockableDimensionSet set, LockableDimensionType focused)
        {
            // Old buttons are removed on each call, so showing again does not leave stale ones.
            HideDialog();

            this.set = set;
            // With fewer than three dimensions that have a live Dimension, nothing is shown and
            // the dialog stays hidden.
            if (set.Dimensions.Count < 3)
                return;

            this.focused = focused;

            Set<LockableDimensionType> types = new Set<LockableDimensionType>();
            foreach (LockableDimension dim in set.Dimensions)
            {
                UICommand command = dim.Command;
                // The focused dimension's own command is hidden.
                command.Visible = (dim.Type != focused);

                // A command is checked when its type is the one the set reports as unlocked for
                // the focused type; checked shows LockOff, unchecked shows LockOn.
                command.Checked = dim.Type == set.Unlocked(focused, null);
                command.Image = command.Checked ? Properties.ImageResources.LockOff : Properties.ImageResources.LockOn;

                // Only the first dimension of each type gets a button; later ones of the same type
                // get their command state set but add no button.
                if (types.Contains(dim.Type)) continue;
                AddButton(dim).Visible = dim.Command.Visible;
                types.Add(dim.Type);
            }
            Visible = true;
        }

        public void HideDialog()
        {
            ClearButtons();
            Visible = false;
            set = null;
        }

        private ToolOptionButton GetButton(UICommand command)
        {
            foreach (ToolOptionButton button in buttons.Keys)
            {
                if (button.Command == command)
                    return button;
            }
            return null;
        }

        private void Execute(object sender, UICommandEventArgs e)
        {
            if (!Visible) return;
            UICommand command = sender as UICommand;
            LockableDimension dim = GetDimension(command);
            if (dim == null) return;
            // The command's Checked state chooses between Lock and Unlock on the set, passing the
            // focused type and the current tool proxy.
            if (command.Checked)   //Lock it
                set.Lock(dim.Type, focused, toolProxy);
            else  //Unlock it
                set.Unlock(dim.Type, focused, toolProxy);
        }

        static LockDialog()
        {
            // CommandNames and Types are parallel arrays: each index pairs a command name with the
            // type it locks.
            CommandNames = new string[] { "LockPatternCountDimensionX", "LockPatternSpacingDimensionX", "LockPatternOverallDimensionX" };
            Types = new LockableDimensionType[] { LockableDimensionType.Count, LockableDimensionType.Spacing, LockableDimensionType.Overall };
        }

        public static string[] CommandNames;
        public static LockableDimensionType[] Types;

        public ISelectionToolProxy ToolProxy
        {
            set { toolProxy = value; }
        }

        private void Update(object sender, EventArgs e)
        {
            if (!Visible) return;
            UICommand command = sender as UICommand;
            if (command == null) return;
            LockableDimension dim = GetDimension(command);
            if (dim == null) return;

            // Recomputed on each update because the set's lock order can change between calls.
            bool Checked = (dim.Type == set.Unlocked(focused, null));
            if (command.Checked != Checked)
            {
                command.Checked = Checked;
                if (Checked)
                    command.Image = Properties.ImageResources.LockOff;
                else
                    command.Image = Properties.ImageResources.LockOn;
            }

            // Only the focused type is disabled, and its button is hidden along with it.
            bool Enabled = (dim.Type != focused);
            if (command.Enabled != Enabled)
            {
                command.Enabled = Enabled;
                ToolOptionButton button = GetButton(command);
                if (button != null)
                    button.Visible = Enabled;
            }
        }

        private LockableDimension GetDimension(UICommand command)
        {
            foreach (LockableDimension dim in set.Dimensions)
            {
                if (dim.Command == command)
                    return dim;
            }
            return null;
        }

        private void ClearButtons()
        {
            RemoveAllControls();
            buttons.Clear();
        }

        private ToolOptionButton AddButton(LockableDimension dimension)
        {
            int index = buttons.Count;
            // The index is the number of buttons already added, so buttons take consecutive slots
            // in the order they are created.
            ToolOptionButton button = ToolOptionButton.AddButton(this, dimension.Command, index, 0, 0, ToolOptionButtonSize.Full, false);
            buttons.Add(button, dimension);
            return button;
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    ClearButtons();
                    // Each lock command name is passed with Execute and Update to UICommandHelper
                    // with the false flag.
                    foreach (string name in CommandNames)
                        UICommandHelper.SetCommandHandlers(name, Execute, Update, false);
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        public override void PreControlRender()
        {
            if (!Visible) return;
            CalcLocation();
        }

        private void SetView(GraphicsScene view)
        {
            if (view == null) return;
            this.view = view;
            Parent = view;
            var manager = DialogResourceManager.Instance;
            // Removing before adding keeps the dialog registered once even if SetView runs again.
            manager.RemoveDialog(this);
            manager.AddDialog(Parent, this);
        }

        protected override void ActiveViewChanged(object sender, ValueChangedEventArgs<GraphicsScene> e)
        {
            // Another view becoming active hides the dialog; switching back to this view shows it
            // again only while a set is held.
            if (e.NewValue != view)
                Visible = false;
            if (e.OldValue != view && e.NewValue == view && set != null)
                Visible = true;
        }

        private void CalcLocation()
        {
            if (!Visible) return;

            foreach (ToolOptionButton button in buttons.Keys)
            {
                Rectangle rectangle = buttons[button].Dimension.DimensionText.GetTextRectangle(view);
                // Each button sits left of its dimension text with a 2-pixel gap and 1 pixel
                // lower: text at left 100, top 50 with a 16-wide button puts it at (82, 51).
                button.Location = new Point(rectangle.Left - button.Width - 2, rectangle.Top + 1);
            }
        }
    }
}
