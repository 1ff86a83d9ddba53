/*
 * Builds the advanced page of the application options dialog and saves its choices. OnLoad binds
 * most check boxes and the undo text box to UserSettings.Default. It then fills the language,
 * locale, preview, top view, pull behaviour and renderer combo boxes, and hides, disables or moves
 * controls according to License, ApplicationHelper and the processor count. It also records
 * load-time values in fields (sketching mode, undo limit, language index, renderer), so OnLoad
 * must run before SaveChanges. SaveChanges compares against those fields to set RestartRequired,
 * switch the UI language, change the graphics device and toggle the sketching commands. The
 * language and locale lists hold a plain default string at index 0 followed by
 * LanguageComboBoxItem wrappers, and culture English names convert between stored culture names
 * and list entries; three buttons reset, export or import the per-user config file.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.Properties;
using OblaLio.UserInterface;
using System.Threading;
using System.Globalization;
using OblaLio.Controls;

namespace OblaLio
{
    partial class AdvancedOptionsControl : BaseOptionsPanelControl
    {
        /// <summary>
        /// Renderer currently picked in the combo box. InitialiseRendererComboBox seeds it with the
        /// device's renderer, and the SelectedIndexChanged handler overwrites it. SaveChanges calls
        /// ChangeDevice only when it differs from DxWrapper.Gx.Device.Renderer, so a combo box the
        /// user never touched never switches device.
        /// </summary>
        private Renderer renderer;

        /// <summary>
        /// The owning form is stored before the controls are built; the export handler later calls
        /// its UpdateSettings to push pending edits into UserSettings.Default before saving the
        /// file.
        /// </summary>
        public AdvancedOptionsControl(ApplicationOptionsForm parentForm)
        {
            this.parentForm = parentForm;
            InitializeComponent();
        }

        #region Overrides

        /// <summary>
        /// Fills and arranges every control from UserSettings.Default. The data bindings added here
        /// write edits straight back to the settings object. The enum combo boxes and the shaded
        /// check box are only read here and are written in SaveChanges. The values kept in advSk,
        /// savedUndoSteps, savedCultureIndex and renderer are what SaveChanges compares against.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // In the designer only the base load runs, so no settings, license or device objects
            // are touched.
            if (DesignMode == true)
                return;

            // For IsAIM the setting is forced off before it is captured, so advSk is false and the
            // check box, which is disabled just below, shows unchecked.
            if (ApplicationHelper.Instance.IsAIM)
            {
                UserSettings.Default.AdvSketching = false;
            }

            // Captured before the binding exists so SaveChanges can compare the final AdvSketching
            // value with the load-time one and require a restart when they differ.
            advSk = UserSettings.Default.AdvSketching;
            //We disable the checkbox below if not appropriate, so can safely assume the user has selected original sketching if checked.
            advSketchOptionReleaseCheckBox.DataBindings.Add("Checked", UserSettings.Default, "AdvSketching");
            if (IncubatorOptions.UseOriginalSketchGroup || ApplicationHelper.Instance.IsAIM)
                advSketchOptionReleaseCheckBox.Enabled = false;

            // Here the beta box is still bound and visible but cannot be changed; the TorbeFen
            // branch below also hides it.
            if (RuntimeHelper.Current == RuntimeEnvironment.OblaLio)
            {
                enableBetaOptionsCheckBox.Enabled = false;
            }
            // TorbeFen hides the beta box as well as disabling it.
            if (License.Instance.IsTorbeFen)
            {
                bool flag = false;
                enableBetaOptionsCheckBox.Enabled = flag;
                enableBetaOptionsCheckBox.Visible = flag;
            }
            enableBetaOptionsCheckBox.DataBindings.Add("Checked", UserSettings.Default, "BetaOptions");
            enableViewProjectionAnimationCheckBox.DataBindings.Add("Checked", UserSettings.Default, "ViewProjectionAnimation");
            enableConfigurationAnimationCheckBox.DataBindings.Add("Checked", UserSettings.Default, "ConfigurationAnimation");
            enableAnimateFullPullCheckBox.DataBindings.Add("Checked", UserSettings.Default, "AnimateFullPull");
            maxUndoStepsTextBox.DataBindings.Add("Text", UserSettings.Default, "MaxUndoSteps");
            // Read after the binding is added so it records the value the box starts with; a
            // different MaxUndoSteps at save time sets RestartRequired.
            savedUndoSteps = UserSettings.Default.MaxUndoSteps;
            enableConvergenceCheckBox.DataBindings.Add("Checked", UserSettings.Default, "Convergence");
            offsetEdgesByGeodesicCalculationCheckBox.DataBindings.Add("Checked", UserSettings.Default, "OffsetEdgesByGeodesicCalculation");
            enableSketchAutoExtrudeCheckBox.DataBindings.Add("Checked", UserSettings.Default, "EnableAutoExtrude");
            ignoreFindFixToolLimitCheckBox.DataBindings.Add("Checked", UserSettings.Default, "IgnoreFindFixLimit");
            enableLefthandMirrorTransformsCheckBox.DataBindings.Add("Checked", UserSettings.Default, "EnableLefthandMirrorTransforms");
            InitializeLanguageComboBox();
            // Each enum combo box is filled by PopulateFromEnum, with the converter supplying the
            // labels. Its selection is set by casting the setting to int, which relies on item i
            // holding the enum value i. SaveChanges does the reverse cast, so adding or reordering
            // enum members must keep both sides in step.
            ComboBoxExHelper.PopulateFromEnum<PreviewMode>(previewModeComboBoxEx, new PreviewModeTypeConverter());
            previewModeComboBoxEx.SelectedIndex = (int)UserSettings.Default.PreviewMode;
            ComboBoxExHelper.PopulateFromEnum<TopViewDirection>(topViewDirectionComboBox, new TopViewDirectionTypeConverter());
            topViewDirectionComboBox.SelectedIndex = (int)UserSettings.Default.TopViewDirection;
            ComboBoxExHelper.PopulateFromEnum<DefaultPullExtrudeBehavior>(defaultPullBehaviorComboBoxEx, new DefaultPullExtrudeBehaviorTypeConverter());
            defaultPullBehaviorComboBoxEx.SelectedIndex = (int)UserSettings.Default.DefaultPullExtrudeBehavior;

            // The many moves below are batched between SuspendLayout and ResumeLayout.
            // PositionControlsToRight pairs each label with the control at the same position in
            // the second array (locale, language, undo), with a spacing argument of 10.
            SuspendLayout();
            FormHelper.PositionControlsToRight(new[] { rsLocaleLabel, languageLabel, maxUndoStepsLabel }, new Control[] { rsLocaleComboBox, languageComboBox, maxUndoStepsTextBox }, 10);
            FormHelper.PositionControlToRight(maxUndoStepsTextBox, undoRestartLabel, 10);
            if (License.Instance.IsVallalia)
            {
                undoRestartLabel.Text = License.Instance.RenameForOEM(undoRestartLabel.Text);
            }
            FormHelper.ResizeControlToFitText(previewModeComboBoxEx, 10);
            FormHelper.PositionControlToRight(previewLabel, previewModeComboBoxEx, 10);
            FormHelper.PositionControlToRight(defaultPullBehaviorLabel, defaultPullBehaviorComboBoxEx, 10);
            FormHelper.PositionControlToRight(topViewLabel, topViewDirectionComboBox, 10);
            FormHelper.ResizeControlToFitText(topViewDirectionComboBox, 10);
            FormHelper.PositionControlToRight(topViewDirectionComboBox, topViewRestartLabel, 10);

            // The three settings buttons are sized to their text and then right-aligned in
            // generalPanelEx; OnResize may later move them to the right of undoRestartLabel when
            // the panel is too narrow.
            Control[] ctrls = { resetAllUserSettingsButton, exportUserSettingsButton, importUserSettingsButton };
            FormHelper.ResizeControlsToFitText(ctrls, 10);

            FormHelper.AlignControls(resetAllUserSettingsButton, generalPanelEx, FormHelper.Alignment.Right);
            FormHelper.AlignControls(exportUserSettingsButton, generalPanelEx, FormHelper.Alignment.Right);
            FormHelper.AlignControls(importUserSettingsButton, generalPanelEx, FormHelper.Alignment.Right);

            FormHelper.PositionControlToRight(rendererLabel, rendererComboBox, 10);

            // Hide unsupported options and adjust layout for FT
            if (License.Instance.IsReducedELMEVIK)
            {
                // The hidden controls keep the data bindings added above, so their settings are
                // still loaded and written back unchanged even though the user cannot see them.
                bool flag = false;
                panelEx3.Visible = flag;
                defaultPullBehaviorLabel.Visible = flag;
                defaultPullBehaviorComboBoxEx.Visible = flag;
                enableAnimateFullPullCheckBox.Visible = flag;

                panelEx1.Visible = flag;
                previewLabel.Visible = flag;
                previewModeComboBoxEx.Visible = flag;
                enableConvergenceCheckBox.Visible = flag;
                offsetEdgesByGeodesicCalculationCheckBox.Visible = flag;
                ignoreFindFixToolLimitCheckBox.Visible = flag;
                enableLefthandMirrorTransformsCheckBox.Visible = flag;
                topViewLabel.Visible = flag;
                topViewDirectionComboBox.Visible = flag;
                topViewRestartLabel.Visible = flag;

                enableViewProjectionAnimationCheckBox.Visible = flag;
                enableConfigurationAnimationCheckBox.Visible = flag;

                enableBetaOptionsCheckBox.Visible = flag;
                enableSketchAutoExtrudeCheckBox.Visible = flag;

                // After the controls above them are hidden, the undo and language rows are moved
                // by 50 through ShiftControlsVertically; InitializeRsLocaleComboBox later
                // positions the locale row from the language row's new location.
                FormHelper.ShiftControlsVertically(new Control[]
                {
                    maxUndoStepsLabel,
                    maxUndoStepsTextBox,
                    undoRestartLabel,
                    languageLabel,
                    languageComboBox
                }, 50);

                // Remove FT-unsupported options from panels
                mtFacetingCheckBox.Visible = false;
            }
            else
            {
                // If only one core, then disable multithreaded faceting option

                if (Environment.ProcessorCount > 1)
                {
                    // The binding is added only on this path. In the reduced-license branch and on
                    // single-core machines the box is never bound, so this page neither shows nor
                    // changes MultiThreadedFaceting there.
                    mtFacetingCheckBox.DataBindings.Add("Checked", UserSettings.Default, "MultiThreadedFaceting");
                }
                else
                {
                    mtFacetingCheckBox.Enabled = false;
                }
            }
            InitialiseRendererComboBox();
            // This check box is not data-bound: it is set from PreferShadedEnhanced here and
            // reaches the setting only when SaveChanges runs.
            preferEnhancedShadedCheckBox.Checked = UserSettings.Default.PreferShadedEnhanced == true;
            // Runs after the vertical shift of the language controls, because it places the locale
            // controls 32 pixels below the language label and box. For TorbeFen it also sets the
            // visibility of the mirror and find-fix checkboxes, which overrides what the reduced
            // branch set above.
            InitializeRsLocaleComboBox();
            // ResumeLayout(false) skips an immediate pass, and PerformLayout then runs one layout
            // once every move above is done.
            ResumeLayout(false);
            PerformLayout();
            // Both calls run last, so they see the controls after all visibility, enablement and
            // position changes made above.
            UpdateControlsTextForOEM(null);
            DisableControlsIfNecessary();
        }

        /// <summary>
        /// Lists the four renderer values in the order added, with Sorted turned off so the combo
        /// box does not reorder them by text, and selects the renderer the graphics device reports
        /// now.
        /// </summary>
        private void InitialiseRendererComboBox()
        {
            rendererComboBox.Sorted = false;

            rendererComboBox.Items.Add(Renderer.Dx9);
            rendererComboBox.Items.Add(Renderer.DirectX11);
            rendererComboBox.Items.Add(Renderer.DirectX12);
            rendererComboBox.Items.Add(Renderer.Vulkan);
            renderer = DxWrapper.Gx.Device.Renderer;
            rendererComboBox.SelectedItem = renderer;

            // With SpecialResultsActive true at load the box is disabled, so renderer keeps the
            // device's value and SaveChanges does not switch devices.
            if (UserInterface.GraphicsSceneContext.SpecialResultsActive)
            { rendererComboBox.Enabled = false; }

            // The handler is attached after SelectedItem is set, so the initial selection does not
            // pass through it; renderer was already assigned directly above.
            rendererComboBox.SelectedIndexChanged += new EventHandler(rendererComboBox_SelectedIndexChanged);
        }

        /// <summary>
        /// Only mirrors the choice into renderer; nothing is applied until SaveChanges.
        /// </summary>
        private void rendererComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            renderer = (Renderer)rendererComboBox.SelectedItem;
        }

        /// <summary>
        /// Keeps the three settings buttons clear of the left column. They are first either
        /// right-aligned in generalPanelEx or, when there is not enough room past undoRestartLabel,
        /// placed to its right. If the rightmost edge among the listed left controls still passes
        /// the leftmost button, every button is moved to that edge plus 15. Example: buttons at
        /// Left 300, 310 and 305 and left controls ending at 280 and 320 give buttonsPos 300 and
        /// rightPos 320, so all three buttons get Left 335.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Check if there is enough space between the labels, and resize them appropriately.
            if (resetAllUserSettingsButton != null && undoRestartLabel != null
                && resetAllUserSettingsButton != null && undoRestartLabel != null)
            {
                if (FormHelper.IsEnoughRoomBetweenControlAndPanelRightEdge(undoRestartLabel, resetAllUserSettingsButton, generalPanelEx))
                {
                    FormHelper.AlignControls(resetAllUserSettingsButton, generalPanelEx, FormHelper.Alignment.Right);
                    FormHelper.AlignControls(exportUserSettingsButton, generalPanelEx, FormHelper.Alignment.Right);
                    FormHelper.AlignControls(importUserSettingsButton, generalPanelEx, FormHelper.Alignment.Right);
                }
                else
                {
                    FormHelper.PositionControlToRight(undoRestartLabel, resetAllUserSettingsButton, 10);
                    FormHelper.PositionControlToRight(undoRestartLabel, exportUserSettingsButton, 10);
                    FormHelper.PositionControlToRight(undoRestartLabel, importUserSettingsButton, 10);
                }
            }

            List<Control> buttonControls = new List<Control>() { resetAllUserSettingsButton, exportUserSettingsButton, importUserSettingsButton };

            List<Control> leftControls = new List<Control>() {
                enableSketchAutoExtrudeCheckBox,
                enableViewProjectionAnimationCheckBox,
                undoRestartLabel,
                enableBetaOptionsCheckBox,
                enableConfigurationAnimationCheckBox
            };

            // The adjustment is skipped while the button controls have not been created yet.
            if (buttonControls.Any(c => c == null) == false)
            {
                int buttonsPos = buttonControls.Min(b => b.Left);
                int rightPos = leftControls.Max(l => l.Right);

                if (rightPos > buttonsPos)
                {
                    foreach (Control ctrl in buttonControls)
                    {
                        ctrl.Left = rightPos + 15;
                    }
                }
            }
        }

        /// <summary>
        /// Wraps a CultureInfo for the language and locale combo boxes. ToString supplies the text
        /// shown. EnglishName is the key that GetLanguageIndex and GetSelectedCultureName use to
        /// map between list entries and stored culture names.
        /// </summary>
        private class LanguageComboBoxItem
        {
            public LanguageComboBoxItem(CultureInfo cultureInfo)
            {
                this.cultureInfo = cultureInfo;
            }

            public string EnglishName
            {
                get { return cultureInfo.EnglishName; }
            }

            public string NativeName
            {
                get { return cultureInfo.NativeName; }
            }

            public override string ToString()
            {
                // Only the exact name "en" is shown by English name alone, as "English". Any other
                // culture shows native then English name, for example "Deutsch - German" for "de".
                if (cultureInfo.Name == "en")
                {
                    return EnglishName;
                }
                else
                {
                    return (NativeName + " - " + EnglishName);
                }
            }

            /// <summary>
            /// The wrapped culture, set once in the constructor.
            /// </summary>
            readonly CultureInfo cultureInfo;
        }

        /// <summary>
        /// Builds the language list: index 0 holds the plain Resources.DefaultCulture string, index
        /// 1 English, then each language returned by Application.GetSupportedLanguages in that
        /// order. The stored UICulture is turned into a list index, and that index is kept in
        /// savedCultureIndex so SaveCulture can tell whether the user picked another entry.
        /// </summary>
        private void InitializeLanguageComboBox()
        {

            // add blank item. A culture name must be supplied for WindowsCtfLangaugeHandler. For objects such as CultureInfo used for 
            // configuration (CTF), this is the language that the configuration is stored in.
            languageComboBox.Items.Add(Resources.DefaultCulture);
            languageComboBox.Items.Add(new LanguageComboBoxItem(CultureInfo.GetCultureInfo("en")));
            IList<CultureInfo> availableCultures = Application.GetSupportedLanguages();
            foreach (CultureInfo culture in availableCultures)
            {
                languageComboBox.Items.Add(new LanguageComboBoxItem(culture));
            }

            FormHelper.ResizeControlToFitText(languageComboBox, 10);
            try
            {
                string cultureName;
                // An unset UICulture and one equal to Resources.DefaultCulture are treated alike.
                // That string is not a LanguageComboBoxItem, so unless some culture's English name
                // equals it, GetLanguageIndex returns -1 and the else branch selects index 0, the
                // same default entry.
                if (string.IsNullOrEmpty(UserSettings.Default.UICulture) || UserSettings.Default.UICulture == Resources.DefaultCulture)
                {
                    cultureName = Resources.DefaultCulture;
                }
                else
                {
                    // GetLanguageIndex compares against EnglishName, so the English name is looked
                    // up. If no item matches, the first item is selected.
                    cultureName = CultureInfo.GetCultureInfo(UserSettings.Default.UICulture).EnglishName;
                }

                // Example: UICulture "fr" gives EnglishName "French", which matches the item for
                // French if Application.GetSupportedLanguages supplied it; otherwise index 0 is
                // selected.
                int index = GetLanguageIndex(cultureName, languageComboBox);
                if (index != -1)
                {
                    languageComboBox.SelectedIndex = index;
                }
                else
                {
                    languageComboBox.SelectedIndex = 0;
                }
            }
            catch (ArgumentException)
            {
                // CultureInfo.GetCultureInfo throws CultureNotFoundException, an
                // ArgumentException, for a name it does not know, so an unreadable stored
                // UICulture falls back to the default entry instead of breaking the page.
                languageComboBox.SelectedIndex = 0;
            }
            // Recorded after any fallback, so an unknown stored name counts as index 0, and
            // leaving the box there makes SaveCulture skip the live language switch.
            savedCultureIndex = languageComboBox.SelectedIndex;

            // When embedded the row is disabled and hidden, so the index recorded above stays
            // selected and SaveCulture does not switch language.
            if(ApplicationHelper.Instance.IsEmbedded)
            {
                // They are choosing language in Workbench
                languageLabel.Enabled = false;
                languageComboBox.Enabled = false;
                languageLabel.Visible = false;
                languageComboBox.Visible = false;
            }
        }

        /// <summary>
        /// Builds and places the locale row, which exists only for TorbeFen. The list holds the
        /// default string at index 0 and then every specific culture wrapped in a
        /// LanguageComboBoxItem. The stored DsmLocale is selected the same way UICulture is in the
        /// language list.
        /// </summary>
        private void InitializeRsLocaleComboBox()
        {
            // The locale row is shown only for TorbeFen, and SaveChanges saves the locale only
            // then.
            rsLocaleLabel.Visible = rsLocaleComboBox.Visible = License.Instance.IsTorbeFen;

            if (License.Instance.IsTorbeFen)
            {
                enableLefthandMirrorTransformsCheckBox.Visible = ignoreFindFixToolLimitCheckBox.Visible = License.Instance.IsGardaTraPaid;
                // Mimic how we previous did localization on load, which had the effect of sorting the acceptable locales
                CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures);
                // DisplayName follows the current UI language and CompareTo compares under the
                // current culture, so the order of entries can change with the language while the
                // stored key stays the culture name.
                System.Array.Sort(cultures, (a, b) => a.DisplayName.CompareTo(b.DisplayName));
                // add blank item. A culture name must be supplied for WindowsCtfLangaugeHandler. For objects such as CultureInfo used for 
                // configuration (CTF), this is the language that the configuration is stored in.
                rsLocaleComboBox.Items.Add(Resources.DefaultCulture);
                foreach (CultureInfo culture in cultures)
                {
                    rsLocaleComboBox.Items.Add(new LanguageComboBoxItem(culture));
                }

                // Mimic how we previously did localization, UserSettings.Default.DsmLocale is an english name like 'es' so find the culture to translate it to a localized name.
                try
                {
                    string cultureName = string.Empty;
                    if (string.IsNullOrEmpty(UserSettings.Default.DsmLocale) || UserSettings.Default.DsmLocale == Resources.DefaultCulture)
                    {
                        cultureName = Resources.DefaultCulture;
                    }
                    else
                    {
                        // Example: a stored "fr-FR" gives EnglishName "French (France)", which
                        // matches that specific-culture item. A name with no specific culture in
                        // the list, such as a neutral one, yields -1 and index 0 is selected.
                        cultureName = CultureInfo.GetCultureInfo(UserSettings.Default.DsmLocale).EnglishName;
                    }

                    int index = GetLanguageIndex(cultureName, rsLocaleComboBox);
                    if (index != -1)
                    {
                        rsLocaleComboBox.SelectedIndex = index;
                    }
                    else
                    {
                        rsLocaleComboBox.SelectedIndex = 0;
                    }
                }
                catch (ArgumentException)
                {
                    // Same fallback as in the language list when the stored name is not a known
                    // culture.
                    rsLocaleComboBox.SelectedIndex = 0;
                }
                rsLocaleLabel.Location = new Point(languageLabel.Location.X, languageLabel.Location.Y + 32);
                rsLocaleComboBox.Location = new Point(languageComboBox.Location.X, languageComboBox.Location.Y + 32);
                // widened textbox needed to accomodate new locales
                rsLocaleComboBox.Width = languageComboBox.Width + 70;

                // Both groups are moved by the same -35 through ShiftControlsVertically, so their
                // spacing relative to each other is unchanged.
                FormHelper.ShiftControlsVertically(new Control[]
                {
                    panelEx3,
                    defaultPullBehaviorLabel,
                    defaultPullBehaviorComboBoxEx,
                    enableAnimateFullPullCheckBox,

                    panelEx1,
                    previewLabel,
                    previewModeComboBoxEx,
                    enableConvergenceCheckBox,
                    ignoreFindFixToolLimitCheckBox,
                    enableLefthandMirrorTransformsCheckBox,
                    offsetEdgesByGeodesicCalculationCheckBox,
                    topViewLabel,
                    topViewDirectionComboBox,
                    topViewRestartLabel,
                }, -35);
                
                FormHelper.ShiftControlsVertically(new Control[]
                {
                    rendererComboBox,
                    rendererLabel,
                    mtFacetingCheckBox,
                    preferEnhancedShadedCheckBox,
                    panelEx2
                }, -35);
            }
        }

        /// <summary>
        /// Applies the page in a fixed order. The language is saved first and may switch the
        /// running session at once; the locale is saved only for TorbeFen. Restart checks follow
        /// against the load-time fields, then the enum selections, the shaded preference and any
        /// renderer change. The sketching commands are toggled last, only when no restart is
        /// pending, and the base result is returned.
        /// </summary>
        public override bool SaveChanges()
        {
            SaveCulture();

            if (License.Instance.IsTorbeFen == true)
            {
                SaveRsLocale();
            }

            // A changed undo limit or sketching mode sets RestartRequired; this method only ever
            // sets it to true and never clears it.
            if (UserSettings.Default.MaxUndoSteps != savedUndoSteps)
                RestartRequired = true;

            if (UserSettings.Default.AdvSketching != advSk)
                RestartRequired = true;

            // Reverse of the casts in OnLoad: item index i is stored as the enum value i.
            UserSettings.Default.PreviewMode = (PreviewMode)previewModeComboBoxEx.SelectedIndex;
            UserSettings.Default.TopViewDirection = (TopViewDirection)topViewDirectionComboBox.SelectedIndex;
            UserSettings.Default.DefaultPullExtrudeBehavior = (DefaultPullExtrudeBehavior)defaultPullBehaviorComboBoxEx.SelectedIndex;
            // Written only when the check box differs from the stored value, so an unchanged
            // preference leaves the setting untouched.
            if(UserSettings.Default.PreferShadedEnhanced != preferEnhancedShadedCheckBox.Checked)
            {
                UserSettings.Default.PreferShadedEnhanced = preferEnhancedShadedCheckBox.Checked;
            }

            // Only a renderer that differs from the one the device reports causes ChangeDevice,
            // followed by MainForm.UpdateShowRendererMenuCommand with null.
            if (renderer != DxWrapper.Gx.Device.Renderer)
            {
                UserInterface.GraphicsSceneContext.ChangeDevice(renderer);
                MainForm.UpdateShowRendererMenuCommand(null);
            }

            // Show the advanced sketch tools, hide the normal sketch tools
            if (!RestartRequired)
            {
                // The check box is compared with the load-time advSk. Newly checked calls
                // OnEnableAdvSketchingOptions, newly cleared calls OnDisableAdvSketchingOptions,
                // and unchanged calls neither.
                if (advSketchOptionReleaseCheckBox.Checked && !advSk)
                {
                    MainForm.Instance.OnEnableAdvSketchingOptions();
                }

                if (!advSketchOptionReleaseCheckBox.Checked && advSk)
                {
                    MainForm.Instance.OnDisableAdvSketchingOptions();
                }
            }

            return base.SaveChanges();
        }

        /// <summary>
        /// Converts the selected locale back to a culture name for DsmLocale. Index 0, or an
        /// English name FindCulture cannot resolve, gives the empty string; otherwise the name of
        /// the first culture with that English name is used, for example "French (France)" gives
        /// "fr-FR". DsmLocale is written only when IsSameCultureName reports a difference.
        /// </summary>
        private void SaveRsLocale()
        {
            string cultureName;
            CultureInfo selectedCulture;

            if (rsLocaleComboBox.SelectedIndex == 0)
            {
                selectedCulture = OblaLio.Application.Instance.DefaultCultureInfo;
                cultureName = string.Empty;
            }
            else
            {
                // translate from the localized name back to the english name of the culture so that we are storing a string that is language independent. This is the way we used to save it to RsUserSettings.
                string englishDisplayName = GetSelectedCultureName(rsLocaleComboBox);
                selectedCulture = FindCulture(englishDisplayName);
                if (selectedCulture != null)
                {
                    cultureName = selectedCulture.Name;
                }
                else
                {
                    selectedCulture = OblaLio.Application.Instance.DefaultCultureInfo;
                    cultureName = string.Empty;
                }
            }


            // Store the UI culture for the next session
            if (!IsSameCultureName(cultureName, UserSettings.Default.DsmLocale))
            {
                UserSettings.Default.DsmLocale = cultureName;
            }
        }

        /// <summary>
        /// Converts the selected language to a culture name in the same way as SaveRsLocale,
        /// switches the running session when the entry differs from the one selected at load, and
        /// then stores the name in UICulture for the next session.
        /// </summary>
        private void SaveCulture()
        {
            int index = languageComboBox.SelectedIndex;
            string cultureName;
            CultureInfo selectedCulture;
            if (index == 0)
            {
                selectedCulture = OblaLio.Application.Instance.DefaultCultureInfo;
                cultureName = string.Empty;
            }
            else
            {
                // translate from the localized name back to the english name of the culture so that we are storing a string that is language independent. This is the way we used to save it to RsUserSettings.
                string englishDisplayName = GetSelectedCultureName(languageComboBox);
                // Example: the English entry has EnglishName "English", which FindCulture resolves
                // to the culture named "en", so UICulture becomes "en" unless it already holds
                // that.
                selectedCulture = FindCulture(englishDisplayName);
                if (selectedCulture != null)
                {
                    cultureName = selectedCulture.Name;
                }
                else
                {
                    selectedCulture = OblaLio.Application.Instance.DefaultCultureInfo;
                    cultureName = string.Empty;
                }
            }

            // The comparison is by list index against savedCultureIndex. Picking a different entry
            // switches the language immediately, before the name is stored below.
            if (index != savedCultureIndex)
            {
                ChangeLanguageNow(selectedCulture);
            }

            // Store the UI culture for the next session
            if(!IsSameCultureName(cultureName, UserSettings.Default.UICulture))
            {
                UserSettings.Default.UICulture = cultureName;
            }
        }

        /// <summary>
        /// Tells whether storing newCultureName would change anything. An empty new name counts as
        /// equal to an old name that is null, empty or the literal "Default"; otherwise the two
        /// strings must match exactly. Examples: "" with "Default" is true and nothing is written;
        /// "" with "de" is false, so the empty name is stored; "fr" with "fr" is true.
        /// </summary>
        private bool IsSameCultureName(string newCultureName, string oldCultureName)
        {
            if(string.IsNullOrEmpty(newCultureName))
            {
                // We don't want to rememeber culture config if it right now reflects the default
                if (string.IsNullOrEmpty(oldCultureName) || oldCultureName == "Default")
                {
                    return true;
                }
            }

            return (newCultureName == oldCultureName);
        }

        /// <summary>
        /// Linear, case-sensitive search over every culture the runtime knows for an exact
        /// EnglishName match. The first match wins, and null comes back when none matches, which
        /// callers turn into the default culture and an empty stored name.
        /// </summary>
        private CultureInfo FindCulture(string cultureName)
        {
            CultureInfo[] cultures = System.Globalization.CultureInfo.GetCultures(CultureTypes.AllCultures);
            foreach (CultureInfo culture in cultures)
            {
                // search for the explicit english culture name. The ones in the comobobox are english on their own without their native name when CultureInfo.DisplayName is used, which is used to populate.
                if (culture.EnglishName == cultureName)
                {
                    return culture;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the index of the first LanguageComboBoxItem whose EnglishName equals
        /// cultureName, or -1. Plain string entries such as the default one at index 0 are skipped,
        /// so they never match.
        /// </summary>
        private int GetLanguageIndex(string cultureName, ComboBox comboBox)
        {
            int index = -1;
            foreach (var item in comboBox.Items)
            {
                LanguageComboBoxItem lcbi = item as LanguageComboBoxItem;
                if (lcbi != null)
                {
                    // explicit language name search. The ctfLanguageCombobox items are english on their own without their native name when CultureInfo.DisplayName is used, which is used to populate.
                    if (lcbi.EnglishName == cultureName)
                    {
                        index = comboBox.Items.IndexOf(lcbi);
                        break;
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// A wrapped entry yields its EnglishName, and a plain string entry yields its own text.
        /// Both callers reach this only when the selected index is not 0.
        /// </summary>
        private string GetSelectedCultureName(ComboBox comboBox)
        {
            LanguageComboBoxItem lcbi = comboBox.SelectedItem as LanguageComboBoxItem;
            if (lcbi == null)
            {
                return comboBox.SelectedItem.ToString();
            }
            return lcbi.EnglishName;
        }

        /// <summary>
        /// The thread's UI culture is set before the form is told to change language, so resource
        /// lookups made during that refresh use the new culture.
        /// </summary>
        private void ChangeLanguageNow(CultureInfo culture)
        {
            // Change the current thread to use the new culture. See the Miscelleneous section in the CTF.Readme.txt for why
            // we make this call.
            System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
            // Update the current session with the new language
            Application.Instance.ApplicationForm.ChangeLanguageNow();
        }

        #endregion

        #region Properties

        public override bool AutoValidateControls
        {
            get { return true; }
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Deletes the per-user config file that ConfigurationManager reports for
        /// PerUserRoamingAndLocal and sets SettingsReset before asking for a restart. File.Delete
        /// does not fail on a missing file, so the flag is still set then. Any exception here is
        /// only written to Trace, and the user sees no message.
        /// </summary>
        private void resetAllUserSettingsButton_Click(object sender, EventArgs e)
        {
            // Get the full path to the config file.
            Configuration configFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
            if (configFile != null)
            {
                string configFilePath = configFile.FilePath;
                try
                {
                    File.Delete(configFilePath);
                    // Mark that we have reset all the settings so that when we are saving to the file we will not save anything.
                    UserSettings.Default.SettingsReset = true;

                    // Saving all the settings on the advanced tab will not have any affect because the settings have already been
                    // reset. Therefore there is nothing to save there. We also want to show a dialog indicating that changes take
                    // affect when closining the program.
                    UIMessageBox.Show(this, String.Format(Resources.GenericRestartRequired, MainForm.ProductRestartName));
                }
                catch (Exception exp)
                {
                    // Can not save config for some reason 
                    Trace.WriteLine("Trouble deleting config file: " + exp.Message);
                }
            }
        }

        /// <summary>
        /// Saves the current settings and copies the config file to a path the user picks, starting
        /// in the Personal folder under the name user.config.
        /// </summary>
        private void exportUserSettingsButton_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog exportDialog = new SaveFileDialog())
            {
                exportDialog.Filter = "Config files (*.config)|*.config";
                exportDialog.FileName = "user.config";
                exportDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (exportDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        // Pending edits are pushed into the settings and saved first, so the
                        // copied file holds the current values. Errors are traced and shown to
                        // the user.
                        parentForm.UpdateSettings();
                        // Order matters: UpdateSettings pushes the dialog's pending edits into
                        // UserSettings.Default, and Save writes them to ConfigFileName, so the
                        // copy made next holds current values. An existing target file is
                        // overwritten.
                        UserSettings.Default.Save();
                        // Copy the config to the export path
                        File.Copy(UserSettings.Default.ConfigFileName, exportDialog.FileName, true);
                    }
                    catch (Exception exp)
                    {
                        Trace.WriteLine("Error copying config file: " + exp.Message);
                        UIMessageBox.Show(this, exp.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the per-user config file with a chosen file. The current file is first copied
        /// to userbackup.config in the same folder, then overwritten by the import. Opening the
        /// configuration is the test: on success SettingsReset is set and a restart message shown,
        /// and on failure the backup is copied back.
        /// </summary>
        private void importUserSettingsButton_Click(object sender, EventArgs e)
        {
            using (var importDialog = new System.Windows.Forms.OpenFileDialog())
            {
                string currentConfigFilePath = UserSettings.Default.ConfigFileName;
                importDialog.Filter = "Config files (*.config)|*.config";
                importDialog.FileName = "user.config";
                importDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (importDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        // The backup sits next to the live config file and is overwritten on every
                        // import.
                        string backupFileName = Path.Combine(Path.GetDirectoryName(currentConfigFilePath), "userbackup.config");

                        // Backup the current config
                        File.Copy(UserSettings.Default.ConfigFileName, backupFileName, true);

                        // Overwrite the old
                        File.Copy(importDialog.FileName, currentConfigFilePath, true);

                        // Test the configuration
                        try
                        {
                            // Open to apply the right settings to create a dialog for exit confirmation
                            ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
                            // Mark that we have reset all the settings so that when we are saving to the file we will not save anything.
                            UserSettings.Default.SettingsReset = true;

                            // Saving all the settings on the advanced tab will not have any affect because the settings have already been
                            // reset. Therefore there is nothing to save there. We also want to show a dialog indicating that changes take
                            // affect when closining the program.
                            UIMessageBox.Show(this, String.Format(Resources.GenericRestartRequired, MainForm.ProductRestartName));

                        }
                        catch (Exception ex)
                        {
                            // The failure is traced, the user gets the ErrorImportingConfig
                            // message, and then the backup is copied back over the imported file.
                            Trace.WriteLine("Error opening imported config file: " + ex.Message);

                            // Tell the user
                            System.Windows.Forms.MessageBox.Show(Resources.ErrorImportingConfig);

                            // Restore the back up
                            File.Copy(backupFileName, currentConfigFilePath, true);
                        }
                    }
                    catch (Exception exp)
                    {
                        // Failures while making the backup or copying the import are only traced:
                        // no message is shown and no restore is attempted at this level.
                        Trace.WriteLine("Error importing config file: " + exp.Message);
                    }
                }
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// AdvSketching as read in OnLoad, after the IsAIM override; SaveChanges compares it with
        /// the final setting and with the check box.
        /// </summary>
        private bool advSk;
        /// <summary>
        /// Language list index selected at the end of InitializeLanguageComboBox; SaveCulture
        /// switches language live only when the current index differs.
        /// </summary>
        private int savedCultureIndex;
        /// <summary>
        /// MaxUndoSteps as read in OnLoad; a different value at save time sets RestartRequired.
        /// </summary>
        private int savedUndoSteps;

        /// <summary>
        /// Owning options form, used by the export handler to flush pending edits before the file
        /// is copied.
        /// </summary>
        readonly ApplicationOptionsForm parentForm;

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components contains errorProvider1, which InitializeComponent creates with it as
            // container, so disposing components also disposes the error provider.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedOptionsControl));
            this.generalPanelEx = new DevComponents.DotNetBar.PanelEx();
            this.languageComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.languageLabel = new System.Windows.Forms.Label();
            this.enableBetaOptionsCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.advSketchOptionBetaCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.advSketchOptionReleaseCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.enableViewProjectionAnimationCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.enableConfigurationAnimationCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.enableAnimateFullPullCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.previewModeComboBoxEx = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.previewLabel = new System.Windows.Forms.Label();
            this.enableConvergenceCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.ignoreFindFixToolLimitCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.enableLefthandMirrorTransformsCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.maxUndoStepsTextBox = new System.Windows.Forms.TextBox();
            this.maxUndoStepsLabel = new System.Windows.Forms.Label();
            this.undoRestartLabel = new System.Windows.Forms.Label();
            this.resetAllUserSettingsButton = new System.Windows.Forms.Button();
            this.enableSketchAutoExtrudeCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.topViewLabel = new System.Windows.Forms.Label();
            this.topViewDirectionComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.topViewRestartLabel = new System.Windows.Forms.Label();
            this.offsetEdgesByGeodesicCalculationCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.exportUserSettingsButton = new System.Windows.Forms.Button();
            this.importUserSettingsButton = new System.Windows.Forms.Button();
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.defaultPullBehaviorLabel = new System.Windows.Forms.Label();
            this.defaultPullBehaviorComboBoxEx = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.rsLocaleComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.rsLocaleLabel = new System.Windows.Forms.Label();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.rendererComboBox = new System.Windows.Forms.ComboBox();
            this.rendererLabel = new System.Windows.Forms.Label();
            this.mtFacetingCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.preferEnhancedShadedCheckBox = new OblaLio.Controls.SCCheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // generalPanelEx
            // 
            resources.ApplyResources(this.generalPanelEx, "generalPanelEx");
            // 
            // 
            // 
            this.generalPanelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.generalPanelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.generalPanelEx.DisabledBackColor = System.Drawing.Color.Empty;
            this.generalPanelEx.Name = "generalPanelEx";
            this.generalPanelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.generalPanelEx.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.generalPanelEx.Style.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.generalPanelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.generalPanelEx.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.generalPanelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.generalPanelEx.Style.GradientAngle = 90;

            // 
            // languageComboBox
            // 
            this.languageComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.languageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.languageComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.languageComboBox, "languageComboBox");
            this.languageComboBox.Name = "languageComboBox";

            // 
            // languageLabel
            // 
            resources.ApplyResources(this.languageLabel, "languageLabel");
            this.languageLabel.Name = "languageLabel";

            // 
            // enableBetaOptionsCheckBox
            // 
            resources.ApplyResources(this.enableBetaOptionsCheckBox, "enableBetaOptionsCheckBox");
            // 
            // 
            // 
            this.enableBetaOptionsCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.enableBetaOptionsCheckBox.Name = "enableBetaOptionsCheckBox";

            // 
            // advSketchOptionBetaCheckBox
            // 
            resources.ApplyResources(this.advSketchOptionBetaCheckBox, "advSketchOptionBetaCheckBox");
            // 
            // 
            // 
            this.advSketchOptionBetaCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advSketchOptionBetaCheckBox.Name = "advSketchOptionBetaCheckBox"; 

            // 
            // advSketchOptionReleaseCheckBox
            // 
            resources.ApplyResources(this.advSketchOptionReleaseCheckBox, "advSketchOptionReleaseCheckBox");
            // 
            // 
            // 
            this.advSketchOptionReleaseCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advSketchOptionReleaseCheckBox.Name = "advSketchOptionReleaseCheckBox";

            // 
            // enableViewProjectionAnimationCheckBox
            // 
            resources.ApplyResources(this.enableViewProjectionAnimationCheckBox, "enableViewProjectionAnimationCheckBox");
            // 
            // 
            // 
            this.enableViewProjectionAnimationCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.enableViewProjectionAnimationCheckBox.Name = "enableViewProjectionAnimationCheckBox";
            // 
            // enableConfigurationAnimationCheckBox
            // 
            resources.ApplyResources(this.enableConfigurationAnimationCheckBox, "enableConfigurationAnimationCheckBox");
            // 
            // 
            // 
            this.enableConfigurationAnimationCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.enableConfigurationAnimationCheckBox.Name = "enableConfigurationAnimationCheckBox";

            // 
            // enableAnimateFullPullCheckBox
            // 
            resources.ApplyResources(this.enableAnimateFullPullCheckBox, "enableAnimateFullPullCheckBox");
            // 
            // 
            // 
            this.enableAnimateFullPullCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.enableAnimateFullPullCheckBox.Name = "enableAnimateFullPullCheckBox";

            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            // 
            // 
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;

            // 
            // previewModeComboBoxEx
            // 
            this.previewModeComboBoxEx.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.previewModeComboBoxEx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.previewModeComboBoxEx.FormattingEnabled = true;
            resources.ApplyResources(this.previewModeComboBoxEx, "previewModeComboBoxEx");
            this.previewModeComboBoxEx.Name = "previewModeComboBoxEx";
            // 
            // previewLabel
            // 
            resources.ApplyResources(this.previewLabel, "previewLabel");
            this.previewLabel.Name = "previewLabel";
            // 
            // enableConvergenceCheckBox
            // 
            resources.ApplyResources(this.enableConvergenceCheckBox, "enableConvergenceCheckBox");
            // 
            // 
            // 
            this.enableConvergenceCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.enableConvergenceCheckBox.ForeColor = System.Drawing.Color.Maroon;
            this.enableConvergenceCheckBox.Name = "enableConvergenceCheckBox";
            // 
            // ignoreFindFixToolLimitCheckBox
            // 
            resources.ApplyResources(this.ignoreFindFixToolLimitCheckBox, "ignoreFindFixToolLimitCheckBox");
            // 
            // 
            // 
            this.ignoreFindFixToolLimitCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ignoreFindFixToolLimitCheckBox.ForeColor = System.Drawing.Color.Maroon;
            this.ignoreFindFixToolLimitCheckBox.Name = "ignoreFindFixToolLimitCheckBox";
            // 
            // enableLefthandMirrorTransformsCheckBox
            // 
            resources.ApplyResources(this.enableLefthandMirrorTransformsCheckBox, "enableLefthandMirrorTransformsCheckBox");
            // 
            // 
            // 
            this.enableLefthandMirrorTransformsCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.enableLefthandMirrorTransformsCheckBox.ForeColor = System.Drawing.Color.Maroon;
            this.enableLefthandMirrorTransformsCheckBox.Name = "enableLefthandMirrorTransformsCheckBox";
            // 
            // maxUndoStepsTextBox
            // 
            resources.ApplyResources(this.maxUndoStepsTextBox, "maxUndoStepsTextBox");
            this.maxUndoStepsTextBox.Name = "maxUndoStepsTextBox";
            // 
            // maxUndoStepsLabel
            // 
            resources.ApplyResources(this.maxUndoStepsLabel, "maxUndoStepsLabel");
            this.maxUndoStepsLabel.Name = "maxUndoStepsLabel";
            // 
            // undoRestartLabel
            // 
            resources.ApplyResources(this.undoRestartLabel, "undoRestartLabel");
            this.undoRestartLabel.Name = "undoRestartLabel";
            // 
            // resetAllUserSettingsButton
            // 
            resources.ApplyResources(this.resetAllUserSettingsButton, "resetAllUserSettingsButton");
            this.resetAllUserSettingsButton.Name = "resetAllUserSettingsButton";
            this.resetAllUserSettingsButton.UseVisualStyleBackColor = true;
            this.resetAllUserSettingsButton.Click += new System.EventHandler(this.resetAllUserSettingsButton_Click);
            // 
            // enableSketchAutoExtrudeCheckBox
            // 
            resources.ApplyResources(this.enableSketchAutoExtrudeCheckBox, "enableSketchAutoExtrudeCheckBox");
            // 
            // 
            // 
            this.enableSketchAutoExtrudeCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.enableSketchAutoExtrudeCheckBox.Name = "enableSketchAutoExtrudeCheckBox";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // topViewLabel
            // 
            resources.ApplyResources(this.topViewLabel, "topViewLabel");
            this.topViewLabel.Name = "topViewLabel";
            // 
            // topViewDirectionComboBox
            // 
            this.topViewDirectionComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.topViewDirectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.topViewDirectionComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.topViewDirectionComboBox, "topViewDirectionComboBox");
            this.topViewDirectionComboBox.Name = "topViewDirectionComboBox";
            // 
            // topViewRestartLabel
            // 
            resources.ApplyResources(this.topViewRestartLabel, "topViewRestartLabel");
            this.topViewRestartLabel.Name = "topViewRestartLabel";
            // 
            // offsetEdgesByGeodesicCalculationCheckBox
            // 
            resources.ApplyResources(this.offsetEdgesByGeodesicCalculationCheckBox, "offsetEdgesByGeodesicCalculationCheckBox");
            // 
            // 
            // 
            this.offsetEdgesByGeodesicCalculationCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.offsetEdgesByGeodesicCalculationCheckBox.Name = "offsetEdgesByGeodesicCalculationCheckBox";
            this.offsetEdgesByGeodesicCalculationCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            // 
            // exportUserSettingsButton
            // 
            resources.ApplyResources(this.exportUserSettingsButton, "exportUserSettingsButton");
            this.exportUserSettingsButton.Name = "exportUserSettingsButton";
            this.exportUserSettingsButton.UseVisualStyleBackColor = true;
            this.exportUserSettingsButton.Click += new System.EventHandler(this.exportUserSettingsButton_Click);
            // 
            // importUserSettingsButton
            // 
            resources.ApplyResources(this.importUserSettingsButton, "importUserSettingsButton");
            this.importUserSettingsButton.Name = "importUserSettingsButton";
            this.importUserSettingsButton.UseVisualStyleBackColor = true;
            this.importUserSettingsButton.Click += new System.EventHandler(this.importUserSettingsButton_Click);
            // 
            // panelEx3
            // 
            resources.ApplyResources(this.panelEx3, "panelEx3");
            // 
            // 
            // 
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.panelEx3.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx3.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx3.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            // 
            // defaultPullBehaviorLabel
            // 
            resources.ApplyResources(this.defaultPullBehaviorLabel, "defaultPullBehaviorLabel");
            this.defaultPullBehaviorLabel.Name = "defaultPullBehaviorLabel";
            // 
            // defaultPullBehaviorComboBoxEx
            // 
            this.defaultPullBehaviorComboBoxEx.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.defaultPullBehaviorComboBoxEx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.defaultPullBehaviorComboBoxEx.FormattingEnabled = true;
            resources.ApplyResources(this.defaultPullBehaviorComboBoxEx, "defaultPullBehaviorComboBoxEx");
            this.defaultPullBehaviorComboBoxEx.Name = "defaultPullBehaviorComboBoxEx";
            // 
            // rsLocaleComboBox
            // 
            this.rsLocaleComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.rsLocaleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.rsLocaleComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.rsLocaleComboBox, "rsLocaleComboBox");
            this.rsLocaleComboBox.Name = "rsLocaleComboBox";
            // 
            // rsLocaleLabel
            // 
            resources.ApplyResources(this.rsLocaleLabel, "rsLocaleLabel");
            this.rsLocaleLabel.Name = "rsLocaleLabel";
            // 
            // panelEx2
            // 
            resources.ApplyResources(this.panelEx2, "panelEx2");
            // 
            // 
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            // 
            // rendererComboBox
            // 
            this.rendererComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.rendererComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.rendererComboBox, "rendererComboBox");
            this.rendererComboBox.Name = "rendererComboBox";
            // 
            // rendererLabel
            // 
            resources.ApplyResources(this.rendererLabel, "rendererLabel");
            this.rendererLabel.Name = "rendererLabel";
            // 
            // mtFacetingCheckBox
            // 
            resources.ApplyResources(this.mtFacetingCheckBox, "mtFacetingCheckBox");
            // 
            // 
            // 
            this.mtFacetingCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.mtFacetingCheckBox.Name = "mtFacetingCheckBox";

            // 
            // preferEnhancedShadedCheckBox
            // 
            resources.ApplyResources(this.preferEnhancedShadedCheckBox, "preferEnhancedShadedCheckBox");
            // 
            // 
            // 
            this.preferEnhancedShadedCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.preferEnhancedShadedCheckBox.Name = "preferEnhancedShadedCheckBox";

            // 
            // AdvancedOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rendererComboBox);
            this.Controls.Add(this.rendererLabel);
            this.Controls.Add(this.mtFacetingCheckBox);
            this.Controls.Add(this.preferEnhancedShadedCheckBox);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.importUserSettingsButton);
            this.Controls.Add(this.offsetEdgesByGeodesicCalculationCheckBox);
            this.Controls.Add(this.topViewRestartLabel);
            this.Controls.Add(this.exportUserSettingsButton);
            this.Controls.Add(this.topViewLabel);
            this.Controls.Add(this.enableSketchAutoExtrudeCheckBox);
            this.Controls.Add(this.maxUndoStepsTextBox);
            this.Controls.Add(this.defaultPullBehaviorLabel);
            this.Controls.Add(this.maxUndoStepsLabel);
            this.Controls.Add(this.enableConvergenceCheckBox);
            this.Controls.Add(this.ignoreFindFixToolLimitCheckBox);
            this.Controls.Add(this.enableLefthandMirrorTransformsCheckBox);
            this.Controls.Add(this.resetAllUserSettingsButton);
            this.Controls.Add(this.enableAnimateFullPullCheckBox);
            this.Controls.Add(this.undoRestartLabel);
            this.Controls.Add(this.previewLabel);
            this.Controls.Add(this.topViewDirectionComboBox);
            this.Controls.Add(this.rsLocaleLabel);
            this.Controls.Add(this.languageLabel);
            this.Controls.Add(this.defaultPullBehaviorComboBoxEx);
            this.Controls.Add(this.previewModeComboBoxEx);
            this.Controls.Add(this.rsLocaleComboBox);
            this.Controls.Add(this.languageComboBox);
            this.Controls.Add(this.panelEx3);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.generalPanelEx);
            this.Controls.Add(this.enableBetaOptionsCheckBox);
            this.Controls.Add(this.advSketchOptionReleaseCheckBox);
            this.Controls.Add(this.enableViewProjectionAnimationCheckBox);
            this.Controls.Add(this.enableConfigurationAnimationCheckBox);
            this.Name = "AdvancedOptionsControl";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx generalPanelEx;
        private DevComponents.DotNetBar.Controls.ComboBoxEx languageComboBox;
        private System.Windows.Forms.Label languageLabel;
        SCCheckBoxX enableBetaOptionsCheckBox;
        SCCheckBoxX advSketchOptionBetaCheckBox;
        SCCheckBoxX advSketchOptionReleaseCheckBox;
        SCCheckBoxX enableViewProjectionAnimationCheckBox;
        private SCCheckBoxX enableConfigurationAnimationCheckBox;
        SCCheckBoxX enableAnimateFullPullCheckBox;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx previewModeComboBoxEx;
        private System.Windows.Forms.Label previewLabel;
        SCCheckBoxX enableConvergenceCheckBox;
        SCCheckBoxX ignoreFindFixToolLimitCheckBox;
        SCCheckBoxX enableLefthandMirrorTransformsCheckBox;
        private System.Windows.Forms.TextBox maxUndoStepsTextBox;
        private System.Windows.Forms.Label maxUndoStepsLabel;
        private System.Windows.Forms.Label undoRestartLabel;
        private System.Windows.Forms.Button resetAllUserSettingsButton;
        SCCheckBoxX enableSketchAutoExtrudeCheckBox;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Label topViewLabel;
        private DevComponents.DotNetBar.Controls.ComboBoxEx topViewDirectionComboBox;
        private System.Windows.Forms.Label topViewRestartLabel;
        SCCheckBoxX offsetEdgesByGeodesicCalculationCheckBox;
        private System.Windows.Forms.Button exportUserSettingsButton;
        private System.Windows.Forms.Button importUserSettingsButton;
        private System.Windows.Forms.Label defaultPullBehaviorLabel;
        private DevComponents.DotNetBar.Controls.ComboBoxEx defaultPullBehaviorComboBoxEx;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private System.Windows.Forms.Label rsLocaleLabel;
        private DevComponents.DotNetBar.Controls.ComboBoxEx rsLocaleComboBox;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private System.Windows.Forms.ComboBox rendererComboBox;
        private System.Windows.Forms.Label rendererLabel;
        SCCheckBoxX mtFacetingCheckBox;
        SCCheckBoxX preferEnhancedShadedCheckBox;
        #endregion

        /// <summary>
        /// Gives the preview modes their resource labels.
        /// </summary>
        public class PreviewModeTypeConverter : MappedEnumConverter
        {
            /// <summary>
            /// Each AddMapping pairs one PreviewMode value with its resource text; OnLoad passes an
            /// instance to PopulateFromEnum for previewModeComboBoxEx.
            /// </summary>
            public PreviewModeTypeConverter()
            {
                this.AddMapping(PreviewMode.Off, Properties.Resources.Off);
                this.AddMapping(PreviewMode.On, Properties.Resources.On);
                this.AddMapping(PreviewMode.Auto, Properties.Resources.Auto);
            }
        }

        /// <summary>
        /// Gives the top view directions their resource labels.
        /// </summary>
        public class TopViewDirectionTypeConverter : MappedEnumConverter
        {
            /// <summary>
            /// OnLoad passes an instance to PopulateFromEnum for topViewDirectionComboBox; the
            /// selection itself is saved by index cast to TopViewDirection, not by these labels.
            /// </summary>
            public TopViewDirectionTypeConverter()
            {
                this.AddMapping(TopViewDirection.Z, Properties.Resources.TopViewDirectionZ);
                this.AddMapping(TopViewDirection.Y, Properties.Resources.TopViewDirectionY);
                this.AddMapping(TopViewDirection.X, Properties.Resources.TopViewDirectionX);
            }
        }

        /// <summary>
        /// Gives the default pull behaviours the pull behaviour labels: the option tab's choice is Automatic,
        /// always create No merge, always cut Cut, always join Add. SketchStays has no label of its own and shows its name.
        /// </summary>
        public class DefaultPullExtrudeBehaviorTypeConverter : MappedEnumConverter
        {
            /// <summary>
            /// OnLoad passes an instance to PopulateFromEnum for defaultPullBehaviorComboBoxEx;
            /// SaveChanges stores the selected index cast to DefaultPullExtrudeBehavior.
            /// </summary>
            public DefaultPullExtrudeBehaviorTypeConverter()
            {
                this.AddMapping(DefaultPullExtrudeBehavior.OptionTab, Properties.Resources.PullBehaviorAutomatic);
                this.AddMapping(DefaultPullExtrudeBehavior.AlwaysCreate, Properties.Resources.PullBehaviorNoMerge);
                this.AddMapping(DefaultPullExtrudeBehavior.AlwaysCut, Properties.Resources.PullBehaviorCut);
                this.AddMapping(DefaultPullExtrudeBehavior.AlwaysJoin, Properties.Resources.PullBehaviorAdd);
            }
        }
    }
}
