/*
 * Builds a small floating toolbar for one datum feature entry inside a feature control frame's
 * datum system. It offers a dropdown that picks the least, maximum or regardless material boundary
 * modifier, plus free-state and translation toggles. Each button is bound to a named UICommand
 * that is created once and shared through UICommandManager. For that reason the Execute and Update
 * handlers are static and find their target from the active window's selection, not from this
 * instance. Execute handlers go through ChangeMaterialBoundaryModifier, which rebuilds the whole
 * datum system with one entry replaced and applies it through ModifyCommand. Update handlers read
 * the current entry back to refresh the dropdown image and the toggle check states.
 */
using System.Collections.Generic;
using OblaLio.UICommands;
using System.ComponentModel;
using System.Drawing;
using OblaLio.UserInterface;
using OblaLio;
using System;
using OblaLio.Commands;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Sketch;
using OblaLio.Drawing;
using OblaLio.Modeler;
using DevComponents.DotNetBar;

namespace OblaLio
{
    internal class FeatureControlFrameDatumReferenceMiniToolbar : MiniToolbar
    {
        /// <summary>
        /// Loaded once per type. MaterialBoundaryModifier_Update compares the command image against
        /// these exact instances by reference, so an image taken from these fields is recognized
        /// and not assigned again.
        /// </summary>
        private static Image lmcImage = Properties.ImageResources.LMC;
        private static Image mmcImage = Properties.ImageResources.MMC;
        private static Image rfsImage = Properties.ImageResources.RFS;
        /// <summary>
        /// Stored from the constructor; the static command handlers below locate their handle
        /// through the active window's selection instead of this field.
        /// </summary>
        private IDatumFeatureWithModifierHandle datumFeatureWithModifierHandle;

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.ItemPanel itemPanel1;
        /// <summary>
        /// Holds the dropdown and the two toggles in one row inside itemPanel1, whose layout is
        /// horizontal.
        /// </summary>
        private DevComponents.DotNetBar.ItemContainer datumReferenceItemContainer;
        /// <summary>
        /// Dropdown parent whose sub-items are lmbButtonItem, mmbButtonItem and rmbButtonItem; the
        /// image of its command is switched by MaterialBoundaryModifier_Update.
        /// </summary>
        private DevComponents.DotNetBar.ButtonItem materialBoundaryModifierButtonItem;
        private DevComponents.DotNetBar.ButtonItem lmbButtonItem;
        private DevComponents.DotNetBar.ButtonItem mmbButtonItem;
        private DevComponents.DotNetBar.ButtonItem rmbButtonItem;
        private DevComponents.DotNetBar.ButtonItem freeStateButtonItem;
        private DevComponents.DotNetBar.ButtonItem translationButtonItem;

        /// <summary>
        /// The toolbar of the datum feature the handle stands for: the material boundary dropdown
        /// (its image follows the modifier), its three choices, and the free-state and translation
        /// toggles, each on its shared command.
        /// </summary>
        public FeatureControlFrameDatumReferenceMiniToolbar(IDatumFeatureWithModifierHandle datumFeatureWithModifierHandle)
        {
            this.datumFeatureWithModifierHandle = datumFeatureWithModifierHandle;
            // InitializeComponent must run before the SetUICommand calls, because every call needs
            // its button item to exist and the free-state and translation calls read the images
            // the designer assigns to those buttons.
            InitializeComponent();

            // The dropdown command starts with the regardless image; its Update handler later
            // swaps the image to match the selected entry's modifier.
            SetUICommand("DatumReferenceMaterialBoundaryModifier", rfsImage, Properties.Resources.MaterialBoundaryModifierCommand, MaterialBoundaryModifier_Execute, MaterialBoundaryModifier_Update, materialBoundaryModifierButtonItem, true);
            SetUICommand("DatumReferenceLeastMaterialBoundary", lmcImage, Properties.Resources.LeastMaterialBoundaryCommand, LeastMaterialBoundary_Execute, LeastMaterialBoundary_Update, lmbButtonItem, true);
            SetUICommand("DatumReferenceMaximumMaterialBoundary", mmcImage, Properties.Resources.MaximumMaterialBoundaryCommand, MaximumMaterialBoundary_Execute, MaximumMaterialBoundary_Update, mmbButtonItem, true);
            SetUICommand("DatumReferenceRegardlessOfMaterialBoundary", rfsImage, Properties.Resources.RegardlessOfMaterialBoundaryCommand, RegardlessOfMaterialBoundary_Execute, RegardlessOfMaterialBoundary_Update, rmbButtonItem, true);
            SetUICommand("DatumReferenceFreeState", freeStateButtonItem.Image, Properties.Resources.FreeStateCommand, FreeState_Execute, FreeState_Update, freeStateButtonItem, true);
            SetUICommand("DatumReferenceTranslation", translationButtonItem.Image, Properties.Resources.TranslationCommand, Translate_Execute, Translate_Update, translationButtonItem, true);
        }

        /// <summary>
        /// Hands the designer-built panel to the MiniToolbar base.
        /// </summary>
        public override ItemPanel ItemPanel
        {
            get { return itemPanel1; }
        }

        /// <summary>
        /// Overridden with an empty body, so nothing runs when the toolbar is shown and the base
        /// implementation is not called.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
        }

        /// <summary>
        /// Binds a button to the command registered under commandName, creating and registering the
        /// command first if none has that name yet. An existing command is reused as it is, so the
        /// image, text and handlers passed on later calls are ignored. Handlers are attached only
        /// at creation, so a second toolbar adds no duplicate subscriptions. Visibility is applied
        /// again to both command and item on every call.
        /// </summary>
        private UICommand SetUICommand(string commandName, Image image, string text, UICommandEventHandler execute, EventHandler update, BaseItem item, bool visible)
        {
            // A boxed int 0 becomes the tag; the handlers in this class never read it.
            object tag = 0;
            UICommand uICommand;
            if (!UICommandManager.Instance.UICommands.UICommandNameToCommands.TryGetValue(commandName, out uICommand))
            {
                uICommand = new UICommand
                {
                    CommandName = commandName,
                    Image = image,
                    Text = text,
                    Hint = text,
                    Tag = tag
                };
                uICommand.Execute += execute;
                uICommand.Update += update;
                UICommandManager.Instance.UICommands.Add(uICommand);
            }
            UICommandManager.Instance.SetUICommand(item, uICommand);
            uICommand.Visible = visible;
            item.Visible = visible;
            return uICommand;
        }
        /// <summary>
        /// Resolves the context that every handler here needs. The short-circuit chain assigns the
        /// out values in order. It returns false when the sender is not a UICommand, no window is
        /// active, the selection does not hold exactly one item, that item is not a datum feature
        /// handle, or the handle is deleted. On false, command and window may already be set, so
        /// callers rely on them only when the result is true.
        /// </summary>
        private static bool TryGetCommandWindowAndDatumReferenceHandle(object sender, out UICommand command, out OblaLio.UserInterface.IInteractionWindow window, out IDatumFeatureWithModifierHandle datumFeatureWithModifierHandle)
        {
            window = null;
            datumFeatureWithModifierHandle = null;
            command = sender as UICommand;
            return
                command != null &&
                (window = InteractionWindow.ActiveWindow) != null &&
                window.RootContext.Selection.Count == 1 &&
                (datumFeatureWithModifierHandle = window.RootContext.Selection.First() as IDatumFeatureWithModifierHandle) != null &&
                !datumFeatureWithModifierHandle.IsDeleted;
        }

        private static void MaterialBoundaryModifier_Execute(object sender, UICommandEventArgs e)
        {
        }

        /// <summary>
        /// Keeps the dropdown image in step with the selected entry's modifier. The reference
        /// checks assign only when the image differs, and a modifier outside the three cases leaves
        /// the image unchanged.
        /// </summary>
        private static void MaterialBoundaryModifier_Update(object sender, EventArgs e)
        {
            UICommand command;
            IInteractionWindow window;
            IDatumFeatureWithModifierHandle datumFeatureWithModifierHandle;
            if (!TryGetCommandWindowAndDatumReferenceHandle(sender, out command, out window, out datumFeatureWithModifierHandle))
                return;
            switch (datumFeatureWithModifierHandle.DatumFeatureWithModifier.Modifier)
            {
                case MaterialConditionModifier.LeastMaterialBoundary:
                    if (command.Image != lmcImage)
                        command.Image = lmcImage;
                    break;
                case MaterialConditionModifier.MaximumMaterialBoundary:
                    if (command.Image != mmcImage)
                        command.Image = mmcImage;
                    break;
                case MaterialConditionModifier.RegardlessOfMaterialBoundary:
                    if (command.Image != rfsImage)
                        command.Image = rfsImage;
                    break;
            }
            return;
        }

        /// <summary>
        /// Applies one edit to the entry the selected handle stands for by building a new
        /// DatumSystem rather than editing in place. The reference at IndexInDatumSystem (0
        /// primary, 1 secondary, any other value tertiary) is copied with only the entry at
        /// IndexInDatumReference replaced. A null newModifier keeps the modifier; true in
        /// changeFreeState or changeTranslation flips that flag. Example: FreeState_Execute passes
        /// (null, true), so an entry with RFS, free state false and translation true becomes RFS,
        /// true, true.
        /// </summary>
        private static void ChangeMaterialBoundaryModifier(object sender, MaterialConditionModifier? newModifier = null, bool? changeFreeState = null, bool? changeTranslation = null)
        {
            UICommand command;
            IInteractionWindow window;
            IDatumFeatureWithModifierHandle datumFeatureWithModifierHandle;
            if (!TryGetCommandWindowAndDatumReferenceHandle(sender, out command, out window, out datumFeatureWithModifierHandle))
                return;

            // These two indices say which reference the handle points into and which entry within
            // that reference.
            int datumReferenceIndex = datumFeatureWithModifierHandle.IndexInDatumSystem;
            int datumFeatureWithModifierIndex = datumFeatureWithModifierHandle.IndexInDatumReference;
            Annotations.IFeatureControlFrameSymbol featureControlFrameSymbol = datumFeatureWithModifierHandle.Parent;
            IFeatureControlFrame featureControlFrame = featureControlFrameSymbol.FeatureControlFrame;
            IDatumSystem datumSystem = featureControlFrame.DatumSystem;
            IDatumReference primary = null, secondary = null, tertiary = null;
            // Primary is rebuilt; secondary and tertiary are passed on unchanged, or as null when
            // empty.
            if (datumReferenceIndex == 0)
            {
                IDatumFeatureWithModifier[] datumFeatureWithModifiers = new IDatumFeatureWithModifier[datumSystem.Primary.Count];
                for (int i = 0; i < datumSystem.Primary.Count; i++)
                {
                    IDatumFeatureWithModifier existingDatumFeatureWithModifier = datumSystem.Primary[i];
                    // If IndexInDatumReference is outside this reference, no entry matches, the
                    // handle is left as it is, and a system with the same entries is still applied
                    // below.
                    if (i == datumFeatureWithModifierIndex)
                    {
                        IDatumFeature datumFeature = existingDatumFeatureWithModifier.DatumFeature;
                        // A dead datum feature ends the whole edit before the handle is changed or
                        // any ModifyCommand runs.
                        if (!NominalHelper.IsAlive(datumFeature)) return;
                        MaterialConditionModifier modifier = newModifier ??
                            existingDatumFeatureWithModifier.Modifier;
                        bool freeState = (changeFreeState ?? false) ?
                            !existingDatumFeatureWithModifier.FreeState : existingDatumFeatureWithModifier.FreeState;
                        bool translationModifier = (changeTranslation ?? false) ?
                            !existingDatumFeatureWithModifier.TranslationModifier : existingDatumFeatureWithModifier.TranslationModifier;
                        datumFeatureWithModifiers[i] = new DatumFeatureWithModifier(datumFeature, modifier, freeState,
                            translationModifier);
                        // The handle is pointed at the new entry at once, outside the
                        // ModifyCommand below, so it refers to the entry in the rebuilt system.
                        datumFeatureWithModifierHandle.DatumFeatureWithModifier = datumFeatureWithModifiers[i];
                    }
                    else datumFeatureWithModifiers[i] = existingDatumFeatureWithModifier;
                }
                primary = new DatumFeatureReference(datumFeatureWithModifiers);
                // Empty trailing references become null in the new DatumSystem.
                if (!datumSystem.Secondary.IsEmpty) secondary = datumSystem.Secondary;
                if (!datumSystem.Tertiary.IsEmpty) tertiary = datumSystem.Tertiary;
            }
            else if (datumReferenceIndex == 1)
            {
                // Secondary branch: primary is reused as it is, and tertiary becomes null when
                // empty.
                primary = datumSystem.Primary;
                IDatumFeatureWithModifier[] datumFeatureWithModifiers = new IDatumFeatureWithModifier[datumSystem.Secondary.Count];
                for (int i = 0; i < datumSystem.Secondary.Count; i++)
                {
                    IDatumFeatureWithModifier existingDatumFeatureWithModifier = datumSystem.Secondary[i];
                    if (i == datumFeatureWithModifierIndex)
                    {
                        IDatumFeature datumFeature = existingDatumFeatureWithModifier.DatumFeature;
                        if (!NominalHelper.IsAlive(datumFeature)) return;
                        MaterialConditionModifier modifier = newModifier ??
                            existingDatumFeatureWithModifier.Modifier;
                        bool freeState = (changeFreeState ?? false) ?
                            !existingDatumFeatureWithModifier.FreeState : existingDatumFeatureWithModifier.FreeState;
                        bool translationModifier = (changeTranslation ?? false) ?
                            !existingDatumFeatureWithModifier.TranslationModifier : existingDatumFeatureWithModifier.TranslationModifier;
                        datumFeatureWithModifiers[i] = new DatumFeatureWithModifier(datumFeature, modifier, freeState,
                            translationModifier);
                        datumFeatureWithModifierHandle.DatumFeatureWithModifier = datumFeatureWithModifiers[i];
                    }
                    else datumFeatureWithModifiers[i] = existingDatumFeatureWithModifier;
                }
                secondary = new DatumFeatureReference(datumFeatureWithModifiers);
                if (!datumSystem.Tertiary.IsEmpty) tertiary = datumSystem.Tertiary;
            }
            else
            {
                // Any index other than 0 or 1 lands here; primary and secondary are reused without
                // an emptiness check.
                primary = datumSystem.Primary;
                secondary = datumSystem.Secondary;
                IDatumFeatureWithModifier[] datumFeatureWithModifiers = new IDatumFeatureWithModifier[datumSystem.Tertiary.Count];
                for (int i = 0; i < datumSystem.Tertiary.Count; i++)
                {

                    IDatumFeatureWithModifier existingDatumFeatureWithModifier = datumSystem.Tertiary[i];
                    if (i == datumFeatureWithModifierIndex)
                    {
                        IDatumFeature datumFeature = existingDatumFeatureWithModifier.DatumFeature;
                        if (!NominalHelper.IsAlive(datumFeature)) return;
                        MaterialConditionModifier modifier = newModifier ??
                            existingDatumFeatureWithModifier.Modifier;
                        bool freeState = (changeFreeState ?? false) ?
                            !existingDatumFeatureWithModifier.FreeState : existingDatumFeatureWithModifier.FreeState;
                        bool translationModifier = (changeTranslation ?? false) ?
                            !existingDatumFeatureWithModifier.TranslationModifier : existingDatumFeatureWithModifier.TranslationModifier;
                        datumFeatureWithModifiers[i] = new DatumFeatureWithModifier(datumFeature, modifier, freeState,
                            translationModifier);
                        datumFeatureWithModifierHandle.DatumFeatureWithModifier = datumFeatureWithModifiers[i];
                    }
                    else datumFeatureWithModifiers[i] = existingDatumFeatureWithModifier;
                }
                tertiary = new DatumFeatureReference(datumFeatureWithModifiers);
            }
            // Replaces the frame's datum system inside one ModifyCommand named after the clicked
            // command's text, keeping the old reference frame. The as-cast yields null when that
            // frame is not an IDatumReferenceFrameEval.
            ModifyCommand.Execute(() =>
                featureControlFrame.DatumSystem = new DatumSystem(primary, secondary, tertiary, datumSystem.DatumReferenceFrame as IDatumReferenceFrameEval), command.Text);
        }

        /// <summary>
        /// The three modifier choices differ only in the value they pass. Their Update handlers are
        /// empty, so only the dropdown image shows the current choice.
        /// </summary>
        private static void LeastMaterialBoundary_Execute(object sender, UICommandEventArgs e)
        {
            ChangeMaterialBoundaryModifier(sender, MaterialConditionModifier.LeastMaterialBoundary);
        }

        private static void LeastMaterialBoundary_Update(object sender, EventArgs e)
        {
        }

        private static void MaximumMaterialBoundary_Execute(object sender, UICommandEventArgs e)
        {
            ChangeMaterialBoundaryModifier(sender, MaterialConditionModifier.MaximumMaterialBoundary);
        }

        private static void MaximumMaterialBoundary_Update(object sender, EventArgs e)
        {
        }

        private static void RegardlessOfMaterialBoundary_Execute(object sender, UICommandEventArgs e)
        {
            ChangeMaterialBoundaryModifier(sender, MaterialConditionModifier.RegardlessOfMaterialBoundary);
        }

        private static void RegardlessOfMaterialBoundary_Update(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Passes no modifier and true for free state, which flips only the FreeState flag of the
        /// selected entry.
        /// </summary>
        private static void FreeState_Execute(object sender, UICommandEventArgs e)
        {
            ChangeMaterialBoundaryModifier(sender, null, true);
        }

        /// <summary>
        /// Sets the toggle's check mark from the selected entry's FreeState, choosing the reference
        /// by IndexInDatumSystem the same way ChangeMaterialBoundaryModifier does. The loop matches
        /// only an in-range index, so an out-of-range one leaves Checked as it was rather than
        /// throwing.
        /// </summary>
        private static void FreeState_Update(object sender, EventArgs e)
        {
            UICommand command;
            IInteractionWindow window;
            IDatumFeatureWithModifierHandle datumFeatureWithModifierHandle;
            if (!TryGetCommandWindowAndDatumReferenceHandle(sender, out command, out window, out datumFeatureWithModifierHandle))
                return;
            int datumReferenceIndex = datumFeatureWithModifierHandle.IndexInDatumSystem;
            int datumFeatureWithModifierIndex = datumFeatureWithModifierHandle.IndexInDatumReference;
            IDatumSystem datumSystem = datumFeatureWithModifierHandle.Parent.FeatureControlFrame.DatumSystem;
            if (datumReferenceIndex == 0)
            {
                List<IDatumFeatureWithModifier> primaryDatumFeatureWithModifier = new List<IDatumFeatureWithModifier>(datumSystem.Primary);
                for (int i = 0; i < datumSystem.Primary.Count; i++)
                {
                    if (i == datumFeatureWithModifierIndex)
                    {
                        command.Checked = primaryDatumFeatureWithModifier[i].FreeState;
                    }
                }
            }
            else if (datumReferenceIndex == 1)
            {
                List<IDatumFeatureWithModifier> secondaryDatumFeatureWithModifier = new List<IDatumFeatureWithModifier>(datumSystem.Secondary);
                for (int i = 0; i < datumSystem.Secondary.Count; i++)
                {
                    if (i == datumFeatureWithModifierIndex)
                    {
                        command.Checked = secondaryDatumFeatureWithModifier[i].FreeState;
                    }
                }
            }
            else
            {
                List<IDatumFeatureWithModifier> tertiaryDatumFeatureWithModifier = new List<IDatumFeatureWithModifier>(datumSystem.Tertiary);
                for (int i = 0; i < datumSystem.Tertiary.Count; i++)
                {
                    if (i == datumFeatureWithModifierIndex)
                    {
                        command.Checked = tertiaryDatumFeatureWithModifier[i].FreeState;
                    }
                }
            }
        }

        /// <summary>
        /// Passes null for modifier and free state and true for translation, which flips only the
        /// TranslationModifier flag.
        /// </summary>
        private static void Translate_Execute(object sender, UICommandEventArgs e)
        {
            ChangeMaterialBoundaryModifier(sender, null, null, true);
        }

        /// <summary>
        /// Mirrors FreeState_Update, reading the TranslationModifier flag instead.
        /// </summary>
        private static void Translate_Update(object sender, EventArgs e)
        {
            UICommand command;
            IInteractionWindow window;
            IDatumFeatureWithModifierHandle datumFeatureWithModifierHandle;
            if (!TryGetCommandWindowAndDatumReferenceHandle(sender, out command, out window, out datumFeatureWithModifierHandle))
                return;
            int datumReferenceIndex = datumFeatureWithModifierHandle.IndexInDatumSystem;
            int datumFeatureWithModifierIndex = datumFeatureWithModifierHandle.IndexInDatumReference;
            IDatumSystem datumSystem = datumFeatureWithModifierHandle.Parent.FeatureControlFrame.DatumSystem;

            if (datumReferenceIndex == 0)
            {
                List<IDatumFeatureWithModifier> primaryDatumFeatureWithModifier = new List<IDatumFeatureWithModifier>(datumSystem.Primary);
                for (int i = 0; i < datumSystem.Primary.Count; i++)
                {
                    if (i == datumFeatureWithModifierIndex)
                    {
                        command.Checked = primaryDatumFeatureWithModifier[i].TranslationModifier;
                    }
                }
            }
            else if (datumReferenceIndex == 1)
            {
                List<IDatumFeatureWithModifier> secondaryDatumFeatureWithModifier = new List<IDatumFeatureWithModifier>(datumSystem.Secondary);
                for (int i = 0; i < datumSystem.Secondary.Count; i++)
                {
                    if (i == datumFeatureWithModifierIndex)
                    {
                        command.Checked = secondaryDatumFeatureWithModifier[i].TranslationModifier;
                    }
                }
            }
            else
            {
                List<IDatumFeatureWithModifier> tertiaryDatumFeatureWithModifier = new List<IDatumFeatureWithModifier>(datumSystem.Tertiary);
                for (int i = 0; i < datumSystem.Tertiary.Count; i++)
                {
                    if (i == datumFeatureWithModifierIndex)
                    {
                        command.Checked = tertiaryDatumFeatureWithModifier[i].TranslationModifier;
                    }
                }
            }
        }

        private void FeatureControlFrameDatumReferenceMiniToolbar_Load(object sender, EventArgs e)
        {
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.itemPanel1 = new DevComponents.DotNetBar.ItemPanel();
            this.datumReferenceItemContainer = new DevComponents.DotNetBar.ItemContainer();
            this.materialBoundaryModifierButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.lmbButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.mmbButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.rmbButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.freeStateButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.translationButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.SuspendLayout();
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
            this.itemPanel1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemPanel1.BackgroundStyle.PaddingBottom = 1;
            this.itemPanel1.BackgroundStyle.PaddingLeft = 1;
            this.itemPanel1.BackgroundStyle.PaddingRight = 1;
            this.itemPanel1.BackgroundStyle.PaddingTop = 1;
            this.itemPanel1.ContainerControlProcessDialogKey = true;
            this.itemPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.itemPanel1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.datumReferenceItemContainer});
            this.itemPanel1.ItemSpacing = 0;
            this.itemPanel1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Horizontal;
            this.itemPanel1.LicenseKey = "00000000-0000-0000-0000-000000000000";
            this.itemPanel1.Location = new System.Drawing.Point(0, 0);
            this.itemPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.itemPanel1.Name = "itemPanel1";
            this.itemPanel1.Size = new System.Drawing.Size(284, 85);
            this.itemPanel1.TabIndex = 1;
            this.itemPanel1.Text = "itemPanel1";
            // 
            // datumReferenceItemContainer
            // 
            this.datumReferenceItemContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.datumReferenceItemContainer.Name = "datumReferenceItemContainer";
            this.datumReferenceItemContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.materialBoundaryModifierButtonItem,
            this.freeStateButtonItem,
            this.translationButtonItem});
            this.datumReferenceItemContainer.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            // 
            // materialBoundaryModifierButtonItem
            // 
            this.materialBoundaryModifierButtonItem.Name = "materialBoundaryModifierButtonItem";
            this.materialBoundaryModifierButtonItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lmbButtonItem,
            this.mmbButtonItem,
            this.rmbButtonItem});
            this.materialBoundaryModifierButtonItem.Text = "  ";
            // 
            // lmbButtonItem
            // 
            this.lmbButtonItem.Image = global::OblaLio.Properties.ImageResources.LMC;
            this.lmbButtonItem.Name = "lmbButtonItem";
            this.lmbButtonItem.Text = "LMB";
            // 
            // mmbButtonItem
            // 
            this.mmbButtonItem.Image = global::OblaLio.Properties.ImageResources.MMC;
            this.mmbButtonItem.Name = "mmbButtonItem";
            this.mmbButtonItem.Text = "MMB";
            // 
            // rmbButtonItem
            // 
            this.rmbButtonItem.Name = "rmbButtonItem";
            this.rmbButtonItem.Text = "RMB";
            // 
            // freeStateButtonItem
            // 
            this.freeStateButtonItem.Image = global::OblaLio.Properties.ImageResources.FreeState;
            this.freeStateButtonItem.Name = "freeStateButtonItem";
            this.freeStateButtonItem.Text = "F";
            // 
            // translationButtonItem
            // 
            this.translationButtonItem.Image = global::OblaLio.Properties.ImageResources.Translation;
            this.translationButtonItem.Name = "translationButtonItem";
            this.translationButtonItem.Text = "TR";
            // 
            // FeatureControlFrameDatumReferenceMiniToolbar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 85);
            this.Controls.Add(this.itemPanel1);
            this.Name = "FeatureControlFrameDatumReferenceMiniToolbar";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
