namespace OblaLio.Api.V18.Scripting.Commands.CommandResults
{
    /// <summary>
    /// The result of creating a beam profile, as V16's and V23's are written: whether the profile
    /// was created.
    /// </summary>
    public class CreateBeamProfileResult : CommandResult
    {
        internal CreateBeamProfileResult(bool success)
            : base(success)
        {
        }

        internal CreateBeamProfileResult(bool success, OblaLio.Commands.Script.ICommandInfo info)
            : base(success, info)
        {
        }
    }
}
