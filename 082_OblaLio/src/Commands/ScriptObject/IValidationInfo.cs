namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// The validation info a script checks its selection against (OblaLioTesting.Validate).
    /// </summary>
    public interface IValidationInfo
    {
        ValidationInfo Info { get; }
    }
}
