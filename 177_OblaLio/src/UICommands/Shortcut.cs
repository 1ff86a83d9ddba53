using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace OblaLio.UICommands
{
    /// <summary>
    /// A custom shortcut the user assigned to a command: a key combination, a single key (mnemonic), or both.
    /// Stored in the custom shortcuts file; the shortcut options grid shows its image, command and keys columns.
    /// </summary>
    public class Shortcut
    {
        static readonly KeysConverter keysConverter = new KeysConverter();

        /// <summary>
        /// The image of the command, for the grid's first column; null when it has none.
        /// </summary>
        [XmlIgnore]
        public Image ThumbImage
        {
            get { return Item.Image; }
        }

        /// <summary>
        /// The text of the command, for the grid's command column.
        /// </summary>
        [XmlIgnore]
        public string CommandText
        {
            get { return Item.Name; }
        }

        /// <summary>
        /// The key as the user reads it: the mnemonic, else the key combination ("Ctrl+K").
        /// </summary>
        [XmlIgnore]
        public string KeysDisplay
        {
            get
            {
                if (IsMnemonic)
                {
                    return MnemonicChar.ToString();
                }
                return KeysSpecified ? keysConverter.ConvertToString(Keys) : string.Empty;
            }
        }

        [Browsable(false)]
        public string CommandName { get; set; }

        [Browsable(false)]
        public Keys Keys { get; set; }

        /// <summary>
        /// Whether Keys holds the shortcut (and is written to the file).
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool KeysSpecified { get; set; }

        /// <summary>
        /// The mnemonic character as stored in the file.
        /// </summary>
        [Browsable(false)]
        public string Mnemonic { get; set; }

        /// <summary>
        /// Whether Mnemonic holds the shortcut (and is written to the file).
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool MnemonicSpecified { get; set; }

        /// <summary>
        /// The mnemonic as a character; '\0' for none.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public char MnemonicChar
        {
            get { return string.IsNullOrEmpty(Mnemonic) ? '\0' : Mnemonic[0]; }
            set { Mnemonic = value == '\0' ? null : value.ToString(); }
        }

        /// <summary>
        /// Whether the shortcut is a mnemonic: a specified, non-empty mnemonic character.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool IsMnemonic
        {
            get { return MnemonicSpecified && MnemonicChar != '\0'; }
        }

        /// <summary>
        /// Where the command stands, for the title of its tip.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public string CommandTitle
        {
            get { return Item.Path; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public string Hint
        {
            get { return Item.Hint; }
        }

        CommandItem Item
        {
            get { return new CommandItem(null, CommandName); }
        }
    }
}
