namespace OblaLio.Commands
{
    /// <summary>
    /// A scripter whose script sets the active window's projection: its script generator reads
    /// the projection from the window when the script is generated, so the scripter carries no
    /// data of its own.
    /// </summary>
    public class InsertProjectionMatrixScripter : ScripterBase
    {
    }
}
