namespace OblaLio.Modeler
{
    public abstract class EdgesRanges
    {
        /// <summary>
        /// Fixed at construction: one range per edge of the face.
        /// </summary>
        public readonly int Count;

        public abstract EdgeRange this[int i]
        {
            get;
            set;
        }

        protected EdgesRanges(int count)
        {
            Count = count;
        }
    }
}
