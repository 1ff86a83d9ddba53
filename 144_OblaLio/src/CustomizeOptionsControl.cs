/*
 * Options page for customizing the ribbon's quick access toolbar (QAT). On load it copies the
 * ribbon's own QAT dialog captions onto the embedded customize panel and resizes the add and
 * remove buttons to fit that text. It then shifts and narrows the QAT list to make room, and fills
 * the panel from the ribbon. The ribbon takes the panel's edits only when SaveChanges runs.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Ribbon;
using OblaLio.UserInterface;

namespace OblaLio
{
	class CustomizeOptionsControl : BaseOptionsPanelControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private PanelEx panelEx1;
		private QatCustomizePanel qatCustomizePanel1;

		public CustomizeOptionsControl()
		{
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// In the designer there is no running application, so the ribbon lookups below are
			// skipped.
			if (DesignMode) return;

            var ribbon = Application.Instance.ApplicationForm.RibbonControl;

            qatCustomizePanel1.Text = ribbon.SystemText.QatDialogCaption;
            qatCustomizePanel1.buttonAddToQat.Text = ribbon.SystemText.QatDialogAddButton;
            qatCustomizePanel1.buttonRemoveFromQat.Text = ribbon.SystemText.QatDialogRemoveButton;
            qatCustomizePanel1.labelCategories.Text = ribbon.SystemText.QatDialogCategoriesLabel;
            qatCustomizePanel1.checkQatBelowRibbon.Text = ribbon.SystemText.QatDialogPlacementCheckbox;

            // The width the two buttons gained is read back so the layout can give up the same
            // amount elsewhere.
            int buttonTextExtraWidth =
                FormHelper.ResizeControlsToFitText(
                    new Control[] { qatCustomizePanel1.buttonAddToQat, qatCustomizePanel1.buttonRemoveFromQat },
                    10);
                
            // The gap passed here is the current distance from the commands list to the add
            // button, so the QAT list is placed that same distance to the right.
            FormHelper.PositionControlToRight(qatCustomizePanel1.buttonAddToQat, qatCustomizePanel1.itemPanelQat,
                qatCustomizePanel1.buttonAddToQat.Location.X - qatCustomizePanel1.itemPanelCommands.Bounds.Right);
            qatCustomizePanel1.itemPanelQat.Width -= buttonTextExtraWidth;

            qatCustomizePanel1.LoadItems(ribbon);
            DisableControlsIfNecessary();

            if (MinimalHelper.Instance.IsMinimalSr && GraphicsSceneContext.SpecialResultsActive)
            {
                MinimalHelper.Instance.SetMinimalControlColors(this, true, true);
                // Minimal colors are applied again to the command list on every category change.
                qatCustomizePanel1.comboCategories.SelectedIndexChanged += (o, args) =>
                    MinimalHelper.Instance.SetMinimalControlColors(qatCustomizePanel1.itemPanelCommands, true, true);
            }
        }

        public override bool SaveChanges()
        {
            // The ribbon is updated from the panel before the base save, whose result is returned.
            Application.Instance.ApplicationForm.RibbonControl.ApplyQatCustomizePanelChanges(qatCustomizePanel1);
            return base.SaveChanges();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit dispose, not from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof (CustomizeOptionsControl));
			panelEx1 = new PanelEx();
			qatCustomizePanel1 = new QatCustomizePanel();
			SuspendLayout();
			// 
			// panelEx1
			// 
			resources.ApplyResources(panelEx1, "panelEx1");
			panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			panelEx1.ColorSchemeStyle = eDotNetBarStyle.Office2007;
			panelEx1.Name = "panelEx1";
			panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
			panelEx1.Style.Border = eBorderType.SingleLine;
			panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			panelEx1.Style.BorderSide = eBorderSide.Bottom;
			panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			panelEx1.Style.GradientAngle = 90;
			// 
			// qatCustomizePanel1
			// 
			resources.ApplyResources(qatCustomizePanel1, "qatCustomizePanel1");
			qatCustomizePanel1.BackColor = System.Drawing.Color.Transparent;
			qatCustomizePanel1.Name = "qatCustomizePanel1";
			// 
			// CustomizeOptionsControl
			// 
			resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(panelEx1);
			Controls.Add(qatCustomizePanel1);
            MinimumSize = new System.Drawing.Size(400, 0);
			Name = "CustomizeOptionsControl";
			Controls.SetChildIndex(qatCustomizePanel1, 0);
			Controls.SetChildIndex(panelEx1, 0);
			ResumeLayout(false);
		}
		#endregion
	}
}
