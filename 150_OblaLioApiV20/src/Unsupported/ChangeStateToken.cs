namespace OblaLio.Api.V20.Unsupported
{
    /// <summary>
    /// A design body's change state (as V23's is written), taken by DesignBodyMethods.GetChangeState
    /// and given back to TryGetTransformChange to measure how the body moved since then.
    /// </summary>
    public class ChangeStateToken : KeepAliveObject
    {
        internal ChangeStateToken(ChangeState subject)
        {
            Subject = subject;
        }

        internal ChangeState Subject { get; }
    }
}
