namespace OblaLio.Modeler
{
    public abstract class FacetsIndices
    {
        /// <summary>
        /// Fixed at construction; three entries make one facet.
        /// </summary>
        public readonly int Count;

        public abstract int this[int i]
        {
            get;
            protected set;
        }

        protected FacetsIndices(int count)
        {
            Count = count;
        }
    }
}
