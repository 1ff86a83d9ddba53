namespace OblaLio.Scripting
{
    /// <summary>
    /// A history block whose text is a script (the recorded and variable blocks): the history managers
    /// open only these in the script editor, which shows <see cref="Script"/> and compares its own text
    /// with it to tell whether the block has an unapplied change.
    /// </summary>
    public interface IScriptBlockViewModel
    {
        /// <summary>The block's script text.</summary>
        string Script { get; }
    }
}
