/*
 * Keeps a SketchUp version combo and the stored SketchUp export version in step, in both
 * directions. Selecting an entry converts its text through nameConverter and stores it.
 * SettingsChanged converts the stored version back to text and selects the matching entry. The
 * inSettingsChanged flag blocks SettingsChanged from running again while it updates the combo
 * itself.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;



#endregion

namespace OblaLio
{
    /// <summary>
    /// Custom ControlPanel for a SaveFileDialog.
    /// Do not localize any string settings in this file.
    /// </summary>
    [ToolboxItem( false )]
    internal class SketchUpExportOptionsControl : BaseFileDialogPanelControl
    {
        private readonly SketchUpVersionNameConverter nameConverter = new SketchUpVersionNameConverter();
        /// <summary>
        /// Marks that SettingsChanged is already updating the combo, so that a nested notification
        /// is ignored.
        /// </summary>
        private Flag inSettingsChanged;

        private void versionComboBox_SelectedIndexChanged( object sender, System.EventArgs e )
        {
            // The converter's result is ignored; an unknown name leaves the stored version
            // unchanged.
            nameConverter.SetSketchUpExportVersionFromString( versionComboBox.SelectedItem.ToString() );
        }

        private void SettingsChanged( object sender, System.ComponentModel.PropertyChangedEventArgs e )
        {
            // Returns at once while inSettingsChanged is set, so a notification raised by the
            // combo update inside the SetFlag scope below does nothing.
            if ( inSettingsChanged )
                return;

            using ( new SetFlag( inSettingsChanged, true, true ) )
            {
                string currentVersion = nameConverter.ConvertToString( UserSettings.Default.FileSettings.SketchUp.ExportVersion );
                // The entry is assigned only when it differs, which avoids firing the selection
                // event again with the same value.
                if ( currentVersion != versionComboBox.SelectedItem as string )
                    versionComboBox.SelectedItem = currentVersion;
            }
        }

        #region Component Designer generated code

        private IContainer components;
        private Label label1;
        private ComboBox versionComboBox;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager( typeof( SketchUpExportOptionsControl ) );
            this.label1 = new Label();
            this.versionComboBox = new ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources( this.label1, "label1" );
            this.label1.Name = "label1";
            // 
            // versionComboBox
            // 
            this.versionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.versionComboBox.FormattingEnabled = true;
            resources.ApplyResources( this.versionComboBox, "versionComboBox" );
            this.versionComboBox.Name = "versionComboBox";
            // 
            // SketchUpExportOptionsControl
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add( this.label1 );
            this.Controls.Add( this.versionComboBox );
            this.MinimumSize = new Size( 295, 32 );
            this.Name = "SketchUpExportOptionsControl";
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        #endregion
    }
}
