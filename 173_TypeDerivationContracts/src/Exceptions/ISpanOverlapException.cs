namespace TypeDerivationContracts.Exceptions
{
    /// <summary>
    /// An overlap met while adding a value to a span table, with the neighbours it overlapped.
    /// </summary>
    public interface ISpanOverlapException
    {
        /// <summary>
        /// Gets the value before the rejected one, or null.
        /// </summary>
        object PrevValue { get; }
        /// <summary>
        /// Gets the value after the rejected one, or null.
        /// </summary>
        object NextValue { get; }

        /// <summary>
        /// Puts the rejected value in place of the neighbours it overlaps; returns whether it is now in the table.
        /// </summary>
        bool TryFix();
    }
}
