namespace OblaLio.Api.V18
{
    /// <summary>
    /// Produces a wrapper for one subject (as V17's); the curve group wrappers' Creator classes
    /// derive from it and DocObjectHelper calls them.
    /// </summary>
    internal abstract class WrapperCreator<TSubject, TWrapper>
    {
        public abstract TWrapper CreateWrapper(TSubject subject);
    }
}
