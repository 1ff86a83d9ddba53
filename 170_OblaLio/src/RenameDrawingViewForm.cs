/*
 * Shows a rename dialog for a drawing view, filling its controls from
 * DrawingViewNameHelper.GetDrawingViewNames and exposing the user's choices through read-only
 * properties that the caller reads after the dialog closes. The checkbox handlers keep the
 * override text box and the prefix checkbox mutually exclusive. Toggling the prefix rebuilds the
 * suggested label from the view's name parameters. OK closes the dialog only when ValidateValues
 * passes and otherwise shows a message box; the showingMessage flag stops WndProc from closing the
 * dialog while that box is open.
 */
namespace OblaLio {
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using OblaLio;
	using OblaLio.Drawing;
	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.Controls;
	using OblaLio.Properties;

	using Point = System.Drawing.Point;
	using CheckBox = System.Windows.Forms.CheckBox;
	using OblaLio.Win32;

	/// <summary>
	/// Dialog that lets the user rename a drawing view, choose whether its prefix is shown,
	/// or override the generated view label.
	/// </summary>
	public partial class RenameDrawingViewForm : System.Windows.Forms.Form
	{
		private UserInterface.IInteractionWindow window;
		private IDrawingView view;
		/// <summary>
		/// True only while ValidateValues shows its error box; WndProc reads it.
		/// </summary>
		private bool showingMessage;

		public RenameDrawingViewForm(UserInterface.IInteractionWindow window, IDrawingView view, Point location)
		{
			this.window = window;

			this.InitializeComponent();

			// In the designer the method returns here, so view stays null and the controls keep
			// their designer values.
			if (this.DesignMode)
				return;

			this.view = view;

			string namePrefix, overrideName, overrideLabel;
			bool isPrefixed;
			bool hasChanged;
			DrawingViewNameHelper.GetDrawingViewNames(view, out namePrefix, out overrideName, out isPrefixed, out overrideLabel, out hasChanged);
			this.nameTextBox.Text = namePrefix;
			// A changed view locks the name box, and ViewEnabled then reports false, so the caller
			// can tell that the name was not editable.
			if (hasChanged == true)
				this.nameTextBox.Enabled = false;

			// A non-empty override name puts the dialog in override mode: the override box is
			// checked and editable, and the prefix checkbox is disabled.
			this.overrideNameCheckBox.Checked = !string.IsNullOrEmpty(overrideName);
			this.overrideNameTextBox.Enabled = !string.IsNullOrEmpty(overrideName);
			this.showPrefixCheckBox.Enabled = string.IsNullOrEmpty(overrideName);

			this.showPrefixCheckBox.Checked = isPrefixed;

			// With no override, the box shows the generated label, so checking the override starts
			// from the current label text.
			if (string.IsNullOrEmpty(overrideName))
				this.overrideNameTextBox.Text = overrideLabel;
			else
				this.overrideNameTextBox.Text = overrideName;

			FormHelper.PositionControlToRight(label29, nameTextBox, 10);

			// An empty Point, (0,0), means the caller gave no location, so the dialog centres on
			// its parent instead.
			if (!location.IsEmpty)
				this.Location = location;
			else
				this.StartPosition = FormStartPosition.CenterParent;

			this.DialogResult = DialogResult.None;
		}

		public bool ShowPrefix
		{
			get
			{
				return this.showPrefixCheckBox.Checked;
			}
		}

		public string OverrideName
		{
			get
			{
				// When unchecked, this returns an empty string even though the box may hold a
				// generated label, so the caller can treat empty as no override.
				if (this.overrideNameCheckBox.Checked == false)
					return string.Empty;

				return this.overrideNameTextBox.Text;
			}
		}

		public string ViewName
		{
			get
			{
				return this.nameTextBox.Text;
			}
		}

		public bool ViewEnabled
		{
			get
			{
				return this.nameTextBox.Enabled;
			}
		}

		private void RenameDrawingViewForm_Load(object sender, EventArgs e)
		{
			if (this.DesignMode)
				return;
			// Focus goes to the override box first, then to the name box; if neither is enabled,
			// the default focus is kept.
			if(this.overrideNameTextBox.Enabled == true)
				UnsafeNativeMethods.SetFocus(this.overrideNameTextBox.Handle);
			else if (this.nameTextBox.Enabled == true)
				UnsafeNativeMethods.SetFocus(this.nameTextBox.Handle);
			
		}

		private void ok_Click(object sender, EventArgs e)
		{
			// The button's own DialogResult.OK would close the form after this handler, so
			// resetting it to None keeps the dialog open when validation fails.
			this.DialogResult = DialogResult.None;

			if (this.ValidateValues() == true)
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		private bool ValidateValues()
		{			
			try
			{
				// Each failure throws, so every validation error reaches the same message box path
				// below.
				if (this.overrideNameCheckBox.Checked == true && string.IsNullOrEmpty(this.overrideNameTextBox.Text) == true)
					throw new Exception(Resources.RenameViewOverrideNameError);

				if (this.nameTextBox.Enabled == true)
				{
					string parameterPrefix;
					bool isPrefixed;
					string designator;
					bool hasChanged;
					bool showDesignator;
					ClippingBoundaryType clippingBoundary;
					DrawingViewOrientationType orientation;
					bool showCalloutMarker;
					int sliceNumber;
					// An unchanged view needs a name prefix
					if (DrawingViewNameHelper.TryGetDrawingViewNameParameters(this.view, out clippingBoundary, out orientation, out hasChanged, out showCalloutMarker, out showDesignator, out isPrefixed, out sliceNumber, out parameterPrefix, out designator) == true)
					{
						// When the parameters can be read, an empty name fails only for an
						// unchanged view; when they cannot be read, an empty name always fails.
						if (hasChanged == false && string.IsNullOrEmpty(this.nameTextBox.Text) == true)
							throw new Exception(Resources.RenameViewNameError);
					}
					else if (string.IsNullOrEmpty(this.nameTextBox.Text) == true)
						throw new Exception(Resources.RenameViewNameError);
				}
			}
			catch (Exception exception)
			{
				showingMessage = true;
				// The finally block clears the flag even if showing the box throws, so WndProc can
				// close the dialog again.
				try
				{
					UIMessageBox.Show(this, exception.Message);
				}
				finally
				{
					showingMessage = false;
				}
				return false;
			}
			return true;

		}

		private void showPrefixCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			ClippingBoundaryType clippingBoundary;
			DrawingViewOrientationType orientation;
			bool showCalloutMarker;
			bool showDesignator;
			bool isPrefixed;
			string designator;
			string parameterPrefix;
			int sliceNumber;

			bool hasChanged;
			// If the view's name parameters cannot be read, the override text is left as it was.
			if (DrawingViewNameHelper.TryGetDrawingViewNameParameters(this.view, out clippingBoundary, out orientation, out hasChanged, out showCalloutMarker, out showDesignator, out isPrefixed, out sliceNumber, out parameterPrefix, out designator) == false)
				return;

			// The stored prefix flag is replaced by the checkbox state, so the label previews the
			// user's new choice.
			isPrefixed = showPrefixCheckBox.Checked;

			this.overrideNameTextBox.Text = DrawingViewNameHelper.GetDrawingViewStructureLabel(this.view, parameterPrefix, isPrefixed, showDesignator, hasChanged, clippingBoundary, orientation, showCalloutMarker, sliceNumber);
		}

		private void overrideNameCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// enable or disable controls depending on state
			string namePrefix, overrideName, overrideLabel;
			bool isPrefixed;
			bool hasChanged;
			DrawingViewNameHelper.GetDrawingViewNames(view, out namePrefix, out overrideName, out isPrefixed, out overrideLabel, out hasChanged);

			this.overrideNameTextBox.Enabled = overrideNameCheckBox.Checked;
			this.showPrefixCheckBox.Enabled = !overrideNameCheckBox.Checked;
		}

		protected override void WndProc(ref Message m)
		{
			// Closes the dialog when message 134 arrives with a zero WParam, except while the
			// validation message is shown, and still passes that message on to the base handler.
			if (m.Msg == 134)
			{
				// Both conditions must hold: a zero WParam, and no validation box open.
				if ((int)m.WParam == 0 && !showingMessage)
				{
					this.Close();
				}
			}
			base.WndProc(ref m);
		}
	}
}
