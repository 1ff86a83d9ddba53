namespace OblaLio.UserInterface
{
    /// <summary>
    /// The tool whose options the transform options panel shows (the move tool hands itself in).
    /// Its options are the tool's UI commands; the panel's inputs are active while the tool is.
    /// </summary>
    internal interface ITransformToolOptions : IHasIsActive
    {
    }
}
