/*
 * A Label under its own type name, with no behaviour added beyond the base Label.
 */
using RalvoLio.ViewModels.Script;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;

namespace RalvoLio.Controls.Script
{
    public class ScriptEditorReplayBlockItemLabel : Label
    {
        public ScriptEditorReplayBlockItemLabel()
        {
        }
    }
}
