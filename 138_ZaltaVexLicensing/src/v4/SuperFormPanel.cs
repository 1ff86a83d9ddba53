using System;
using System.Windows.Forms;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// A page of the licensing form (SuperForm): the form hosts one panel at a time, loads it once
	/// (LoadPanel), initializes it on every show (InitializePanel) and tells it when it is shown
	/// (PanelShown). A panel ends with Return, which hands its result to the form.
	/// </summary>
	internal class SuperFormPanel : UserControl
	{
		private readonly Limit _limit;

		/// <summary>The form that hosts the panel; set by SuperForm.ShowPanel.</summary>
		internal SuperForm _superForm;

		/// <summary>True until the panel has been shown once.</summary>
		internal bool _firstInitialization = true;

		/// <summary>Called with the panel's result when a panel stacked over it returns.</summary>
		internal PanelResultHandler _callBack;

		/// <summary>When set, a Success returned to this panel leaves the current view in place.</summary>
		internal bool _skipPopOnSuccess;

		protected SuperFormPanel()
		{
		}

		protected SuperFormPanel(Limit limit)
		{
			_limit = limit;
		}

		/// <summary>The limit the panel was made for.</summary>
		public Limit Limit
		{
			get { return _limit; }
		}

		public SuperForm SuperForm
		{
			get { return _superForm; }
		}

		public bool FirstInitialization
		{
			get { return _firstInitialization; }
		}

		private bool _keepSupportVisible;
		private bool _canClose = true;

		/// <summary>Whether the form keeps its support panel shown while this panel is.</summary>
		public virtual bool KeepSupportVisible
		{
			get { return _keepSupportVisible; }
			set { _keepSupportVisible = value; }
		}

		/// <summary>Whether the form may close while this panel is shown.</summary>
		public virtual bool CanClose
		{
			get { return _canClose; }
			set { _canClose = value; }
		}

		/// <summary>Runs once per panel, when the form first hosts it.</summary>
		protected internal virtual void LoadPanel(SecureLicenseContext context)
		{
		}

		/// <summary>Runs each time the form shows the panel, before it is visible.</summary>
		protected internal virtual void InitializePanel()
		{
		}

		/// <summary>Runs when the panel is shown: first with false, then with true once it is safe to change it.</summary>
		protected internal virtual void PanelShown(bool safeToChange)
		{
		}

		/// <summary>Runs when the form is activated while the panel is shown.</summary>
		protected internal virtual void FormActivated()
		{
		}

		protected internal virtual void HandleKeyDown(object sender, KeyEventArgs e)
		{
		}

		/// <summary>Applies the form's theme to the panel's controls.</summary>
		protected internal virtual void UpdateFromTheme()
		{
		}

		protected internal virtual void OnThemeChanged(EventArgs e)
		{
			UpdateFromTheme();
		}

		/// <summary>Paints the panel's background; a child panel calls it to continue the background under itself.</summary>
		protected internal void PaintPanelBackground(PaintEventArgs e)
		{
			OnPaintBackground(e);
		}

		/// <summary>Adds a button with the text of the given SR id to the form's bottom bar, 8 px from the previous one.</summary>
		protected internal Button AddBottomButton(string text)
		{
			return AddBottomButton(text, -1);
		}

		/// <summary>Adds a button with the text of the given SR id to the form's bottom bar, buffer px from the previous one.</summary>
		protected internal Button AddBottomButton(string text, int buffer)
		{
			SkinnedButton button = new SkinnedButton();
			button.Text = SR.GetString(text);
			button.Size = new System.Drawing.Size(75, 23);
			_superForm.AddBottomControl(button, buffer);
			return button;
		}

		protected internal void ClearBottomControls()
		{
			_superForm.ClearBottomControls();
		}

		protected internal void ShowControlsWithEffects(TriBool show, params Control[] controls)
		{
			_superForm.ShowControlsWithEffects(show, controls);
		}

		/// <summary>
		/// Shows another panel over this one; when it returns, handler gets its result and this panel is shown again.
		/// </summary>
		protected internal void ShowPanel(SuperFormPanel panel, PanelResultHandler handler)
		{
			_callBack = handler;
			_superForm.ShowPanel(panel, true);
		}

		/// <summary>
		/// Shows another panel over this one as ShowPanel(panel, handler) does; with <paramref name="skipPopOnSuccess"/>
		/// a Success it returns leaves the view in place (this panel is not shown again).
		/// </summary>
		protected internal void ShowPanel(SuperFormPanel panel, PanelResultHandler handler, bool skipPopOnSuccess)
		{
			_skipPopOnSuccess = skipPopOnSuccess;
			ShowPanel(panel, handler);
		}

		/// <summary>Shows the page <paramref name="pageId"/> of the panel's limit over this one; nothing when the limit has no such page.</summary>
		protected internal void ShowPage(string pageId, PanelResultHandler handler)
		{
			ShowPage(pageId, handler, false);
		}

		/// <summary>Shows the page <paramref name="pageId"/> of the panel's limit over this one (ShowPanel); nothing when the limit has no such page.</summary>
		protected internal void ShowPage(string pageId, PanelResultHandler handler, bool skipPopOnSuccess)
		{
			ISuperFormLimit formLimit = _limit as ISuperFormLimit;
			if (formLimit == null) return;
			SuperFormPanel panel = formLimit.CreatePanel(pageId, _superForm.Context);
			if (panel == null) return;
			ShowPanel(panel, handler, skipPopOnSuccess);
		}

		/// <summary>Shows the page where the user enters a new serial number (the page SERIAL).</summary>
		protected virtual void HandleNewSerial()
		{
			ShowPage("SERIAL", null);
		}

		/// <summary>Opens the page where the product is bought (the PurchaseUrl of the panel's limit), if it names one.</summary>
		protected virtual void HandleBuyNow()
		{
			IPurchaseLimit purchase = _limit as IPurchaseLimit;
			if (purchase == null || purchase.PurchaseUrl == null) return;
			Uri url = Toolbox.ResolveUrl(purchase.PurchaseUrl, _superForm.Context);
			if (url != null) SharedToolbox.OpenUrl(url.ToString(), true);
		}

		/// <summary>Shows the licence agreement (the page EULA).</summary>
		protected virtual void HandleEula()
		{
			ShowPage("EULA", null);
		}

		/// <summary>
		/// Adds a label with the text of the given SR id (or text) and <paramref name="image"/> before it to the form's
		/// bottom bar; with a <paramref name="url"/> it shows as a link (its Click is the panel's to handle).
		/// </summary>
		protected internal Label AddBottomLabel(string text, string url, System.Drawing.Image image)
		{
			ShadowLabel label = new ShadowLabel();
			label.DropShadow = null;
			label.AutoSize = true;
			label.BackColor = System.Drawing.Color.Transparent;
			label.Image = image;
			label.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			label.Text = SR.GetString(text);
			label.Url = url;
			_superForm.AddBottomControl(label, -1);
			return label;
		}

		/// <summary>Shows a message box over the form; text and caption are SR ids or texts.</summary>
		protected internal DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(_superForm, SR.GetString(text), caption == null ? null : SR.GetString(caption), buttons, icon);
		}

		/// <summary>Ends the panel: the hosting form takes the result.</summary>
		protected internal void Return(FormResult result)
		{
			if (_superForm != null)
				_superForm.Return(result);
		}
	}
}
