using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Helpers
{
    /// <summary>
    /// Specifies the buttons that are displayed on a message box.
    /// </summary>
    /// <remarks>
    /// Use this enumeration when calling the ScriptingHelper.ShowMessageBox method to specify which buttons to display for the message box.
    /// The default is MessageBoxButtons.OK.
    /// </remarks>
    public enum MessageBoxButtons
    {
        ///<preliminary/>
        OK,
        ///<preliminary/>
        OKCancel,
        ///<preliminary/>
        AbortRetryIgnore,
        ///<preliminary/>
        YesNo,
        ///<preliminary/>
        YesNoCancel,
    }
}
