/*
 * A UserControl subclass whose empty constructor adds no state or behavior.
 */
using System.Windows.Controls;

namespace RalvoLio.Controls.Script;

public class ScriptEditorSmartVariableResultsTableRow : UserControl
{
    public ScriptEditorSmartVariableResultsTableRow()
    {
    }
}
