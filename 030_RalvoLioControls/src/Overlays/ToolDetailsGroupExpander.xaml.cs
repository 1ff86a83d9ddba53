/*
 * Declares an Expander subtype for tool details groups, with an empty constructor.
 */
namespace RalvoLio.Controls.Overlays
{
    public class ToolDetailsGroupExpander : System.Windows.Controls.Expander
    {
        public ToolDetailsGroupExpander()
        {
        }
    }
}
