using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Input;
using Melmedex.Toolkit.Wpf.Extensions.Native;
using Key = System.Windows.Input.Key;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;

namespace Melmedex.Toolkit.Wpf.Extensions
{
    /// <summary>
    /// Provides extension methods to the <see cref="System.Windows.Input.Key"/> struct.
    /// </summary>
    public static class KeyExtensions
    {
        #region Keyboard

        /// <summary>
        /// The high bit in a key-state entry marks that key as down for ToUnicode.
        /// </summary>
        private const byte HighBit = 128;
        private const int BufferSize = 256;

        /// <summary>
        /// Checks whether the key is any of the primary modifier keys.
        /// </summary>
        /// <param name="key">The key to check.</param>
        public static bool IsCtrlAltShift(this Key key) => key.Equals(Key.LeftCtrl) || key.Equals(Key.RightCtrl) || key.Equals(Key.LeftAlt) || key.Equals(Key.RightAlt) || key.Equals(Key.LeftShift) || key.Equals(Key.RightShift);

        /// <summary>
        /// Checks whether the key is the Ctrl key.
        /// </summary>
        /// <param name="key">The key to check.</param>
        public static bool IsCtrl(this Key key) => key.Equals(Key.LeftCtrl) || key.Equals(Key.RightCtrl);

        /// <summary>
        /// Checks whether the key is the Alt key.
        /// </summary>
        /// <param name="key">The key to check.</param>
        public static bool IsAlt(this Key key) => key.Equals(Key.LeftAlt) || key.Equals(Key.RightAlt);

        /// <summary>
        /// Checks whether the key is the Shift key.
        /// </summary>
        /// <param name="key">The key to check.</param>
        public static bool IsShift(this Key key) => key.Equals(Key.LeftShift) || key.Equals(Key.RightShift);

        /// <summary>
        /// Checks whether the key is an alphabetical key.
        /// </summary>
        /// <param name="key">The key to check.</param>
        public static bool IsLetter(this Key key)
        {
            int keyValue = (int)key;
            int aKey = (int)Key.A;
            int zKey = (int)Key.Z;
            return keyValue >= aKey && keyValue <= zKey;
        }

        /// <summary>
        /// Checks whether the key is an integer from 0 to 9.
        /// </summary>
        /// <param name="key">The key to check.</param>
        public static bool IsNumber(this Key key)
        {
            int keyValue = (int)key;
            int zeroKey = (int)Key.D0;
            int nineKey = (int)Key.D9;
            int zeroPad = (int)Key.NumPad0;
            int ninePad = (int)Key.NumPad9;
            // Both the top-row digits and the numeric keypad digits count, relying on each range
            // being contiguous in the Key enum.
            return keyValue >= zeroKey && keyValue <= nineKey || keyValue >= zeroPad && keyValue <= ninePad;
        }

        /// <summary>
        /// Gets the true key inside a <see cref="KeyEventArgs"/>.
        /// </summary>
        /// <param name="args">The key event arguments.</param>
        public static Key RetreiveTrueKey(this KeyEventArgs args)
            => args.Key switch
            {
                Key.System => args.SystemKey,
                Key.ImeProcessed => args.ImeProcessedKey,
                Key.DeadCharProcessed => args.DeadCharProcessedKey,
                _ => args.Key,
            };

        /// <summary>
        /// Returns a character form of the <see cref="Keys"/>.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="modifiers">The modifying keys all at once.</param>
        /// <returns>The character value of the key and modifiers.</returns>
        public static char ToUnicode(this Keys key, Keys modifiers)
        {
            var data = new StringBuilder(BufferSize);
            int states = NativeMethods.ConvertToUnicode((uint)key, 0, GetKeyState(modifiers), data, BufferSize, 0);
            // Only a single produced character is returned; no output, a dead key, or several
            // characters all give '\0'.
            if (states == 1)
            {
                return data[0];
            }

            return '\0';
        }

        private static byte[] GetKeyState(Keys modifiers)
        {
            byte[] keyState = new byte[BufferSize];
            foreach (int keyCode in Enum.GetValues(typeof(Keys)))
            {
                // Combined and zero-valued Keys members also match the mask; values of 256 or more
                // throw, and the exception is swallowed.
                if ((modifiers & (Keys)keyCode) == (Keys)keyCode)
                {
                    try
                    {
                        keyState[keyCode] = HighBit;
                    }
                    catch
                    {
                    }
                }
            }

            if ((modifiers & Keys.Shift) == Keys.Shift)
            {
                keyState[(int)Keys.ShiftKey] = HighBit;
            }

            if ((modifiers & Keys.Control) == Keys.Control)
            {
                keyState[(int)Keys.ControlKey] = HighBit;
            }

            if ((modifiers & Keys.Alt) == Keys.Alt)
            {
                keyState[(int)Keys.Menu] = HighBit;
            }

            return keyState;
        }
        #endregion
    }
}
