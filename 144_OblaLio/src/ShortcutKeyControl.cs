/*
 * Captures one key binding typed into txtNew: either a single-character mnemonic from KeyPress or
 * a key combination from KeyDown. It shows which command already uses that binding in lblUsedBy,
 * found through ShortcutHelper's dictionaries. KeyDown suppresses KeyPress for accepted and
 * rejected combinations, and HasShortcut yields to HasMnemonic, so at most one kind of value is
 * reported. Every change to the shown text raises ShortcutKeysChanged.
 */
using OblaLio.UICommands;
using System;
using System.Windows.Forms;

namespace OblaLio
{
    public partial class ShortcutKeyControl : UserControl
    {
        // '\0' is guaranteed not to be printable.  Using this to indicate that mnemonic not set.
        private const char CharNone = '\0';

        #region Constructor(s)

        public ShortcutKeyControl()
        {
            InitializeComponent();
        }

        #endregion Constructor(s)

        #region Events

        /// <summary>
        /// Raised from txtNew_TextChanged, so pressing the same key twice leaves the text unchanged
        /// and raises it only once.
        /// </summary>
        public event EventHandler ShortcutKeysChanged;

        #endregion Events

        #region Properties

        /// <summary>
        /// Path of the command already bound to the entered key, or empty when the key is unbound.
        /// </summary>
        public string UsedByCommandName
        {
            get { return lblUsedBy.Text; }
        }

        public char Mnemonic { get; private set; }

        public Keys Shortcut { get; private set; }

        public bool HasMnemonic
        {
            get { return Mnemonic != CharNone; }
        }

        public bool HasShortcut
        {
            // Shortcut is not cleared when a mnemonic is typed, so this check lets the mnemonic
            // take precedence.
            get { return !HasMnemonic && Shortcut != Keys.None; }
        }

        #endregion Properties

        #region Event Handlers

        private void ShortcutKeyControl_Load(object sender, EventArgs e)
        {
            lblUsedBy.Text = string.Empty;
            lblWarning.Visible = false;
        }

        private void txtNew_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Alt without Shift is rejected outright, and the warning stays visible until
            // txtNew_KeyUp sees those keys released.
            if (e.Control && e.Alt && !e.Shift)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                lblWarning.Visible = true;
            }
            else
            {
                lblWarning.Visible = false;
                // Presses of modifier keys alone carry no key code and change nothing.
                if ((e.KeyData & Keys.KeyCode) != Keys.None)
                {
                    Keys key = e.KeyCode & Keys.KeyCode;
                    bool needsMofifier = false;

                    // KeyMap lists the accepted keys and whether each needs Ctrl or Alt. When a
                    // needed modifier is missing, only Shortcut is cleared and KeyPress is not
                    // suppressed. A character key then reaches txtNew_KeyPress and becomes the
                    // mnemonic: if A needs a modifier, pressing A alone sets Mnemonic to 'A'.
                    if (ShortcutHelper.KeyMap.TryGetValue(key, out needsMofifier))
                    {
                        if (needsMofifier && !e.Control && !e.Alt)
                        {
                            // This combination is not valid.
                            Shortcut = Keys.None;
                        }
                        else
                        {
                            Mnemonic = CharNone;
                            // KeyData keeps the modifiers, so Ctrl+Shift+F is stored and looked up
                            // as a single value; suppressing KeyPress stops it from also becoming
                            // a mnemonic.
                            Shortcut = e.KeyData;
                            txtNew.Text = _keysConverter.ConvertToString(e.KeyData);
                            e.SuppressKeyPress = true;

                            string commandName = string.Empty;
                            if (ShortcutHelper.ShortcutDict.TryGetValue(e.KeyData, out commandName))
                            {
                                CommandItem usedByCommand = new CommandItem(null, commandName);
                                lblUsedBy.Text = usedByCommand.Path;
                            }
                            else
                            {
                                lblUsedBy.Text = string.Empty;
                            }
                        }
                    }
                    else
                    {
                        // keys not in the shortcut map are not valid.
                        Mnemonic = CharNone;
                        Shortcut = Keys.None;
                        txtNew.Text = string.Empty;
                        lblUsedBy.Text = string.Empty;
                        e.SuppressKeyPress = true;
                    }
                }
                e.Handled = true;
            }
        }

        private void txtNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Upper-casing makes 'a' and 'A' the same mnemonic, and Handled stops the text box
            // inserting the character itself, since the text is set here.
            Mnemonic = char.ToUpper(e.KeyChar);
            txtNew.Text = Mnemonic.ToString();
            e.Handled = true;

            string commandName = string.Empty;
            if (ShortcutHelper.MnemonicDict.TryGetValue(Mnemonic, out commandName))
            {
                CommandItem usedByCommand = new CommandItem(null, commandName);
                lblUsedBy.Text = usedByCommand.Path;
            }
            else
            {
                lblUsedBy.Text = string.Empty;
            }
        }

        private void txtNew_KeyUp(object sender, KeyEventArgs e)
        {
            // The warning stays while Ctrl+Alt is still held.
            if (e.Control && e.Alt && !e.Shift)
            {
                return;
            }
            lblWarning.Visible = false;
        }

        private void txtNew_TextChanged(object sender, EventArgs e)
        {
            if (ShortcutKeysChanged != null)
            {
                ShortcutKeysChanged(this, e);
            }
        }
        
        #endregion Event Handlers

        #region Fields

        private KeysConverter _keysConverter = new KeysConverter();

        #endregion Fields
    }
}
