namespace OblaLio.Commands
{
    /// <summary>
    /// A scripter of a sketch command: feature tracking binds it and the sketching datum to the sketch step,
    /// and leading sketch steps whose scripter says <see cref="AddToPreScript"/> go to the pre-script.
    /// </summary>
    public interface ISketchCommandInitializer : IScripter
    {
        /// <summary>
        /// Whether the step, while no sketch command has been recorded yet, is only applied as part of the
        /// pre-script rather than recorded.
        /// </summary>
        bool AddToPreScript { get; }
    }
}
