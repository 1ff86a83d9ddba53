namespace ScriptFoundation.Services
{
    /// <summary>
    /// Gives the value an expression of the script has now (in the running or paused interpreter).
    /// </summary>
    public interface IValueResolver : IService
    {
        /// <summary>
        /// Gives the value of the expression's text, or null if it has none.
        /// </summary>
        object Resolve(string expression);
    }
}
