/*
 * Disposable scope that makes a modifier key read as pressed through ModifierKeyHelper and
 * releases it on dispose, but only when this instance did the pressing.
 */
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    internal class KeyOverrider : Disposable
    {
        readonly Keys key;
        readonly bool overridden;

        /// <summary>
        /// Holds key (Shift or Control) down until disposed, unless it is already down.
        /// </summary>
        public KeyOverrider(Keys key)
        {
            this.key = key;
            // If the key is already down, nothing is forced. overridden then stays false, so
            // disposal leaves the key as it was.
            if (!ModifierKeyHelper.IsPressed(key))
            {
                OverrideKey(key, true);
                overridden = true;
            }
        }

        private static void OverrideKey(Keys key, bool value)
        {
            // Only Shift and Control are handled. Any other value, including a combination of the
            // two, makes this a no-op for both press and release.
            if (key != Keys.Shift)
            {
                if (key == Keys.Control)
                {
                    ModifierKeyHelper.SetCtrl(value);
                    return;
                }
            }
            else
            {
                ModifierKeyHelper.SetShift(value);
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // The release runs inside try so that base disposal still happens if the release
                // throws.
                if (overridden)
                {
                    OverrideKey(key, false);
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

    }
}
