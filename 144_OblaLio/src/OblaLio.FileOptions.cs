/*
 * Subclasses the DotNetBar ItemPanel with an empty OnHandleCreated, so the base handler never runs
 * when the handle is created.
 */
using System;
using System.Windows.Forms;

using OblaLio.UserInterface;
namespace OblaLio
{
    class InterruptItemPanel : DevComponents.DotNetBar.ItemPanel
    {
        protected override void OnHandleCreated(EventArgs e) {
        }
    }
}
