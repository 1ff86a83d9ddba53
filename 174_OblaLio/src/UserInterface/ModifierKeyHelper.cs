/*
 * Answers whether Alt, Ctrl or Shift count as held by combining settable override flags with the
 * real keyboard state.
 */
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// This is essentially a wrapper around the .NET implementation, Control.ModifierKeys for now.
    /// However, I have added the ability to override this and manually set the keystate by using SetCtrl,
    /// SetAlt, and SetShift.
    /// </summary>
    public static class ModifierKeyHelper
    {
        private static bool ctrlPressed;
        private static bool altPressed;
        private static bool shiftPressed;
        
        private static bool overrideKeyboard;

        /// <summary>
        /// An override flag matches only the single values Keys.Control, Keys.Alt or Keys.Shift, so
        /// a combined query such as Control | Shift bypasses the overrides. When OverrideKeyboard
        /// is true, the real keyboard is ignored entirely and such a query returns false.
        /// </summary>
        public static bool IsPressed(Keys keys)
        {
            if (keys == Keys.Control && ctrlPressed)
                return true;
            if (keys == Keys.Alt && altPressed)
                return true;
            if (keys == Keys.Shift && shiftPressed)
                return true;
            if (overrideKeyboard)
                return false;
            return (Control.ModifierKeys & keys) == keys;
        }

        public static bool AnyPressed()
        {
            return IsPressed(Keys.Alt) || IsPressed(Keys.Control) || IsPressed(Keys.Shift);
        }

        public static bool OverrideKeyboard
        {
            get => overrideKeyboard;
            set => overrideKeyboard = value;
        }

        public static void SetCtrl(bool value)
        {
            ctrlPressed = value;
        }

        public static void SetAlt(bool value)
        {
            altPressed = value;
        }

        public static void SetShift(bool value)
        {
            shiftPressed = value;
        }

        /// <summary>
        /// Reads and restores only the raw override flags, so a save and a later restore never
        /// capture the real keyboard.
        /// </summary>
        internal static ModifierKeyStatus SavedKeyOverrides
        {
            get => new ModifierKeyStatus(altPressed, ctrlPressed, shiftPressed);
            set
            {
                altPressed = value.AltPressed;
                ctrlPressed = value.CtrlPressed;
                shiftPressed = value.ShiftPressed;
            }
        }

        public static ModifierKeyStatus KeyOverrides
        {
            // The getter reports the effective state, including keys physically held; writing that
            // value back therefore turns currently held keys into sticky overrides.
            get => new ModifierKeyStatus(IsPressed(Keys.Alt), IsPressed(Keys.Control), IsPressed(Keys.Shift));
            set
            {
                altPressed = value.AltPressed;
                ctrlPressed = value.CtrlPressed;
                shiftPressed = value.ShiftPressed;
            }
        }
    
    }
}
