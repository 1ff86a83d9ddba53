/*
 * Provides a small borderless window, kept out of the taskbar, that holds one pulsing button for
 * aborting running work. The owner builds it once from the interrupt command. It then calls
 * ShowButton to place, colour, show and activate it, and HideButton to hide it. A click signals
 * abort to both default modelers, interrupts the current session, tries to abort scripts and stops
 * the pulse.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

using OblaLio.Core;
using OblaLio.Modeler;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Commands;
using DevComponents.DotNetBar;
using Shortcut = OblaLio.UICommands.Shortcut;
using OblaLio.Properties;


namespace OblaLio
{
	public class InterruptButtonForm : Form
	{
        private readonly SuperTooltip superTooltip;
        private System.ComponentModel.IContainer components;
        private InterruptItemPanel itemPanel;
        private ButtonItem buttonItem;

        protected override CreateParams CreateParams
        {
            get
            {
                var result = base.CreateParams;
                // The extra extended style bit is added only at run time, so the form designer
                // keeps working with the unmodified base parameters.
                if (!DesignMode)
                {
                    result.ExStyle |= 0x80;
                }
                return result;
            }
        }

        /// <summary>
        /// Builds the hidden button form at the given place; its button tells what it does with the
        /// interrupt command's text and hint.
        /// </summary>
        public InterruptButtonForm(UICommand interruptCommand, Point location, Size size)
        {
            InitializeComponent();
            Location = location;
            Size = size;
            // The tooltip header and body are copied from the command's Text and Hint once, here,
            // so later changes to the command do not reach the tooltip.
            superTooltip = new SuperTooltip();
            superTooltip.SetSuperTooltip(buttonItem, new SuperTooltipInfo { HeaderText = interruptCommand.Text, BodyText = interruptCommand.Hint, FooterVisible = false });
        }

        /// <summary>
        /// Position, size and gradient colours are applied to the form, the panel and the button
        /// together so all three stay the same size; the button then pulses until a click stops it.
        /// </summary>
        public void ShowButton(Point location, Size size, Color color1, Color color2)
        {
            while (true)
            {
                Location = location;
                Size = size;
                itemPanel.Size = size;
                buttonItem.Size = size;
                itemPanel.BackgroundStyle.BackColor = color1;
                itemPanel.BackgroundStyle.BackColor2 = color2;
                Visible = true;
                Activate();
                buttonItem.Pulse();
                return;
            }
        }

        public void HideButton()
        {
            Visible = false;
        }

        private void buttonItem_Click(object sender, EventArgs e)
        {
            while (true)
            {
                // Both modelers are signalled before the session is interrupted; the script abort
                // runs last inside a catch-all, so an exception there cannot keep StopPulse from
                // running.
                DefaultModeler.Modeler.SignalAbort();
                DefaultModeler.MeshModeler.SignalAbort();

                Session.Current.Interrupt();

                try
                {
                    UserInterface.ScriptHelper.SignalAbort();
                }
                catch
                {
                }
                buttonItem.StopPulse();

                return;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            while (true)
            {
                itemPanel = new InterruptItemPanel();
                buttonItem = new ButtonItem();
                SuspendLayout();
                // 
                // itemPanel
                // 
                itemPanel.BackColor = Color.Transparent;
                itemPanel.BackgroundStyle.BackColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
                itemPanel.BackgroundStyle.BackColorGradientAngle = 90;
                itemPanel.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
                itemPanel.BackgroundStyle.BorderColor = Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
                itemPanel.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
                itemPanel.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
                itemPanel.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
                itemPanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                itemPanel.BackgroundStyle.CornerTypeBottomLeft = DevComponents.DotNetBar.eCornerType.Square;
                itemPanel.BackgroundStyle.CornerTypeBottomRight = DevComponents.DotNetBar.eCornerType.Square;
                itemPanel.BackgroundStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Square;
                itemPanel.BackgroundStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Square;
                itemPanel.ContainerControlProcessDialogKey = true;
                itemPanel.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem});
                itemPanel.ItemSpacing = 0;
                itemPanel.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
                itemPanel.LicenseKey = "<DOTNETBAR_LICENSE_KEY>";
                itemPanel.Location = new Point(0, 0);
                itemPanel.Margin = new Padding(0);
                itemPanel.Name = "itemPanel";
                itemPanel.ResizeItemsToFit = false;
                itemPanel.Size = new Size(24, 22);
                itemPanel.TabIndex = 1;
                itemPanel.Text = "itemPanel";
                // 
                // buttonItem
                // 
                buttonItem.FixedSize = new Size(24, 22);
                buttonItem.Image = Properties.ImageResources.InterruptButton;
                buttonItem.Name = "buttonItem";
                buttonItem.Click += new EventHandler(buttonItem_Click);
                // 
                // InterruptButtonForm
                // 
                AutoScaleDimensions = new SizeF(6F, 13F);
                AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                BackColor = Color.White;
                ClientSize = new Size(24, 22);
                ControlBox = false;
                Controls.Add(itemPanel);
                FormBorderStyle = FormBorderStyle.None;
                MaximizeBox = false;
                MinimizeBox = false;
                Name = "InterruptButtonForm";
                ShowIcon = false;
                ShowInTaskbar = false;
                SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
                StartPosition = FormStartPosition.Manual;
                Text = "InterruptButtonForm";
                ResumeLayout(false);
                return;
            }

        }
    }
}
