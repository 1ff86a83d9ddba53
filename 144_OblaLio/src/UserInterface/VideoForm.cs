/*
 * One shared window that shows a file in a picture box by setting its image location, with a close
 * button. ShowForm reuses the single static instance and recreates it once disposed. On close, the
 * size and position are saved in statics, so the next showing reopens there; the first showing is
 * centered on the main form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
	public class VideoForm : UIBaseForm
	{
		private static VideoForm form;
		private static Point? location;
		private static Size? size;

		private IContainer components;
		private PictureBox pictureBox1;
		private Button closeButton;
	
		public static void ShowForm(string filename)
		{
			if (form == null || form.IsDisposed)
			{
				form = new VideoForm();
			}
			else if (form.Visible)
			{
				form.Play(filename);
				return;
			}

			form.Text = License.Instance.RenameForOEM(form.Text);
			form.Text = OEMConfig.Instance.AdjustProductName(form.Text, true, false);
			if (size != null)
			{
				form.Size = (Size)size;
			}
			if (location == null)
			{
				Form mainForm = ApplicationHelper.Instance.MainForm;
				location = FormHelper.CenterFormOnParent(mainForm, form);
			}
			form.Location = (Point)location;

			form.Play(filename);
			form.Show(ApplicationHelper.Instance.MainForm);
		}

		private VideoForm()
		{
			this.InitializeComponent();
		}

		private void Play(string filename)
		{
			pictureBox1.ImageLocation = filename;
		}

		private void closeButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
			// Saved after the base close handling so that ShowForm can restore them for a new or
			// reshown form.
			location = this.Location;
			size = this.Size;
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(VideoForm));
			this.pictureBox1 = new PictureBox();
			this.closeButton = new Button();
			((ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.BackColor = Color.White;
			this.pictureBox1.BorderStyle = BorderStyle.FixedSingle;
			this.pictureBox1.ImageLocation = Properties.Resources.String1;
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			resources.ApplyResources(this.closeButton, "closeButton");
			this.closeButton.Name = "closeButton";
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new EventHandler(this.closeButton_Click);
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.pictureBox1);
			this.DoubleBuffered = true;
			this.Name = "VideoForm";
			((ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
