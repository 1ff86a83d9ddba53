namespace OblaLio.Api.V13
{
    /// <summary>
    /// The base of the callouts of a note's text (INote.Callouts).
    /// </summary>
    public abstract class Callout : RemoteObject
    {
        internal Callout()
        {
        }
    }
}
