/*
 * Code-behind for a parameter toolbar whose content comes from its XAML; the constructor only
 * loads that markup.
 */
using RalvoLio.ViewModels.Script;
using System.Windows;
using System.Windows.Controls;

namespace RalvoLio.Controls.Script
{
    /// <summary>
    /// Interaction logic for ScriptReplayParameterToolBar.xaml
    /// </summary>
    public partial class ScriptReplayParameterToolBar : UserControl
    {
        public ScriptReplayParameterToolBar()
        {
            InitializeComponent();
        }
    }
}
