namespace OblaLio.Modeler
{
    public abstract class FacetsIndices
    {
        /// <summary>
        /// Fixed at construction; three entries make one facet.
        /// </summary>
        public readonly int Count;

        /// <summary>
        /// Callers fill a buffer that FaceInfo.CreateFacetsIndices allocated through this setter.
        /// </summary>
        public abstract int this[int i]
        {
            get;
            set;
        }

        protected FacetsIndices(int count)
        {
            Count = count;
        }
    }
}
