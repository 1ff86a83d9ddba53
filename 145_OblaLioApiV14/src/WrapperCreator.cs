namespace OblaLio.Api.V14
{
    /// <summary>
    /// Produces a wrapper for one subject (as V17's): the creators of this version's wrappers
    /// derive from it.
    /// </summary>
    internal abstract class WrapperCreator<TSubject, TWrapper>
    {
        public abstract TWrapper CreateWrapper(TSubject subject);
    }
}
