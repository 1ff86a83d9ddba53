namespace OblaLio.Api.V23.Unsupported.Internal
{
    /// <summary>
    /// A design body's change state, taken by DesignBodyMethods.GetChangeState and given back to
    /// TryGetTransformChange to measure how the body moved since then. Like TaskShim it lives on
    /// the application side and is kept alive while a client holds it.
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
