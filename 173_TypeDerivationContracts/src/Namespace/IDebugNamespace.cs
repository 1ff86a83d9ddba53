namespace TypeDerivationContracts.Namespace
{
    /// <summary>
    /// The variables of a script that a debugger reaches: while the script is stopped in a frame
    /// (StackTrace), variables are written to that frame's locals.
    /// </summary>
    public interface IDebugNamespace
    {
        IStackTrace StackTrace { get; set; }

        /// <summary>
        /// Gives the variable the value; wait bounds the wait for the scope lock (null: the
        /// implementation's default).
        /// </summary>
        bool SetVariable(string name, object obj, int? wait = null);
    }
}
