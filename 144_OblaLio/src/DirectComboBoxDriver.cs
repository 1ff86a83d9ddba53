/*
 * Binds a DotNetBar ComboBoxItem to a value that subclasses read and write. The constructor fills
 * the combo with the subclass's Items, sets its text to InitialValue and hooks the control's
 * SelectionChangeCommitted and KeyPress events. Both events lead to CommitChange, which acts only
 * while this driver's window is the active interaction window, and hands non-empty text that
 * passes Validate to ApplyValue. Items and InitialValue are read during base construction, before
 * any subclass constructor body has run.
 */
using System;
using DevComponents.DotNetBar;
using OblaLio.UserInterface;
namespace OblaLio
{
	internal abstract class DirectComboBoxDriver : Disposable
	{
		/// <summary>
		/// The window is kept as an id and looked up again on each use through
		/// InteractionWindow.FindWindow.
		/// </summary>
		private readonly int windowId;
		private readonly ComboBoxItem comboBoxItem;
		protected abstract bool Enabled
		{
			get;
		}
		protected abstract string[] Items
		{
			get;
		}
		protected abstract string InitialValue
		{
			get;
		}
		protected abstract void ApplyValue(string value);
		protected abstract bool Validate(string value);
		public DirectComboBoxDriver(int windowId, ComboBoxItem comboBoxItem)
		{
			this.windowId = windowId;
			this.comboBoxItem = comboBoxItem;
			// Hooks the events and fills the combo. The same method with false unhooks the events
			// but does not remove the added items.
			this.SetCommandHandlers(true);
		}
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					// Unhooks the combo's events so a combo that outlives this driver no longer
					// calls into it.
					this.SetCommandHandlers(false);
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		private bool IsActive
		{
			get
			{
				// Reference comparison, so a driver whose window id no longer resolves is never
				// active and ignores commits.
				return this.Window == InteractionWindow.ActiveWindow;
			}
		}
		protected IInteractionWindow Window
		{
			get
			{
				return InteractionWindow.FindWindow(this.windowId);
			}
		}
		private void SetCommandHandlers(bool enable)
		{
			if (enable)
			{
				this.comboBoxItem.Items.AddRange(this.Items);
				this.comboBoxItem.Text = this.InitialValue;
				this.comboBoxItem.ComboBoxEx.SelectionChangeCommitted += new EventHandler(this.comboBoxEx_SelectionChangeCommitted);
				this.comboBoxItem.ComboBoxEx.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxEx_KeyPress);
				// When the combo control itself is disposed, its events are unhooked, so teardown
				// does not depend on this driver being disposed first.
				this.comboBoxItem.ComboBoxEx.Disposed += delegate(object a, EventArgs b)
				{
					this.comboBoxItem.ComboBoxEx.SelectionChangeCommitted -= new EventHandler(this.comboBoxEx_SelectionChangeCommitted);
					this.comboBoxItem.ComboBoxEx.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(this.comboBoxEx_KeyPress);
				};
			}
			else
			{
				this.comboBoxItem.ComboBoxEx.SelectionChangeCommitted -= new EventHandler(this.comboBoxEx_SelectionChangeCommitted);
				this.comboBoxItem.ComboBoxEx.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(this.comboBoxEx_KeyPress);
			}
		}
		private void comboBoxEx_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Only Enter commits from the keyboard, and it takes the hiding path. A committed
			// selection from the list keeps the toolbar open.
			if (e.KeyChar == '\r')
			{
				this.CommitChange((DevComponents.DotNetBar.Controls.ComboBoxEx)sender, true);
			}
		}
		private void comboBoxEx_SelectionChangeCommitted(object sender, EventArgs e)
		{
			this.CommitChange((DevComponents.DotNetBar.Controls.ComboBoxEx)sender, false);
		}
		private void CommitChange(DevComponents.DotNetBar.Controls.ComboBoxEx comboBox, bool hideAfterCommit)
		{
			if (!this.IsActive)
			{
				return;
			}
			try
			{
				string text;
				// A chosen list item wins over typed text. With no selected item and typed "12",
				// text is "12".
				if (comboBox.SelectedItem != null)
				{
					text = comboBox.GetItemText(comboBox.SelectedItem);
				}
				else
				{
					text = comboBox.Text;
				}
				if (!string.IsNullOrEmpty(text) && this.Validate(text))
				{
					// The items are cleared and the mini toolbar is closed before ApplyValue runs.
					if (hideAfterCommit)
					{
						comboBox.Items.Clear();
						this.Window.CloseMiniToolbar(null);
					}
					this.ApplyValue(text);
				}
			}
			catch (Exception ex)
			{
				// Any exception from Validate, ApplyValue or the toolbar close is shown to the
				// user instead of propagating out of the event handler.
				UIMessageBox.Show(ex.Message, System.Windows.Forms.MessageBoxIcon.Error);
			}
		}
		public override string ToString()
		{
			// Builds text such as "Base: Disposed, window, name, ". Each present part is followed
			// by ", ".
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(base.ToString());
			stringBuilder.Append(": ");
			if (base.IsDisposed)
			{
				stringBuilder.Append("Disposed, ");
			}
			if (this.Window != null)
			{
				stringBuilder.Append(this.Window);
				stringBuilder.Append(", ");
			}
			if (this.comboBoxItem.Name != null)
			{
				stringBuilder.Append(this.comboBoxItem.Name);
				stringBuilder.Append(", ");
			}
			return stringBuilder.ToString();
		}
	}
}
