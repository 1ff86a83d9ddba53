/*
 * A borderless, modal dialog for creating, replacing or editing the properties of a named view.
 * The static Show methods build a CreateOrModifyNamedViewCommandArgs, either from the user's
 * default settings (create) or from an existing view (replace or properties), and pass it to
 * ShowViewStateDialogBox. The form shows that args object and writes the user's choices back into
 * the same instance when OK passes validation. After OK, a create or template edit also saves the
 * choices as new defaults, and then CreateOrModifyNamedViewCommand.Execute runs with the args. The
 * dialog closes itself when it loses activation, except while a validation message is showing.
 */
using System;
using System.Windows.Forms;
using OblaLio.UserInterface;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.Commands;
using System.Drawing;
using OblaLio;

namespace OblaLio
{
    /// <summary>
    /// This dialog box lets a user create/modify namedviews.
    /// </summary>
    public partial class ViewStateAdvancedForm : Form
    {
        private IInteractionWindow window;
        private CreateOrModifyNamedViewCommandArgs args;
        /// <summary>
        /// False disables the restore-behavior controls no matter what the entity visibility
        /// checkbox says.
        /// </summary>
        private bool isCustom;
        /// <summary>
        /// Set only while a validation message box is open, so WndProc does not close the dialog
        /// when the message box takes activation.
        /// </summary>
        private bool showingValidationMessage;

        public static void ShowViewStateCreateAdvancedDialogBox(IInteractionWindow window, Point location, string initialName)
        {
            // A new view has no index (-1) and starts from the user's saved defaults.
            ViewStateAdvancedForm.ShowViewStateDialogBox(window, location, new CreateOrModifyNamedViewCommandArgs(
                -1, initialName, UserSettings.Default.DefaultViewStateShortcut, string.Empty,
                ViewStateFormMode.Create, UserSettings.Default.DefaultViewStateStoreOrientation,
                UserSettings.Default.DefaultViewStateStoreEntityVisibility, UserSettings.Default.DefaultViewStateStoreEntityGraphics,
                UserSettings.Default.DefaultViewStateStoreLayerGraphics, UserSettings.Default.DefaultViewStateRestoreVisibilityBehavior), true);
        }

        public static void ShowViewStateReplaceAsAdvancedDialogBox(IInteractionWindow window, Point location, INamedView namedView)
        {
            // Returns silently if the view is null, deleted or has no index, and no dialog is
            // shown.
            if (namedView == null || namedView.IsDeleted) return;
            int viewIndex;
            if (!NamedProjectionView.TryGetIndexFromView(namedView, out viewIndex)) return;

            ViewStateAdvancedForm.ShowViewStateDialogBox(window, location, new CreateOrModifyNamedViewCommandArgs(
                viewIndex, namedView.Name, namedView.Shortcut, string.Empty,
                ViewStateFormMode.Replace, namedView.HasMatrix,
                namedView.HasEntityVisibility, namedView.HasEntityAppearance,
                namedView.HasLayerGraphics, namedView.RestoreBehavior), true);
        }

        public static void ShowViewStatePropertiesDialogBox(IInteractionWindow window, Point location, INamedView namedView)
        {
            if (namedView == null || namedView.IsDeleted) return;
            int viewIndex;
            if (!NamedProjectionView.TryGetIndexFromView(namedView, out viewIndex)) return;
            // Unlike replace, this passes the view's own IsCustom, so the restore-behavior
            // controls are enabled only for custom views.
            ViewStateAdvancedForm.ShowViewStateDialogBox(window, location, new CreateOrModifyNamedViewCommandArgs(
                viewIndex, namedView.Name, namedView.Shortcut, string.Empty,
                ViewStateFormMode.Properties, namedView.HasMatrix,
                namedView.HasEntityVisibility, namedView.HasEntityAppearance,
                namedView.HasLayerGraphics, namedView.RestoreBehavior), namedView.IsCustom);
        }

        public static void ShowViewStatePropertiesDialogBox(IInteractionWindow window, Point location, NamedProjectionView namedView)
        {
            if (namedView == null) return;
            // A view with no index: orientation is the only stored part and the restore behavior
            // is null. With index -1 in Properties mode, the constructor leaves only the shortcut
            // editable.
            ViewStateAdvancedForm.ShowViewStateDialogBox(window, location, new CreateOrModifyNamedViewCommandArgs(
                -1, namedView.Name, namedView.Shortcut, string.Empty,
                ViewStateFormMode.Properties, true,
                false, false,
                false, null), false);
        }

        public static void ShowViewStateDialogBox(IInteractionWindow window, Point location, CreateOrModifyNamedViewCommandArgs initialArgs, bool isCustom)
        {
            try
            {
                using (ViewStateAdvancedForm form = new ViewStateAdvancedForm(window, location, initialArgs, isCustom))
                {
                    form.ShowDialog(ApplicationHelper.Instance.MainForm);

                    if (form.DialogResult == DialogResult.OK)
                    {
                        // Operation is treated as a bit set: the defaults are updated only if the
                        // Create or the EditTemplate bit is set. Replace and Properties leave the
                        // defaults unchanged.
                        if ((initialArgs.Operation & (ViewStateFormMode.Create | ViewStateFormMode.EditTemplate)) != 0)
                        {
                            // form.Args is the same object as initialArgs, already filled in by
                            // ok_Click.
                            UserSettings.Default.DefaultViewStateStoreOrientation = form.Args.StoreOrientation;
                            UserSettings.Default.DefaultViewStateStoreEntityVisibility = form.Args.StoreEntityVisibility;
                            UserSettings.Default.DefaultViewStateStoreEntityGraphics = form.Args.StoreEntityAppearance;
                            UserSettings.Default.DefaultViewStateStoreLayerVisibility = form.Args.StoreLayerVisibility;
                            UserSettings.Default.DefaultViewStateStoreLayerGraphics = form.Args.StoreLayerGraphics;
                            UserSettings.Default.DefaultViewStateShortcut = form.Args.Shortcut;
                            UserSettings.Default.DefaultViewStateRestoreVisibilityBehavior = form.Args.RestoreBehavior;
                        }
                        CreateOrModifyNamedViewCommand.Execute(window, form.Args);
                    }
                }
            }
            catch(Exception) { }
        }

        /// <summary>
        /// Shows the arguments at the given screen location: the name, shortcut (none above index 9), what
        /// is stored and the restore behavior (the combo lists the behaviors in their enum order). A
        /// replace keeps the view's name; the properties of a standard view (no index) change only its
        /// shortcut.
        /// </summary>
        public ViewStateAdvancedForm(IInteractionWindow window, Point location, CreateOrModifyNamedViewCommandArgs args, bool isCustom)
        {
            InitializeComponent();
            this.window = window;
            this.args = args;
            // isCustom must be assigned before the checkboxes are set below, because setting the
            // visibility checkbox can raise its CheckedChanged handler, and that handler reads
            // isCustom.
            this.isCustom = isCustom;
            this.StartPosition = FormStartPosition.Manual;
            this.Location = location;

            this.nameTextBox.Text = args.Name;
            // Combo index 10 stands for no shortcut. For example, a Shortcut of -1 or 12 selects
            // index 10, and a Shortcut of 3 selects index 3.
            this.shortcutComboBox.SelectedIndex = (args.Shortcut < 0 || args.Shortcut > 9) ? 10 : args.Shortcut;
            this.storeOrientationCheckBox.Checked = args.StoreOrientation;
            this.storeEntityVisibilityCheckBox.Checked = args.StoreEntityVisibility;
            this.storeEntityAppearanceCheckBox.Checked = args.StoreEntityAppearance;

            this.visibilityBehaviorComboBox.Items.Clear();
            foreach (RestoreVisibilityBehavior value in new[] { RestoreVisibilityBehavior.Default, RestoreVisibilityBehavior.Visible, RestoreVisibilityBehavior.Hidden })
                this.visibilityBehaviorComboBox.Items.Add(GetVisibilityBehavior(value));
            // Clamps the enum value to the item range. For example, a value of 5 with three items
            // selects index 2. ok_Click casts the index straight back to the enum.
            this.visibilityBehaviorComboBox.SelectedIndex = Math.Max(0, Math.Min((int)args.RestoreBehavior, this.visibilityBehaviorComboBox.Items.Count - 1));

            // Called explicitly because CheckedChanged fires only when the value changes. If the
            // checkbox stays unchecked, the handler never runs.
            UpdateVisibilityBehaviorControls();
            if (args.Operation == ViewStateFormMode.Replace)
                this.nameTextBox.Enabled = false;
            if (args.Operation == ViewStateFormMode.Properties && args.ViewIndex < 0)
            {
                // Runs after UpdateVisibilityBehaviorControls, so it overrides any enabling that
                // method did.
                DisableStorageOptions();
                this.nameTextBox.Enabled = false;
            }
        }

        private static string GetVisibilityBehavior(RestoreVisibilityBehavior value)
        {
            switch (value)
            {
                case RestoreVisibilityBehavior.Default:
                    return RestoreVisibilityBehaviorHelper.VisiblityBehaviorDefault;
                case RestoreVisibilityBehavior.Visible:
                    return RestoreVisibilityBehaviorHelper.VisiblityBehaviorVisible;
                case RestoreVisibilityBehavior.Hidden:
                    return RestoreVisibilityBehaviorHelper.VisiblityBehaviorHidden;
            }
            // A value outside the three listed cases shows as an empty item.
            return string.Empty;
        }

        private void UpdateVisibilityBehaviorControls()
        {
            // The combo and its label are enabled only when entity visibility is being stored and
            // the view is custom.
            bool visible = storeEntityVisibilityCheckBox.Checked;
            if (!this.isCustom) visible = false;
            visibilityBehaviorComboBox.Enabled = visible;
            visibilityBehaviorLabel.Enabled = visible;
        }

        private void DisableStorageOptions()
        {
            // The entity appearance checkbox is left as it is.
            storeEntityVisibilityCheckBox.Enabled = false;
            storeOrientationCheckBox.Enabled = false;
            visibilityBehaviorLabel.Enabled = false;
            visibilityBehaviorComboBox.Enabled = false;
        }

        private void DisableEverything()
        {
            DisableStorageOptions();
            shortcutComboBox.Enabled = false;
            nameTextBox.Enabled = false;
            visibilityBehaviorComboBox.Enabled = false;
            visibilityBehaviorLabel.Enabled = false;
        }

        public CreateOrModifyNamedViewCommandArgs Args
        {
            // This is the same instance passed to the constructor. ok_Click changes it in place.
            get { return this.args; }
        }

        private void ViewStateAdvancedForm_Load(object sender, EventArgs e)
        {
            if (DesignMode)
                return;
           
        }

        private void ok_Click(object sender, EventArgs e)
        {
            // The OK button's DialogResult would close the form even when validation fails.
            // Resetting it to None keeps the dialog open until the values are valid.
            this.DialogResult = DialogResult.None;

            if (this.ValidateValues())
            {
                this.args.Name = this.nameTextBox.Text;
                this.args.StoreOrientation = this.storeOrientationCheckBox.Checked;
                // Layer visibility follows the entity visibility checkbox, and both layer graphics
                // and entity appearance are always stored as false, whatever the appearance
                // checkbox shows.
                this.args.StoreLayerVisibility = this.storeEntityVisibilityCheckBox.Checked;
                this.args.StoreLayerGraphics = false;
                this.args.StoreEntityVisibility = this.storeEntityVisibilityCheckBox.Checked;
                this.args.StoreEntityAppearance = false;
                // This reverses the constructor's mapping. For example, index 10 becomes -1 (no
                // shortcut), and index 4 stays 4.
                this.args.Shortcut = (this.shortcutComboBox.SelectedIndex > 9) ? -1 : this.shortcutComboBox.SelectedIndex;
                this.args.RestoreBehavior = (RestoreVisibilityBehavior)visibilityBehaviorComboBox.SelectedIndex;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private bool ValidateValues()
        {
            try
            {
                // Each failed rule throws with a resource message, and the catch shows that
                // message and returns false, so the dialog stays open. At least one of orientation
                // and entity visibility must be stored.
                if (!this.storeOrientationCheckBox.Checked && !this.storeEntityVisibilityCheckBox.Checked)
                {
                    throw new Exception(Properties.Resources.ViewStateFormNothingSelectedToStoreError);
                }
                // A name is required only while the text box is enabled, so replace mode and
                // standard views skip this check.
                if (this.nameTextBox.Enabled && string.IsNullOrEmpty(this.nameTextBox.Text))
                {
                    throw new Exception(Properties.Resources.ViewStateFormInvalidName);
                }
            }
            catch (Exception ex)
            {
                this.showingValidationMessage = true;
                UIMessageBox.Show(this, ex.Message);
                this.showingValidationMessage = false;
                return false;
            }
            return true;
        }

        protected override void WndProc(ref Message m)
        {
            // 0x86 is WM_NCACTIVATE, and a wParam of 0 means the window is losing activation. The
            // borderless dialog therefore closes as soon as focus moves elsewhere, unless a
            // validation message is showing.
            if (m.Msg == 0x86 && m.WParam.ToInt32() == 0 && !this.showingValidationMessage)
            {
                Close();
            }
            // The message is still passed to the base class after Close, so normal deactivation
            // handling continues.
            base.WndProc(ref m);
        }
        private void shortcutComboBase1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Wired in the designer. It enables or disables the restore-behavior controls as the
        /// checkbox changes.
        /// </summary>
        private void storeEntityVisibilityCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateVisibilityBehaviorControls();
        }
        private void storeLayerVisibilityCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateVisibilityBehaviorControls();
        }
    }
}
