namespace Melmedex.OblaLio.Connector
{
    /// <summary>
    /// The modeler's state as it is reported to the workbench (as an int, through
    /// ICallback.onStateChange). Zero is no state (SetState then reports the last feature-track
    /// state) and 3 is the obsolete state Helper sends as a number, so the named states take the
    /// numbers around them: saved, must resolve, then the refresh button after 3.
    /// </summary>
    public enum ModelerState
    {
        eSaved = 1,
        eMustResolve = 2,
        eRefreshButton = 4,
    }
}
