namespace OblaLio.Api.V21
{
    /// <summary>
    /// A piece of client code the API runs, for example in a write block (WriteBlock.ExecuteTask),
    /// as V16's and V23's.
    /// </summary>
    public delegate void Task();
}
