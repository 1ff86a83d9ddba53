/*
 * Builds a two-row mini toolbar of text-formatting items for notes and binds its character- and
 * line-spacing entries to shared UI commands. The constructor lays out the items first and then
 * registers each spacing entry through SetUICommand. SetUICommand reuses a command already
 * registered under the same name in the UICommandManager singleton, or creates one with handlers
 * that forward to AnnotationsEditTool using the active interaction window. When the toolbar
 * closes, the font combo lists are emptied. TryClose keeps the toolbar open while the tool
 * switches to the notes edit tool.
 */
using System;
using System.ComponentModel;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using OblaLio.UserInterface;
using OblaLio.UICommands;
using System.Drawing;

namespace OblaLio
{
    internal class NoteMiniToolbar : MiniToolbar
    {
        private System.ComponentModel.IContainer components;

        public NoteMiniToolbar(OblaLio.Annotations.INote[] notes)
        {
            // Must run first, because the following calls read each item's Text and bind the item,
            // and the item fields are null until the designer code creates them.
            InitializeComponent();

            // Each preset and its custom text box gets a command whose name is the first argument
            // and whose Text comes from the item, so "VeryTightCharacterSpacing" is shown as "Very
            // Tight".
            SetUICharacterSpacingCommand("VeryTightCharacterSpacing", veryTightCharacterSpacingButtonItem.Text, veryTightCharacterSpacingButtonItem, true);
            SetUICharacterSpacingCommand("TightCharacterSpacing", tightCharacterSpacingButtonItem.Text, tightCharacterSpacingButtonItem, true);
            SetUICharacterSpacingCommand("NormalCharacterSpacing", normalCharacterSpacingButtonItem.Text, normalCharacterSpacingButtonItem, true);
            SetUICharacterSpacingCommand("LooseCharacterSpacing", looseCharacterSpacingButtonItem.Text, looseCharacterSpacingButtonItem, true);
            SetUICharacterSpacingCommand("VeryLooseCharacterSpacing", veryLooseCharacterSpacingButtonItem.Text, veryLooseCharacterSpacingButtonItem, true);
            SetUICharacterSpacingCommand("CustomCharacterSpacing", customCharacterSpacingButtonItem.Text, customCharacterSpacingButtonItem, true);
            SetUICharacterSpacingCommand("CustomTextBoxCharacterSpacing", customCharacterSpacingTextBoxItem.Text, customCharacterSpacingTextBoxItem, true);

            // Same pattern for line spacing: for example, "LineSpacing15" takes its text "1.5"
            // from lineSpacing_1_5_ButtonItem.
            SetUILineSpacingCommand("LineSpacing10", lineSpacing_1_0_ButtonItem.Text, lineSpacing_1_0_ButtonItem, true);
            SetUILineSpacingCommand("LineSpacing15", lineSpacing_1_5_ButtonItem.Text, lineSpacing_1_5_ButtonItem, true);
            SetUILineSpacingCommand("LineSpacing20", lineSpacing_2_0_ButtonItem.Text, lineSpacing_2_0_ButtonItem, true);
            SetUILineSpacingCommand("LineSpacing25", lineSpacing_2_5_ButtonItem.Text, lineSpacing_2_5_ButtonItem, true);
            SetUILineSpacingCommand("LineSpacing30", lineSpacing_3_0_ButtonItem.Text, lineSpacing_3_0_ButtonItem, true);
            SetUILineSpacingCommand("CustomLineSpacing", customLineSpacingButtonItem.Text, customLineSpacingButtonItem, true);
            SetUILineSpacingCommand("CustomTextBoxLineSpacing", customLineSpacingTextBoxItem.Text, customLineSpacingTextBoxItem, true);
        }

        /// <summary>
        /// Returns the designer-built panel that holds both item containers.
        /// </summary>
        public override ItemPanel ItemPanel => itemPanel1;


        private ItemPanel itemPanel1;

        protected override void OnClosing(CancelEventArgs e)
        {
            // The lists are cleared only while an interaction window is active; otherwise closing
            // goes straight to the base class.
            if (InteractionWindow.ActiveWindow != null)
            {
                // The DisabledFontCommands object lives for the whole clearing block and is
                // disposed when the block ends, even if clearing throws.
                using (new AnnotationsEditTool.DisabledFontCommands())
                {
                    if (fontFaceComboBoxItem.ComboBoxEx != null)
                    {
                        // Both the DotNetBar item's list and the hosted ComboBoxEx's own list are
                        // emptied.
                        fontFaceComboBoxItem.Items.Clear();
                        fontFaceComboBoxItem.ComboBoxEx.Items.Clear();
                    }

                    if (fontSizeComboBoxItem.ComboBoxEx != null)
                    {
                        // A WinForms combo box refuses changes to Items while DataSource is bound,
                        // so the binding is dropped before clearing.
                        fontSizeComboBoxItem.ComboBoxEx.DataSource = null;
                        if (fontSizeComboBoxItem.ComboBoxEx != null)
                        {
                            fontSizeComboBoxItem.Items.Clear();
                            fontSizeComboBoxItem.ComboBoxEx.Items.Clear();
                        }
                    }
                }
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// Returns false only when the event is a tool change to NotesEditTool. Every other event
        /// type or tool falls through to the base decision.
        /// </summary>
        public override bool TryClose(EventArgs e)
        {
            var toolChanged = e as ToolChangedEventArgs;
            if (toolChanged != null && toolChanged.NewValue is NotesEditTool)
                return false;

            return base.TryClose(e);
        }

        #region UICommands

        /// <summary>
        /// Uses the same string for text and hint, and attaches handlers that do nothing.
        /// </summary>
        private UICommand SetUICommand(string commandName, Image image, string hint, BaseItem item, bool visible)
        {
            return SetUICommand(commandName, image, hint, hint, Empty_Execute, Empty_Update, item, visible);
        }

        /// <summary>
        /// Spacing commands carry no image and a null hint. Their behaviour comes from the
        /// CharacterSpacing handlers.
        /// </summary>
        private UICommand SetUICharacterSpacingCommand(string commandName, string text, BaseItem item, bool visible)
        {
            return SetUICommand(commandName, null, text, null, CharacterSpacing_Execute, CharacterSpacing_Update, item, visible);
        }

        private UICommand SetUILineSpacingCommand(string commandName, string text, BaseItem item, bool visible)
        {
            return SetUICommand(commandName, null, text, null, LineSpacing_Execute, LineSpacing_Update, item, visible);
        }

        /// <summary>
        /// The command is looked up by name, and only the first caller creates it. On later calls
        /// the image, text, hint and handlers passed in are ignored, and the existing command is
        /// reused. A new command gets a boxed 0 as Tag.
        /// </summary>
        private UICommand SetUICommand(string commandName, Image image, string text, string hint, UICommandEventHandler execute, EventHandler update, BaseItem item, bool visible)
        {
            object result = 0;
            UICommand uiCommand;
            if (!UICommandManager.Instance.UICommands.UICommandNameToCommands.TryGetValue(commandName, out uiCommand))
            {
                uiCommand = new UICommand { CommandName = commandName, Image = image, Text = text, Hint = hint, Tag = result };
                uiCommand.Execute += execute;
                uiCommand.Update += update;
                UICommandManager.Instance.UICommands.Add(uiCommand);
            }

            // Binding happens whether the command is new or reused. Visibility is written to both
            // the command and the item on each call, so for a shared command the most recent
            // caller's value stays in effect.
            UICommandManager.Instance.SetUICommand(item, uiCommand);
            uiCommand.Visible = visible;
            item.Visible = visible;
            return uiCommand;
        }

        /// <summary>
        /// No-op handlers for commands that have no behaviour of their own.
        /// </summary>
        private void Empty_Execute(object sender, UICommandEventArgs e)
        {

        }

        private void Empty_Update(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The active window is read when the command fires, not when the toolbar is built, so the
        /// command acts on whichever window is current at that time.
        /// </summary>
        private void CharacterSpacing_Execute(object sender, UICommandEventArgs e)
        {
            AnnotationsEditTool.CharacterSpacingCommandExecute(sender, e, InteractionWindow.ActiveWindow);
        }

        private void CharacterSpacing_Update(object sender, EventArgs e)
        {
            AnnotationsEditTool.CharacterSpacingCommandUpdate(sender, e, InteractionWindow.ActiveWindow);
        }

        private void LineSpacing_Execute(object sender, UICommandEventArgs e)
        {
            AnnotationsEditTool.LineSpacingCommandExecute(sender, e, InteractionWindow.ActiveWindow);
        }

        private void LineSpacing_Update(object sender, EventArgs e)
        {
            AnnotationsEditTool.LineSpacingCommandUpdate(sender, e, InteractionWindow.ActiveWindow);
        }

        #endregion

        #region Designer

        /// <summary>
        /// The designer creates and arranges these items. In this file only the spacing items and
        /// their custom text boxes are bound to commands.
        /// </summary>
        private ComboBoxItem fontFaceComboBoxItem;
        private ItemContainer itemContainer1;
        private ComboBoxItem fontSizeComboBoxItem;
        private ItemContainer itemContainer2;
        private ButtonItem boldButtonItem;
        private ButtonItem italicButtonItem;
        private ButtonItem underlineButtonItem;
        private ButtonItem dimensionTypeButtonItem;
        private ButtonItem dimensionLockButtonItem;
        private ButtonItem dimensionUnLockButtonItem;
        private ButtonItem changeToRadialDimButtonItem;
        private ButtonItem changeToDiameterDimButtonItem;
        private ButtonItem toleranceButtonItem;
        private ButtonItem toleranceNoneButtonItem;
        private ButtonItem toleranceBasicButtonItem;
        private ButtonItem toleranceLimitsButtonItem;
        private ButtonItem tolerancePlusMinusButtonItem;
        private ButtonItem tolerancePlusMinusSymmetricButtonItem;
        private ButtonItem toleranceMinButtonItem;
        private ButtonItem toleranceMaxButtonItem;
        private ButtonItem toleranceLimitsAndFitsButtonItem;
        private ButtonItem noteLeaderButtonItem;
        private ButtonItem insertFieldButton;
        private ButtonItem insertSymbolButtonItem;
        private GalleryContainer symbolGalleryContainer;
        private ButtonItem characterSpacingButtonItem;
        private ButtonItem veryTightCharacterSpacingButtonItem;
        private ButtonItem tightCharacterSpacingButtonItem;
        private ButtonItem normalCharacterSpacingButtonItem;
        private ButtonItem looseCharacterSpacingButtonItem;
        private ButtonItem veryLooseCharacterSpacingButtonItem;
        private ButtonItem customCharacterSpacingButtonItem;
        private TextBoxItem customCharacterSpacingTextBoxItem;
        private ButtonItem lineSpacingButtonItem;
        private ButtonItem lineSpacing_1_0_ButtonItem;
        private ButtonItem lineSpacing_1_5_ButtonItem;
        private ButtonItem lineSpacing_2_0_ButtonItem;
        private ButtonItem lineSpacing_2_5_ButtonItem;
        private ButtonItem lineSpacing_3_0_ButtonItem;
        private ButtonItem customLineSpacingButtonItem;
        private TextBoxItem customLineSpacingTextBoxItem;
        private ButtonItem editNameButtonItem;

        /// <summary>
        /// Disposes the designer container if one exists, and only on an explicit dispose, then
        /// hands over to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stacks two containers vertically in itemPanel1. The first holds the font face and size
        /// combos and the lock/unlock buttons. The second holds the formatting buttons and the
        /// tolerance, dimension-type, symbol, character-spacing and line-spacing drop-downs. Each
        /// "Custom..." entry nests a 35-wide text box. Layout is suspended while items are built
        /// and resumed at the end without forcing a layout pass. The panel and the client area are
        /// both 228 by 53.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(OblaLio.NoteMiniToolbar));
            this.itemPanel1 = new DevComponents.DotNetBar.ItemPanel();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.fontFaceComboBoxItem = new DevComponents.DotNetBar.ComboBoxItem();
            this.fontSizeComboBoxItem = new DevComponents.DotNetBar.ComboBoxItem();
            this.itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.boldButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.italicButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.underlineButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.noteLeaderButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.toleranceButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.toleranceNoneButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.toleranceBasicButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.toleranceLimitsButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.tolerancePlusMinusButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.tolerancePlusMinusSymmetricButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.toleranceMinButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.toleranceMaxButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.toleranceLimitsAndFitsButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.dimensionTypeButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.dimensionLockButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.dimensionUnLockButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.changeToRadialDimButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.changeToDiameterDimButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.insertFieldButton = new DevComponents.DotNetBar.ButtonItem();
            this.insertSymbolButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.symbolGalleryContainer = new DevComponents.DotNetBar.GalleryContainer();
            this.characterSpacingButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.veryTightCharacterSpacingButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.tightCharacterSpacingButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.normalCharacterSpacingButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.looseCharacterSpacingButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.veryLooseCharacterSpacingButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.customCharacterSpacingButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.customCharacterSpacingTextBoxItem = new DevComponents.DotNetBar.TextBoxItem();
            this.lineSpacingButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.lineSpacing_1_0_ButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.lineSpacing_1_5_ButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.lineSpacing_2_0_ButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.lineSpacing_2_5_ButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.lineSpacing_3_0_ButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.customLineSpacingButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.customLineSpacingTextBoxItem = new DevComponents.DotNetBar.TextBoxItem();
            this.editNameButtonItem = new DevComponents.DotNetBar.ButtonItem();
            base.SuspendLayout();
            // 
            // itemPanel1
            // 
            this.itemPanel1.BackgroundStyle.BackColor = System.Drawing.Color.White;
            this.itemPanel1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel1.BackgroundStyle.BorderBottomWidth = 1;
            this.itemPanel1.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.itemPanel1.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel1.BackgroundStyle.BorderLeftWidth = 1;
            this.itemPanel1.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel1.BackgroundStyle.BorderRightWidth = 1;
            this.itemPanel1.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel1.BackgroundStyle.BorderTopWidth = 1;
            this.itemPanel1.BackgroundStyle.Class = OblaLio.Properties.Resources.String1;
            this.itemPanel1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.itemPanel1.BackgroundStyle.PaddingBottom = 1;
            this.itemPanel1.BackgroundStyle.PaddingLeft = 1;
            this.itemPanel1.BackgroundStyle.PaddingRight = 1;
            this.itemPanel1.BackgroundStyle.PaddingTop = 1;
            this.itemPanel1.ContainerControlProcessDialogKey = true;
            this.itemPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.itemPanel1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer1,
            this.itemContainer2});
            this.itemPanel1.ItemSpacing = 0;
            this.itemPanel1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanel1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.itemPanel1.Location = new System.Drawing.Point(0, 0);
            this.itemPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.itemPanel1.Name = "itemPanel1";
            this.itemPanel1.Size = new System.Drawing.Size(228, 53);
            this.itemPanel1.TabIndex = 0;
            this.itemPanel1.Text = "itemPanel1";
            // 
            // itemContainer1
            // 
            this.itemContainer1.BackgroundStyle.Class = OblaLio.Properties.Resources.String1;
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.itemContainer1.ItemSpacing = 0;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.fontFaceComboBoxItem,
            this.fontSizeComboBoxItem,
            this.dimensionLockButtonItem,
            this.dimensionUnLockButtonItem});
            // 
            // fontFaceComboBoxItem
            // 
            this.fontFaceComboBoxItem.ComboWidth = 140;
            this.fontFaceComboBoxItem.DropDownHeight = 106;
            this.fontFaceComboBoxItem.DropDownWidth = 242;
            this.fontFaceComboBoxItem.FontCombo = true;
            this.fontFaceComboBoxItem.ItemHeight = 14;
            this.fontFaceComboBoxItem.Name = "fontFaceComboBoxItem";
            // 
            // fontSizeComboBoxItem
            // 
            this.fontSizeComboBoxItem.ComboWidth = 45;
            this.fontSizeComboBoxItem.DropDownHeight = 106;
            this.fontSizeComboBoxItem.ItemHeight = 14;
            this.fontSizeComboBoxItem.Name = "fontSizeComboBoxItem";
            // 
            // itemContainer2
            // 
            this.itemContainer2.BackgroundStyle.Class = OblaLio.Properties.Resources.String1;
            this.itemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.itemContainer2.ItemSpacing = 0;
            this.itemContainer2.Name = "itemContainer2";
            this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.boldButtonItem,
            this.italicButtonItem,
            this.underlineButtonItem,
            this.noteLeaderButtonItem,
            this.toleranceButtonItem,
            this.dimensionTypeButtonItem,
            this.insertFieldButton,
            this.insertSymbolButtonItem,
            this.characterSpacingButtonItem,
            this.lineSpacingButtonItem,
            this.editNameButtonItem});
            // 
            // boldButtonItem
            // 
            this.boldButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("boldButtonItem.Image")));
            this.boldButtonItem.Name = "boldButtonItem";
            // 
            // italicButtonItem
            // 
            this.italicButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("italicButtonItem.Image")));
            this.italicButtonItem.Name = "italicButtonItem";
            // 
            // underlineButtonItem
            // 
            this.underlineButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("underlineButtonItem.Image")));
            this.underlineButtonItem.Name = "underlineButtonItem";
            // 
            // noteLeaderButtonItem
            // 
            this.noteLeaderButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("noteLeaderButtonItem.Image")));
            this.noteLeaderButtonItem.Name = "noteLeaderButtonItem";
            this.noteLeaderButtonItem.Text = "NoteLeader";
            // 
            // toleranceButtonItem
            // 
            this.toleranceButtonItem.Name = "toleranceButtonItem";
            this.toleranceButtonItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.toleranceNoneButtonItem,
            this.toleranceBasicButtonItem,
            this.toleranceLimitsButtonItem,
            this.tolerancePlusMinusButtonItem,
            this.tolerancePlusMinusSymmetricButtonItem,
            this.toleranceMinButtonItem,
            this.toleranceMaxButtonItem,
            this.toleranceLimitsAndFitsButtonItem});
            // 
            // toleranceNoneButtonItem
            // 
            this.toleranceNoneButtonItem.Name = "toleranceNoneButtonItem";
            this.toleranceNoneButtonItem.Text = "toleranceNoneButtonItem";
            // 
            // toleranceBasicButtonItem
            // 
            this.toleranceBasicButtonItem.Name = "toleranceBasicButtonItem";
            this.toleranceBasicButtonItem.Text = "toleranceBasicButtonItem";
            // 
            // toleranceLimitsButtonItem
            // 
            this.toleranceLimitsButtonItem.Name = "toleranceLimitsButtonItem";
            this.toleranceLimitsButtonItem.Text = "toleranceLimitsButtonItem";
            // 
            // tolerancePlusMinusButtonItem
            // 
            this.tolerancePlusMinusButtonItem.Name = "tolerancePlusMinusButtonItem";
            this.tolerancePlusMinusButtonItem.Text = "tolerancePlusMinusButtonItem";
            // 
            // tolerancePlusMinusSymmetricButtonItem
            // 
            this.tolerancePlusMinusSymmetricButtonItem.Name = "tolerancePlusMinusSymmetricButtonItem";
            this.tolerancePlusMinusSymmetricButtonItem.Text = "tolerancePlusMinusSymmetricButtonItem";
            // 
            // toleranceMinButtonItem
            // 
            this.toleranceMinButtonItem.Name = "toleranceMinButtonItem";
            this.toleranceMinButtonItem.Text = "toleranceMinButtonItem";
            // 
            // toleranceMaxButtonItem
            // 
            this.toleranceMaxButtonItem.Name = "toleranceMaxButtonItem";
            this.toleranceMaxButtonItem.Text = "toleranceMaxButtonItem";
            // 
            // toleranceLimitsButtonItem
            // 
            this.toleranceLimitsButtonItem.Name = "toleranceLimitsButtonItem";
            this.toleranceLimitsButtonItem.Text = "toleranceLimitsButtonItem";
            // 
            // dimensionTypeButtonItem
            // 
            this.dimensionTypeButtonItem.Name = "dimensionTypeButtonItem";
            this.dimensionTypeButtonItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.changeToRadialDimButtonItem,
            this.changeToDiameterDimButtonItem});
            // 
            // dimensionLockButtonItem
            // 
            this.dimensionLockButtonItem.Name = "dimensionLockButtonItem";
            this.dimensionLockButtonItem.Text = "dimensionLockButtonItem";
            // 
            // dimensionUnLockButtonItem
            // 
            this.dimensionUnLockButtonItem.Name = "dimensionUnLockButtonItem";
            this.dimensionUnLockButtonItem.Text = "dimensionUnLockButtonItem";
            // 
            // changeToRadialDimButtonItem
            // 
            this.changeToRadialDimButtonItem.Name = "changeToRadialDimButtonItem";
            this.changeToRadialDimButtonItem.Text = "changeToRadialDimButtonItem";
            // 
            // changeToDiameterDimButtonItem
            // 
            this.changeToDiameterDimButtonItem.Name = "changeToDiameterDimButtonItem";
            this.changeToDiameterDimButtonItem.Text = "changeToDiameterDimButtonItem";
            // 
            // insertFieldButton
            // 
            this.insertFieldButton.Image = OblaLio.Properties.ImageResources.Field;
            this.insertFieldButton.Name = "insertFieldButton";
            this.insertFieldButton.Text = "buttonItem1";
            // 
            // insertSymbolButtonItem
            // 
            this.insertSymbolButtonItem.Name = "insertSymbolButtonItem";
            this.insertSymbolButtonItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.symbolGalleryContainer});
            this.insertSymbolButtonItem.Text = "S";
            // 
            // symbolGalleryContainer
            // 
            this.symbolGalleryContainer.BackgroundStyle.Class = OblaLio.Properties.Resources.String1;
            this.symbolGalleryContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.symbolGalleryContainer.EnableGalleryPopup = false;
            this.symbolGalleryContainer.ItemSpacing = 0;
            this.symbolGalleryContainer.MinimumSize = new System.Drawing.Size(50, 50);
            this.symbolGalleryContainer.Name = "symbolGalleryContainer";
            this.symbolGalleryContainer.Text = "symbolGalleryContainer";
            // 
            // characterSpacingButtonItem
            // 
            this.characterSpacingButtonItem.Name = "characterSpacingButtonItem";
            this.characterSpacingButtonItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.veryTightCharacterSpacingButtonItem,
            this.tightCharacterSpacingButtonItem,
            this.normalCharacterSpacingButtonItem,
            this.looseCharacterSpacingButtonItem,
            this.veryLooseCharacterSpacingButtonItem,
            this.customCharacterSpacingButtonItem});
            this.characterSpacingButtonItem.Text = "A";
            this.characterSpacingButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("characterSpacingButtonItem.Image")));
            // 
            // veryTightCharacterSpacingButtonItem
            // 
            this.veryTightCharacterSpacingButtonItem.Name = "veryTightCharacterSpacingButtonItem";
            this.veryTightCharacterSpacingButtonItem.Text = "Very Tight";
            // 
            // tightCharacterSpacingButtonItem
            // 
            this.tightCharacterSpacingButtonItem.Name = "tightCharacterSpacingButtonItem";
            this.tightCharacterSpacingButtonItem.Text = "Tight";
            // 
            // normalCharacterSpacingButtonItem
            // 
            this.normalCharacterSpacingButtonItem.Name = "normalCharacterSpacingButtonItem";
            this.normalCharacterSpacingButtonItem.Text = "Normal";
            // 
            // looseCharacterSpacingButtonItem
            // 
            this.looseCharacterSpacingButtonItem.Name = "looseCharacterSpacingButtonItem";
            this.looseCharacterSpacingButtonItem.Text = "Loose";
            // 
            // veryLooseCharacterSpacingButtonItem
            // 
            this.veryLooseCharacterSpacingButtonItem.Name = "veryLooseCharacterSpacingButtonItem";
            this.veryLooseCharacterSpacingButtonItem.Text = "Very Loose";
            // 
            // customCharacterSpacingButtonItem
            // 
            this.customCharacterSpacingButtonItem.CanCustomize = false;
            this.customCharacterSpacingButtonItem.Name = "customCharacterSpacingButtonItem";
            this.customCharacterSpacingButtonItem.Text = "Custom...";
            this.customCharacterSpacingButtonItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.customCharacterSpacingTextBoxItem});
            // 
            // customCharacterSpacingTextBoxItem
            // 
            this.customCharacterSpacingTextBoxItem.CanCustomize = false;
            this.customCharacterSpacingTextBoxItem.Name = "customCharacterSpacingTextBoxItem";
            this.customCharacterSpacingTextBoxItem.TextBoxWidth = 35;
            this.customCharacterSpacingTextBoxItem.WatermarkColor = System.Drawing.SystemColors.GrayText;
            // 
            // lineSpacingButtonItem
            // 
            this.lineSpacingButtonItem.Name = "lineSpacingButtonItem";
            this.lineSpacingButtonItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lineSpacing_1_0_ButtonItem,
            this.lineSpacing_1_5_ButtonItem,
            this.lineSpacing_2_0_ButtonItem,
            this.lineSpacing_2_5_ButtonItem,
            this.lineSpacing_3_0_ButtonItem,
            this.customLineSpacingButtonItem});
            this.lineSpacingButtonItem.Text = "L";
            this.lineSpacingButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("lineSpacingButtonItem.Image")));
            // 
            // lineSpacing_1_0_ButtonItem
            // 
            this.lineSpacing_1_0_ButtonItem.Name = "lineSpacing_1_0_ButtonItem";
            this.lineSpacing_1_0_ButtonItem.Text = "1.0";
            // 
            // lineSpacing_1_5_ButtonItem
            // 
            this.lineSpacing_1_5_ButtonItem.Name = "lineSpacing_1_5_ButtonItem";
            this.lineSpacing_1_5_ButtonItem.Text = "1.5";
            // 
            // lineSpacing_2_0_ButtonItem
            // 
            this.lineSpacing_2_0_ButtonItem.Name = "lineSpacing_2_0_ButtonItem";
            this.lineSpacing_2_0_ButtonItem.Text = "2.0";
            // 
            // lineSpacing_2_5_ButtonItem
            // 
            this.lineSpacing_2_5_ButtonItem.Name = "lineSpacing_2_5_ButtonItem";
            this.lineSpacing_2_5_ButtonItem.Text = "2.5";
            // 
            // lineSpacing_3_0_ButtonItem
            // 
            this.lineSpacing_3_0_ButtonItem.Name = "lineSpacing_3_0_ButtonItem";
            this.lineSpacing_3_0_ButtonItem.Text = "3.0";
            // 
            // customLineSpacingButtonItem
            // 
            this.customLineSpacingButtonItem.CanCustomize = false;
            this.customLineSpacingButtonItem.Name = "customLineSpacingButtonItem";
            this.customLineSpacingButtonItem.Text = "Custom...";
            this.customLineSpacingButtonItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.customLineSpacingTextBoxItem});
            // 
            // customLineSpacingTextBoxItem
            // 
            this.customLineSpacingTextBoxItem.CanCustomize = false;
            this.customLineSpacingTextBoxItem.Name = "customLineSpacingTextBoxItem";
            this.customLineSpacingTextBoxItem.TextBoxWidth = 35;
            this.customLineSpacingTextBoxItem.WatermarkColor = System.Drawing.SystemColors.GrayText;
            // 
            // editNameButtonItem
            // 
            this.editNameButtonItem.Name = "editNameButtonItem";
            this.editNameButtonItem.Text = "Edit Name";
            // 
            // NoteMiniToolbar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(228, 53);
            this.Controls.Add(this.itemPanel1);
            this.Name = "NoteMiniToolbar";
            this.ResumeLayout(false);
        }

        #endregion

    }
}
