using System;
using System.Windows.Forms;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>The user asked for help on the licensing form: the panel that was shown when asked.</summary>
	internal class ValidationHelpEventArgs : EventArgs
	{
		private readonly Control _panel;

		public ValidationHelpEventArgs(Control panel)
		{
			_panel = panel;
		}

		public Control Panel
		{
			get { return _panel; }
		}
	}
}
