namespace OblaLio.Api.V22
{
    /// <summary>
    /// The work run inside a write block (as V21's and V23's Task).
    /// </summary>
    public delegate void Task();
}
