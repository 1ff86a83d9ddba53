namespace OblaLio.Modeler
{
    /// <summary>
    /// The edge-index run of one edge in a face mesh: the edge key, its display type, and
    /// <see cref="Count"/> segments of two edge indices each, starting at <see cref="Start"/>.
    /// </summary>
    public struct EdgeRange
    {
        public int key;
        private EdgeByType type;
        public int start;
        public int count;

        /// <summary>
        /// A range with no segments yet.
        /// </summary>
        public EdgeRange(int key, EdgeByType type)
            : this(key, type, 0, 0)
        {
        }

        public EdgeRange(int key, EdgeByType type, int start, int count)
        {
            this.key = key;
            this.type = type;
            this.start = start;
            this.count = count;
        }

        /// <summary>
        /// The form a saved face mesh holds (key, start, count); the type is set again when the
        /// edges are matched after loading.
        /// </summary>
        public EdgeRange(int key, int start, int count)
            : this(key, EdgeByType.Regular, start, count)
        {
        }

        /// <summary>
        /// A copy of range for another edge key.
        /// </summary>
        public EdgeRange(int key, ref EdgeRange range)
            : this(key, range.type, range.start, range.count)
        {
        }

        public int Key
        {
            get { return key; }
        }

        public EdgeByType Type
        {
            get { return type; }
        }

        public int Start
        {
            get { return start; }
        }

        public int Count
        {
            get { return count; }
        }
    }
}
