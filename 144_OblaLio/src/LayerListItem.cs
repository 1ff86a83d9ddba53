using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Properties;
using OblaLio.Serialization;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Core.Design;
using OblaLio.Annotations;

namespace OblaLio
{
    /// <summary>
    /// The sub-items are added in a fixed order in the constructor, and ActivateLabel and
    /// CancelEdit both rely on the name label or the edit box sitting at SubItems index 0.
    /// </summary>
    [DefaultEvent( "ColorPicked" )]
    public sealed class LayerListItem : DevComponents.DotNetBar.ItemContainer
    {
        /// <summary>
        /// Shows the color of the row's first layer, and is left unchanged when the row's layers
        /// differ in color.
        /// </summary>
        private readonly LayerColorButton colorButton;
        /// <summary>
        /// Tri-state toggle: Yes when all live layers of the row are visible, No when none are, and
        /// Mixed when they differ.
        /// </summary>
        private readonly LayerPropertyButton visibilityButton;
        /// <summary>
        /// Inverted tri-state toggle: Yes means unlocked, No means locked, and Mixed means the
        /// layers differ.
        /// </summary>
        private readonly LayerPropertyButton lockButton;
        /// <summary>
        /// Layers shown by this row. Index 0 is the representative whose name and appearance set
        /// the baseline, and later entries are same-name layers merged in by
        /// GetCompleteLayerItemList. UpdateLayerItem and TextBox_LostFocus read layers[0], so the
        /// list must not be empty when they run.
        /// </summary>
        private readonly List<ILayer> layers;
        /// <summary>
        /// Replaces the label at index 0 while renaming; its text is kept equal to the label's
        /// text.
        /// </summary>
        private readonly TextBoxItem edit;
        /// <summary>
        /// Shows the layer name as a button: Checked follows IsSelected and bold follows IsCurrent.
        /// </summary>
        private readonly ButtonItem label;
        private readonly LineStyleCombo lineStyleCombo;
        private readonly LineWeightCombo lineWeightCombo;

        /// <summary>
        /// Read from the first layer at construction only; Reset does not change it.
        /// </summary>
        private readonly bool isDefault;

        /// <summary>
        /// Starts true. While it is false, PrepareRename does nothing and losing focus does not
        /// commit a rename.
        /// </summary>
        private bool isEditable;
        private bool isCurrent;
        /// <summary>
        /// UpdateLayerItem skips inactive rows. MarkCachedItemsActive clears this on every cached
        /// row before a rebuild, and GetCompleteLayerItemList sets it again on each row it reuses.
        /// </summary>
        private bool isActive;

        /// <summary>
        /// The single UICommand named RowCommandName to which every row is attached.
        /// </summary>
        private readonly UICommand thisCommand;
        /// <summary>
        /// The rename journal action shared by all rows; its Execute handler is attached only when
        /// the action is first created.
        /// </summary>
        private readonly JournalExecutableAction nameEditJournalAction;

        /// <summary>
        /// A font created by this row for the edit box; it is disposed when IsCurrent replaces it
        /// and in Dispose.
        /// </summary>
        private Font textBoxFont;

        /// <summary>
        /// A static field, so the bitmaps are read once and shared by every row.
        /// </summary>
        private static readonly ImageCache Images = new ImageCache();

        /// <summary>
        /// Holds the bitmaps for the Yes, No and Mixed images of the two toggle buttons.
        /// </summary>
        private class ImageCache
        {
            public readonly Bitmap VisibilityOn;
            public readonly Bitmap VisibilityOff;
            public readonly Bitmap VisibilityIndeterminate;
            public readonly Bitmap LockOff;
            public readonly Bitmap LockOn;
            public readonly Bitmap LockIndeterminate;

            /// <summary>The images of the same names, read once for all rows.</summary>
            public ImageCache()
            {
                VisibilityOn = ImageResources.VisibilityOn;
                VisibilityOff = ImageResources.VisibilityOff;
                VisibilityIndeterminate = ImageResources.VisibilityIndeterminate;
                LockOff = ImageResources.LockOff;
                LockOn = ImageResources.LockOn;
                LockIndeterminate = ImageResources.LockIndeterminate;
            }
        }

        /// <summary>
        /// The name under which the shared row command is looked up in, or added to,
        /// UICommandManager.
        /// </summary>
        private const string RowCommandName = "LayerListItem";
        /// <summary>
        /// The name of the rename journal action, looked up or created in the same way as the row
        /// command.
        /// </summary>
        private const string RenameJournalName = "RenameLayerCommand";

        /// <summary>
        /// One row for the layer (more layers of the same name join it through Layers): its name
        /// as a label (an edit box while renaming; renaming is allowed unless the owner turns it
        /// off), then its color, visibility, lock, line style and line weight controls. Every row
        /// shares one UI command, whose update refreshes the rows that need it, and one journal
        /// action for renames.
        /// </summary>
        public LayerListItem(ILayer layer)
        {
            // The row starts with only this layer; layers of the same name are added later through
            // Layers.
            layers = new List<ILayer> { layer };
            isDefault = layer.IsDefault;
            isEditable = true;
            isActive = true;
            // Starts true so the first command update fills in all the controls.
            needsUpdate = true;
            GlobalItem = false;
            LayoutOrientation = eOrientation.Horizontal;

            label = new ButtonItem("layerNameLabel", layer.Name);
            label.GlobalItem = false;
            // A click on the name raises Selected.
            label.Click += label_Click;

            edit = new TextBoxItem("layerNameEdit");
            edit.GlobalItem = false;
            edit.TextBox.Text = layer.Name;
            // Pressing Enter ends editing by releasing focus from the box.
            edit.TextBox.KeyPress += TextBox_KeyPress;
            // Losing focus is the point where a modified name is committed.
            edit.TextBox.LostFocus += TextBox_LostFocus;
            // The edit box is this much narrower than the label it replaces.
            border = ApplicationHelper.Instance.ScaleDpiValue(4);
            labelMinWidth = 60;

            colorButton = new LayerColorButton();

            visibilityButton = new LayerPropertyButton();
            visibilityButton.YesImage = Images.VisibilityOn;
            visibilityButton.NoImage = Images.VisibilityOff;
            visibilityButton.MixedImage = Images.VisibilityIndeterminate;
            // A click on the toggle marks the row for refresh and is passed on as
            // VisibilityChanged.
            visibilityButton.StateChanged += visibilityButton_StateChanged;

            // Yes is unlocked (see IsLocked), so the unlocked image shows for Yes.
            lockButton = new LayerPropertyButton();
            lockButton.YesImage = Images.LockOff;
            lockButton.NoImage = Images.LockOn;
            lockButton.MixedImage = Images.LockIndeterminate;
            lockButton.StateChanged += lockButton_StateChanged;

            // Both combos get the shared main image caches instead of building their own.
            lineStyleCombo = new LineStyleCombo(LineStyleCombo.MainImageCache, LineStyleCombo.MainOverridenImageCache);
            lineStyleCombo.ItemPicked += LineStylePicked;
            lineWeightCombo = new LineWeightCombo(LineWeightCombo.MainImageCache, LineWeightCombo.MainOverridenImageCache);
            lineWeightCombo.ItemPicked += LineWeightPicked;

            // The label goes first so that index 0 always holds either the label or the edit box.
            SubItems.AddRange(new BaseItem[] { label, colorButton, visibilityButton, lockButton, lineStyleCombo, lineWeightCombo });

            // The first row created registers the command and hooks the static
            // layerListItem_Update handler; later rows find the command and only attach themselves
            // to it.
            thisCommand = UICommandManager.Instance.GetUICommand(RowCommandName);
            if (thisCommand == null)
            {
                thisCommand = new UICommand();
                thisCommand.CommandName = RowCommandName;
                thisCommand.Update += layerListItem_Update;
                UICommandManager.Instance.UICommands.Add(thisCommand);
            }
            // Attaching this row makes it one of the command's Components, which the update
            // handler walks.
            UICommandManager.Instance.SetUICommand(this, thisCommand);

            // Same lookup-or-create pattern: only the first row wires nameEditCommand_Execute, so
            // the handler is attached once.
            nameEditJournalAction = JournalManager.Instance.JournalActionManager.FindName(RenameJournalName) as JournalExecutableAction;
            if (nameEditJournalAction == null)
            {
                nameEditJournalAction = new JournalExecutableAction(RenameJournalName, false);
                nameEditJournalAction.Execute += new JournalActionEventHandler(nameEditCommand_Execute);
                JournalManager.Instance.JournalActionManager.Add(nameEditJournalAction);
            }
        }

        private bool needsUpdate;
        public GetSelectedLayersMethod GetSelectedLayers;

        /// <summary>
        /// Also reads true while the line weight combo reports that its contents need updating, so
        /// setting it to false does not guarantee that it then reads false.
        /// </summary>
        public bool NeedsUpdate
        {
            get
            {
                return needsUpdate || lineWeightCombo.NeedsUpdateContents();
            }
            set
            {
                needsUpdate = value;
            }
        }


        /// <summary>
        /// Each event is raised with this row as sender, after the row has flagged itself for
        /// update.
        /// </summary>
        public event ColorPickedEventHandler ColorPickedEvent;
        public event LayerColorPickedEventHandler CustomColorEvent;
        public event ItemPickedEventHandler<LineWeight> LineWeightPickedEvent;
        public event ItemPickedEventHandler<ILineStyle> LineStylePickedEvent;
        public event LayerStateChangedEventHandler VisibilityChanged;
        public event LayerStateChangedEventHandler LockingChanged;
        /// <summary>
        /// Raised by UpdateLayerItem when it has changed the label text to match the first layer's
        /// name.
        /// </summary>
        public event EventHandler UpdateText;
        public event EventHandler Selected;
        /// <summary>
        /// Raised after the edit box loses focus, provided editing is allowed and the first layer
        /// is not deleted.
        /// </summary>
        public event EventHandler EditLostFocus;


        /// <summary>
        /// A DPI-scaled number of pixels subtracted from the label's fixed width to size the edit
        /// box.
        /// </summary>
        private int border;
        private int labelMinWidth;
        public int LabelMinWidth { get { return labelMinWidth; } }

        public DevComponents.DotNetBar.ButtonItem Label
        {
            get { return label; }
        }
 
        private bool isSelected;
        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                // An unchanged value returns early, so label.Checked is only written on a real
                // change.
                if (value == isSelected)
                    return;

                isSelected = value;

                this.label.Checked = isSelected;
            }
        }

        void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPress reports Enter as a carriage return. Setting Handled keeps the text box from
            // processing the key itself.
            if (e.KeyChar == '\r')
            {
                edit.ReleaseFocus();
                e.Handled = true;
            }
        }

        /// <summary>
        /// After this call the row has no layers, and code that reads layers[0] throws until Reset
        /// adds one.
        /// </summary>
        public void ClearLayers()
        {
            layers.Clear();
        }

        /// <summary>
        /// The disposing path detaches each sub-item, and then the row itself, from UI commands and
        /// clears their tooltips before the sub-items are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ClearLayers();
                if (textBoxFont != null)
                    textBoxFont.Dispose();
                // The tooltip is looked up once; when it is null, tooltip clearing is skipped for
                // every item.
                var toolTip = MainForm.Instance.SuperToolTip;
                foreach (var item in this.SubItems.OfType<BaseItem>())
                {
                    UICommandManager.Instance.UnsetUICommand(item);
                    if (toolTip != null && toolTip.GetSuperTooltip(item) != null)
                        toolTip.SetSuperTooltip(item, null);
                    item.Dispose();
                }
                UICommandManager.Instance.UnsetUICommand(this);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Repoints a reused row at a new layer: it drops any merged layers, flags an update and
        /// copies the name into both the label and the edit box.
        /// </summary>
        public void Reset(ILayer newLayer)
        {
            while (true)
            {
                layers.Clear();
                layers.Add(newLayer);
                NeedsUpdate = true;
                label.Text = edit.TextBox.Text = layers[0].Name;
                break;
            }
        }

        /// <summary>
        /// Does nothing when the value is unchanged; otherwise it pushes the value to the color,
        /// toggle, combo and label controls before the base container.
        /// </summary>
        public override bool Enabled
        {
            set
            {
                while (true)
                {
                    if (Enabled == value)
                        break;

                    colorButton.Enabled = value;
                    visibilityButton.Enabled = value;
                    lockButton.Enabled = value;
                    lineStyleCombo.Enabled = value;
                    lineWeightCombo.Enabled = value;
                    label.Enabled = value;
                    base.Enabled = value;
                    break;
                }
            }
            get
            {
                return base.Enabled;
            }
        }

        /// <summary>
        /// Static handler for the shared command. It disables the command when no interaction
        /// window is active; otherwise it refreshes every attached row that has a parent and is
        /// flagged. Rows left out keep their flag and are tried again on a later update.
        /// </summary>
        private static void layerListItem_Update(object sender, EventArgs e)
        {
            while (true)
            {
                var cmd = (UICommand)sender;
                cmd.Enabled = InteractionWindow.ActiveWindow != null;
                if (!cmd.Enabled)
                    break;
                foreach (System.ComponentModel.IComponent component in cmd.Components)
                {
                    // Components can hold items of other types; the as-cast filters them out.
                    var item = component as LayerListItem;
                    if (item != null && item.Parent != null && item.NeedsUpdate)
                        UpdateLayerItem(item);
                }
                break;
            }
        }

        /// <summary>
        /// Compares every non-deleted layer of the row with the first layer on color, visibility,
        /// lock, line style and line weight, and sets each control to the shared value or to a
        /// mixed state. For example, layers A (visible, red) and B (hidden, red) give visibility
        /// Mixed and a red color button. Layout is suspended during the work and resumed on both
        /// exits.
        /// </summary>
        private static void UpdateLayerItem(LayerListItem item)
        {
            while (true)
            {
                item.SuspendLayout = true;
                // Each flag becomes true once some layer differs from the first layer on that
                // property.
                bool updateColorDone = false, updateVisibilityDone = false, updateLockDone = false,
                    updateLinestyleDone = false, updateLinewidthDone = false;

                var layer = item.layers[0];

                // A deleted first layer, an inactive row or a hidden parent skips the refresh but
                // leaves NeedsUpdate set, so the row is tried again later. Each layer must
                // implement IDeleteStateProvider, or the cast throws.
                if (((IDeleteStateProvider)layer).IsDeleted || !item.IsActive || item.Parent == null || !item.Parent.Displayed)
                {
                    item.SuspendLayout = false;
                    break;
                }

                // The caller returns early when there is no active window, so the window is
                // non-null here; its overrides are applied to every read below.
                var visualOverrides = ((IHasVisualOverrideProvider)InteractionWindow.ActiveWindow).VisualOverrides;

                // The baseline values all come from the first layer.
                var lastColor = AppearanceHelper.GetColor( layer, visualOverrides);
                var lastVisible = AppearanceHelper.IsVisible( layer, visualOverrides);
                var lastLocked = AppearanceHelper.IsLocked(layer, visualOverrides);
                var lastLinestyle = AppearanceHelper.GetLineStyle(layer, visualOverrides);
                var lastLinewidth = AppearanceHelper.GetLineWeight(layer, visualOverrides, true);

                // The first layer is compared with itself as well, which never sets a flag;
                // deleted layers are left out of the comparison.
                foreach (ILayer eachLayer in item.layers)
                    if (!((IDeleteStateProvider)eachLayer).IsDeleted)
                    {
                        var thisColor = AppearanceHelper.GetColor(eachLayer, visualOverrides);                
                        var thisVisible = AppearanceHelper.IsVisible(eachLayer, visualOverrides);         
                        var thisLocked = AppearanceHelper.IsLocked(eachLayer, visualOverrides);
                        var thisLinestyle = AppearanceHelper.GetLineStyle(eachLayer,visualOverrides);
                        var thisLinewidth = AppearanceHelper.GetLineWeight(eachLayer, visualOverrides, true);

                        if ( lastColor != thisColor )
                        updateColorDone = true;
                        if ( thisVisible != lastVisible )
                            updateVisibilityDone = true;
                        if (thisLocked != lastLocked)
                            updateLockDone = true;
                        if (thisLinestyle != lastLinestyle)
                            updateLinestyleDone = true;
                        if (thisLinewidth != lastLinewidth)
                            updateLinewidthDone = true;

                        // Once all five properties differ, nothing more can change, so the loop
                        // stops early.
                        if ( updateColorDone && updateVisibilityDone && updateLockDone && updateLinestyleDone && updateLinewidthDone )
                            break;
                    }

                // When the colors are mixed, the button keeps whatever color it showed before.
                if (!updateColorDone)
                    item.colorButton.ChangeTopColor( lastColor );
                // Visibility maps directly: Mixed if any layer differs, otherwise Yes for visible
                // and No for hidden.
                if (updateVisibilityDone)
                    item.visibilityButton.State = LayerPropertyButton.PropertyState.Mixed;
                else if (lastVisible)
                    item.visibilityButton.State = LayerPropertyButton.PropertyState.Yes;
                else
                    item.visibilityButton.State = LayerPropertyButton.PropertyState.No;

                // Lock maps inverted: locked shows No and unlocked shows Yes, matching the
                // constructor's images and IsLocked.
                if (updateLockDone)
                    item.lockButton.State = LayerPropertyButton.PropertyState.Mixed;
                else if (lastLocked)
                    item.lockButton.State = LayerPropertyButton.PropertyState.No;
                else
                    item.lockButton.State = LayerPropertyButton.PropertyState.Yes;

                // Renames made elsewhere reach the row here; both controls are updated and
                // UpdateText is raised.
                if (item.label.Text != item.layers[0].Name)
                {
                    item.label.Text = item.edit.TextBox.Text = item.layers[0].Name;
                    if (item.UpdateText != null)
                        item.UpdateText(item, EventArgs.Empty);
                    item.label.Refresh();
                }

                // Mixed styles show the mixed text and clear the selection.
                if (updateLinestyleDone)
                {
                    item.lineStyleCombo.Text = Resources.LineStyleMixed;
                    item.lineStyleCombo.SelectedItem = null;
                }
                else
                    item.lineStyleCombo.SelectedItem = lastLinestyle;
                // Mixed weights select LineWeight.None.
                if (updateLinewidthDone)
                    item.lineWeightCombo.SelectedItem = LineWeight.None;
                else
                    item.lineWeightCombo.SelectedItem = lastLinewidth;

                item.lineWeightCombo.UpdateContents();

                item.SuspendLayout = false;
                // Cleared last, after every control has been set.
                item.NeedsUpdate = false;
                break;
            }
        }

        /// <summary>
        /// A lock toggle flags the row and is passed on as LockingChanged.
        /// </summary>
        private void lockButton_StateChanged(object sender, LayerStateChangedEventArgs e)
        {
            this.NeedsUpdate = true;
            if ( LockingChanged != null)
                LockingChanged( this, e );
        }

        private void visibilityButton_StateChanged(object sender, LayerStateChangedEventArgs e)
        {
            this.NeedsUpdate = true;
            if ( VisibilityChanged != null)
                VisibilityChanged( this, e );
        }

        /// <summary>
        /// Public so that owners can route combo picks here; each pick is re-raised with this row
        /// as sender.
        /// </summary>
        public void LineWeightPicked(object sender, ItemPickedEventArgs<LineWeight> e)
        {
            this.NeedsUpdate = true;
            if (LineWeightPickedEvent != null)
                LineWeightPickedEvent(this, e);
        }

        public void LineStylePicked(object sender, ItemPickedEventArgs<ILineStyle> e)
        {
            this.NeedsUpdate = true;
            if (LineStylePickedEvent != null)
                LineStylePickedEvent( this, e );
        }

        public void ColorPicked(object sender, ColorPickedEventArgs e)
        {
            this.NeedsUpdate = true;
            if (ColorPickedEvent != null)
                ColorPickedEvent(this, e);
        }

        /// <summary>
        /// Packs the four channel values into LayerColorEventsArgs exactly as given, with no range
        /// check.
        /// </summary>
        public void CustomColor(object sender, Int32 a, Int32 r, Int32 g, Int32 b)
        {
            this.NeedsUpdate = true;
            if (CustomColorEvent != null)
                CustomColorEvent( this, new LayerColorEventsArgs (a, r, g, b));
        }

        /// <summary>
        /// Commits a rename when the box text was modified: the label updates at once, and the
        /// journal action runs with the first layer's current name and the new text. Modified is
        /// then reset so that a second loss of focus does not repeat the rename. The label is
        /// swapped back and EditLostFocus is raised. If editing is off or the first layer is
        /// deleted, nothing happens, and the edit box stays in place.
        /// </summary>
        private void TextBox_LostFocus(object sender, EventArgs e)
        {
            while (true)
            {
                if (!isEditable)
                    break;

                if (((IDeleteStateProvider)layers[0]).IsDeleted)
                    break;

                if (edit.TextBox.Modified)
                {
                    NeedsUpdate = true;
                    label.Text = edit.Text;
                    // The old name comes from the layer, not from the label, which has already
                    // been overwritten.
                    nameEditJournalAction.OnExecute(layers[0].Name, edit.Text);
                    edit.TextBox.Modified = false;
                }

                ActivateLabel(false);

                if (EditLostFocus != null)
                    EditLostFocus(this, e);
                break;
            }
        }

        /// <summary>
        /// Replays a rename by passing parameters 0 and 1 to RenameLayerCommand for the active
        /// window. Fewer than two parameters throw, with the count in the message; extra parameters
        /// are ignored.
        /// </summary>
        private static void nameEditCommand_Execute(object sender, JournalActionEventArgs e)
        {
            while (true)
            {
                if (e.Parameters.Length < 2)
                    throw new ArgumentException(string.Format(Resources.NumberArgumentsException, 2, e.Parameters.Length));
                RenameLayerCommand.Execute(InteractionWindow.ActiveWindow, 
                    e.Parameters[0], 
                    e.Parameters[1]);
                break;
            }
        }

        void label_Click(object sender, EventArgs e)
        {
            if (Selected != null)
                Selected(this, e);
        }

        public bool IsDefault
        {
            get
            {
                return this.isDefault;
            }
        }

        /// <summary>
        /// The current row is shown in bold in both the label and the edit box. Each change builds
        /// a new font from the box's font and disposes the previous one; the row is then flagged
        /// for update.
        /// </summary>
        public bool IsCurrent
        {
            set
            {
                while (true)
                {
                    if (value == isCurrent)
                        break;

                    isCurrent = value;

                    if (textBoxFont != null)
                        textBoxFont.Dispose();

                    if (isCurrent)
                    {
                        textBoxFont = new Font(edit.TextBox.Font, FontStyle.Bold);
                        edit.TextBox.Font = textBoxFont;

                        label.FontBold = label.HotFontBold = true;
                    }
                    else
                    {
                        textBoxFont = new Font(edit.TextBox.Font, FontStyle.Regular);
                        edit.TextBox.Font = textBoxFont;

                        label.FontBold = label.HotFontBold = false;
                    }

                    this.NeedsUpdate = true;
                    break;
                }
            }
            get
            {
                return this.isCurrent;
            }
        }

        /// <summary>
        /// Mixed counts as hidden, since only Yes means visible.
        /// </summary>
        public bool IsHidden
        {
            get
            {
                return visibilityButton.State != LayerPropertyButton.PropertyState.Yes;
            }
        }

        /// <summary>
        /// Mixed counts as locked, since only Yes means unlocked.
        /// </summary>
        public bool IsLocked
        {
            get
            {
                return this.lockButton.State != LayerPropertyButton.PropertyState.Yes;
            }
        }

        /// <summary>
        /// With true, the label at index 0 is swapped for the edit box; with false, the label is
        /// swapped back. Each branch returns early when the control it would remove is not present.
        /// </summary>
        private void ActivateLabel(bool active)
        {
            while (true)
            {
                if (active)
                {
                    if (this.SubItems.IndexOf(label) == -1)
                        break;
                    SuspendLayout = true;
                    SubItems.Remove(label);
                    SubItems.Insert(0, edit);
                    // The box is sized from the label's fixed width minus border; for example, a
                    // 120-pixel label with border 4 gives a 116-pixel box.
                    edit.TextBoxWidth = label.FixedSize.Width - border;
                    SuspendLayout = false;
                }
                else
                {
                    if (SubItems.IndexOf(edit) == -1)
                        break;
                    SuspendLayout = true;
                    SubItems.Remove(edit);
                    SubItems.Insert(0, label);
                    // Size is recalculated only when the label returns.
                    RecalcSize();
                    SuspendLayout = false;
                }
                break;
            }
        }

        /// <summary>
        /// Releases focus from the edit box when it sits at index 0. A disposed row, or one with no
        /// sub-items, is left alone.
        /// </summary>
        public void CancelEdit()
        {
            while (true)
            {
                if (IsDisposed)
                    break;

                if (SubItems.Count == 0)
                    break;

                TextBoxItem item = SubItems[0] as TextBoxItem;
                if (item != null)
                    item.ReleaseFocus();
                break;
            }
        }

        /// <summary>
        /// Changing the value swaps the controls at once: turning editing on shows the edit box,
        /// and turning it off shows the label.
        /// </summary>
        public bool AllowEditName
        {
            get
            {
                return this.isEditable;
            }
            set
            {
                if (isEditable == value)
                    return;

                isEditable = value;
                ActivateLabel(isEditable);
            }
        }

        /// <summary>
        /// Shows the edit box and refreshes so that it is laid out, then focuses it with all text
        /// selected. Does nothing while editing is off.
        /// </summary>
        public void PrepareRename()
        {
            while (true)
            {
                if (!isEditable)
                    break;
                ActivateLabel(true);
                Refresh();
                edit.TextBox.Select();
                edit.TextBox.Focus();
                edit.TextBox.SelectAll();
                break;
            }
        }

        /// <summary>
        /// Returns the row's own list, not a copy; GetCompleteLayerItemList adds merged layers
        /// through it.
        /// </summary>
        public List<ILayer> Layers
        {
            get
            {
                return this.layers;
            }
        }

        public string EditText
        {
            get
            {
                return edit.TextBox.Text;
            }
        }

        /// <summary>
        /// Every set flags the row for update, even when the value is unchanged.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return isActive;
            }
            set
            {
                isActive = value;
                NeedsUpdate = true;
            }
        }

        /// <summary>
        /// Sets IsActive on every cached row and removes the current marking from any current row,
        /// refreshing it. Passing false before a rebuild leaves every row that is not reused
        /// inactive, so updates skip it.
        /// </summary>
        private static void MarkCachedItemsActive(IHasLayerList victim, bool isActive)
        {
            if (victim == null)
                return;

            List<LayerListItem> cachedItems = victim.ItemCache;
            if (cachedItems == null)
                return;

            cachedItems.ForEach(delegate(LayerListItem item)
            {
                item.IsActive = isActive;
                if (item.IsCurrent)
                {
                    item.IsCurrent = false;
                    item.Refresh();
                }
            });
        }

        /// <summary>
        /// Returns true with a new list when the rows must change: an empty list, after disposing
        /// and clearing the cache, when there are no layers; otherwise the rebuilt rows. Returns
        /// false when victim is null, when nothing has changed, or when there are no layers and no
        /// cache.
        /// </summary>
        internal static bool TryGetCompleteLayerListAndUpdateStates(IHasLayerList victim, LayerCollectionUpdateState oldUpdateStates, 
            out IList<LayerListItem> layeritems, out LayerCollectionUpdateState newUpdateStates)
        {
            layeritems = null;
            // Default values, so the early returns hand back the caller's states unchanged.
            newUpdateStates = oldUpdateStates;
            if (victim == null)
                return false;

            ICollection<ILayer> allLayers;

            switch (TryGetAllLayersAndUpdateStates(InteractionWindow.ActiveWindow, oldUpdateStates, out allLayers, out newUpdateStates))
            {
            case AllLayerStatus.NoLayers:
                // Set before the cache check, so the states are reset to Empty even when false is
                // returned.
                newUpdateStates = LayerCollectionUpdateState.Empty;
                {
                    List<LayerListItem> cachedItems = victim.ItemCache;
                    if (cachedItems == null)
                        return false;
                    foreach (LayerListItem item in cachedItems)
                        item.Dispose();
                    cachedItems.Clear();
                    layeritems = EmptyList<LayerListItem>.Default;
                    return true;
                }
            case AllLayerStatus.AllLayersUnchanged:
                return false;
            }

            // Every cached row goes inactive first; GetCompleteLayerItemList reactivates the rows
            // it reuses.
            MarkCachedItemsActive(victim, false);
            layeritems = GetCompleteLayerItemList(victim, allLayers);
            if (layeritems == null)
                return false;
            return true;
        }

        /// <summary>
        /// Null when there is no window or no root context; otherwise the current layer of the root
        /// context, which must be an IHasPresentation.
        /// </summary>
        public static ILayer GetCurrentLayer(IInteractionWindow window)
        {
            return window == null ? null : window.RootContext == null ? null : ((IHasPresentation)window.RootContext).CurrentLayer;
        }

        /// <summary>
        /// The outcome that tells the caller whether to clear the rows, keep them or rebuild them.
        /// </summary>
        private enum AllLayerStatus
        {
            NoLayers,
            AllLayersUnchanged,
            AllLayersChanged
        }

        /// <summary>
        /// Attempts to retrieve the full layer collection from the <paramref name="activeWindow"/>, updating the supplied
        /// <paramref name="oldUpdateStates"/> appropriately. Determines whether the layer collection of the
        /// <paramref name="activeWindow"/> has updated in comparison to the supplied <paramref name="oldUpdateStates"/>
        /// and indicates the logic which needs to be taken with regards to the results output to the
        /// <paramref name="allLayers"/> and <paramref name="newUpdateStates"/> parameters. 
        /// </summary>
        private static AllLayerStatus TryGetAllLayersAndUpdateStates(IInteractionWindow activeWindow,
            LayerCollectionUpdateState oldUpdateStates, 
            out ICollection<ILayer> allLayers, out LayerCollectionUpdateState newUpdateStates)
        {
            while (true)
            {
                IDesign rootDesign;
                IEvaluation windowObject;
                // A missing or incomplete window, or no design above its object, counts as having
                // no layers.
                if (!TryGetRootDesign(activeWindow, out windowObject, out rootDesign))
                {
                    allLayers = null;
                    newUpdateStates = LayerCollectionUpdateState.Empty;
                    return AllLayerStatus.NoLayers;
                }

                var currentLayer = GetCurrentLayer(activeWindow);
                // Eval contexts walked from the root design, with duplicates removed; the window
                // object is passed as a drawing sheet when it is one, and as null otherwise.
                var evalContexts = new Set<IEvalContext>(DesignHelper.WalkEvalContexts(rootDesign, windowObject as IDrawingSheet));
                var newDefinitionStatesByKey = new Dictionary<RuntimeDocumentKey, DefinitionGlobalUpdateState>(evalContexts.Count);

                foreach (IEvalContext evalContext in evalContexts)
                {
                    IDocument document = evalContext.Document;

                    DefinitionGlobalUpdateState documentLayerState;
                    // Each document contributes its presentation-level layer update state, keyed
                    // by runtime key; a later context with the same key overwrites the earlier
                    // entry.
                    document.TryGetDefinitionGlobalUpdateState(LayerDef.GlobalUpdateStateKey,
                                                               DefinitionGlobalUpdateStateIncrement.Presentation,
                                                               out documentLayerState);
                    newDefinitionStatesByKey[document.RuntimeKey] = documentLayerState;
                }

                IHasVisualOverride visualOverride = ((IHasVisualOverrideProvider)activeWindow).VisualOverrides;
                IUpdateState overrideUpdateState = visualOverride != null ? visualOverride.OverrideUpdateState : null;

                // If the document states, the override state and the current layer all match the
                // stored states, the layers are treated as unchanged and are not read.
                if (oldUpdateStates.Equals(newDefinitionStatesByKey, overrideUpdateState, currentLayer))
                {
                    allLayers = null;
                    newUpdateStates = oldUpdateStates;
                    return AllLayerStatus.AllLayersUnchanged;
                }

                IPresentation currentPresentation = null;
                IEvalContext currentEvalContext = null;
                OrderedSet<ILayer> layers = null;
                foreach (IEvalContext context in evalContexts)
                {
                    // A presentation is fetched for each context; the null check covers the first
                    // pass.
                    if (currentPresentation == null || context != currentEvalContext)
                    {
                        currentPresentation = Presentation.GetPresentation(context);
                        currentEvalContext = context;
                    }
                    ICollection<ILayer> contextLayers = currentPresentation.Layers;
                    // The set's capacity is taken from the first context's layer count; null
                    // layers are skipped.
                    if (layers == null)
                        layers = new OrderedSet<ILayer>(contextLayers.Count);
                    foreach (ILayer layer in contextLayers)
                    {
                        if (layer != null)
                            layers.Add(layer);
                    }
                }

                // The set stays null only when there are no eval contexts at all; contexts that
                // have no layers still give an empty set and AllLayersChanged.
                if (layers == null)
                {
                    allLayers = null;
                    newUpdateStates = LayerCollectionUpdateState.Empty;
                    return AllLayerStatus.NoLayers;
                }

                allLayers = layers;
                // New states are built only on the changed path, from the values gathered above.
                newUpdateStates = new LayerCollectionUpdateState(newDefinitionStatesByKey, overrideUpdateState, currentLayer);
                return AllLayerStatus.AllLayersChanged;
            }
        }

        private static bool TryGetRootDesign(IInteractionWindow window, out IEvaluation windowObject, out IDesign design)
        {
            if (window == null || !window.IsComplete)
            {
                design = null;
                windowObject = null;
                return false;
            }
            windowObject = window.Object;
            return TryGetRootDesign(windowObject, out design);
        }

        /// <summary>
        /// A missing or deleted evaluation has no design; otherwise the IDesign returned by
        /// GetParent is used.
        /// </summary>
        private static bool TryGetRootDesign(IEvaluation eval, out IDesign design)
        {
            if (eval == null || eval.IsDeleted)
            {
                design = null;
                return false;
            }
            design = eval.GetParent<IDesign>();
            return design != null;
        }

        /// <summary>
        /// Groups layers into rows by name, reusing cached rows by position before asking victim
        /// for new ones. For example, layers [A, 0 (default), A] give row A with two layers and row
        /// 0; the default row is then moved first, giving [0, A].
        /// </summary>
        private static IList<LayerListItem> GetCompleteLayerItemList(IHasLayerList victim, IEnumerable<ILayer> allLayers)
        {
            while (true)
            {
                LazyList<LayerListItem> layeritems = new LazyList<LayerListItem>();
                int defaultLayerIndex = 0;
                foreach (ILayer layer in allLayers)
                {
                    LayerListItem item = null;

                    // Searches the rows already built, so each layer is checked against every
                    // earlier distinct name.
                    foreach (LayerListItem eachitem in layeritems)
                        if (layer.Name == eachitem.Layers[0].Name)
                        {
                            item = eachitem;
                            break;
                        }
                        else
                            if (layer.Name == "0" && eachitem.Layers[0].IsDefault)
                        {
                            // A layer named "0" also joins a row whose first layer is the default
                            // layer, even when that row's name differs.
                            item = eachitem;
                            break;
                        }

                    if (item != null)
                    {
                        item.Layers.Add(layer);
                        continue;
                    }

                    // The nth new row reuses the nth cached row, and Reset drops its old layers;
                    // rows beyond the cache come from victim.AddListItem. victim.ItemCache must
                    // not be null here.
                    if (layeritems.Count < victim.ItemCache.Count)
                        item = victim.ItemCache[layeritems.Count];
                    else
                        item = victim.AddListItem(layer);
                    item.Reset(layer);
                    item.IsActive = true;

                    // Only a row's first layer decides this; if several rows start with a default
                    // layer, the last one is moved first.
                    if (item.Layers[0].IsDefault)
                        defaultLayerIndex = layeritems.Count;
                    layeritems.Add(item);
                }

                // always have the default ("0") layer first in the list
                if (defaultLayerIndex != 0)
                {
                    LayerListItem defaultLayerListItem = layeritems[defaultLayerIndex];
                    layeritems.Remove(defaultLayerListItem);
                    layeritems.Insert(0, defaultLayerListItem);
                }

                // Returns the plain list held by the LazyList.
                return layeritems.List;
            }
        }

        /// <summary>
        /// Does nothing in the minimal mode reported by MinimalHelper. The four listed light styles
        /// give the row a panel background and a one-pixel solid bottom border with no group start.
        /// OfficeBlue2007 uses the design-time border color for both background and border, with no
        /// bottom border, and starts a group. Any other style leaves the current look.
        /// </summary>
        internal void UpdateRibbonStyle(RibbonStyle newRibbonStyle)
        {
            if (MinimalHelper.Instance.IsMinimalSr)
                return;
            if (newRibbonStyle == RibbonStyle.LightBlue ||
                newRibbonStyle == RibbonStyle.DarkBlue ||
                newRibbonStyle == RibbonStyle.SilverBlue ||
                newRibbonStyle == RibbonStyle.Silver)
            {
                this.BeginGroup = false;

                BackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
                BackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
                BackgroundStyle.BackColorGradientAngle = 0;

                BackgroundStyle.BorderColorSchemePart = eColorSchemePart.PanelBorder;
                BackgroundStyle.BorderBottom = eStyleBorderType.Solid;
                BackgroundStyle.BorderBottomWidth = 1;

                BackgroundStyle.Padding = 0;
            }
            else
                if (newRibbonStyle == RibbonStyle.OfficeBlue2007)
                {
                    this.BeginGroup = true;

                    BackgroundStyle.BackColorSchemePart = eColorSchemePart.ItemDesignTimeBorder;
                    BackgroundStyle.BackColor2SchemePart = eColorSchemePart.ItemDesignTimeBorder;
                    BackgroundStyle.BackColorGradientAngle = 0;

                    BackgroundStyle.BorderColorSchemePart = eColorSchemePart.ItemDesignTimeBorder;
                    BackgroundStyle.BorderBottom = eStyleBorderType.None;
                    BackgroundStyle.BorderBottomWidth = 0;

                    BackgroundStyle.Padding = 0;
                }
        }
    }

    /// <summary>
    /// Carries the picked color; the value is fixed at construction.
    /// </summary>
    public class ColorPickedEventArgs : EventArgs
    {
        private readonly Color color;

        public ColorPickedEventArgs(Color color)
        {
            this.color = color;
        }

        public Color Color
        {
            get
            {
                return this.color;
            }
        }
    }

    /// <summary>
    /// Public fields for the alpha, red, green and blue values, in the constructor's order.
    /// </summary>
    public class LayerColorEventsArgs : EventArgs
    {
        public int A;
        public int R;
        public int G;
        public int B;

        public LayerColorEventsArgs(int a, int r, int g, int b)
        {
            this.A = a;
            this.R = r;
            this.G = g;
            this.B = b;
        }
    }

    /// <summary>
    /// Carries the state that a LayerPropertyButton changed to.
    /// </summary>
    public class LayerStateChangedEventArgs : EventArgs
    {
        private LayerPropertyButton.PropertyState state;

        public LayerStateChangedEventArgs(LayerPropertyButton.PropertyState state)
        {
            this.state = state;
        }

        public LayerPropertyButton.PropertyState State
        {
            get
            {
                return state;
            }
        }
    }

    /// <summary>
    /// A journal action that records and replays layer visibility changes. Demand returns the
    /// instance registered under JournalName, or creates and registers one.
    /// </summary>
    internal class ShowLayerJournalExecutableAction : JournalExecutableAction
    {
        private const string JournalName = "ShowLayerCommand";

        /// <summary>
        /// Gets an instance of this action, creating it if necessary.
        /// </summary>
        public static ShowLayerJournalExecutableAction Demand()
        {
            while (true)
            {
                ShowLayerJournalExecutableAction executableAction = JournalManager.Instance.JournalActionManager.FindName(JournalName) as ShowLayerJournalExecutableAction;
                if (executableAction != null)
                    return executableAction;
                executableAction = new ShowLayerJournalExecutableAction();
                JournalManager.Instance.JournalActionManager.Add(executableAction);
                return executableAction;
            }
        }

        /// <summary>
        /// Private, so instances come only through Demand, which registers them.
        /// </summary>
        private ShowLayerJournalExecutableAction() :
            base(JournalName, false)
        {
            Execute += new JournalActionEventHandler(DoExecute);
        }

        /// <summary>
        /// Records the layer names and the flag as a single XML argument, the form that DoExecute
        /// checks first.
        /// </summary>
        public void OnExecute(ICollection<string> layers, bool visible)
        {
            LayerVisibilityJournalArgs args = new LayerVisibilityJournalArgs(layers, visible);
            OnExecute(JournalArgumentXmlSerializer.ToString(args));
        }

        /// <summary>
        /// Does nothing without an active window. A single XML argument is parsed into names and a
        /// flag; otherwise the older form takes parameter 0 as the layer names and parameter 1 as
        /// the flag. No parameters at all, or an older form with fewer than two, throws.
        /// </summary>
        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            while (true)
            {
                if (InteractionWindow.ActiveWindow == null)
                    break;
                if (e.Parameters.Length == 0)
                    throw new ArgumentException("wrong argument count");
                if (e.Parameters.Length == 1 && JournalArgumentXmlSerializer.IsXmlArgument(e.Parameters[0]))
                {
                    LayerVisibilityJournalArgs args = JournalArgumentXmlSerializer.FromString<LayerVisibilityJournalArgs>(e.Parameters[0]);
                    OblaLio.Commands.SetLayerVisibleCommand.Execute(args.Layers, args.Visible);
                }
                else
                {
                    if (e.Parameters.Length < 2)
                        throw new ArgumentException("wrong argument count");
                    // Case-sensitive: only the exact text "true" makes layers visible, so "True"
                    // hides them.
                    bool visible = false;
                    if (e.Parameters[1] == "true")
                        visible = true;
                    OblaLio.Commands.SetLayerVisibleCommand.Execute(
                        CollectionHelper.Collection( e.Parameters[0] ),
                        visible);
                }
                break;
            }
        }
    }

    /// <summary>
    /// A journal action that records and replays layer color changes, with the same single
    /// Demand-created instance as the visibility action.
    /// </summary>
    internal class SetLayerColorJournalExecutableAction : JournalExecutableAction
    {
        private const string JournalName = "SetLayerColorCommand";

        /// <summary>
        /// Gets an instance of this action, creating it if necessary.
        /// </summary>
        public static SetLayerColorJournalExecutableAction Demand()
        {
            while (true)
            {
                SetLayerColorJournalExecutableAction executableAction = JournalManager.Instance.JournalActionManager.FindName(JournalName) as SetLayerColorJournalExecutableAction;
                if (executableAction != null)
                    return executableAction;
                executableAction = new SetLayerColorJournalExecutableAction();
                JournalManager.Instance.JournalActionManager.Add(executableAction);
                return executableAction;
            }
        }

        private SetLayerColorJournalExecutableAction()
            : base(JournalName, false)
        {
            Execute += new JournalActionEventHandler(DoExecute);
        }

        /// <summary>
        /// Records the names, the color and the exact flag as one XML argument.
        /// </summary>
        public void OnExecute(ICollection<string> layers, Color color, bool exact)
        {
            LayerColorJournalArgs args = new LayerColorJournalArgs(layers, color, exact);
            OnExecute(JournalArgumentXmlSerializer.ToString(args));
        }

        /// <summary>
        /// Replays a color change in the active window. An empty color in the XML form, or a
        /// literal "null" as parameter 1 in the older form, skips the change without an error.
        /// </summary>
        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            while (true)
            {
                if (InteractionWindow.ActiveWindow == null)
                    break;
                if (e.Parameters.Length == 0)
                    throw new ArgumentException("wrong argument count");
                if (e.Parameters.Length == 1 && JournalArgumentXmlSerializer.IsXmlArgument(e.Parameters[0]))
                {
                    LayerColorJournalArgs args = JournalArgumentXmlSerializer.FromString<LayerColorJournalArgs>(e.Parameters[0]);
                    if (args.Color.IsEmpty)
                        break;
                    SetLayerColorCommand.Execute(InteractionWindow.ActiveWindow, args.Layers, args.Color, args.Exact);
                }
                else
                {
                    // old style journal processing - a single journal action with multiple arguments
                    if (e.Parameters.Length < 5)
                        throw new ArgumentException("wrong argument count");

                    // Older form: parameter 0 holds the layer names and parameters 1 to 4 hold
                    // alpha, red, green and blue in Color.FromArgb order; for example "255",
                    // "255", "0", "0" gives opaque red. Text that is not a number, or a value
                    // outside 0 to 255, throws.
                    Color color;
                    if (e.Parameters[1] != "null")
                        color = Color.FromArgb(int.Parse(e.Parameters[1]), int.Parse(e.Parameters[2]), int.Parse(e.Parameters[3]), int.Parse(e.Parameters[4]));
                    else
                        break;

                    bool exact = false;
                    // Exact is an optional sixth parameter, matched case-insensitively; when it is
                    // absent, exact is false.
                    if (e.Parameters.Length >= 6)
                        exact = e.Parameters[5].ToLower() == "true";

                    SetLayerColorCommand.Execute(InteractionWindow.ActiveWindow, CollectionHelper.Collection(e.Parameters[0]), color, exact);
                }
                break;
            }
        }
    }
}
