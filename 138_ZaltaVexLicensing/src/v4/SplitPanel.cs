/*
 * Builds a two-column panel: a 170-pixel side panel holding a logo or icon plus a 1-pixel
 * splitter, and a body panel filling the rest. Subclasses add their controls into SidePanel and
 * BodyPanel. Icon and Logo are kept in fields until the window handle exists, then OnHandleCreated
 * applies them. Only one of the two is visible at a time. UpdateFromTheme applies theme colours
 * and images and picks a default icon when none was supplied.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZaltaVex.Licensing.v4
{
    internal class SplitPanel : SuperFormPanel
    {
        protected SplitPanel(Limit limit) : base(limit)
		{
			this.DockPadding.All = 0;
			InitializeComponent();
			SidePanel.BackgroundImageLayout = ImageLayout.None;
			BodyPanel.BackgroundImageLayout = ImageLayout.None;
			SidePanel.OffsetBackgroundImage = true;
			SidePanel.Paint += new PaintEventHandler(SidePanel_Paint);
		}

		/// <summary>
		/// Only in the designer: fills a black 170 by 21 strip at the bottom of the side panel.
		/// </summary>
		private void SidePanel_Paint(object sender, PaintEventArgs e)
		{
			if (DesignMode)
			{
				e.Graphics.FillRectangle(Brushes.Black, new Rectangle(0, Height - 21, 170, 21));
			}
		}

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.SidePanel = new ZaltaVex.Licensing.v4.GradientPanel();
            this._logo = new ZaltaVex.Licensing.v4.BufferedPictureBox();
            this._icon = new System.Windows.Forms.PictureBox();
            this._sideSplitter = new ZaltaVex.Licensing.v4.GradientPanel();
            this.BodyPanel = new SplitPanel.SplitBufferedPanel();
            this.SidePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // SidePanel
            // 
            this.SidePanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(151)))), ((int)(((byte)(226)))));
            this.SidePanel.Controls.Add(this._logo);
            this.SidePanel.Controls.Add(this._icon);
            this.SidePanel.Controls.Add(this._sideSplitter);
            this.SidePanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.SidePanel.GradientOffset = new System.Drawing.Point(0, 30);
            this.SidePanel.GradientScale = new System.Drawing.Point(200, 75);
            this.SidePanel.GradientStyle = ZaltaVex.Licensing.v3.GradientStyle.Radial;
            this.SidePanel.Image = null;
            this.SidePanel.ImageOffset = new System.Drawing.Point(15, 45);
            this.SidePanel.Location = new System.Drawing.Point(8, 8);
            this.SidePanel.Name = "SidePanel";
            this.SidePanel.Size = new System.Drawing.Size(170, 405);
            this.SidePanel.TabIndex = 1;
            // 
            // _logo
            // 
            this._logo.BackColor = System.Drawing.Color.Transparent;
            this._logo.Location = new System.Drawing.Point(20, 20);
            this._logo.Name = "_logo";
            this._logo.OffsetBackgroundImage = false;
            this._logo.Size = new System.Drawing.Size(130, 115);
            this._logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this._logo.TabIndex = 3;
            this._logo.TabStop = false;
            this._logo.Visible = false;
            // 
            // _icon
            // 
            this._icon.BackColor = System.Drawing.Color.Transparent;
            this._icon.Location = new System.Drawing.Point(92, 30);
            this._icon.Name = "_icon";
            this._icon.Size = new System.Drawing.Size(48, 48);
            this._icon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this._icon.TabIndex = 1;
            this._icon.TabStop = false;
            this._icon.Visible = false;
            // 
            // _sideSplitter
            // 
            this._sideSplitter.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(253)))), ((int)(((byte)(255)))));
            this._sideSplitter.Dock = System.Windows.Forms.DockStyle.Right;
            this._sideSplitter.GradientAngle = 90F;
            this._sideSplitter.GradientOffset = new System.Drawing.Point(0, 25);
            this._sideSplitter.GradientScale = new System.Drawing.Point(100, 75);
            this._sideSplitter.GradientStyle = ZaltaVex.Licensing.v3.GradientStyle.Reflected;
            this._sideSplitter.Image = null;
            this._sideSplitter.ImageOffset = new System.Drawing.Point(0, 0);
            this._sideSplitter.Location = new System.Drawing.Point(169, 0);
            this._sideSplitter.Name = "_sideSplitter";
            this._sideSplitter.Size = new System.Drawing.Size(1, 405);
            this._sideSplitter.TabIndex = 0;
            // 
            // BodyPanel
            // 
            this.BodyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BodyPanel.Location = new System.Drawing.Point(178, 8);
            this.BodyPanel.Name = "BodyPanel";
            this.BodyPanel.Size = new System.Drawing.Size(498, 405);
            this.BodyPanel.TabIndex = 0;
            // 
            // SplitPanel
            // 
            this.Controls.Add(this.BodyPanel);
            this.Controls.Add(this.SidePanel);
            this.Name = "SplitPanel";
            this.Size = new System.Drawing.Size(684, 421);
            this.SidePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

		protected GradientPanel SidePanel;
		private PictureBox _icon;
		private BufferedPictureBox _logo;
		private GradientPanel _sideSplitter;
		protected BufferedPanel BodyPanel;

		private Image _iconImage;
		private Image _logoImage;
		private bool _usedDefaultIcon;
		private string _defaultIconName = "DefaultIcon";

		/// <summary>
		/// Paints the parent's background shifted by its own position, so the body matches the
		/// parent surface. Saving and restoring the Graphics state keeps the transform from
		/// reaching later painting.
		/// </summary>
		private sealed class SplitBufferedPanel : BufferedPanel
		{
			protected override void OnPaint(PaintEventArgs e)
			{
				SuperFormPanel parent = Parent as SuperFormPanel;
				if (parent != null)
				{
					GraphicsState s = e.Graphics.Save();
					e.Graphics.TranslateTransform(-Left, -Top);
					parent.PaintPanelBackground(e);
					e.Graphics.Restore(s);
					return;
				}
				base.OnPaint (e);
			}
		}

		[Category("Appearance")]
		public Image Icon
		{
			get
			{
				if (IsHandleCreated == false)
				{
					return _iconImage;
				}
				return _icon.Image;
			}
			set
			{
				// Before the handle exists the image is only cached; OnHandleCreated replays it.
				if (IsHandleCreated == false)
				{
					_iconImage = value;
				}
				else
				{
					_iconImage = value;
					_icon.Image = SuperForm.GetScaledImage(value, _icon.Image);
					// A non-null icon hides and clears any logo; the icon then shows only while
					// the logo is hidden.
					if (value != null)
					{
						_logo.Visible = false;
						_logoImage = null;
						_logo.Image = SuperForm.GetScaledImage(null, _logo.Image);
					}
					_icon.Visible = (_logo.Visible == false && _icon.Image != null);
				}
				_usedDefaultIcon = false;
			}
		}

		[Category("Appearance")]
		public Image Logo
		{
			get
			{
				if (IsHandleCreated == false)
				{
					return _logoImage;
				}
				return _logo.Image;
			}
			set
			{
				if (IsHandleCreated == false)
				{
					_logoImage = value;
				}
				else
				{
					_logoImage = value;
					_logo.Image = SuperForm.GetScaledImage(value, _logo.Image);
					// A null logo hides the logo box and lets an already loaded icon reappear.
					_logo.Visible = (value != null);
					_icon.Visible = (_logo.Visible == false && _icon.Image != null);
				}
				_usedDefaultIcon = false;
			}
		}

		[DefaultValue("DefaultIcon")]
		[Category("Appearance")]
		public string DefaultIconName
		{
			get
			{
				return _defaultIconName;
			}
			set
			{
				_defaultIconName = value;
			}
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated (e);

			// Load cached images
			if (_iconImage != _icon.Image)
			{
				Icon = _iconImage;
			}
			// Icon is replayed first. Because its setter clears a cached logo when given an image,
			// replay order matters.
			if (_logoImage != _logo.Image)
			{
				Logo = _logoImage;
			}

			// Make sure _icon and _logo don't both appear, but allow none to
			_icon.Visible = (_logo.Visible == false && _iconImage != null);
		}

		internal protected override void UpdateFromTheme()
		{
			base.UpdateFromTheme ();

			SidePanel.BackColor = _superForm.Theme.Colors["SidePanel", "Panel", "Base"];
			SidePanel.BackColor2 = _superForm.Theme.Colors["SideFade", "BaseHighHigh"];
			_sideSplitter.BackColor2 = _superForm.Theme.Colors["SideSplitter", "BaseHighlight"];
			_sideSplitter.BackColor = _superForm.Theme.Colors["SideSplitterFade", "SidePanel", "Panel", "Base"];

			// A theme "Side" image replaces the splitter line; without one the splitter shows.
			Bitmap sideImage = _superForm.Theme.Images["Side"];
			if (sideImage == null)
			{
				_sideSplitter.Visible = true;
				SidePanel.BackgroundImage = null;
			}
			else
			{
				_sideSplitter.Visible = false;
				SidePanel.BackgroundImage = SuperForm.GetScaledImage(sideImage, SidePanel.BackgroundImage);
			}
			SidePanel.Image = SuperForm.GetScaledImage(_superForm.Theme.Images["SideBrand"], SidePanel.Image);

			// Loads the default icon, if one has not been provided
			if (_usedDefaultIcon || (_logo.Image == null && _icon.Image == null && _logoImage == null && _iconImage == null))
			{
				// Load from the theme, if available
				if (_defaultIconName != null)
				{
					// The first comma-separated name is the theme key, and the whole list is
					// passed as fallbacks. Images over 48 pixels in either dimension go to Logo:
					// 64 by 32 becomes a logo, 48 by 48 an icon.
					string[] iconNames = _defaultIconName.Split(',');
					Image icon = _superForm.Theme.Images[iconNames[0], iconNames];
					if (icon != null)
					{
						if (icon.Width > 48 || icon.Height > 48)
						{
							Logo = icon;
						}
						else
						{
							Icon = icon;
						}
					}
					else
					{
						// The loop stops at the first name giving a non-null built-in image;
						// unknown names map to the keys image.
						foreach (string iconName in iconNames)
						{
							switch (iconName)
							{
								case "DefaultInfoIcon":
									Icon = Images.BigInfo_png;
									break;
								case "DefaultWarningIcon":
									Icon = Images.BigWarning_png;
									break;
								default:
									Icon = Images.BigKeys_png;
									break;
							}
							if (Icon != null)
								break;
						}
					}
				}
				else
				{
					Icon = Images.BigKeys_png;
				}
				// Marks the icon as a default so the next theme update replaces it. Setting Icon
				// or Logo later clears this flag.
				_usedDefaultIcon = true;
			}
		}
    }
}
