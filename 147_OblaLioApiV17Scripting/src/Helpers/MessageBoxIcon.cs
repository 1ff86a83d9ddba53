using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Helpers
{
    /// <summary>
    /// Specifies the icon that is displayed by a message box.
    /// </summary>
    /// <remarks>
    /// When calling the ScriptingHelper.ShowMessageBox method, use this enumeration to specify which icon is displayed by the message box.
    /// The default is MessageBoxIcon.None.
    /// </remarks>
    public enum MessageBoxIcon
    {
        ///<preliminary/>
        None,
        ///<preliminary/>
        Hand,
        ///<preliminary/>
        Question,
        ///<preliminary/>
        Exclamation,
        ///<preliminary/>
        Asterisk,
    }
}
