/*
 * Builds the ribbon's material-category buttons and their popup swatch panels, and re-applies
 * localized resources across the form when the UI language changes. CompleteReadKeyShotMaterials
 * registers each material in ColorMaterialRepository, records its tile index per category in the
 * shared ColorMaterials.KeyShot3DefaultMaterials mapping, and adds one 16x16 round category icon
 * per category, stacked three to a vertical container. InitialiseMaterialPanel turns a category
 * mapping into a grid of 80-pixel tiles, and UpdateButtons makes those tiles clickable only while
 * a body, face, edge or mesh item is selected. ChangeLanguageNow runs a fixed sequence: commands
 * matched to CoreCommandContainer fields, ribbon items without a command, context tab groups,
 * docking windows, culture-dependent services and finally listeners. The last part hooks ribbon
 * items so that a command preview popup appears while the left button is held.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Microsoft.Win32;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Ribbon;
using OblaLio.Tools;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Main form for OblaLio.
    /// </summary>
    public partial class MainForm : Office2007RibbonForm, IMainFormManager, IJournalAdapter, IHelpSystem, IStatusText, INotifyDisposed, ILoupe, IScreenKeys, IRadialMenu, IMainForm
    {
        /// <summary>
        /// Refreshes the tiles each time a category popup opens, so their clickable state matches
        /// the selection at that moment. It expects the popup's first sub-item to be a
        /// ControlContainerItem hosting the ItemPanel; any other sender or content is ignored.
        /// </summary>
        private void OnCategoryButtonPopupOpen(object sender, PopupOpenEventArgs e)
        {
            ButtonItem button = sender as ButtonItem;
            if (button != null)
            {
                ControlContainerItem cci = button.SubItems[0] as ControlContainerItem;
                if (cci != null && cci.Control != null)
                {
                    UpdateButtons(cci.Control as ItemPanel);
                }
            }
        }

        /// <summary>
        /// Builds a scrollable panel with one 80x80 tile per entry of materials. Each entry pairs a
        /// horizontal strip image with the index of its square tile in that strip, whose side
        /// equals the strip height. The panel colour comes from materialPanelBackColor, which
        /// CompleteReadKeyShotMaterials sets.
        /// </summary>
        private ItemPanel InitialiseMaterialPanel(ButtonItem popupButton, String category, Dictionary<String, Pair<Image, Int16>> materials)
        {
            Int32 height = 80;
            Int32 margin = 8;
            Int32 border = 6;

            Int32 cols = 8;
            Int32 rows = 2;
            Int32 scrollbarWidth = 0;

            // Up to eight columns are used. With eight or fewer materials the panel is a single
            // row as wide as the count, with no scrollbar; otherwise it shows two rows of eight
            // plus room for a vertical scrollbar. Example: 5 materials give width 5 * (80 + 8 + 1)
            // = 445; 20 materials give 8 * 89 = 712 plus the scrollbar width. An empty dictionary
            // gives one row and zero width.
            if (cols >= materials.Count)
            {
                rows = 1;
                cols = materials.Count;
            }
            else
            {
                scrollbarWidth = SystemInformation.VerticalScrollBarWidth;
            }

            // The tile labels use a font at 95% of the form's size. The panel height and the label
            // fitting below still use the form's own Font.
            Font font = new Font(Font.FontFamily, Font.Size * 0.95f);
            Int32 width = cols * (height + margin + 1) + scrollbarWidth;
            Int32 panelHeight = rows * (height + border + Font.Height);

            ItemPanel panel = new ItemPanel();
            panel.Font = font;
            panel.BackColor = materialPanelBackColor;
            panel.MultiLine = true;
            panel.AutoScroll = true;
            panel.Name = String.Format("hyperShot{0}MaterialsItemPanel", category);
            panel.LayoutOrientation = eOrientation.Horizontal;
            panel.Dock = DockStyle.Fill;
            panel.Size = new Size(width, panelHeight);
            panel.Margin = new Padding(0, 0, 0, 0);

            SubItemsCollection items = panel.Items;

            Rectangle target = new Rectangle(0, 0, height, height);

            // Keys are sorted with the default string comparison so the tile order does not depend
            // on dictionary order.
            String[] sortedKeyList = new String[materials.Keys.Count];
            materials.Keys.CopyTo(sortedKeyList, 0);
            Array.Sort(sortedKeyList);

            // The pen and brush use the panel background colour. Each tile is filled with it, and
            // two one-pixel frames in that colour cover the outer edge of the scaled tile so it
            // blends into the panel.
            using (Pen pen = new Pen(panel.BackColor))
            {
                using (System.Drawing.Brush backGroundbrush = new SolidBrush(panel.BackColor))
                {

                    foreach (String name in sortedKeyList)
                    {
                        Pair<Image, Int16> pair = materials[name];
                        Image image = pair.First;

                        // Source x of this material's square in the strip. Example: index 3 in a
                        // strip 128 pixels high starts at x = 384 and copies a 128x128 square,
                        // scaled to 80x80.
                        Int32 offset = pair.Second * image.Height;
                        MaterialButton button = new MaterialButton(popupButton);

                        Bitmap bitmap = new Bitmap(target.Width, target.Height);

                        // Keys may hold folder levels separated by '\n'. Only the last segment is
                        // shown, so "Folder\nSteel" is labelled "Steel".
                        String[] strArray = name.Split('\n');
                        String nameWithoutCategoryFolder = strArray[strArray.Length - 1];
                        String adjustedName = nameWithoutCategoryFolder;


                        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
                        {
                            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                            graphics.FillRectangle(backGroundbrush, 0, 0, height, height);
                            graphics.DrawImage(image, target, offset, 0, image.Height, image.Height, GraphicsUnit.Pixel);
                            graphics.DrawRectangle(pen, 0, 0, height - 1, height - 1);
                            graphics.DrawRectangle(pen, 1, 1, height - 2, height - 2);

                            // Shortens the label until it measures narrower than the 80-pixel
                            // tile. The first pass drops two characters and appends "...", a net
                            // gain of one character. Later passes drop four, which are the three
                            // dots plus one real character. Example: "Brushed Aluminum" becomes
                            // "Brushed Alumin...", then "Brushed Alumi...", and so on.
                            Int32 j = 2;
                            while (graphics.MeasureString(adjustedName, Font).Width >= (float)target.Width)
                            {
                                adjustedName = adjustedName.Substring(0, adjustedName.Length - j) + "...";
                                j = 4;
                            }
                        }

                        button.ButtonStyle = eButtonStyle.ImageAndText;
                        button.ImagePosition = eImagePosition.Top;
                        button.CanCustomize = false;
                        button.Image = bitmap;
                        button.ImagePaddingHorizontal = margin;
                        button.ImagePaddingVertical = border;
                        // Spaces in the material name become underscores so the item name has no
                        // blanks; the tooltip keeps the full, untruncated name.
                        button.Name = String.Format("hyperShot{0}{1}ButtonItem", category, nameWithoutCategoryFolder.Replace(' ', '_'));
                        button.Text = adjustedName;
                        button.Tooltip = nameWithoutCategoryFolder;

                        // The repository key joins the category and all folder levels with '/',
                        // for example "Metal/Folder/Steel". A null Tag marks a tile with no
                        // registered material; UpdateButtons keeps it inert and the click handler
                        // ignores it.
                        IColorMaterial mtl;
                        if (ColorMaterialRepository.TryGetMaterial(category + '/' + name.Replace('\n', '/'), out mtl))
                        {
                            button.Tag = mtl;
                        }
                        else
                        {
                            button.Tag = null;
                        }

                        button.Click += MaterialButton_Click;
                        items.Add(button);
                    }
                }
            }

            return panel;
        }

        /// <summary>
        /// Acts only when the tile carries a material and hot tracking is on, which UpdateButtons
        /// uses as the enabled flag. It closes the hosting popup first, then journals the
        /// material's full name and revalidates the attribute table.
        /// </summary>
        void MaterialButton_Click(object sender, EventArgs e)
        {
            IColorMaterial m = (sender as ButtonItem).Tag as IColorMaterial;
            if (m != null)
            {
                MaterialButton materialButton = sender as MaterialButton;
                if ((materialButton != null) && (materialButton.HotTrackingStyle != eHotTrackingStyle.None))
                {
                    (materialButton.Host as PopupItem).ClosePopup();
                    journalAction.OnExecute(m.FullName);
                    ValidateAttributeTableCommand.Invoke();
                }
            }
        }

        /// <summary>
        /// Hot tracking stands in for enabling here. A tile is active only if it has a material and
        /// the active window has a selection of at least one of the seven listed types. With no
        /// active window every tile is turned off.
        /// </summary>
        private void UpdateButtons(ItemPanel panel)
        {
            Boolean bodySelected = false;

            IHostWindow window = InteractionWindow.ActiveWindow;
            if (window != null)
            {
                foreach (Type type in new Type[] { typeof(NominalFace), typeof(NominalBody), typeof(NominalVolumeBody), 
                    typeof(NominalEdge), typeof(Mesh), typeof(MeshPoint), typeof(PersistentMeshPoint)})
                {
                    if (window.Selected.ContainsKey(type))
                    {
                        bodySelected = true;
                        break;
                    }
                }
            }

            foreach(ButtonItem item in panel.Items)
            {
                if (bodySelected && item.Tag != null)
                {
                    item.HotTrackingStyle = eHotTrackingStyle.Standard;
                }
                else
                {
                    item.HotTrackingStyle = eHotTrackingStyle.None;
                }
            }
        }

        public bool UseKeyShot => KeyShot.KeyShotInstalled;

        /// <summary>
        /// The categories and icons arrays are parallel: entry i of one matches entry i of the
        /// other, so both must be kept in the same order and length when a category is added or
        /// removed. Each category pair holds the category name and the embedded resource name of
        /// its material file.
        /// </summary>
        private void ReadKeyShotDefaultMaterials(out Dictionary<String, Dictionary<String, IColorMaterial>> materials,
            out Dictionary<String, Image> images)
        {
            Pair<String, String>[] categories = {
                                                    new Pair<String, String>("Gem", "OblaLio.Resources.KeyShot.Gem.mtl"),
                                                    new Pair<String, String>("Glass", "OblaLio.Resources.KeyShot.Glass.mtl"),
                                                    new Pair<String, String>("Leather", "OblaLio.Resources.KeyShot.Leather.mtl"),
                                                    new Pair<String, String>("Mesh", "OblaLio.Resources.KeyShot.Mesh.mtl"),
                                                    new Pair<String, String>("Metal", "OblaLio.Resources.KeyShot.Metal.mtl"),
                                                    new Pair<String, String>("Other", "OblaLio.Resources.KeyShot.Other.mtl"),
                                                    new Pair<String, String>("Paint", "OblaLio.Resources.KeyShot.Paint.mtl"),
                                                    new Pair<String, String>("Plastic", "OblaLio.Resources.KeyShot.Plastic.mtl"),
                                                    new Pair<String, String>("Rubber", "OblaLio.Resources.KeyShot.Rubber.mtl"),
                                                    new Pair<String, String>("SoftTouch", "OblaLio.Resources.KeyShot.SoftTouch.mtl"),
                                                    new Pair<String, String>("Velvet", "OblaLio.Resources.KeyShot.Velvet.mtl"),
                                                    new Pair<String, String>("Wood", "OblaLio.Resources.KeyShot.Wood.mtl"),
                                                    new Pair<String, String>("Xray", "OblaLio.Resources.KeyShot.Xray.mtl")
                                                };

            Image[] icons = {
                                OblaLio.Properties.ImageResources.KeyShotGem128,
                                OblaLio.Properties.ImageResources.KeyShotGlass128,
                                OblaLio.Properties.ImageResources.KeyShotLeather128,
                                OblaLio.Properties.ImageResources.KeyShotMesh128,
                                OblaLio.Properties.ImageResources.KeyShotMetal128,
                                OblaLio.Properties.ImageResources.KeyShotOther128,
                                OblaLio.Properties.ImageResources.KeyShotPaint128,
                                OblaLio.Properties.ImageResources.KeyShotPlastic128,
                                OblaLio.Properties.ImageResources.KeyShotRubber128,
                                OblaLio.Properties.ImageResources.KeyShotSoftTouch128,
                                OblaLio.Properties.ImageResources.KeyShotVelvet128,
                                OblaLio.Properties.ImageResources.KeyShotWood128,
                                OblaLio.Properties.ImageResources.KeyShotXray128
                            };

            // The reader reads the embedded defaults, and its two dictionaries are handed back
            // directly as the out values.
            KeyShot3MaterialsReader reader = new KeyShot3MaterialsReader(categories, icons);
            reader.ReadDefaults();
            materials = reader.Materials;
            images = reader.Images;
        }

        /// <summary>
        /// Completes the KeyShot materials.
        /// </summary>
        /// <param name="materials">The materials.</param>
        /// <param name="images">The images.</param>
        public void CompleteReadKeyShotMaterials(Dictionary<String, Dictionary<String, IColorMaterial>> materials, Dictionary<String, Image> images)
        {
            // A null materials argument switches to the bundled defaults. The images argument is
            // then replaced as well, so the defaults' own icons are used.
            if (materials == null)
            {
                ReadKeyShotDefaultMaterials(out materials, out images);
            }

            // The mapping is shared and filled here; InitialiseMaterialPanel later reads
            // per-category entries of this shape. Dictionary.Add throws if a category is already
            // present in it.
            Dictionary<String, Dictionary<String, Pair<Image, Int16>>> defaultMapping = ColorMaterials.KeyShot3DefaultMaterials;

            ItemContainer parentItemContainer = keyShot3ItemContainer;
            RibbonBar bar = (RibbonBar)commandContainer.keyShotMaterialsRibbonBarCommand.GetSingleComponent();

            int materialCounter = 0;
            // Must be set before any material panel is built, since InitialiseMaterialPanel paints
            // tiles and frames with this colour.
            materialPanelBackColor = Color.FromArgb(160, 160, 170);

            // Materials code
            parentItemContainer.SubItems.Clear();
            {
                // Category buttons are grouped into vertical containers of three. The flag opens a
                // new container before each group. Example: 13 categories give containers of 3, 3,
                // 3, 3 and 1, which is five columns.
                ItemContainer childItemContainer = null;
                bool first = true;
                // An 80x80 backdrop clipped to an ellipse inset by 5 pixels, so swatches drawn on
                // it come out round. It is reused for every category and disposed at the end.
                using (Bitmap materialBackdrop = new Bitmap(80, 80))
                using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(materialBackdrop))
                {
                    using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
                    {
                        path.AddEllipse(5, 5, 70, 70);
                        graphics.SetClip(path, System.Drawing.Drawing2D.CombineMode.Replace);
                        Rectangle target = new Rectangle(0, 0, 16, 16);

                        foreach(var categoryPair in materials)
                        {
                            if (first)
                            {
                                childItemContainer = new ItemContainer();
                                childItemContainer.Name = "vItemContainer";
                                childItemContainer.LayoutOrientation = eOrientation.Vertical;
                                parentItemContainer.SubItems.Add(childItemContainer);
                                first = false;
                            }

                            String categoryName = categoryPair.Key;
                            Image categoryImage;
                            images.TryGetValue(categoryName, out categoryImage);

                            Dictionary<String, Pair<Image, Int16>> defaultCategory = null;
                            Int16 index = 0;

                            // Only materials that AddMaterial accepts get an index, so indices run
                            // consecutively over the accepted ones. Example: A accepted, B
                            // rejected, C accepted gives A = 0 and C = 1. A category enters the
                            // mapping only when at least one of its materials is accepted.
                            foreach(var material in categoryPair.Value)
                            {
                                if (ColorMaterialRepository.AddMaterial(material.Value))
                                {
                                    if (defaultCategory == null)
                                    {
                                        defaultCategory = new Dictionary<String, Pair<Image, Int16>>();
                                        defaultMapping.Add(categoryName, defaultCategory);
                                    }

                                    defaultCategory.Add(material.Value.RawName, new Pair<Image, Int16>(categoryImage, index));
                                    index++;
                                }
                            }                            

                            // Tiles are square, with the strip height as both width and height.
                            // The first tile is scaled to fill the whole backdrop. Drawing throws
                            // if the category has no image in the images dictionary.
                            Rectangle source = new Rectangle(0, 0, materialBackdrop.Width, materialBackdrop.Height);

                            // The break limits this loop to the first material, whose only role is
                            // to trigger one icon. A category with no materials gets no button,
                            // but it still counts toward the groups of three.
                            foreach (var material in categoryPair.Value)
                            {
                                graphics.Clear(Color.Empty);
                                graphics.DrawImage(categoryImage, source, 0, 0, categoryImage.Height, categoryImage.Height, GraphicsUnit.Pixel);

                                Dictionary<String, Pair<Image, Int16>> activeCategory;

                                Bitmap materialButtonImage = new Bitmap(target.Width, target.Height);
                                using (System.Drawing.Graphics buttonGraphics = System.Drawing.Graphics.FromImage(materialButtonImage))
                                {
                                    buttonGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                                    buttonGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                                    // The 80-pixel round swatch is scaled down into a 16x16 button
                                    // icon, taking the whole backdrop as the source.
                                    buttonGraphics.DrawImage(materialBackdrop, target, 0, 0, materialBackdrop.Width, materialBackdrop.Height, GraphicsUnit.Pixel);
                                }
                                // activeCategory stays null when no material of this category was
                                // accepted by the repository.
                                defaultMapping.TryGetValue(categoryName, out activeCategory);

                                ButtonItem materialButton = CreateCategoryButton(categoryName, materialButtonImage, activeCategory);
                                childItemContainer.SubItems.Add(materialButton);
                                break; // we just want the first material as category image
                            }

                            materialCounter++;
                            // Every third category sets the flag, so the next category starts a
                            // new vertical container.
                            if (materialCounter % 3 == 0)
                            {
                                first = true;
                            }
                        }
                    }
                }
            }

            // The container is measured after all buttons are added, and the ribbon bar is widened
            // or narrowed to match.
            parentItemContainer.RecalcSize();
            bar.Width = parentItemContainer.Size.Width;
        }

        /// <summary>
        /// Turns the tab command off and hides it every time its update event fires.
        /// </summary>
        internal static void hyperShotRibbonTabCommand_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            uiCommand.Enabled = false;
            uiCommand.Visible = false;
        }

        /// <summary>
        /// Registers mini toolbar extensions for bodies, faces, edges, sketch curves, curve points,
        /// boundary conditions and notes. The mesh extension is added only when
        /// IncubatorOptions.SpecialResultsTab is set.
        /// </summary>
        private static void InitializeMiniToolbar()
        {
            MiniToolbarManager.Instance.AddExtension(new BodyMiniToolbarExtension());
            MiniToolbarManager.Instance.AddExtension(new FaceMiniToolbarExtension());
            MiniToolbarManager.Instance.AddExtension(new EdgeMiniToolbarExtension());
            MiniToolbarManager.Instance.AddExtension(new SketchCurveMiniToolbarExtension());
            MiniToolbarManager.Instance.AddExtension(new CurvePointMiniToolbarExtension());
            MiniToolbarManager.Instance.AddExtension(new BoundaryConditionMiniToolbarExtension());
            MiniToolbarManager.Instance.AddExtension(new NoteMiniToolbarExtension());

            if (IncubatorOptions.SpecialResultsTab)
            {
                MiniToolbarManager.Instance.AddExtension(new MeshMiniToolbarExtension());
            }
        }

        /// <summary>
        /// Changes the language immediately.
        /// </summary>
        public void ChangeLanguageNow()
        {
            // Commands are localized first, then ribbon items with no command. The two passes are
            // complementary, because LoadResource skips any component bound to a command.
            UpdateUICommandsInList();
            FixupRibbonControlsNotAssociatedWIthUICommands();
            FixupContextTabGroups();            

            if (smartSelectionFilterPanel != null)
            {
                smartSelectionFilterPanel.UpdateLanguage();
            }

            // The tab is resized only after all texts are replaced, since translated captions
            // change item widths.
            RibbonManager.Instance.ResizeRibbonTabToFitContents();
            UpdateDockingWindows();
            superTooltip1.SetSuperTooltip(fileButtonItem, null);

            // The new culture is read from the current thread, so the caller must set
            // CurrentUICulture before calling this method.
            Application.Instance.UpdateUICulture(System.Threading.Thread.CurrentThread.CurrentUICulture);
            InvalidateHelpFileName();
            // Raising Idle runs the idle-time handlers at once, instead of waiting for the next
            // idle period.
            System.Windows.Forms.Application.RaiseIdle(ForcedIdleEventArgs.Empty);

            UpdateOEMResources();

            if (ViewModels != null)
            {
                ViewModels.ResourceManager.Localize(System.Threading.Thread.CurrentThread.CurrentUICulture);
            }

            FixupLineStyleLineWeightCombos();

            // Update the language for the Interrupt threads
            ChangeInterruptThreadLanguageNow(System.Threading.Thread.CurrentThread.CurrentUICulture);
            UICommandManager.Instance.UpdateCustomShortcutsForLanguageChange(this.RibbonControl);

            // Listeners are notified last, after every part of the form has been localized.
            ApplicationHelper.LanguageChanged?.Invoke();
        }

        /// <summary>
        /// Clears the static "same as layer" button references before each layer list is rebuilt.
        /// The reset is done only once, even when both the dock panel and the combo box exist.
        /// </summary>
        private void FixupLineStyleLineWeightCombos()
        {
            bool layerCombos = false;
            if (layerDockItem != null)
            {
                LineStyleCombo.lineStyleSameAsLayerButton = null;
                LineWeightCombo.lineWeightSameAsLayerButton = null;

                layerDockItem.LayerEditorPanel.UpdateLayerList(true);
                layerCombos = true;
            }

            if (layerComboBox != null)
            {
                if (!layerCombos)
                {
                    LineStyleCombo.lineStyleSameAsLayerButton = null;
                    LineWeightCombo.lineWeightSameAsLayerButton = null;
                }

                layerComboBox.UpdateLayerList(true);
            }
        }

        /// <summary>
        /// The contextual tab groups are reloaded from this form's resources, using each group's
        /// Name as the resource key.
        /// </summary>
        private void FixupContextTabGroups()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(this.GetType());
            resources.ApplyResources(standardHoleRibbonTabItemGroup, standardHoleRibbonTabItemGroup.Name);
            resources.ApplyResources(geometricToleranceRibbonTabItemGroup, geometricToleranceRibbonTabItemGroup.Name);
            resources.ApplyResources(editSplineTabItemGroup, editSplineTabItemGroup.Name);
            resources.ApplyResources(blockEditRibbonTabItemGroup, blockEditRibbonTabItemGroup.Name);
        }

        /// <summary>
        /// Some of the ribbon tab items are not commands.
        /// For instance designTabItem is just a tab in the
        /// ribbon that contains some of the ribbon bars.
        /// Chech whether there is no command associated with
        /// the component and then load it's resources.
        /// </summary>
        private void FixupRibbonControlsNotAssociatedWIthUICommands()
        {
            // Loads the form's resources by its runtime type. The file menu items are passed
            // explicitly, and then the whole ribbon tree is walked.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(this.GetType());
            LoadResource(resources, fileButtonItem);
            LoadResource(resources, fileNewLabelItem);
            LoadResource(resources, saveLabelItem);
            LoadResource(resources, fileSaveAsLabelItem);
            LoadResource(resources, labelItem1);
            LoadResource(resources, filePrintLabelItem);
            LoadRibbonResources(resources);
        }

        /// <summary>
        /// Load the resources if it is a control that is not associated to an ui command.
        /// </summary>
        /// <param name="resourceManager"></param>
        /// <param name="component"></param>
        private void LoadResource(System.ComponentModel.ComponentResourceManager resourceManager, System.ComponentModel.IComponent component)
        {
            // Only components with no command, shown by the EmptyCommand result, are handled here.
            // Item containers and ribbon panels are skipped. Controls and items are keyed by their
            // own Name, and any other component type is left unchanged.
            if (UICommandManager.Instance.GetUICommand(component) == UICommandCollection.EmptyCommand)
            {
                if (component is ItemContainer)
                    return;

                if (component is RibbonPanel)
                    return;

                Control control = component as Control;
                if (control != null)
                {
                    resourceManager.ApplyResources(control, control.Name);
                    return;
                }

                BaseItem baseItem = component as BaseItem;
                if (baseItem != null)
                {
                    resourceManager.ApplyResources(baseItem, baseItem.Name);
                    return;
                }
            }
        }

        /// <summary>
        /// Walks each RibbonPanel, then its RibbonBars, visited from the last control to the first,
        /// and then every nested item depth-first. The ribbon's system captions are loaded under
        /// the fixed key "ribbonControl1.SystemText".
        /// </summary>
        private void LoadRibbonResources(System.ComponentModel.ComponentResourceManager resourceManager)
        {
            foreach (Control control in RibbonControl.Controls)
            {
                RibbonPanel panel = control as RibbonPanel;
                if (panel != null)
                {
                    LoadResource(resourceManager, panel);

                    for (int controlIndex = panel.Controls.Count - 1; controlIndex >= 0; controlIndex--)
                    {
                        RibbonBar bar = panel.Controls[controlIndex] as RibbonBar;
                        if (bar != null)
                        {
                            LoadResource(resourceManager, bar);
                            LoadChildResources(resourceManager, bar.Items);
                        }
                    }
                }
            }

            resourceManager.ApplyResources(RibbonControl.SystemText, "ribbonControl1.SystemText");
        }

        /// <summary>
        /// Recursive and depth-first: each item is loaded before its sub-items.
        /// </summary>
        private void LoadChildResources(System.ComponentModel.ComponentResourceManager resourceManager, SubItemsCollection items)
        {
            foreach (BaseItem item in items)
            {
                LoadResource(resourceManager, item);
                LoadChildResources(resourceManager, item.SubItems);
            }
        }

        /// <summary>
        /// Localizes every registered command. Commands not found among the CoreCommandContainer
        /// fields are passed to their own OnChangeLanguage handler. Matched commands with neither
        /// text nor hint are left alone. Otherwise the resources are applied under the field name
        /// when "&lt;field&gt;.Text" or "&lt;field&gt;.Hint" exists. Example: a field named
        /// saveUICommand is looked up as "saveUICommand.Text".
        /// </summary>
        private void UpdateUICommandsInList()
        {
            IDictionary<UICommand, String> uiCommands = GetUICommandResourceNames();

            ComponentResourceManager resourceManager =
                new ComponentResourceManager(typeof(CoreCommandContainer));

            int unmatchedCommands = 0;

            foreach (UICommand command in UICommandManager.Instance.UICommands)
            {
                if (!uiCommands.TryGetValue(command, out var resourceName))
                {
                    // Fallback: handle command localization (commands from AddIn or Core)
                    if (!command.OnChangeLanguage(command, UICommandEventArgs.Empty))
                    {
                        unmatchedCommands++;
                    }
                }
                else if (String.IsNullOrEmpty(command.Text) && String.IsNullOrEmpty(command.Hint))
                {
                    // Simple commands without text/hints at all
                    unmatchedCommands++;
                }
                else if (resourceManager.GetString(resourceName + ".Text") != null)
                {
                    // Commands with a text resource
                    resourceManager.ApplyResources(command, resourceName);
                }
                else if (resourceManager.GetString(resourceName + ".Hint") != null)
                {
                    // Simple hint commands
                    resourceManager.ApplyResources(command, resourceName);
                }
                else
                {
                    unmatchedCommands++;
                }
            }
        }
        /// <summary>
        /// Reflects over the fields declared directly on CoreCommandContainer, public or private
        /// and instance only; inherited fields are excluded. It keeps those whose type is a
        /// UICommand and that lack IgnoreLanguageChangeAttribute, and maps the value read from
        /// commandContainer to the field name. Null fields are skipped, and two fields holding the
        /// same command make Add throw.
        /// </summary>
        private IDictionary<UICommand, String> GetUICommandResourceNames()
        {
            Dictionary<UICommand, String> result = new Dictionary<UICommand, String>();

            Type declaringType = typeof(CoreCommandContainer);
            BindingFlags bindingFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

            foreach (FieldInfo fieldInfo in declaringType.GetFields(bindingFlags))
            {
                if (TypeHelper.IsType<UICommand>(fieldInfo.FieldType) && !fieldInfo.IsDefined(typeof(IgnoreLanguageChangeAttribute), false))
                {
                    UICommand uiCommand = fieldInfo.GetValue(commandContainer) as UICommand;
                    if (uiCommand != null)
                    {
                        result.Add(uiCommand, fieldInfo.Name);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Only the top-level items of each docking bar are visited. Each item that implements
        /// ISupportLanguageChange refreshes itself; nested items are not reached from here.
        /// </summary>
        private void UpdateDockingWindows()
        {
            IDockingManager dockingManager = MainFormManager.DockingManager;
            if (dockingManager != null)
            {
                foreach (Bar bar in dockingManager.Bars)
                {
                    foreach (BaseItem item in bar.Items)
                    {
                        ISupportLanguageChange languageItem = item as ISupportLanguageChange;
                        if (languageItem != null)
                        {
                            languageItem.UpdateLanguage();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets a collection containing the properties for this UI object.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static ICollection<PropertyInfo> GetProperties(object obj)
        {
            // Returns the public properties of the object's runtime type, not of its declared
            // type.
            Argument.IsNotNull(nameof(obj), obj);
            return obj.GetType().GetProperties();
        }

        /// <summary>
        /// Adds or removes the preview handlers on every item of every ribbon bar. Each true call
        /// adds another subscription, so true and false calls should alternate to avoid duplicate
        /// handlers.
        /// </summary>
        internal void EnableRibbonBubbleHandlers(bool enable)
        {
            foreach (Control control in ribbonControl1.Controls)
            {
                RibbonPanel panel = control as RibbonPanel;
                if (panel != null)
                {
                    foreach (Control tab in panel.Controls)
                    {
                        RibbonBar bar = tab as RibbonBar;

                        if (bar != null)
                        {
                            foreach (BaseItem item in bar.Items)
                            {
                                EnableRibbonBubbleControl(item, enable);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recurses into sub-items before handling the item itself. MouseUp shares the MouseLeave
        /// handler, so releasing the button hides the preview and cancels any pending timer.
        /// </summary>
        private void EnableRibbonBubbleControl(BaseItem item, bool enable)
        {
            foreach (BaseItem subItem in item.SubItems)
            {
                if (item is ButtonItem)
                {
                    EnableRibbonBubbleControl(subItem, enable);
                }
                else
                {
                    EnableRibbonBubbleControl(subItem, enable);
                }
            }

            if (enable)
            {
                item.MouseEnter += buttonItem_MouseEnter;
                item.MouseLeave += buttonItem_MouseLeave;
                item.MouseUp += buttonItem_MouseLeave;
                item.MouseDown += buttonItem_MouseDown;
            }
            else
            {
                item.MouseEnter -= buttonItem_MouseEnter;
                item.MouseLeave -= buttonItem_MouseLeave;
                item.MouseUp -= buttonItem_MouseLeave;
                item.MouseDown -= buttonItem_MouseDown;
            }

            item.AllowMultiTouchDrag = enable;
        }

        /// <summary>
        /// The timer is created on the first press with ribbonPopupDelay and reused afterwards.
        /// Each press restarts it with the pressed item as its data.
        /// </summary>
        private void buttonItem_MouseDown(object sender, MouseEventArgs e)
        {
            if (ribbonPopupTimer == null)
            {
                ribbonPopupTimer = new OneShotTimer(ribbonPopupDelay, RibbonPopupHandler);
            }

            BaseItem item = (BaseItem)sender;
            ribbonPopupTimer.Start(item);
        }

        private void RibbonPopupHandler(object data)
        {
            // The timer callback is sent to the main thread before ShowPopup touches any form or
            // control.
            InvokeHelper.ExecuteOnMainThread(() =>
            {
                var baseItem = (BaseItem)data;
                ShowPopup(baseItem);
            });
        }

        /// <summary>
        /// Any visible preview is hidden first, and the form is created once and reused. The
        /// preview then appears only while the left button is down, the command is enabled, it has
        /// an image and the item sits directly in a RibbonBar. A plain hover without a press
        /// therefore just hides the preview.
        /// </summary>
        private void ShowPopup(BaseItem button)
        {
            if (ribbonPopupForm == null)
            {
                ribbonPopupForm = new RibbonPopupForm(_ribbonPresentation.Style);
            }
            else
            {
                ribbonPopupForm.Hide();
            }

            if (Control.MouseButtons != MouseButtons.Left)
            {
                return;
            }

            UICommand uiCommand = UICommandManager.Instance.GetUICommand(button);

            if (!uiCommand.Enabled)
            {
                return;
            }

            if (uiCommand.LargeImage == null && uiCommand.Image == null)
            {
                return;
            }

            RibbonBar bar = button.ContainerControl as RibbonBar;
            if (bar == null)
            {
                return;
            }

            int x = button.Bounds.Left;
            int y = button.Bounds.Top;

            // Item bounds are relative to the bar, so they are converted to screen coordinates for
            // the popup form.
            System.Drawing.Point absLocation = bar.PointToScreen(new System.Drawing.Point(x, y));

            Rectangle bounds =
                new Rectangle(absLocation.X, absLocation.Y, button.Bounds.Width, button.Bounds.Height);

            Image popupIcon = uiCommand.Image;

            // The small image is the default. The tag is lowercased before Contains, so the
            // large-image marker is found only in its lowercase form; without a large image the
            // small one is used.
            string buttonTag = button.Tag as string;
            if (!string.IsNullOrEmpty(buttonTag))
            {
                buttonTag = buttonTag.ToLower();
                if (buttonTag.Contains(UICommandFormatAttributes.LargeImage))
                {
                    popupIcon = uiCommand.LargeImage ?? uiCommand.Image;
                }
            }

            this.ribbonPopupForm.ShowAnimated(this, uiCommand, popupIcon, bounds);
        }

        private void buttonItem_MouseEnter(object sender, EventArgs e)
        {
            BaseItem item = (BaseItem)sender;
            ShowPopup(item);
        }

        /// <summary>
        /// Hides the preview and interrupts the timer, so a delayed preview cannot appear after the
        /// pointer has left the item or the button has been released.
        /// </summary>
        private void buttonItem_MouseLeave(object sender, EventArgs e)
        {
            if (ribbonPopupForm != null)
            {
                this.ribbonPopupForm.Hide();
            }

            ribbonPopupTimer?.Interrupt();
        }
    }
}
