using System.Windows;
using System.Windows.Controls;

namespace RalvoLio.Controls.Script
{
    /// <summary> Represents a script editor toolbar control.
    /// </summary>
    public partial class ScriptEditorToolBar : UserControl
    {
        #region Constructors

        /// <summary> Creates a new ScriptEditorToolBar.
        /// </summary>
        public ScriptEditorToolBar()
        {
            // Loads the toolbar layout defined in XAML.
            InitializeComponent();
        }

        #endregion Constructors
    }
}
