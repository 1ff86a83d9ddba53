/*
 * Catches key-down window messages before controls get them and sends the key, joined with the
 * held modifier keys, to the UI command manager; a true result stops the message from going
 * further.
 */
using System.Windows.Forms;
using OblaLio.UICommands;

namespace OblaLio
{
    public class EmbeddedMessageFilter : IMessageFilter
    {
        #region Public Methods

        public EmbeddedMessageFilter()
        {
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == (int)WM.KEYDOWN)
            {
                Keys key = (Keys)m.WParam.ToInt32();
                // When exactly Ctrl+Alt is held, the bare key is sent with no modifiers.
                Keys modifiers = Control.ModifierKeys == ( Keys.Control | Keys.Alt )
                    ? key
                    : Control.ModifierKeys | key;
                return UICommandManager.Instance.ProcessShortcuts(modifiers);
            }
            return false;
        }
        #endregion
    }
}
