using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.UICommands;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A ribbon button bound to a UI command the way the main window binds them (UICommandManager.SetUICommand),
    /// clicked with the mouse in its ribbon bar.
    /// </summary>
    public class RibbonCommandTests
    {
        /// <summary>A ribbon bar the test can press and release the mouse on.</summary>
        class PressableRibbonBar : RibbonBar
        {
            public void ClickOn(BaseItem item)
            {
                Rectangle bounds = item.Bounds;
                var e = new MouseEventArgs(MouseButtons.Left, 1, bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2, 0);
                OnMouseDown(e);
                OnMouseUp(e);
            }
        }

        static void RunOnRibbon(UICommand command, System.Action<PressableRibbonBar, ButtonItem> act)
        {
            using (var form = new Form())
            {
                var bar = new PressableRibbonBar { Dock = DockStyle.Fill };
                form.Controls.Add(bar);
                var button = new ButtonItem("pullButtonItem", "Pull");
                bar.Items.Add(button);
                UICommandManager.Instance.SetUICommand(button, command);
                form.Show();
                bar.RecalcLayout();
                try
                {
                    act(bar, button);
                }
                finally
                {
                    UICommandManager.Instance.RemoveUICommand(command);
                }
            }
        }

        [Fact]
        public void ClickOnARibbonButtonRunsTheCommandBoundToIt()
        {
            var command = new UICommand { CommandName = "RibbonCommandTests.Pull" };
            System.ComponentModel.IComponent clicked = null;
            int runs = 0;
            command.Execute += (sender, e) => { runs++; clicked = e.Component; };

            RunOnRibbon(command, (bar, button) =>
            {
                bar.ClickOn(button);

                Assert.Equal(1, runs);
                Assert.Same(button, clicked);
            });
        }

        [Fact]
        public void ACommandItsRefreshDisablesDoesNotRunOnAClick()
        {
            var command = new UICommand { CommandName = "RibbonCommandTests.Disabled" };
            int runs = 0;
            command.Execute += (sender, e) => runs++;
            command.Update += (sender, e) => ((UICommand)sender).Enabled = false;

            RunOnRibbon(command, (bar, button) =>
            {
                bar.ClickOn(button);

                Assert.Equal(0, runs);
                Assert.False(button.Enabled);
            });
        }
    }
}
