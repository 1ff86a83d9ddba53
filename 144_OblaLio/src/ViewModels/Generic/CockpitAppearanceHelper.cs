/*
 * Keeps the main window's cockpit look in step with the selected appearance skin and the cockpit
 * HUD incubator option. Skin changes and the main form's Ready event both go through
 * UpdateAppearance, which compares the new skin with the last one it saw, kept in _previous.
 * Crossing into or out of the cockpit skins hides or restores the docked panels and some view
 * aids, and a cockpit skin then picks one of the scene color sets. Every color setter writes into
 * UserSettings.Default and ends with UpdateScenes, which redraws the design windows. The five
 * nullable color fields hold the colors saved by a theme preview until it is undone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalvoLio.ViewModels;
using OblaLio.UserInterface;
namespace OblaLio.ViewModels.Generic
{
    internal class CockpitAppearanceHelper : IDisposable
    {
        /// <summary>
        /// Made by the view models instance with itself and its appearance manager. Outside
        /// minimal mode it follows the skin and the cockpit incubator option (Dispose detaches
        /// them again); the appearance is applied when the main form is ready.
        /// </summary>
        public CockpitAppearanceHelper(IViewModelsInstance viewModels, IAppearanceManagerViewModel appearance)
        {
            _viewModels = viewModels;
            _appearance = appearance;
            // In minimal mode neither handler is attached, so only the Ready event can bring the
            // appearance up to date.
            if (!MinimalHelper.Instance.IsMinimalSr)
            {
                _appearance.SkinIdChanged += this.Appearance_SkinIdChanged;
                IncubatorOption.IncubatorOptionChanged += this.IncubatorOption_IncubatorOptionChanged;
            }
            // Without a main form there is no Ready event to wait for, and no appearance is
            // applied from here.
            if (MainForm.Instance != null)
            {
                MainForm.Instance.Ready += MainForm_Ready;
            }
        }

        public void Dispose()
        {
            // Detaching is guarded by the same minimal check as attaching, so it only removes
            // handlers that the constructor added.
            if (!MinimalHelper.Instance.IsMinimalSr)
            {
                _appearance.SkinIdChanged -= this.Appearance_SkinIdChanged;
                IncubatorOption.IncubatorOptionChanged -= this.IncubatorOption_IncubatorOptionChanged;
            }
        }
        private void MainForm_Ready(object sender, EventArgs e)
        {
            UpdateAppearance();
        }
        /// <summary>
        /// Reacts only to the CockpitHUD option. Checking it switches the tool context to cockpit
        /// mode and, if the current skin is not a cockpit skin, first forces the minimal ribbon.
        /// Unchecking it only clears CockpitEnabled; the provider mode and ribbon stay as they are.
        /// </summary>
        private void IncubatorOption_IncubatorOptionChanged(object sender, SubjectEventArgs<IncubatorOption> e)
        {
            if (e.Subject.Name == IncubatorOptions.CockpitHUD)
            {
                if (e.Subject.Checked)
                {
                    if (!IsCockpitAppearance(_appearance.SkinId))
                    {
                        ForceCockpitEnable();
                    }
                    ToolContext.Instance.SetProviderMode(ProviderMode.Cockpit);
                }
                _viewModels.CockpitEnabled = e.Subject.Checked;
            }
        }
        /// <summary>
        /// Forces UI to use Cockpit features.
        /// </summary>
        private void ForceCockpitEnable()
        {
            // The ribbon style and color generator are stored in the settings first, and the form
            // is then given those same stored values, so the saved settings and the visible ribbon
            // agree.
            UserSettings.Default.RibbonStyle = RibbonStyle.Minimal;
            // An embedded application gets the custom ribbon color generator; otherwise no
            // generator is used.
            UserSettings.Default.RibbonColorGenerator = ApplicationHelper.Instance.IsEmbedded ? RibbonColorGenerator.Custom : RibbonColorGenerator.None;
            MainForm.Instance.SetRibbonStyleAndColorScheme(UserSettings.Default.RibbonStyle, null, null, UserSettings.Default.RibbonColorGenerator, false);
        }
        private void Appearance_SkinIdChanged(object sender, EventArgs e)
        {
            UpdateAppearance();
        }
        private void UpdateAppearance()
        {
            // _previous is overwritten before any comparison, so the next call compares against
            // this call's skin. For example, going from Dark to Light finds both are cockpit
            // skins: the panels are left alone, and only SetLightTheme runs.
            AppearanceSkinKey oldSkinId = _previous;
            AppearanceSkinKey newSkinId = (_previous = _appearance.SkinId);
            bool oldIsCockpit = IsCockpitAppearance(oldSkinId);
            bool newIsCockpit = IsCockpitAppearance(newSkinId);
            // Both the incubator flag and the view models' CockpitEnabled follow the new skin.
            // Nothing in this method ever sets ShowOblaLio2018Theme back to false.
            IncubatorOptions.ShowCockpit = _viewModels.CockpitEnabled = newIsCockpit;
            if (newIsCockpit)
            {
                IncubatorOptions.ShowOblaLio2018Theme = true;
            }
            // Panels are toggled only when the skin crosses into or out of the cockpit group, so
            // repeated calls with the same kind of skin do not hide or show them again.
            if (oldIsCockpit != newIsCockpit)
            {
                EnableCockpit(newIsCockpit);
            }
            // Only leaving the cockpit group restores the default scene colors. A non-cockpit skin
            // that follows another non-cockpit skin leaves the colors unchanged.
            if (oldIsCockpit && !newIsCockpit)
            {
                SetDefaultTheme();
            }
            if (newIsCockpit)
            {
                switch (newSkinId)
                {
                    case AppearanceSkinKey.Light:
                        SetLightTheme();
                        break;
                    case AppearanceSkinKey.Medium:
                        SetMediumTheme();
                        break;
                    case AppearanceSkinKey.Dark:
                        SetDarkTheme();
                        break;
                    // Among the cockpit skins, only MediumLight and MediumDark reach this branch,
                    // so both get the medium-light colors.
                    default:
                        SetMediumLightTheme();
                        break;
                }
            }
        }
        /// <summary>
        /// Five skins make up the cockpit group; any other skin value counts as non-cockpit.
        /// </summary>
        private static bool IsCockpitAppearance(AppearanceSkinKey skin)
        {
            return skin == AppearanceSkinKey.Dark || skin == AppearanceSkinKey.MediumLight || skin == AppearanceSkinKey.MediumDark || skin == AppearanceSkinKey.Light || skin == AppearanceSkinKey.Medium;
        }
        private static void EnablePanel(Panel panel, bool state)
        {
            PanelDockItem item = MainForm.Instance.GetPanelItem(panel);
            // A panel with no dock item in the main form is skipped, and its saved tab state is
            // left untouched.
            if (item == null)
            {
                return;
            }
            item.Visible = state;
            string itemName = item.Name;
            // The old entry is removed first so that Add never meets an existing key. The state is
            // stored as the text of the boolean.
            if (UserSettings.Default.CustomizedPanelTabs.ContainsKey(itemName))
            {
                UserSettings.Default.CustomizedPanelTabs.Remove(itemName);
            }
            UserSettings.Default.CustomizedPanelTabs.Add(itemName, state.ToString());
            IDockingManager dockingManager = MainForm.MainFormManager.DockingManager;
            var panelBar = dockingManager.GetBar(item);
            if (panelBar == null)
            {
                return;
            }
            // The bar stays visible while any of its items is visible. Hiding the last visible
            // panel hides the whole bar, and a bar that stays shown is initialized again as a
            // document bar.
            bool isVisible = panelBar.Items.Cast<DevComponents.DotNetBar.BaseItem>()
                .Any(baseItem => baseItem.Visible);
            panelBar.Visible = isVisible;
            if (panelBar.Visible)
            {
                dockingManager.InitializeDocumentBar(panelBar);
            }
        }
        private void EnableCockpit(bool enable)
        {
            var control = (System.Windows.Forms.Control)Application.Instance.ApplicationForm;
            // Layout is suspended while the eleven panels change, so the form lays out once at
            // ResumeLayout rather than after each panel.
            control.SuspendLayout();
            EnablePanel(Panel.StructureTree, !enable);
            EnablePanel(Panel.Properties, !enable);
            EnablePanel(Panel.MiniInspector, !enable);
            EnablePanel(Panel.Materials, !enable);
            EnablePanel(Panel.SelectionFilter, !enable);
            EnablePanel(Panel.SelectionManager, !enable);
            EnablePanel(Panel.Group, !enable);
            EnablePanel(Panel.WindowsManager, !enable);
            EnablePanel(Panel.Sketch, !enable);
            EnablePanel(Panel.Measure, !enable);
            EnablePanel(Panel.CommandParameters, !enable);
            // Entering cockpit mode also hides the tool guide, the in-view status and the mini
            // toolbar on selection. Leaving it puts the tool guide behind and turns the other two
            // back on.
            UserSettings.Default.ToolGuidePosition = enable ? ToolGuidePosition.Hidden : ToolGuidePosition.BehindDirect;
            UserSettings.Default.ShowStatusInView = !enable;
            UserSettings.Default.ShowMiniToolbarOnSelection = !enable;
            control.ResumeLayout();
            UpdateScenes();
        }
        private void SetMediumTheme()
        {
            UserSettings.Default.FirstLayerColor = System.Drawing.Color.Empty;
            // This is the only color set that uses a gradient background. DesignBackGroundColor
            // gets the same value as the first gradient color.
            UserSettings.Default.DesignBackground = SceneBackground.BottomToTopGradient;
            UserSettings.Default.DesignBackgroundGradient = GradientType.Vertical;
            UserSettings.Default.DesignBackGroundColor = MinimalColors.BackgroundGradient1;
            UserSettings.Default.DesignBgGradientColor1 = MinimalColors.BackgroundGradient1;
            UserSettings.Default.DesignBgGradientColor2 = MinimalColors.BackgroundGradient2;
            UserSettings.Default.DesignGridLineColor = MinimalColors.DesignGridLine;
            UserSettings.Default.DesignGridXAxisColor = UserSettings.Default.DesignGridXAxisColorBlackScheme;
            UserSettings.Default.DesignGridYAxisColor = UserSettings.Default.DesignGridYAxisColorBlackScheme;
            UserSettings.Default.DesignRulerDimensionColor = MinimalColors.DesignRulerDimension;
            UpdateScenes();
        }
        private void SetLightTheme()
        {
            UserSettings.Default.FirstLayerColor = System.Drawing.Color.Empty;
            UserSettings.Default.DesignBackground = SceneBackground.Solid;
            UserSettings.Default.DesignBackGroundColor = UserSettings.Default.DesignBackGroundColorWhiteScheme;
            UserSettings.Default.DesignGridLineColor = UserSettings.Default.DesignGridLineColorWhiteScheme;
            UserSettings.Default.DesignGridXAxisColor = UserSettings.Default.DesignGridXAxisColorWhiteScheme;
            UserSettings.Default.DesignGridYAxisColor = UserSettings.Default.DesignGridYAxisColorWhiteScheme;
            UpdateScenes();
        }
        private void SetMediumLightTheme()
        {
            UserSettings.Default.FirstLayerColor = System.Drawing.Color.Empty;
            UserSettings.Default.DesignBackground = SceneBackground.Solid;
            UserSettings.Default.DesignBackGroundColor = System.Drawing.Color.FromArgb(244, 244, 244);
            UserSettings.Default.DesignGridLineColor = UserSettings.Default.DesignGridLineColorWhiteScheme;
            UserSettings.Default.DesignGridXAxisColor = UserSettings.Default.DesignGridXAxisColorWhiteScheme;
            UserSettings.Default.DesignGridYAxisColor = UserSettings.Default.DesignGridYAxisColorWhiteScheme;
            UpdateScenes();
        }
        private void SetDefaultTheme()
        {
            // The default colors match the light set, but this method runs only when the skin
            // leaves the cockpit group.
            UserSettings.Default.FirstLayerColor = System.Drawing.Color.Empty;
            UserSettings.Default.DesignBackground = SceneBackground.Solid;
            UserSettings.Default.DesignBackGroundColor = UserSettings.Default.DesignBackGroundColorWhiteScheme;
            UserSettings.Default.DesignGridLineColor = UserSettings.Default.DesignGridLineColorWhiteScheme;
            UserSettings.Default.DesignGridXAxisColor = UserSettings.Default.DesignGridXAxisColorWhiteScheme;
            UserSettings.Default.DesignGridYAxisColor = UserSettings.Default.DesignGridYAxisColorWhiteScheme;
            UpdateScenes();
        }
        private void SetDarkTheme()
        {
            // This is the only color set that assigns a first-layer color other than Color.Empty.
            UserSettings.Default.FirstLayerColor = MinimalColors.FirstLayerColor;
            UserSettings.Default.DesignBackground = SceneBackground.Solid;
            UserSettings.Default.DesignBackGroundColor = System.Drawing.Color.FromArgb(30, 30, 30);
            UserSettings.Default.DesignGridLineColor = System.Drawing.Color.FromArgb(172, 255, 255);
            UserSettings.Default.DesignGridXAxisColor = UserSettings.Default.DesignGridXAxisColorBlackScheme;
            UserSettings.Default.DesignGridYAxisColor = UserSettings.Default.DesignGridYAxisColorBlackScheme;
            UpdateScenes();
        }
        /// <summary>
        /// UpdateTheme is called on the design colors before they are read. Each original color is
        /// saved only while its field is null, so repeated previews keep the colors from before the
        /// first preview.
        /// </summary>
        private void PreviewTheme(ColorsSettings colors)
        {
            colors.DesignColorsSettings.UpdateTheme();
            this.firstLayer = this.firstLayer ?? UserSettings.Default.FirstLayerColor;
            this.background = this.background ?? UserSettings.Default.DesignBackGroundColor;
            this.gridLine = this.gridLine ?? UserSettings.Default.DesignGridLineColor;
            this.gridLineX = this.gridLineX ?? UserSettings.Default.DesignGridXAxisColor;
            this.gridLineY = this.gridLineY ?? UserSettings.Default.DesignGridYAxisColor;
            UserSettings.Default.FirstLayerColor = colors.DesignColorsSettings.FirstLayerColor;
            UserSettings.Default.DesignBackGroundColor = colors.DesignColorsSettings.BackGroundColor;
            UserSettings.Default.DesignGridLineColor = colors.DesignColorsSettings.GridColor;
            UserSettings.Default.DesignGridXAxisColor = colors.DesignColorsSettings.GridXAxisColor;
            UserSettings.Default.DesignGridYAxisColor = colors.DesignColorsSettings.GridYAxisColor;
            UpdateScenes();
        }
        private void UnPreviewTheme()
        {
            // All five fields are filled together and cleared together, so checking firstLayer is
            // enough. With no saved preview, the settings stay as they are, but the scenes are
            // still redrawn.
            if (this.firstLayer.HasValue)
            {
                UserSettings.Default.FirstLayerColor = this.firstLayer.Value;
                UserSettings.Default.DesignBackGroundColor = this.background.Value;
                UserSettings.Default.DesignGridLineColor = this.gridLine.Value;
                UserSettings.Default.DesignGridXAxisColor = this.gridLineX.Value;
                UserSettings.Default.DesignGridYAxisColor = this.gridLineY.Value;
            }
            // Clearing the fields lets the next preview save the colors in force at that time.
            ClearPreview();
            UpdateScenes();
        }
        private void ClearPreview()
        {
            this.gridLineY = this.gridLineX = this.gridLine = this.background = this.firstLayer = null;
        }
        private static void UpdateScenes()
        {
            foreach (IInteractionWindow w in MainForm.InteractionWindows)
            {
                // Only design windows are redrawn; other interaction windows are skipped.
                if (w is DesignWindow)
                    ((IHostWindow)w).UpdateScenes(UpdateSceneType.All, false, false);
            }
        }
        /// <summary>
        /// Holds the skin from the last UpdateAppearance call, used to detect a move into or out of
        /// the cockpit group.
        /// </summary>
        private AppearanceSkinKey _previous;
        private readonly IAppearanceManagerViewModel _appearance;
        private readonly IViewModelsInstance _viewModels;
        /// <summary>
        /// These fields are non-null only between PreviewTheme and UnPreviewTheme.
        /// </summary>
        private System.Drawing.Color? firstLayer;
        private System.Drawing.Color? background;
        private System.Drawing.Color? gridLine;
        private System.Drawing.Color? gridLineX;
        private System.Drawing.Color? gridLineY;
    }
}
