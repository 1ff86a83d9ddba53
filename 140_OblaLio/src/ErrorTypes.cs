namespace OblaLio
{
    // The outcome of the last FLEX licence checkout.
    public enum ErrorTypes
    {
        NoError,
        CheckOutFailed,
    }
}
