namespace OblaLio.Api.V21
{
    /// <summary>
    /// A wrapper whose lifetime is that of its Subject, so keeping the wrapper alive keeps the
    /// subject alive (as V13's is written).
    /// </summary>
    internal interface IKeepAliveWrapper : IKeepAliveObject
    {
        IKeepAliveObject Subject { get; }
    }
}
