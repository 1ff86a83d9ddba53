/*
 * Puts the main form's script editor control inside a fill-docked ElementHost and shows it as a
 * dock item whose title comes from resources.
 */
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using DevComponents.DotNetBar;

namespace OblaLio
{
    internal class ScriptEditorDockItem : PanelDockItem
    {
		ElementHost host;

        public ScriptEditorDockItem(MainForm mainForm)
            : base("scriptEditorDockItem")
        {
            host = new ElementHost { Dock = DockStyle.Fill, Child = mainForm.Views.ScriptEditor.Control };
            Control = host;
        }

        public void FormClosing(object sender, System.ComponentModel.CancelEventArgs args)
        {
            bool visible = Visible;
        }
		
		protected override string TitleText
		{
			get { return Properties.Resources.ScriptEditor; }
		}

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // The base is disposed first and the host after it, and any exception from the host's
            // disposal is swallowed so the dispose path completes.
            if (disposing)
            {
				try
                {
                    host.Dispose();
                }
                catch {; }
            }
        }
    }
}
