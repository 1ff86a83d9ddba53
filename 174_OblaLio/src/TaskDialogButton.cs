using System.Runtime.InteropServices;

namespace OblaLio
{
    /// <summary>
    /// A custom button, radio button or command link of a task dialog: the id the dialog returns
    /// when it is chosen, and its text. Laid out as the native TASKDIALOG_BUTTON.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 4)]
    public struct TaskDialogButton
    {
        private int buttonId;

        [MarshalAs(UnmanagedType.LPWStr)]
        private string buttonText;

        public TaskDialogButton(int id, string text)
        {
            this.buttonId = id;
            this.buttonText = text;
        }

        public int ButtonId
        {
            get { return this.buttonId; }
            set { this.buttonId = value; }
        }

        public string ButtonText
        {
            get { return this.buttonText; }
            set { this.buttonText = value; }
        }
    }
}
