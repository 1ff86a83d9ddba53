/*
 * Abstract fixed-size collection of integers: subclasses supply storage behind the read-write
 * indexer, while Count is set once at construction.
 */
namespace OblaLio.Modeler
{
    public abstract class EdgesIndices
    {
        public readonly int Count;

        public abstract int this[int i]
        {
            get;
            set;
        }

        protected EdgesIndices(int count)
        {
            Count = count;
        }
    }
}
