/*
 * Code-behind that only builds the toolbar's XAML content.
 */
namespace RalvoLio.ScriptEditor
{
    public partial class ScriptEditorToolBar2
    {
        public ScriptEditorToolBar2()
        {
            InitializeComponent();
        }
    }
}
