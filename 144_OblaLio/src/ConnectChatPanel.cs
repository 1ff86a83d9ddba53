/*
 * Chat panel with a read-only conversation box above a single-line entry box. Enter sends
 * non-empty entry text, with a newline appended, through the websocket client singleton while
 * connected, then clears the entry. Every key press also broadcasts a typing notice while
 * connected. Incoming "T28" commands append the sender's name and text to the conversation on the
 * main thread, and a services-restarted notice clears it. The entry box starts with a grey prompt
 * that a click removes.
 */
namespace OblaLio
{
    using Connect;
    using Properties;
    using OblaLio.UIFoundation;
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public sealed class ConnectChatPanel : BasePanel, INotifyDisposed, IDisposable, ISupportLanguageChange
    {
        public static ConnectChatPanel Instance;
        private System.ComponentModel.IContainer components;
        private RichTextBox conversationTextBox;
        private RichTextBox entryTextBox;

        static ConnectChatPanel()
        {
        }

        private void conversationTextBox_TextChanged(object sender, EventArgs args)
        {
            // After focusing the panel, it scrolls the conversation to its caret so the latest
            // text stays in view.
            base.Focus();
            this.conversationTextBox.ScrollToCaret();
        }

        private void entryTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData equals Keys.Return only for Enter without modifiers, so Shift+Enter and
            // similar keys take the else branch and are left unhandled.
            if (e.KeyData == Keys.Return)
            {
                if (this.entryTextBox.Text != string.Empty)
                {
                    if (OblaLioWebSocketClient.IsConnected())
                    {
                        OblaLioWebSocketClient.GetInstance().BroadcastChatMessage(this.entryTextBox.Text + "\n");
                    }
                    this.entryTextBox.Clear();
                }
                // Enter is marked handled even when the entry box is empty.
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
            // This runs for every key, including the Enter that just sent a message.
            if (OblaLioWebSocketClient.IsConnected())
            {
                OblaLioWebSocketClient.GetInstance().BroadcastTypingMessage("Typing");
            }
        }

        private void entryTextBox_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // The link text is handed to the shell, which opens it with its default handler.
            Process.Start(e.LinkText);
        }

        private void entryTextBox_MouseClick(object sender, MouseEventArgs e)
        {
            // Only the exact prompt text is cleared, so anything the user has typed survives a
            // click.
            if (this.entryTextBox.Text == Resources.ConnectChatStartMessage)
            {
                this.entryTextBox.Clear();
            }
        }

        private void InitializeChatTextBox()
        {
            // The caret is placed at the end with an empty selection so the grey colour applies
            // only to the appended prompt. The colour is then reset so typed text uses the
            // conversation's fore colour.
            this.entryTextBox.SelectionStart = this.entryTextBox.TextLength;
            this.entryTextBox.SelectionLength = 0;
            this.entryTextBox.SelectionColor = Color.FromArgb(140, 140, 140);
            this.entryTextBox.AppendText(Resources.ConnectChatStartMessage);
            this.entryTextBox.SelectionColor = this.conversationTextBox.ForeColor;
            // Each call attaches the handlers again, so calling this more than once would fire
            // them more than once.
            this.entryTextBox.KeyDown += new KeyEventHandler(this.entryTextBox_KeyDown);
            this.entryTextBox.LinkClicked += new LinkClickedEventHandler(this.entryTextBox_LinkClicked);
            this.conversationTextBox.TextChanged += new EventHandler(this.conversationTextBox_TextChanged);
            this.entryTextBox.MouseClick += new MouseEventHandler(this.entryTextBox_MouseClick);
        }

        public void InitializeCommands(bool add)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.InitializeCommands(false);
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 300x300 panel: the conversation box fills the top 250 pixels and is anchored
        /// on all sides so it grows with the panel, and the 50-pixel entry box sits at y=250,
        /// anchored to the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.conversationTextBox = new RichTextBox();
            this.entryTextBox = new RichTextBox();
            base.SuspendLayout();
            this.conversationTextBox.AccessibleDescription = "Connect Chat messages";
            this.conversationTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.conversationTextBox.BorderStyle = BorderStyle.None;
            this.conversationTextBox.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.conversationTextBox.ForeColor = SystemColors.MenuHighlight;
            this.conversationTextBox.Location = new Point(0, 0);
            this.conversationTextBox.Name = "conversationTextBox";
            this.conversationTextBox.ReadOnly = true;
            this.conversationTextBox.Size = new Size(300, 250);
            this.conversationTextBox.TabIndex = 0;
            this.conversationTextBox.Text = Resources.String1;
            this.entryTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.entryTextBox.BorderStyle = BorderStyle.None;
            this.entryTextBox.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.entryTextBox.Location = new Point(0, 250);
            this.entryTextBox.Name = "entryTextBox";
            this.entryTextBox.Size = new Size(300, 50);
            this.entryTextBox.TabIndex = 1;
            this.entryTextBox.Text = Resources.String1;
            this.AllowDrop = true;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.entryTextBox);
            base.Controls.Add(this.conversationTextBox);
            base.Name = "ConnectChatPanel";
            base.Size = new Size(300, 300);
            base.ResumeLayout(false);
        }

        private void OblaLioWebSocketClient_ConnectEventChanged(OblaLioWebSocketClientData data)
        {
            // Command is checked for null before its code is read. No newline is added here; the
            // sender's text already carries the "\n" appended when it was sent.
            if ((data.Command != null) && (data.Command.code == "T28"))
            {
                // The append is queued through InvokeHelper so the RichTextBox is changed on the
                // main thread.
                InvokeHelper.ExecuteOnMainThread(new Task(() => this.conversationTextBox.AppendText(data.Command.senderName + ": " + data.Command.arg1)));
            }
            else if (data.Type == OblaLioWebSocketClientData.EventType.ServicesRestartedNotice)
            {
                InvokeHelper.ExecuteOnMainThread(new Task(() => this.conversationTextBox.Clear()));
            }
        }

        void ISupportLanguageChange.UpdateLanguage()
        {
        }

        /// <summary>
        /// Reports the control's own disposed state.
        /// </summary>
        bool INotifyDisposed.IsDisposed =>
            base.IsDisposed;
    }
}
