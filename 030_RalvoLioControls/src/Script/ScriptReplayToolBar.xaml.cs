/*
 * Code-behind for a toolbar whose content and bindings come from its XAML; the constructor only
 * loads that markup.
 */
using RalvoLio.ViewModels.Script;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace RalvoLio.Controls.Script
{
    /// <summary>
    /// Interaction logic for ScriptReplayToolBar.xaml
    /// </summary>
    public partial class ScriptReplayToolBar : UserControl
    {
        public ScriptReplayToolBar()
        {
            InitializeComponent();
        }
    }
}
