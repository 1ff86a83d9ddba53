using System;
using System.Windows;
using System.Windows.Controls;

namespace RalvoLio.Controls.Script
{
    /// <summary> Represents a script editor version control.
    /// </summary>
    public partial class ScriptEditorVersionControl : UserControl
    {
        #region Constructors

        /// <summary> Creates a new ScriptEditorVersionControl.
        /// </summary>
        public ScriptEditorVersionControl()
        {
            // Loads the version prompt layout defined in XAML.
            InitializeComponent();
        }

        #endregion Constructors
    }

    /// <summary> Represents a Version Prompt control.
    /// </summary>
    public class VersionPromptLabel : Label
    {}
}
