namespace OblaLio
{
    // Why borrowing or returning a FLEX licence failed.
    public enum BorrowErrors
    {
        NoError,
        MinimumBorrowTime,
        NotBorrowed,
        UnreachableServer,
    }
}
