namespace OblaLio.Api.V23.Scripting.Helpers
{
    /// <summary>
    /// Converts the Windows Forms dialog result to the API's own enum, member by member of the same name.
    /// </summary>
    internal static class DialogResultHelper
    {
        public static DialogResult GetExternal(this global::System.Windows.Forms.DialogResult result)
        {
            switch (result)
            {
                case global::System.Windows.Forms.DialogResult.OK: return DialogResult.OK;
                case global::System.Windows.Forms.DialogResult.Cancel: return DialogResult.Cancel;
                case global::System.Windows.Forms.DialogResult.Abort: return DialogResult.Abort;
                case global::System.Windows.Forms.DialogResult.Retry: return DialogResult.Retry;
                case global::System.Windows.Forms.DialogResult.Ignore: return DialogResult.Ignore;
                case global::System.Windows.Forms.DialogResult.Yes: return DialogResult.Yes;
                case global::System.Windows.Forms.DialogResult.No: return DialogResult.No;
                default: return DialogResult.None;
            }
        }
    }
}
