namespace OblaLio.Api.V23.Scripting
{
    /// <summary>
    /// Specifies the buttons that are displayed on a message box (as V17's).
    /// </summary>
    public enum MessageBoxButtons
    {
        OK,
        OKCancel,
        AbortRetryIgnore,
        YesNo,
        YesNoCancel,
    }
}
