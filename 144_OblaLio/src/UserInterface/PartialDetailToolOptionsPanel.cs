/*
 * The code half of the options panel; the constructor only builds the designer layout.
 */
using OblaLio.UICommands;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace OblaLio.UserInterface
{
    partial class PartialDetailToolOptionsPanel : BaseToolOptionsPanel
    {
        public PartialDetailToolOptionsPanel()
        {
            InitializeComponent();
        }
    }
}
