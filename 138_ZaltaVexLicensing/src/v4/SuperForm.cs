/*
 * Hosts licensing panels one at a time in a fixed dialog, with a themed header, a footer strip of
 * buttons and logo, and a support panel that slides up from the footer. ShowPanel swaps the hosted
 * panel and can push the outgoing panel and the current theme onto stacks. When form effects are
 * on and Terminal Services is not in use, ShowPanel cross-fades between bitmaps of the client
 * area. Return pops the panel stack and runs the popped panel's callback, then either reshows that
 * panel or closes the form with DialogResult OK, while GetResult pumps messages until such a
 * callback arrives. Theme changes are batched through a timer and applied by UpdateFromTheme,
 * which also makes DPI-scaled copies of theme images that the form owns until Dispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Management;
using System.Reflection;
using System.Security.Permissions;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	internal sealed class SuperForm : Form
	{
		/// <summary>
		/// Holds a theme for each push in ShowPanel; a show without push pops one, so going back to
		/// a panel restores the theme it was shown with.
		/// </summary>
		private readonly Stack _themeStack;
		private readonly BlankPanel _blankPanel;
		/// <summary>
		/// Overlay kept in front of everything in the client panel. Fade(before, null, 0) freezes a
		/// snapshot while controls change underneath, and Fade(before, after, n) then animates to
		/// the new look; Finished completes the showing of the active panel.
		/// </summary>
		private readonly CrossFadeControl _fader;
		/// <summary>
		/// Panel currently shown; ShowPanel(null, ...) sets it back to null.
		/// </summary>
		private SuperFormPanel _activePanel;

		#region Controls

		private GradientPanel _supportPanel;
		private GradientPanel _supportLabelGradient;
		private ShadowLabel _supportLabel;
		private GradientPanel _headerPanel;
		private GradientPanel _headerPanelSplitter;
		private ShadowLabel _titleLabel;
		private ShadowLabel _subTitleLabel;
		private BufferedPanel _hostPanel;
		private BufferedPanel _clientPanel;
		private GradientPanel _bottomPanel;
		private GradientPanel _controlPanel;
		private PictureBox _logoImage;
		private SkinnedButton _helpIcon;

		#endregion

		/// <summary>
		/// Read once from AutoScaleFactor at the end of InitializeComponent and then used to scale
		/// panels, footer controls, their spacing and theme images; empty or 1x means theme images
		/// are used unscaled.
		/// </summary>
		private SizeF _scaleFactor;
		private System.Threading.Timer _themeTimer;

		/// <summary>
		/// Each Changed event restarts a one-shot 100 ms timer (period -1), so a burst of changes
		/// leads to a single UpdateFromTheme 100 ms after the last one, run on a timer thread and
		/// marshalled by UpdateFromTheme itself.
		/// </summary>
		private void _theme_Changed(object sender, ChangeEventArgs e)
		{
			if (_themeTimer == null)
			{
				// A due time of -1 creates the timer stopped; only the Change call below arms it.
				_themeTimer = new System.Threading.Timer(InvokeUpdateFromTheme, null, -1, -1);
			}
			_themeTimer.Change(100, -1);
		}

		/// <summary>
		/// The timer can fire after the form is gone, so a disposed form is skipped.
		/// </summary>
		private void InvokeUpdateFromTheme(object state)
		{
			if (!this.IsDisposed) UpdateFromTheme();
		}

		#region IDisposable Members

		private delegate void DisposeDelegate(bool disposing);

		/// <summary>
		/// A call from another thread is re-posted to the UI thread with BeginInvoke and returns at
		/// once, so cleanup always runs on the owning thread. The finalizer path (disposing false)
		/// only reaches base. Otherwise the theme subscription, the timer, every hosted panel, the
		/// lazily built fonts and the scaled image copies are released before base disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (this.InvokeRequired)
			{
				if (this.IsDisposed) return;
				this.BeginInvoke(new DisposeDelegate(this.Dispose), new object[] { disposing });
				return;
			}
			if (this.IsDisposed) return;
			if (!disposing) { base.Dispose(disposing); return; }
			if (_theme != null) _theme.Changed -= _theme_Changed;
			if (_themeTimer != null) _themeTimer.Dispose();
			foreach (IDisposable panel in _hostedPanels) panel.Dispose();
			if (_mediumFont != null) _mediumFont.Dispose();
			if (_headerFont != null) _headerFont.Dispose();
			if (_titleFont != null) _titleFont.Dispose();
			if (_fieldFont != null) _fieldFont.Dispose();
			if (_fixedFont != null) _fixedFont.Dispose();
			foreach (Image img in _scaledImages) img.Dispose();
			// This class overrides DestroyHandle to clear _activated only, so real handle
			// destruction is requested here through base.
			base.DestroyHandle();
			base.Dispose(disposing);
		}

		#endregion

		#region Creation

		/// <summary>A licensing form for the validation <paramref name="context"/>, in the default theme (DefaultBaseColor).</summary>
		internal SuperForm(SecureLicenseContext context)
		{
			// The stacks, lists and theme must exist before InitializeComponent, because the
			// designer code and later theme updates read them.
			_context = context;
			_themeStack = new Stack();
			_hostedPanels = new ArrayList();
			_panelStack = new Stack();
			_waitStack = new Stack();
			_scaledImages = new List<Image>();
			_blankPanel = new BlankPanel();
			_fader = new CrossFadeControl();
			_fader.Finished += _fader_Finished;
			_theme = new SuperFormTheme(SuperFormTheme.DefaultBaseColor);
			_theme.Changed += _theme_Changed;
			// The fader is added after the designer controls and brought to the front so that its
			// snapshots cover the whole client panel.
			InitializeComponent();
			_clientPanel.Controls.Add(_fader);
			_fader.BringToFront();
		}

		/// <summary>
		/// Lays the controls out at 96 DPI with Dpi autoscaling. The header panel and help icon
		/// start hidden; ShowPanel, SetHeader and ClearBottomControls decide when they appear.
		/// _scaleFactor is captured only if still empty.
		/// </summary>
		private void InitializeComponent()
		{
			_logoImage = new PictureBox();
			_clientPanel = new BufferedPanel();
			_supportPanel = new GradientPanel();
			_supportLabelGradient = new GradientPanel();
			_supportLabel = new ShadowLabel();
			_hostPanel = new BufferedPanel();
			_headerPanel = new GradientPanel();
			_subTitleLabel = new ShadowLabel();
			_headerPanelSplitter = new GradientPanel();
			_titleLabel = new ShadowLabel();
			_bottomPanel = new GradientPanel();
			_controlPanel = new GradientPanel();
			_helpIcon = new SkinnedButton();
			((System.ComponentModel.ISupportInitialize)(this._logoImage)).BeginInit();
			this._clientPanel.SuspendLayout();
			this._supportPanel.SuspendLayout();
			this._supportLabelGradient.SuspendLayout();
			this._headerPanel.SuspendLayout();
			this._bottomPanel.SuspendLayout();
			this._controlPanel.SuspendLayout();
			this.SuspendLayout();
			this._logoImage.BackColor = System.Drawing.Color.Transparent;
			this._logoImage.Location = new System.Drawing.Point(3, 3);
			this._logoImage.Name = "_logoImage";
			this._logoImage.Size = new System.Drawing.Size(134, 27);
			this._logoImage.TabIndex = 1;
			this._logoImage.TabStop = false;
			this._logoImage.Click += new System.EventHandler(this._logoImage_Click);
			this._clientPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this._clientPanel.Controls.Add(this._supportPanel);
			this._clientPanel.Controls.Add(this._hostPanel);
			this._clientPanel.Controls.Add(this._headerPanel);
			this._clientPanel.Controls.Add(this._bottomPanel);
			this._clientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._clientPanel.Location = new System.Drawing.Point(0, 0);
			this._clientPanel.Name = "_clientPanel";
			this._clientPanel.Size = new System.Drawing.Size(684, 463);
			this._clientPanel.TabIndex = 0;
			this._supportPanel.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this._supportPanel.BackColor2 = System.Drawing.Color.FromArgb(183, 213, 251);
			this._supportPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this._supportPanel.Controls.Add(this._supportLabelGradient);
			this._supportPanel.GradientAngle = 135F;
			this._supportPanel.Location = new System.Drawing.Point(-1, 404);
			this._supportPanel.Name = "_supportPanel";
			this._supportPanel.Size = new System.Drawing.Size(170, 19);
			this._supportPanel.TabIndex = 5;
			this._supportLabelGradient.BackColor2 = System.Drawing.Color.FromArgb(55, 88, 148);
			this._supportLabelGradient.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this._supportLabelGradient.Controls.Add(this._supportLabel);
			this._supportLabelGradient.GradientOffset = new System.Drawing.Point(140, 0);
			this._supportLabelGradient.GradientScale = new System.Drawing.Point(25, 0);
			this._supportLabelGradient.Location = new System.Drawing.Point(0, 1);
			this._supportLabelGradient.Name = "_supportLabelGradient";
			this._supportLabelGradient.Size = new System.Drawing.Size(170, 20);
			this._supportLabelGradient.TabIndex = 1;
			this._supportLabel.BackColor = System.Drawing.Color.Transparent;
			this._supportLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this._supportLabel.ForeColor = System.Drawing.Color.White;
			this._supportLabel.Location = new System.Drawing.Point(7, 1);
			this._supportLabel.Name = "_supportLabel";
			this._supportLabel.Size = new System.Drawing.Size(90, 15);
			this._supportLabel.TabIndex = 1;
			this._supportLabel.Text = "#UI_SupportInfo";
			this._supportLabel.Url = null;
			this._supportLabel.UseMediumFont = false;
			this._hostPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this._hostPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._hostPanel.Location = new System.Drawing.Point(0, 59);
			this._hostPanel.Name = "_hostPanel";
			this._hostPanel.Size = new System.Drawing.Size(684, 362);
			this._hostPanel.TabIndex = 0;
			this._headerPanel.BackColor = System.Drawing.Color.FromArgb(1, 53, 103);
			this._headerPanel.BackColor2 = System.Drawing.Color.FromArgb(1, 36, 71);
			this._headerPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this._headerPanel.Controls.Add(this._subTitleLabel);
			this._headerPanel.Controls.Add(this._headerPanelSplitter);
			this._headerPanel.Controls.Add(this._titleLabel);
			this._headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this._headerPanel.GradientAngle = 90F;
			this._headerPanel.GradientOffset = new System.Drawing.Point(0, 10);
			this._headerPanel.GradientStyle = ZaltaVex.Licensing.v3.GradientStyle.Reflected;
			this._headerPanel.Location = new System.Drawing.Point(0, 0);
			this._headerPanel.Name = "_headerPanel";
			this._headerPanel.Size = new System.Drawing.Size(684, 59);
			this._headerPanel.TabIndex = 1;
			this._headerPanel.Visible = false;
			this._subTitleLabel.BackColor = System.Drawing.Color.Transparent;
			this._subTitleLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this._subTitleLabel.ForeColor = System.Drawing.Color.White;
			this._subTitleLabel.Location = new System.Drawing.Point(18, 29);
			this._subTitleLabel.Name = "_subTitleLabel";
			this._subTitleLabel.Size = new System.Drawing.Size(660, 23);
			this._subTitleLabel.TabIndex = 1;
			this._subTitleLabel.Url = null;
			this._subTitleLabel.UseMediumFont = false;
			this._headerPanelSplitter.BackColor = System.Drawing.Color.FromArgb(64, 105, 174);
			this._headerPanelSplitter.BackColor2 = System.Drawing.Color.FromArgb(183, 213, 251);
			this._headerPanelSplitter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this._headerPanelSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._headerPanelSplitter.GradientStyle = ZaltaVex.Licensing.v3.GradientStyle.Reflected;
			this._headerPanelSplitter.Location = new System.Drawing.Point(0, 57);
			this._headerPanelSplitter.Name = "_headerPanelSplitter";
			this._headerPanelSplitter.Size = new System.Drawing.Size(684, 2);
			this._headerPanelSplitter.TabIndex = 0;
			this._titleLabel.BackColor = System.Drawing.Color.Transparent;
			this._titleLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this._titleLabel.ForeColor = System.Drawing.Color.White;
			this._titleLabel.Location = new System.Drawing.Point(9, 12);
			this._titleLabel.Name = "_titleLabel";
			this._titleLabel.Size = new System.Drawing.Size(669, 30);
			this._titleLabel.TabIndex = 0;
			this._titleLabel.Url = null;
			this._titleLabel.UseMediumFont = false;
			this._bottomPanel.BackColor = System.Drawing.Color.White;
			this._bottomPanel.BackColor2 = System.Drawing.Color.FromArgb(204, 204, 220);
			this._bottomPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this._bottomPanel.Controls.Add(this._controlPanel);
			this._bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._bottomPanel.GradientAngle = 90F;
			this._bottomPanel.Location = new System.Drawing.Point(0, 421);
			this._bottomPanel.Name = "_bottomPanel";
			this._bottomPanel.Size = new System.Drawing.Size(684, 42);
			this._bottomPanel.TabIndex = 0;
			this._controlPanel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this._controlPanel.BackColor = System.Drawing.Color.FromArgb(204, 204, 220);
			this._controlPanel.BackColor2 = System.Drawing.Color.White;
			this._controlPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this._controlPanel.Controls.Add(this._helpIcon);
			this._controlPanel.GradientAngle = -90F;
			this._controlPanel.Location = new System.Drawing.Point(0, 5);
			this._controlPanel.Name = "_controlPanel";
			this._controlPanel.Size = new System.Drawing.Size(684, 32);
			this._controlPanel.TabIndex = 0;
			this._helpIcon.AcceptsFocus = false;
			this._helpIcon.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._helpIcon.Location = new System.Drawing.Point(6, 4);
			this._helpIcon.Name = "_helpIcon";
			this._helpIcon.ShouldDrawFocus = false;
			this._helpIcon.Size = new System.Drawing.Size(24, 24);
			this._helpIcon.TabIndex = 0;
			this._helpIcon.UseVisualStyleBackColor = true;
			this._helpIcon.Visible = false;
			this._helpIcon.Click += new System.EventHandler(this._helpIcon_Click);
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(684, 463);
			this.Controls.Add(this._clientPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SuperForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SuperForm_KeyUp);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SuperForm_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this._logoImage)).EndInit();
			this._clientPanel.ResumeLayout(false);
			this._supportPanel.ResumeLayout(false);
			this._supportLabelGradient.ResumeLayout(false);
			this._headerPanel.ResumeLayout(false);
			this._bottomPanel.ResumeLayout(false);
			this._controlPanel.ResumeLayout(false);
			if (_scaleFactor == SizeF.Empty) _scaleFactor = this.AutoScaleFactor;
			this.ResumeLayout(false);

		}

		#endregion

		#region Properties

		private readonly SecureLicenseContext _context;
		public SecureLicenseContext Context { get { return _context; } }

		private SuperFormTheme _theme;
		/// <summary>
		/// A null value is replaced by a new default theme. A different instance moves the Changed
		/// subscription and is applied at once rather than through the timer; the same instance
		/// does nothing.
		/// </summary>
		public SuperFormTheme Theme
		{
			get { return _theme; }
			set
			{
				if (value == null) value = new SuperFormTheme(SuperFormTheme.DefaultBaseColor);
				if (!object.ReferenceEquals(_theme, value))
				{
					// _theme is never null here, because the constructor sets it and this setter
					// never stores null.
					_theme.Changed -= _theme_Changed;
					_theme = value;
					_theme.Changed += _theme_Changed;
					UpdateFromTheme();
				}
			}
		}

		#region Fonts

		private Font _mediumFont;
		/// <summary>
		/// Built on first read from the form font plus 3 points and cached until Dispose, so later
		/// changes to Font are not picked up.
		/// </summary>
		public Font MediumFont
		{
			get
			{
				if (_mediumFont == null) _mediumFont = new Font(this.Font.FontFamily, this.Font.Size + 3, this.Font.Style);
				return _mediumFont;
			}
		}

		private Font _fieldFont;
		/// <summary>
		/// Cached form font plus 4 points.
		/// </summary>
		public Font FieldFont
		{
			get
			{
				if (_fieldFont == null) _fieldFont = new Font(this.Font.FontFamily, this.Font.Size + 4, this.Font.Style);
				return _fieldFont;
			}
		}

		private Font _fixedFont;
		/// <summary>
		/// A 16 point regular monospace font taken from the first installed family in the list, or
		/// the generic monospace family if none is installed; cached until Dispose.
		/// </summary>
		public Font FixedFont
		{
			get
			{
				if (_fixedFont == null)
				{
					_fixedFont = GetInstalledFont(16, FontStyle.Regular, "Consolas", "Lucida Console", "Courier New") ?? new Font(FontFamily.GenericMonospace, 16, FontStyle.Regular);
				}
				return _fixedFont;
			}
		}

		/// <summary>
		/// GDI+ substitutes another family when the requested one is missing, so the created font's
		/// Name is compared with the requested name, ignoring case. A mismatch means the family is
		/// not installed, and that font is disposed. Returns null when no family matches or the
		/// list is empty.
		/// </summary>
		private Font GetInstalledFont(float size, FontStyle style, params string[] families)
		{
			foreach (string family in families)
			{
				Font font = new Font(family, size, style);
				if (string.Compare(font.Name, family, StringComparison.OrdinalIgnoreCase) == 0)
				{
					return font;
				}
				font.Dispose();
			}
			return null;
		}

		private Font _titleFont;
		/// <summary>
		/// Cached form font plus 5 points.
		/// </summary>
		public Font TitleFont
		{
			get
			{
				if (_titleFont == null) _titleFont = new Font(this.Font.FontFamily, this.Font.Size + 5, this.Font.Style);
				return _titleFont;
			}
		}

		private Font _headerFont;
		/// <summary>
		/// Cached bold form font plus 2 points.
		/// </summary>
		public Font HeaderFont
		{
			get
			{
				if (_headerFont == null) _headerFont = new Font(this.Font.FontFamily, this.Font.Size + 2, this.Font.Style | FontStyle.Bold);
				return _headerFont;
			}
		}

		#endregion

		#region Shadows

		private DropShadow _lightShadow;
		/// <summary>
		/// One shared shadow, created on first read with a 2 pixel offset on each axis.
		/// </summary>
		public DropShadow LightShadow
		{
			get
			{
				if (_lightShadow == null)
				{
					_lightShadow = new DropShadow();
					_lightShadow.Opacity = 0x13;
					_lightShadow.OffsetX = 2;
					_lightShadow.OffsetY = 2;
				}
				return _lightShadow;
			}
		}

		#endregion

		#endregion

		private const int CS_DROPSHADOW = 0x20000;

		/// <summary>
		/// Adds the drop-shadow window class style only when the OS record reports the WindowsXP or
		/// Windows2003 product.
		/// </summary>
		protected override CreateParams CreateParams
		{
			[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
			get
			{
				CreateParams cp = base.CreateParams;
				if (OSRecord.ThisMachine.Product == OSProduct.WindowsXP || OSRecord.ThisMachine.Product == OSProduct.Windows2003)
				{
					cp.ClassStyle |= CS_DROPSHADOW;
				}
				return cp;
			}
		}

		internal FormResult FormResult { get { return _formResult; } }

		public SuperFormPanel ActivePanel { get { return _activePanel; } }

		#region Private and Internal

		/// <summary>
		/// True once OnActivated has called Activate after the handle was made; DestroyHandle
		/// clears it.
		/// </summary>
		private bool _activated;
		/// <summary>
		/// Panel asked for while the form was still hidden with effects on; SetVisibleCore shows
		/// it, with _firstPush, once the form becomes visible.
		/// </summary>
		private SuperFormPanel _firstPanel;
		private bool _firstPush;
		/// <summary>
		/// Every panel that has had LoadPanel called; each is loaded once and disposed with the
		/// form.
		/// </summary>
		private readonly ArrayList _hostedPanels;
		/// <summary>
		/// Panels pushed by ShowPanel when they were replaced; Return pops them in reverse order.
		/// </summary>
		private readonly Stack _panelStack;
		/// <summary>
		/// Set after ShowPanel(null, ...) so that the next show does not push.
		/// </summary>
		private bool _noPushOnNext;
		/// <summary>
		/// True when Return closed the form. It tells OnClosing and OnClosed that the close was not
		/// a user close, and it ends GetResult wait loops.
		/// </summary>
		private bool _closedByReturn;
		/// <summary>
		/// One entry for each GetResult call still waiting; HandleSubPanelResult pops one to
		/// release the innermost waiter.
		/// </summary>
		private readonly Stack _waitStack;
		private FormResult _waitResult;
		private FormResult _formResult;
		/// <summary>
		/// Distance from the footer's right edge at which the next bottom control's right side
		/// goes; ClearBottomControls resets it to 8.
		/// </summary>
		private int _nextControlEdge;
		/// <summary>
		/// Cleared by each ShowPanel and set by SetHeader, so the header shows only if the new
		/// panel asked for one.
		/// </summary>
		private bool _headerSet;

		/// <summary>
		/// Only clears _activated, so the next activation calls Activate again; Dispose destroys
		/// the handle through base.
		/// </summary>
		protected override void DestroyHandle()
		{
			_activated = false;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
		}

		/// <summary>
		/// Calls Activate again on the first activation after the handle was made. The form stays
		/// TopMost while active (OnDeactivate clears it), and the active panel is told of each
		/// activation.
		/// </summary>
		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			if (!_activated)
			{
				_activated = true;
				this.Activate();
			}
			this.TopMost = true;
			if (_activePanel != null) _activePanel.FormActivated();

		}

		protected override void OnDeactivate(EventArgs e)
		{
			base.OnDeactivate(e);
			this.TopMost = false;
		}

		/// <summary>
		/// The active panel can veto closing through CanClose. A close not started by Return clears
		/// the panel stack first, so Return takes its empty-stack path: it hides the panel, marks
		/// the form closed by Return and sets DialogResult OK with QuitForm and SkipResultCallback
		/// as the result.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			if (_activePanel != null && !_activePanel.CanClose)
			{
				e.Cancel = true;
			}
			else if (!_closedByReturn)
			{
				_panelStack.Clear();
				Return(FormResult.QuitForm | FormResult.SkipResultCallback);
			}
		}

		/// <summary>
		/// With form effects on, hiding goes through the private Control.SetState via reflection
		/// instead of the base path; if that throws, the exception is shown and base hides the
		/// form. Showing calls Activate. A deferred first panel is shown only after base makes the
		/// form visible, so ShowPanel does not defer it again, and StartPosition then becomes
		/// Manual.
		/// </summary>
		protected override void SetVisibleCore(bool value)
		{
			if (this._context.SupportInfo.UseFormEffects)
			{
				if (!value)
				{
					try
					{
						MethodInfo mi = typeof(Control).GetMethod("SetState", BindingFlags.NonPublic | BindingFlags.Instance);
						mi.Invoke(this, new object[] { 0x2, false });
						return;
					}
					catch (Exception ex)
					{
						MessageBoxEx.ShowException(ex);
					}
				}
				else
				{
					Activate();
					if (_firstPanel != null)
					{
						base.SetVisibleCore(value);
						ShowPanel(_firstPanel, _firstPush);
						this.StartPosition = FormStartPosition.Manual;
						return;
					}
				}
			}
			base.SetVisibleCore(value);
		}

		/// <summary>
		/// A close not made by Return records FormResult.Closed. When the form is hidden and
		/// effects are on, the ShowPanel(null, false) call that follows only clears the deferred
		/// first panel.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			if (!_closedByReturn)
			{
				_panelStack.Clear();
				_formResult = FormResult.Closed;
			}
			this.ShowPanel(null, false);
		}

		#endregion

		#region Panels

		/// <summary>
		/// Opens the URL that UpdateFromTheme stored in the logo's Tag from the theme's company
		/// URL.
		/// </summary>
		private void _logoImage_Click(object sender, EventArgs e)
		{
			Uri uri = _logoImage.Tag as Uri;
			if (uri != null) SharedToolbox.OpenUrl(uri.ToString(), true);
		}

		/// <summary>
		/// Shows without pushing, so the outgoing panel is not saved and one saved theme, if any,
		/// is popped.
		/// </summary>
		public void ShowPreviewPanel(SuperFormPanel panel)
		{
			ShowPanel(panel, false);
		}

		private delegate void ShowPanelDelegate(SuperFormPanel panel, bool push);

		/// <summary>
		/// While the form is hidden with effects on, or with no context, the request is only
		/// recorded for SetVisibleCore. Otherwise the call is marshalled to the UI thread, the
		/// client is snapshotted and frozen under the fader, and the outgoing panel and theme are
		/// pushed or a saved theme is restored. The footer is then reset and the panel is loaded
		/// once, initialized, localized and hosted, either cross-faded in or shown at once.
		/// </summary>
		internal void ShowPanel(SuperFormPanel panel, bool push)
		{
			if (!this.Visible && (_context == null || _context.SupportInfo.UseFormEffects))
			{
				_firstPanel = panel;
				_firstPush = push;
				return;
			}
			_firstPanel = null;
			using (Toolbox.ThreadBoost(ThreadPriority.Highest))
			{
				Thread.CurrentThread.Priority = ThreadPriority.Highest;

				Bitmap beforeControl = null;
				Bitmap afterControl = null;
				// The deferral check and the clearing of _firstPanel above run on the calling
				// thread before the call is marshalled.
				if (this.InvokeRequired)
				{
					this.Invoke(new ShowPanelDelegate(ShowPanel), new object[] { panel, push });
					return;
				}
				if (_noPushOnNext)
				{
					push = false;
					_noPushOnNext = false;
				}
				bool useEffects = _context.SupportInfo.UseFormEffects && !Toolbox.IsTerminalServices;
				if (useEffects)
				{
					beforeControl = GetClientBitmap();
				}
				// Focus is moved out of the footer and the host panel before their controls are
				// cleared and replaced.
				if (_controlPanel.ContainsFocus) this.SelectNextControl(_controlPanel, true, true, true, true);
				// The host holds at most the one hosted panel, so Controls[0] is the outgoing
				// panel; a BlankPanel is never saved.
				if (push && _hostPanel.Controls.Count > 0 && !(_hostPanel.Controls[0] is BlankPanel))
				{
					_panelStack.Push(_hostPanel.Controls[0]);
				}
				if (_hostPanel.ContainsFocus) this.SelectNextControl(_hostPanel, true, true, true, true);
				_headerSet = false;
				if (useEffects && beforeControl != null) _fader.Fade(beforeControl, null, 0);
				// Stack.ToArray lists the top first, so the last element is the theme saved by the
				// first push. Example: saved [B (top), A] gives themes {B, A}, and Theme becomes
				// A, so a nested push starts from the base theme. A show without push pops the top
				// saved theme and applies it only if it differs from the current one.
				if (push)
				{
					_themeStack.Push(_theme);
					_theme.MakeReadOnly();
					if (_themeStack.Count > 1)
					{
						object[] themes = _themeStack.ToArray();
						Theme = themes[themes.Length - 1] as SuperFormTheme;
					}
				}
				else if (_themeStack.Count > 0)
				{
					SuperFormTheme theme = _themeStack.Pop() as SuperFormTheme;
					if (!(object.ReferenceEquals(theme, _theme))) Theme = theme;
				}
				// Cleared so that the new panel sets its own accept and cancel buttons.
				this.AcceptButton = null;
				this.CancelButton = null;
				if (panel != null)
				{
					_activePanel = panel;
					ClearBottomControls();
					// The form is attached before LoadPanel and InitializePanel so that the panel
					// can call back into it.
					panel._superForm = this;
					if (!(this._hostedPanels.Contains(panel)))
					{
						this._hostedPanels.Add(panel);
						panel.LoadPanel(this.Context);
					}
					panel.Dock = DockStyle.Fill;
					panel.InitializePanel();
					// A footer button with a DialogResult other than None would close the modal
					// form when clicked, so all are reset to None.
					foreach (Control ctl in _controlPanel.Controls)
					{
						if (ctl is Button) ((Button)(ctl)).DialogResult = DialogResult.None;
					}
					UpdateFromTheme();
					SR.LocalizeControl(panel, true);
					KeepSupportVisible(panel.KeepSupportVisible);
					if (!panel.KeepSupportVisible) HideSupportPanel();
				}
				// The header stays hidden when both labels are empty; otherwise it shows only if
				// SetHeader ran during this show.
				if (_titleLabel.Text.Length == 0 && _subTitleLabel.Text.Length == 0) _headerPanel.Visible = false;
				else _headerPanel.Visible = _headerSet;
				if (panel != null)
				{
					// With effects, PanelShown(true) and the clearing of _firstInitialization wait
					// for _fader_Finished; if the snapshot failed (null), the direct path below is
					// used. Either way a panel is scaled only on its first showing.
					if (useEffects && beforeControl != null)
					{
						_hostPanel.Controls.Clear();
						_hostPanel.Controls.Add(panel);
						panel.PanelShown(false);
						if (panel._firstInitialization) panel.Scale(_scaleFactor);
						afterControl = GetClientBitmap();
						_fader.Fade(beforeControl, afterControl, 65);
					}
					else
					{
						_hostPanel.Controls.Clear();
						_hostPanel.Controls.Add(panel);
						panel.PanelShown(false);
						if (panel._firstInitialization) panel.Scale(_scaleFactor);
						panel.PanelShown(true);
						panel._firstInitialization = false;
					}
					// A newly shown panel starts a new round, so waits in GetResult can run again.
					_closedByReturn = false;
				}
				else
				{
					// The old panel control stays in the host; only the active reference is
					// dropped, and the next show will not push.
					_noPushOnNext = true;
					_activePanel = null;
				}
			}
		}

		/// <summary>
		/// Completes the work that the effects path of ShowPanel deferred until the fade ends.
		/// </summary>
		private void _fader_Finished(object sender, EventArgs e)
		{
			if (_activePanel != null)
			{
				_activePanel.PanelShown(true);
				_activePanel._firstInitialization = false;
			}
		}

		/// <summary>
		/// Returns null if the client panel cannot be captured; the caller owns the bitmap. A
		/// visible support panel is captured separately and drawn over the client image at its
		/// location.
		/// </summary>
		private Bitmap GetClientBitmap()
		{
			using (Toolbox.ThreadBoost(ThreadPriority.Highest))
			{
				Bitmap bmpClient = Toolbox.GetControlAsBitmap(this._clientPanel);
				if (bmpClient == null) return null;
				if (_supportPanel.Visible)
				{
					using (Bitmap bmpSupport = Toolbox.GetControlAsBitmap(_supportPanel))
					{
						using (Graphics g = Graphics.FromImage(bmpClient))
						{
							g.DrawImage(bmpSupport, _supportPanel.Location);
						}
					}
				}
				return bmpClient;
			}
		}

		/// <summary>
		/// With panels stacked, the top one gets HandleSubPanelResult as its callback and a wait
		/// entry is pushed. Messages are pumped every 10 ms until that entry is popped, the form is
		/// disposed or it is closed by Return; in the last two cases _waitResult is whatever was
		/// stored before. Example: waits at level 1 and then nested at level 2; the inner callback
		/// pops back to 1, and the outer keeps waiting until 0. With an empty stack _formResult is
		/// returned without waiting.
		/// </summary>
		internal FormResult GetResult()
		{
			if (_panelStack.Count > 0)
			{
				SuperFormPanel panel = _panelStack.Peek() as SuperFormPanel;
				panel._callBack = this.HandleSubPanelResult;
				_waitStack.Push(panel);
				int waitLevel = _waitStack.Count;
				while (_waitStack.Count == waitLevel && !this.IsDisposed && !_closedByReturn)
				{
					Application.DoEvents();
					Thread.Sleep(10);
				}
				return _waitResult;
			}
			else
			{
				return _formResult;
			}
		}

		private delegate void ReturnDelegate(FormResult result);

		private void HandleSubPanelResult(FormResult result)
		{
			_waitStack.Pop();
			_waitResult = result;
		}

		/// <summary>
		/// Called from another thread on a disposed form, this only marks the form closed with
		/// DialogResult OK. The DontReshowPanel flag is removed from the stored result and kept as
		/// keepShowing. The popped panel's callback is cleared before it runs, so it fires at most
		/// once. If the callback leaves a different entry on top of the stack than before (for
		/// example a panel pushed by a new ShowPanel), that entry is swapped for the popped panel
		/// and Return stops there.
		/// </summary>
		internal void Return(FormResult result)
		{
			if (this.InvokeRequired)
			{
				if (this.IsDisposed)
				{
					_closedByReturn = true;
					this.DialogResult = DialogResult.OK;
				}
				else
				{
					this.Invoke(new ReturnDelegate(this.Return), new object[] { result });
				}
				return;
			}
			bool keepShowing = ((result & FormResult.DontReshowPanel) != 0);
			result &= ~FormResult.DontReshowPanel;
			_formResult = result;
			if (_panelStack.Count > 0)
			{
				SuperFormPanel panel = _panelStack.Pop() as SuperFormPanel;
				if (panel._callBack != null)
				{
					PanelResultHandler callBack = panel._callBack;
					panel._callBack = null;
					object priorTop = null;
					if (_panelStack.Count > 0) priorTop = _panelStack.Peek();
					callBack(result);
					if (priorTop != null || _panelStack.Count > 0)
					{
						if (_panelStack.Count > 0 && !object.ReferenceEquals(_panelStack.Peek(), priorTop))
						{
							_panelStack.Pop();
							_panelStack.Push(panel);
							return;
						}
					}
				}
				// Retry closes the form instead of reshowing. On Success, a panel with
				// _skipPopOnSuccess is not reshown either.
				if (result == FormResult.Retry)
				{
					this.ShowPanel(null, false);
					_closedByReturn = true;
					this.DialogResult = DialogResult.OK;
				}
				else
				{
					if (panel._skipPopOnSuccess) keepShowing |= (result == FormResult.Success);
					if (!keepShowing) this.ShowPanel(panel, false);
				}
			}
			else
			{
				this.ShowPanel(null, false);
				_closedByReturn = true;
				this.DialogResult = DialogResult.OK;
			}
		}
		#endregion

		#region Controls

		/// <summary>
		/// Places controls right to left. Example at scale 1.25 with a footer 684 wide, edge 8 and
		/// a 75 wide control: Left = 684 - 8 - 75 = 601, the default buffer of 8 becomes 10, and
		/// the edge grows to 93, so the next control ends 10 pixels further left. A control at Top
		/// 0 is centred vertically, and tab stops are brought to the front with TabIndex 0.
		/// </summary>
		internal void AddBottomControl(Control ctrl, int buffer)
		{
			ShadowLabel sl = ctrl as ShadowLabel;
			if (sl != null) sl.DropShadow.Visible = false;
			_controlPanel.Controls.Add(ctrl);
			ctrl.Scale(_scaleFactor);
			ctrl.Left = _controlPanel.Right - _nextControlEdge - ctrl.Width;
			if (buffer == -1) buffer = 8;
			buffer = (int)Math.Round((double)(buffer * _scaleFactor.Width), 0);
			_nextControlEdge = (_nextControlEdge + buffer) + ctrl.Width;
			if (ctrl.Top == 0) ctrl.Top = (_controlPanel.Height - ctrl.Height) / 2;
			if (ctrl.TabStop)
			{
				ctrl.BringToFront();
				ctrl.TabIndex = 0;
			}
			ctrl.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		}

		/// <summary>
		/// Keeps only the logo and, when the context asks for it, the help icon. The logo's left
		/// margin equals its top margin, after the help icon and an 8 pixel gap when the icon is
		/// shown.
		/// </summary>
		internal void ClearBottomControls()
		{
			_controlPanel.Controls.Clear();
			_controlPanel.Controls.Add(_logoImage);
			_helpIcon.Visible = _context.ShowHelpButton;
			if (_context.ShowHelpButton)
			{
				_controlPanel.Controls.Add(_helpIcon);
				_logoImage.Left = _helpIcon.Right + 8 + _logoImage.Top;
			}
			else
			{
				_logoImage.Left = _logoImage.Top;
			}
			this._nextControlEdge = 8;
		}
		#endregion

		#region Headers

		/// <summary>
		/// The toggle is animated only when the form is visible, the header's visibility actually
		/// changes, no fade is running and the active panel is past its first showing; otherwise it
		/// is set directly. A subtitle shrinks the title to 18 pixels and shows the subtitle;
		/// without one the title is 30 pixels tall.
		/// </summary>
		internal void SetHeader(string title, string subTitle)
		{
			_headerSet = true;
			if (this.Visible && _headerPanel.Visible != (title != null) && !_fader.IsFading && _activePanel != null && !_activePanel.FirstInitialization)
			{
				this.ShowControlsWithEffects((title != null), _headerPanel, _titleLabel, _subTitleLabel);
			}
			else
			{
				_headerPanel.Visible = (title != null);
			}
			_titleLabel.Text = SR.GetString(title);
			_subTitleLabel.Text = SR.GetString(subTitle);
			if (subTitle != null)
			{
				_titleLabel.Height = 18;
				_subTitleLabel.Visible = true;
			}
			else
			{
				_subTitleLabel.Visible = false;
				_titleLabel.Height = 30;
			}
		}
		#endregion

		#region Polish and UI Effects

		private delegate DialogResult MethodInvokerForm();

		private delegate DialogResult ShowDialogWithEffectsDelegate(Form form);

		/// <summary>
		/// Without effects the dialog is shown on the thread that owns it. From another thread, a
		/// form with no handle is shown by invoking this method on the UI thread so that this form
		/// becomes its owner, while one that has a handle is shown with no owner. With effects the
		/// client is snapshotted, BlurClient is posted so that it runs once the modal loop pumps
		/// messages, and after the dialog closes the snapshot is restored at once and the fader
		/// hidden; the using block disposes the snapshot.
		/// </summary>
		internal DialogResult ShowDialogWithEffects(Form form)
		{
			Check.NotNull(form, "form");
			if (!_context.SupportInfo.UseFormEffects || Toolbox.IsTerminalServices)
			{
				if (form.InvokeRequired)
				{
					return (DialogResult)form.Invoke(new MethodInvokerForm(form.ShowDialog));
				}
				else if (this.InvokeRequired)
				{
					if (!form.IsHandleCreated)
					{
						return (DialogResult)this.Invoke(new ShowDialogWithEffectsDelegate(this.ShowDialogWithEffects), form);
					}
					else
					{
						return form.ShowDialog(null);
					}
				}
				else
				{
					return form.ShowDialog(this);
				}
			}
			else
			{
				if (this.InvokeRequired && !form.IsHandleCreated)
				{
					return (DialogResult)this.Invoke(new ShowDialogWithEffectsDelegate(this.ShowDialogWithEffects), form);
				}
				Bitmap beforePreviewClient = GetClientBitmap();
				using (beforePreviewClient)
				{
					this.BeginInvoke((MethodInvoker)this.BlurClient);
					DialogResult result;
					if (form.InvokeRequired)
					{
						result = (DialogResult)form.Invoke(new MethodInvokerForm(form.ShowDialog));
					}
					else
					{
						result = form.ShowDialog(this.InvokeRequired ? null : this);
					}
					_fader.Fade(beforePreviewClient, null, 0);
					if (_fader.InvokeRequired)
					{
						this._fader.Invoke((MethodInvoker)this._fader.Update);
						this._fader.Invoke((MethodInvoker)this._fader.Hide);
					}
					else
					{
						this._fader.Update();
						this._fader.Hide();
					}
					return result;
				}
			}
		}

		private delegate void ShowControlsWithEffectsDelegate(TriBool show, params Control[] controls);

		/// <summary>
		/// A Default TriBool toggles each control's own visibility; any other value sets all of
		/// them to show.Resolve(true). With effects the change is hidden under a frozen snapshot
		/// and then faded in over 100.
		/// </summary>
		internal void ShowControlsWithEffects(TriBool show, params Control[] controls)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new ShowControlsWithEffectsDelegate(this.ShowControlsWithEffects), show, controls);
				return;
			}
			bool useFade = _context.SupportInfo.UseFormEffects && !Toolbox.IsTerminalServices;
			Bitmap beforeFade = null;
			Bitmap afterFade = null;
			if (useFade)
			{
				beforeFade = GetClientBitmap();
				if (beforeFade != null) _fader.Fade(beforeFade, null, 0);
			}
			if (show == TriBoolValue.Default)
			{
				foreach (Control ctl in controls)
				{
					ctl.Visible = !ctl.Visible;
				}
			}
			else
			{
				bool visible = show.Resolve(true);
				foreach (Control ctl in controls)
				{
					ctl.Visible = visible;
				}
			}
			if (useFade)
			{
				afterFade = GetClientBitmap();
				_fader.Fade(beforeFade, afterFade, 100);
			}
		}

		/// <summary>
		/// Blurs a snapshot with a Gaussian convolution and darkens it with the theme's
		/// BaseDarkDark colour at alpha 64 of 255, then fades from the sharp image to the blurred
		/// one. The short sleep and DoEvents let pending painting run before the capture.
		/// </summary>
		internal void BlurClient()
		{
			if (!_context.SupportInfo.UseFormEffects) return;
			System.Threading.Thread.Sleep(10);
			Application.DoEvents();
			using (Toolbox.ThreadBoost(ThreadPriority.Highest))
			{
				Bitmap before = GetClientBitmap();
				Bitmap after = ImageEffects.Convolution(before, ImageEffects.CreateGaussianMatrix(6));
				using (Graphics g = Graphics.FromImage(after))
				{
					using (SolidBrush brush = new SolidBrush(Color.FromArgb(64, Theme.Colors["BaseDarkDark"])))
					{
						g.FillRectangle(brush, 0, 0, after.Width, after.Height);
					}
				}
				_fader.Fade(before, after, 50, true);
			}
		}
		#endregion

		#region Support Panel

		/// <summary>
		/// Guards the one-time building of the support panel.
		/// </summary>
		private bool _supportInitialized;
		private System.Windows.Forms.Timer _supportTimer;

		/// <summary>
		/// Stacks phone, email and website entries that the context provides; a phone number
		/// shorter than 20 characters gets the medium font and 8 pixels of padding. If any entry is
		/// added, the full bounds are saved in Tag for ShowSupportPanel, the panel is collapsed and
		/// hover handlers and the 100 ms hide timer are set up; otherwise the panel is hidden.
		/// </summary>
		private void InitializeSupportPanel()
		{
			if (_supportInitialized) return;
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(this.InitializeSupportPanel));
				return;
			}
			_supportInitialized = true;
			bool added = false;
			_supportPanel.Height += 8;
			if (_context.SupportInfo.Phone != null)
			{
				ShadowLabel label = new ShadowLabel();
				label.Text = _context.SupportInfo.Phone;
				if (label.Text.Length < 20)
				{
					label.Font = this.MediumFont;
					AddSupportControl(label, null, 8);
				}
				else
				{
					AddSupportControl(label, null, 0);
				}
				added = true;
			}
			if (_context.SupportInfo.Email != null)
			{
				ShadowLabel label = new ShadowLabel();
				label.Text = SR.GetString("UI_EmailSupport");
				label.Url = string.Format("mailto:{0}", _context.SupportInfo.Email);
				AddSupportControl(label, _context.SupportInfo.Email, 0);
				added = true;
			}
			if (_context.SupportInfo.Website != null)
			{
				ShadowLabel label = new ShadowLabel();
				string url = _context.SupportInfo.Website;
				label.Text = SR.GetString("UI_VisitSupportWebsite");
				label.Url = url;
				if (url.StartsWith("http://")) url = url.Substring(7);
				AddSupportControl(label, url, 0);
				added = true;
			}
			if (added)
			{
				SR.LocalizeControl(_supportPanel, true);
				_supportPanel.Top = _bottomPanel.Top - _supportPanel.Height;
				_supportPanel.Tag = _supportPanel.Bounds;
				this.HideSupportPanel();
				_supportPanel.MouseEnter += new EventHandler(_supportPanel_MouseEnter);
				_supportLabel.MouseEnter += new EventHandler(_supportPanel_MouseEnter);
				_supportLabelGradient.MouseEnter += new EventHandler(_supportPanel_MouseEnter);
				_supportPanel.MouseLeave += new EventHandler(_supportPanel_MouseLeave);
				_supportLabel.MouseLeave += new EventHandler(_supportPanel_MouseLeave);
				_supportLabelGradient.MouseLeave += new EventHandler(_supportPanel_MouseLeave);
				_supportTimer = new System.Windows.Forms.Timer();
				_supportTimer.Interval = 100;
				_supportTimer.Tick += new EventHandler(_supportTimer_Tick);
			}
			else
			{
				_supportPanel.Visible = false;
			}
		}

		private bool _keepSupportVisible;
		/// <summary>
		/// True expands the panel and stops MouseLeave from starting the hide timer. False does not
		/// collapse the panel here; ShowPanel collapses it afterwards.
		/// </summary>
		internal void KeepSupportVisible(bool keepVisible)
		{
			_keepSupportVisible = keepVisible;
			if (keepVisible) ShowSupportPanel();
		}

		/// <summary>
		/// Each control goes at the panel's current bottom, and the panel grows by its height plus
		/// addPadding. An optional small subText label goes just below: with height 50 and font
		/// size 8.25, Top = (int)(50 - 8.25 + 3) = 44, and the panel is then made to end at that
		/// label's bottom.
		/// </summary>
		private void AddSupportControl(Control ctl, string subText, int addPadding)
		{
			ctl.BackColor = Color.Transparent;
			ctl.Left = 8;
			ctl.Top = _supportPanel.Height;
			ctl.Width = _supportPanel.Width - 16;
			_supportPanel.Height += ctl.Height + addPadding;
			_supportPanel.Controls.Add(ctl);
			ctl.MouseEnter += new EventHandler(_supportPanel_MouseEnter);
			ctl.MouseLeave += new EventHandler(_supportPanel_MouseLeave);
			Label label = ctl as Label;
			if (label != null)
			{
				ShadowLabel sl = label as ShadowLabel;
				if (sl != null)
				{
					sl.LinkClicked += new EventHandler(shadowLabel_LinkClicked);
					sl.DropShadow.Opacity = 0x20;
				}
			}
			if (subText != null)
			{
				label = new Label();
				label.Text = subText;
				label.Font = new Font(this.Font.FontFamily, 7.5f, FontStyle.Regular);
				label.Left = 16;
				label.Top = (int)((_supportPanel.Height - this.Font.Size) + 3f);
				label.Width = _supportPanel.Width - 24;
				label.BackColor = Color.Transparent;
				label.ForeColor = Color.White;
				_supportPanel.Height = label.Bottom;
				_supportPanel.Controls.Add(label);
				label.BringToFront();
				label.MouseEnter += new EventHandler(_supportPanel_MouseEnter);
				label.MouseLeave += new EventHandler(_supportPanel_MouseLeave);
			}
		}

		/// <summary>
		/// Collapses the panel to the gradient title strip plus 1 pixel, resting on top of the
		/// bottom panel; a strip 20 pixels tall gives a 21 pixel panel.
		/// </summary>
		private void HideSupportPanel()
		{
			_supportPanel.SetBounds(
				0,
				_bottomPanel.Top - _supportLabelGradient.Height - 1,
				_supportPanel.Width,
				_supportLabelGradient.Height + 1
			);
		}

		/// <summary>
		/// Restores the size saved in Tag, bottom-aligned on the footer, and stops the hide timer.
		/// It does nothing before InitializeSupportPanel has saved the bounds, and a saved Tag
		/// means the timer exists.
		/// </summary>
		private void ShowSupportPanel()
		{
			if (_supportPanel.Tag != null)
			{
				Rectangle panelBounds = (Rectangle)_supportPanel.Tag;
				_supportPanel.SetBounds(
					panelBounds.X,
					_bottomPanel.Top - panelBounds.Height,
					panelBounds.Width,
					panelBounds.Height
				);
				_supportTimer.Stop();
				_supportTimer.Interval = 100;
			}
		}

		/// <summary>
		/// Moving between child controls fires MouseLeave and then MouseEnter, so the hide timer is
		/// stopped before its 100 ms tick.
		/// </summary>
		private void _supportPanel_MouseEnter(object sender, EventArgs e)
		{
			ShowSupportPanel();
			_supportTimer.Stop();
		}

		private void _supportPanel_MouseLeave(object sender, EventArgs e)
		{
			if (!_keepSupportVisible) _supportTimer.Start();
		}

		/// <summary>
		/// The timer is not stopped here; it keeps collapsing the panel every 100 ms until
		/// ShowSupportPanel or MouseEnter stops it.
		/// </summary>
		private void _supportTimer_Tick(object sender, EventArgs e)
		{
			HideSupportPanel();
		}

		private void shadowLabel_LinkClicked(object sender, EventArgs e)
		{
			ShadowLabel label = sender as ShadowLabel;
			SharedToolbox.OpenUrl(label.Url, true);
		}

		#endregion

		/// <summary>
		/// Marshals to the UI thread, then sets the colours of the header, support panel, labels
		/// and footer controls from theme lookups by key name. A header image hides the splitter. A
		/// footer image makes the control strip transparent and stretches the image across the
		/// bottom panel; otherwise both take the footer gradient colours. The logo is limited to
		/// 134 by 27, centred vertically and placed after the help icon, with a hand cursor only
		/// when a company URL resolves. The active panel is notified last.
		/// </summary>
		private void UpdateFromTheme()
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(this.UpdateFromTheme));
				return;
			}
			_headerPanel.BackColor = _theme.Colors["Header", "BaseDark"];
			_headerPanel.BackColor2 = _theme.Colors["HeaderFade", "BaseDarkDark"];
			_supportLabelGradient.BackColor = _theme.Colors["SupportLabel", "Base"];
			_supportLabelGradient.BackColor2 = _theme.Colors["SupportLabelFade", "BaseDark"];
			_supportPanel.BackColor = _theme.Colors["SupportPanel", "Base"];
			_supportPanel.BackColor2 = _theme.Colors["SupportPanelFade", "BaseLightLight"];
			_headerPanelSplitter.BackColor2 = _theme.Colors["HeaderSplitter", "BaseHighHighHigh"];
			_headerPanelSplitter.BackColor = _theme.Colors["HeaderSplitterFade", "Header", "BaseDark"];
			_titleLabel.ForeColor = _theme.Colors["TitleText", "HeaderText", "Text"];
			_subTitleLabel.ForeColor = _theme.Colors["SubTitleText", "TitleText", "HeaderText", "Text"];
			_supportLabel.ForeColor = _theme.Colors["SupportTitleText", "HeaderText", "Text"];
			Color supportForeColor = _theme.Colors["SupportLabelText", "Text"];
			foreach (Control ctl in _supportPanel.Controls)
			{
				if (ctl is Label && ctl != _supportLabel) ctl.ForeColor = supportForeColor;
			}
			this.BackColor = _theme.Colors["Panel", "Base"];
			foreach (Control ctl in _controlPanel.Controls)
			{
				if (ctl is SkinnedButton) ((SkinnedButton)(ctl)).Skin = _theme.ButtonSkin;
				if (ctl is Label)
				{
					ShadowLabel label = ctl as ShadowLabel;
					if (label == null || label.ThemeColor == null)
					{
						ctl.ForeColor = (label == null || label.Url == null) ? _theme.Colors["FooterText", "Text"] : _theme.Colors["FooterLinkText", "FooterText", "Text"];
					}
					else
					{
						label.ForeColor = _theme.Colors["@", label.ThemeColor];
					}
				}
			}
			_supportPanel.BackgroundImage = GetScaledImage(_theme.Images["Support"], _supportPanel.BackgroundImage);
			_supportLabelGradient.BackgroundImage = GetScaledImage(_theme.Images["SupportHeader"], _supportLabelGradient.BackgroundImage);
			Bitmap headerBg = _theme.Images["Header"];
			if (headerBg != null)
			{
				_headerPanelSplitter.Visible = false;
				_headerPanel.BackgroundImage = GetScaledImage(headerBg, _headerPanel.BackgroundImage);
			}
			else
			{
				_headerPanelSplitter.Visible = true;
			}
			Bitmap footerBg = _theme.Images["Footer"];
			if (footerBg != null)
			{
				_controlPanel.BackColor = Color.Transparent;
				_controlPanel.BackColor2 = Color.Empty;
				_bottomPanel.BackgroundImageLayout = ImageLayout.Stretch;
			}
			else
			{
				_bottomPanel.BackColor = _theme.Colors["Footer"];
				_bottomPanel.BackColor2 = _theme.Colors["FooterFade"];
				_controlPanel.BackColor = _bottomPanel.BackColor;
				_controlPanel.BackColor2 = _bottomPanel.BackColor2;
			}
			_bottomPanel.BackgroundImage = GetScaledImage(footerBg, _bottomPanel.BackgroundImage);
			_logoImage.Image = GetScaledImage(_theme.Images["FooterLogo"], _logoImage.Image);
			if (_logoImage.Image != null)
			{
				if (_theme.Properties["companyurl"] != null)
				{
					_logoImage.Tag = Toolbox.ResolveUrl(_theme.Properties["companyurl"], this._context);
				}
				else
				{
					_logoImage.Tag = null;
				}
				int height = Math.Min(27, _logoImage.Image.Height);
				int vPadding = (_controlPanel.Height - height) / 2;
				_logoImage.SetBounds(
					(_helpIcon.Visible ? _helpIcon.Right + 8 : 0) + vPadding,
					vPadding,
					Math.Min(134, _logoImage.Image.Width),
					height
				);
			}
			_logoImage.Cursor = (_logoImage.Tag == null ? Cursors.Default : Cursors.Hand);
			if (_activePanel != null) _activePanel.OnThemeChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Returns src as is when it is already the current image or the scale is empty or 1x.
		/// Otherwise the current image is disposed only if it is one of this form's copies, and a
		/// copy rounded up in size is made and tracked for Dispose. Example: 134 by 27 at 1.5 gives
		/// 201 by 41. A new theme update makes a new copy, since the original and the copy are
		/// different references.
		/// </summary>
		internal Image GetScaledImage(Image src, Image current)
		{
			if (object.ReferenceEquals(current, src)) return src;
			if (_scaleFactor == SizeF.Empty || _scaleFactor.Width == 1.0f && _scaleFactor.Height == 1.0f) return src;
			if (current != null && _scaledImages.Contains(current)) { _scaledImages.Remove(current); current.Dispose(); }
			if (src == null) return null;
			Bitmap scaled = new Bitmap((int)Math.Ceiling(src.Width * _scaleFactor.Width), (int)Math.Ceiling(src.Height * _scaleFactor.Height), PixelFormat.Format64bppPArgb);
			using (Graphics g = Graphics.FromImage(scaled))
			{
				g.DrawImage(src, new RectangleF(0f, 0f, scaled.Width, scaled.Height), new RectangleF(0f, 0f, src.Width, src.Height), GraphicsUnit.Pixel);
			}
			_scaledImages.Add(scaled);
			return scaled;
		}

		private readonly List<Image> _scaledImages;

		/// <summary>
		/// The active panel sees each key first. If it leaves the key unhandled, F8 copies a
		/// diagnostic report to the clipboard and Ctrl+F7 opens the proxy settings dialog with
		/// effects; any exception is shown in a message box.
		/// </summary>
		private void SuperForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (_activePanel != null) _activePanel.HandleKeyDown(sender, e);
			if (!e.Handled)
			{
				switch (e.KeyData)
				{
					case Keys.F8:
						e.Handled = true;
						try
						{
							SharedToolbox.SetClipboard(DataFormats.Text, Toolbox.MakeDiagnosticReportString("", _context.ValidationRecords, _context));
						}
						catch (Exception ex) { MessageBoxEx.ShowException(ex); }
						break;
					case Keys.F7 | Keys.Control:
						e.Handled = true;
						try
						{
							using (ProxyForm pf = new ProxyForm(null, "#UI_ProxyNotice"))
							{
								ShowDialogWithEffects(pf);
							}

						}
						catch (Exception ex) { MessageBoxEx.ShowException(ex); }
						break;
				}
			}
		}

		private void SuperForm_KeyUp(object sender, KeyEventArgs e)
		{
		}

		/// <summary>
		/// Raises the help request for the active panel and does nothing when no panel is shown.
		/// </summary>
		private void _helpIcon_Click(object sender, EventArgs e)
		{
			if (_activePanel != null)
			{
				SecureLicenseManager.OnHelpRequested(new ValidationHelpEventArgs(_activePanel));
			}
		}
	}
}
