/*
 * A value type holds three modifier flags. A disposable scope also works with ModifierKeyHelper:
 * while it lives, the helper's current overrides become its saved overrides and the keyboard
 * override is turned on. Disposing the scope puts back the saved overrides and the flag it found
 * at creation.
 */
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
	public struct ModifierKeyStatus
	{
		public bool AltPressed;

		public bool CtrlPressed;

		public bool ShiftPressed;

		public static ModifierKeyStatus Default => new ModifierKeyStatus(altPressed: false, ctrlPressed: false, shiftPressed: false);

		public ModifierKeyStatus(bool altPressed, bool ctrlPressed, bool shiftPressed)
		{
			AltPressed = altPressed;
			CtrlPressed = ctrlPressed;
			ShiftPressed = shiftPressed;
		}
	}
	/// <summary>
	/// Each scope keeps the values present when it was created, so nested scopes must be disposed
	/// in reverse order to unwind correctly.
	/// </summary>
	public sealed class SaveModifierKeyHelperState : Disposable
	{
		private ModifierKeyStatus savedKeyOverrides;

		private bool overrideKeyboard;

		public SaveModifierKeyHelperState()
		{
			ModifierKeyStatus keyOverrides = ModifierKeyHelper.KeyOverrides;
			savedKeyOverrides = ModifierKeyHelper.SavedKeyOverrides;
			overrideKeyboard = ModifierKeyHelper.OverrideKeyboard;
			ModifierKeyHelper.SavedKeyOverrides = keyOverrides;
			ModifierKeyHelper.OverrideKeyboard = true;
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				// Restoring is done inside try so that base disposal still runs if a setter
				// throws.
				ModifierKeyHelper.SavedKeyOverrides = savedKeyOverrides;
				ModifierKeyHelper.OverrideKeyboard = overrideKeyboard;
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
	}
}
