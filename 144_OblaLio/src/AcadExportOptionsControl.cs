/*
 * Builds the AutoCAD export options panel shown inside a save-file dialog and keeps it in step
 * with UserSettings.Default.FileSettings.Autocad. Each Initialize method reads the current
 * settings and the active InteractionWindow to fill, enable, hide or permanently remove one
 * control. SettingsChanged runs all of them in a fixed order and then asks ParentDialog to
 * refresh. The change handlers write the user's choice back to the settings inside a SetFlag scope
 * on ignoreSettingsChanged, the same flag SettingsChanged checks before it rebuilds, so edits made
 * from this panel are kept apart from the rebuild path.
 */
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using OblaLio.UserInterface;
using System;


using OblaLio.Properties;

namespace OblaLio
{
    /// <summary>
    /// Keeps this panel out of the Windows Forms designer toolbox.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    internal class AcadExportOptionsControl : BaseFileDialogPanelControl
    {
        /// <summary>
        /// Only creates and lays out the child controls; filling them from the settings is left to
        /// the Initialize methods and SettingsChanged.
        /// </summary>
        public AcadExportOptionsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set while a handler in this class is writing a setting; SettingsChanged does nothing
        /// while it is set.
        /// </summary>
        private readonly Flag ignoreSettingsChanged;
        /// <summary>
        /// Dialog whose RefreshControls is called after the units override changes or after a
        /// settings rebuild.
        /// </summary>
        private SaveFileDialogEx ParentDialog;
        private System.ComponentModel.IContainer components;
        private Label label1;
        private ComboBox versionComboBox;
        private Button optionsButton;
        /// <summary>
        /// Becomes null once InitializeScaledDWGOutput removes it for a DesignWindow, and every
        /// later call then returns at once.
        /// </summary>
        private CheckBox scaleDWGOutput;
        /// <summary>
        /// Becomes null once InitializeIncludeDrawingFormat removes it for a window that is not an
        /// IDrawingWindow, and every later call then returns at once.
        /// </summary>
        private CheckBox includeDrawingFormat;
        private Label label2;
        private ComboBox viewComboBox;
        private Label label3;
        private ComboBox unitsComboBox;
        private CheckBox overrideUnits;

        private void InitializeIncludeDrawingFormat()
        {
            while (true)
            {
                if (includeDrawingFormat == null)
                {
                    return;
                }
                var mainWindow = InteractionWindow.ActiveWindow;
                // With an active window that is not an IDrawingWindow, the check box is taken out
                // of Controls, disposed and nulled, so the removal lasts for the life of this
                // panel. With no active window the box stays and is enabled.
                if (mainWindow is object && !(mainWindow is IDrawingWindow))
                {
                    Controls.Remove(includeDrawingFormat);
                    includeDrawingFormat.Dispose();
                    includeDrawingFormat = null;
                    return;
                }

                includeDrawingFormat.Enabled = true;
                includeDrawingFormat.Checked = UserSettings.Default.FileSettings.Autocad.IncludeDrawingFormat;
                // Detaching before attaching keeps exactly one subscription, however often
                // SettingsChanged re-runs this method.
                includeDrawingFormat.CheckedChanged -= includeDrawingFormat_CheckedChanged;
                includeDrawingFormat.CheckedChanged += includeDrawingFormat_CheckedChanged;
                return;
            }
        }

        private void InitializeScaledDWGOutput()
        {
            while (true)
            {
                if (scaleDWGOutput == null) return;

                bool mainWindowHasScaledDWGOutput = false;

                // Scale unsupported in 2D Drawing context (DEV 63373)
                var mainWindow = InteractionWindow.ActiveWindow;
                if (mainWindow != null)
                {
                    mainWindowHasScaledDWGOutput = mainWindow.DWGOutputUniformScale != null;
                    // The window's DWGOutputUniformScale decides whether scaling is offered, but a
                    // DesignWindow loses the check box altogether, in the same way
                    // includeDrawingFormat is removed.
                    if (mainWindow is DesignWindow)
                    {
                        Controls.Remove(scaleDWGOutput);
                        scaleDWGOutput.Dispose();
                        scaleDWGOutput = null;
                        return;
                    }
                }

                if (mainWindowHasScaledDWGOutput)
                {
                    scaleDWGOutput.Enabled = true;
                    scaleDWGOutput.Checked = UserSettings.Default.FileSettings.Autocad.ScaleDWGOutput;
                    scaleDWGOutput.CheckedChanged -= new EventHandler(scaleDWGOutput_CheckedChanged);
                    scaleDWGOutput.CheckedChanged += new EventHandler(scaleDWGOutput_CheckedChanged);
                    return;
                }

                // Without an active window or a uniform scale, the box stays visible but is
                // disabled and unchecked.
                scaleDWGOutput.Enabled = false;
                scaleDWGOutput.Checked = false;
                return;
            }
        }

        void includeDrawingFormat_CheckedChanged(object sender, EventArgs e)
        {
            while (true)
            {
                // The setting is written inside the flag scope, so SettingsChanged, if it runs for
                // this write, skips its rebuild; the other handlers below follow the same pattern.
                using (new SetFlag(ignoreSettingsChanged, true, true))
                {
                    UserSettings.Default.FileSettings.Autocad.IncludeDrawingFormat = includeDrawingFormat.Checked;
                }

                return;
            }
        }

        void scaleDWGOutput_CheckedChanged(object sender, EventArgs e)
        {
            while (true)
            {
                using (new SetFlag(ignoreSettingsChanged, true, true))
                {
                    UserSettings.Default.FileSettings.Autocad.ScaleDWGOutput = scaleDWGOutput.Checked;
                }

                return;
            }
        }

        /// <summary>
        /// Public and static so that any combo box can be filled with the export versions and set
        /// to the stored ExportVersion, matched by display string.
        /// </summary>
        public static void InitializeVersionComboBox(ComboBox combobox)
        {
            while (true)
            {
                combobox.Items.Clear();
                combobox.Items.Add(AutocadFileSettings.ExportVersionToString(AcadExportVersion.R14));
                combobox.Items.Add(AutocadFileSettings.ExportVersionToString(AcadExportVersion.R2000));
                combobox.Items.Add(AutocadFileSettings.ExportVersionToString(AcadExportVersion.R2004));
                combobox.Items.Add(AutocadFileSettings.ExportVersionToString(AcadExportVersion.R2007));
                combobox.Items.Add(AutocadFileSettings.ExportVersionToString(AcadExportVersion.R2010));
                combobox.Items.Add(AutocadFileSettings.ExportVersionToString(AcadExportVersion.R2013));

                bool isImportingDxf = true;

                // With isImportingDxf fixed at true, R2018 is always listed, while R2020 and R23
                // are listed only when the export is not RealDWG. Under RealDWG the list therefore
                // ends at R2018.
                if (isImportingDxf || !IsRealDWG())
                {
                    combobox.Items.Add(
                        AutocadFileSettings.ExportVersionToString(AcadExportVersion.R2018));
                }

                if (!IsRealDWG())
                {
                    combobox.Items.Add(
                        AutocadFileSettings.ExportVersionToString(AcadExportVersion.R2020));
                }

                if (!IsRealDWG() || !isImportingDxf)
                {
                    combobox.Items.Add(
                        AutocadFileSettings.ExportVersionToString(AcadExportVersion.R23));
                }

                string acadVersion =
                    AutocadFileSettings.ExportVersionToString(UserSettings.Default.FileSettings.Autocad.ExportVersion);

                // The stored version is compared by its string form. If it is not offered, for
                // example R2020 stored while RealDWG is in use, the first item, R14, is selected
                // instead.
                bool foundItem = false;
                foreach (object item in combobox.Items)
                {
                    if ((string)item == acadVersion)
                    {
                        combobox.SelectedItem = acadVersion;
                        foundItem = true;
                        break;
                    }
                }

                if (!foundItem)
                {
                    combobox.SelectedIndex = 0;
                }

                return;
            }
        }

        private void InitializeUnitsComboBox()
        {
            while (true)
            {
                // The units list is enabled only while the override setting is on. With no active
                // window the list is left unfilled, because there is no document to take the
                // length scale from.
                unitsComboBox.Enabled = UserSettings.Default.FileSettings.Autocad.OverrideExportUnits;
                var mainWindow = InteractionWindow.ActiveWindow;
                if (mainWindow == null) return;
                // The same document length scale is passed to SetUnitsFromComboBox when the user
                // later picks a unit.
                AutocadDrawingImportOptionsControl.LoadModelSpaceUnitsList(unitsComboBox, unitsComboBox_SelectedIndexChanged,
                    DocumentUnitHelper.GetDocumentLengthScale(
                        DocManager.Instance.GetContext(mainWindow.Document)));
                return;
            }
        }

        void overrideUnits_CheckedChanged(object sender, EventArgs e)
        {
            while (true)
            {
                using (new SetFlag(ignoreSettingsChanged, true, true))
                {
                    UserSettings.Default.FileSettings.Autocad.OverrideExportUnits = overrideUnits.Checked;
                    unitsComboBox.Enabled = overrideUnits.Checked;
                }

                // RefreshControls runs after the flag scope has ended, since toggling the override
                // changes whether the units list applies.
                ParentDialog.RefreshControls(this);
                return;
            }
        }

        void unitsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            while (true)
            {
                using (new SetFlag(ignoreSettingsChanged, true, true))
                {
                    // Takes the length scale from the active window's document, as
                    // InitializeUnitsComboBox did when it filled the list.
                    AutocadDrawingImportOptionsControl.SetUnitsFromComboBox(unitsComboBox,
                        DocumentUnitHelper.GetDocumentLengthScale(
                            DocManager.Instance.GetContext(InteractionWindow.ActiveWindow.Document)));
                }

                return;
            }
        }

        /// <summary>
        /// Every call hides and disables the view label and combo box, whatever state the resources
        /// gave them.
        /// </summary>
        private void InitializeViewComboBox()
        {
            label2.Visible = false;
            label2.Enabled = false;
            viewComboBox.Visible = false;
            viewComboBox.Enabled = false;
        }

        void viewComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            while (true)
            {
                using (new SetFlag(ignoreSettingsChanged, true, true))
                {
                    // The selected position is cast straight to AutocadExportViewProjection, so
                    // the list order must match the enum's values.
                    AutocadExportViewProjection index = (AutocadExportViewProjection)viewComboBox.SelectedIndex;
                    UserSettings.Default.FileSettings.Autocad.ExportViewProjection = index;
                }

                return;
            }
        }

        void SettingsChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            while (true)
            {
                if (!ignoreSettingsChanged)
                {
                    InitializeVersionComboBox(versionComboBox);
                    InitializeIncludeDrawingFormat();
                    InitializeScaledDWGOutput();
                    // This check box has no Initialize method of its own and is set from the
                    // setting directly.
                    overrideUnits.Checked = UserSettings.Default.FileSettings.Autocad.OverrideExportUnits;
                    InitializeUnitsComboBox();
                    InitializeViewComboBox();
                    ParentDialog.RefreshControls(this);
                }

                return;
            }
        }

        void versionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            while (true)
            {
                using (new SetFlag(ignoreSettingsChanged, true, true))
                {
                    // The selected display string is parsed back into an AcadExportVersion with
                    // StringToExportVersion.
                    UserSettings.Default.FileSettings.Autocad.ExportVersion =
                        AutocadFileSettings.StringToExportVersion(versionComboBox.SelectedItem.ToString());
                }

                return;
            }
        }

        /// <summary>
        /// True when the session's DWG export uses the RealDWG implementation, which narrows the
        /// version list.
        /// </summary>
        static bool IsRealDWG()
        {
            return Session.Current.DwgExport == DwgImplementation.RealDWG;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                AutoCadFileOptionsControl.AllowChangingOfDwgTranslatorOptions = true;
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each child control takes its text and layout from this type's resources, and all are
        /// added to Controls. No event handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AcadExportOptionsControl));
            label1 = new Label();
            versionComboBox = new ComboBox();
            optionsButton = new Button();
            scaleDWGOutput = new CheckBox();
            includeDrawingFormat = new CheckBox();
            label2 = new Label();
            viewComboBox = new ComboBox();
            label3 = new Label();
            unitsComboBox = new ComboBox();
            overrideUnits = new CheckBox();
            SuspendLayout();

            // label1
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";

            // versionComboBox
            versionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            versionComboBox.FormattingEnabled = true;
            resources.ApplyResources(versionComboBox, "versionComboBox");
            versionComboBox.Name = "versionComboBox";

            // optionsButton
            resources.ApplyResources(optionsButton, "optionsButton");
            optionsButton.Name = "optionsButton";
            optionsButton.Tag = "shorttext";
            optionsButton.UseVisualStyleBackColor = true;

            // scaleDWGOutput
            resources.ApplyResources(scaleDWGOutput, "scaleDWGOutput");
            scaleDWGOutput.Name = "scaleDWGOutput";
            scaleDWGOutput.UseVisualStyleBackColor = true;

            // includeDrawingFormat
            resources.ApplyResources(includeDrawingFormat, "includeDrawingFormat");
            includeDrawingFormat.Name = "includeDrawingFormat";
            includeDrawingFormat.UseVisualStyleBackColor = true;

            // label2
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";

            // viewComboBox
            viewComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            viewComboBox.FormattingEnabled = true;
            resources.ApplyResources(viewComboBox, "viewComboBox");
            viewComboBox.Name = "viewComboBox";

            // label3
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";

            // unitsComboBox
            unitsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            unitsComboBox.FormattingEnabled = true;
            resources.ApplyResources(unitsComboBox, "unitsComboBox");
            unitsComboBox.Name = "unitsComboBox";

            // overrideUnits
            resources.ApplyResources(overrideUnits, "overrideUnits");
            overrideUnits.Name = "overrideUnits";
            overrideUnits.UseVisualStyleBackColor = true;

            // AcadExportOptionsControl
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(overrideUnits);
            Controls.Add(includeDrawingFormat);
            Controls.Add(scaleDWGOutput);
            Controls.Add(optionsButton);
            Controls.Add(label3);
            Controls.Add(unitsComboBox);
            Controls.Add(label2);
            Controls.Add(viewComboBox);
            Controls.Add(label1);
            Controls.Add(versionComboBox);
            MinimumSize = new Size(295, 51);
            Name = "AcadExportOptionsControl";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
