/*
 * Shows InfoText as markup in a label and opens clicked links. InfoText must be set before the
 * form loads, because OnLoad copies it into the label only once.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;

namespace OblaLio.Updater
{
	public partial class UpdateInfoForm : Office2007Form
	{
		private string infoText = string.Empty;

		public UpdateInfoForm()
		{
			InitializeComponent();
			RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(eOffice2007ColorScheme.Silver);
		}

		public string InfoText
		{
			get { return infoText; }
			set { infoText = value; }
		}

		protected override void OnLoad(EventArgs e)
		{
			infoLabel.MarkupLinkClick += infoLabel_MarkupLinkClick;
			infoLabel.Text = infoText;
			infoLabel.RecalcLayout();
			itemPanel1.RecalcLayout();
			base.OnLoad(e);
		}

		static private void infoLabel_MarkupLinkClick(object sender, MarkupLinkClickEventArgs e)
		{
			// Process.Start passes the link target to the shell, which opens it with the default
			// handler.
			Process.Start(e.HRef);
		}
	}
}
