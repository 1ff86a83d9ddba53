using System;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// On-screen keys: a tool window of key buttons that types into the control that has the focus,
    /// for touch screens without a keyboard. It never takes the focus itself. While one of its keys
    /// is pressed, IgnoreMouse is set, so that windows watching the mouse do not take the press as
    /// a click outside them.
    /// </summary>
    class ScreenKeys : Form
    {
        const int WS_EX_NOACTIVATE = 0x08000000;
        const int WS_EX_TOPMOST = 0x00000008;

        static readonly string[][] keys = new string[][]
        {
            new string[] { "7", "8", "9", "{BACKSPACE}" },
            new string[] { "4", "5", "6", "{TAB}" },
            new string[] { "1", "2", "3", "{ESC}" },
            new string[] { "0", ".", "-", "{ENTER}" }
        };

        static readonly string[][] labels = new string[][]
        {
            new string[] { "7", "8", "9", "\u2190" },
            new string[] { "4", "5", "6", "Tab" },
            new string[] { "1", "2", "3", "Esc" },
            new string[] { "0", ".", "-", "Enter" }
        };

        readonly IScreenKeys owner;

        /// <summary>
        /// True while a key of the screen keys is pressed.
        /// </summary>
        public static bool IgnoreMouse { get; private set; }

        public ScreenKeys(IScreenKeys owner)
        {
            this.owner = owner;
            Text = string.Empty;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;

            const int keySize = 48;
            for (int row = 0; row < keys.Length; row++)
            {
                for (int column = 0; column < keys[row].Length; column++)
                {
                    Button button = new Button();
                    button.Text = labels[row][column];
                    button.Tag = keys[row][column];
                    button.TabStop = false;
                    button.SetBounds(column * keySize, row * keySize, keySize, keySize);
                    button.MouseDown += delegate { IgnoreMouse = true; };
                    button.MouseUp += delegate { IgnoreMouse = false; };
                    button.Click += OnKeyClick;
                    Controls.Add(button);
                }
            }
            ClientSize = new Size(keys[0].Length * keySize, keys.Length * keySize);

            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(area.Right - Width, area.Bottom - Height);
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                createParams.ExStyle |= WS_EX_NOACTIVATE | WS_EX_TOPMOST;
                return createParams;
            }
        }

        void OnKeyClick(object sender, EventArgs e)
        {
            IgnoreMouse = false;
            // The keys go to the focused control of the active application window; without an
            // active window of the program there is nothing to type into.
            if (owner.ActiveWindow == null)
                return;
            SendKeys.Send((string)((Button)sender).Tag);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            IgnoreMouse = false;
            base.OnFormClosed(e);
        }
    }
}
