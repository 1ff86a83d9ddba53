namespace OblaLio.Modeler
{
    /// <summary>
    /// One segment of an edge rendering: the indices of its two polyline vertices.
    /// </summary>
    public struct Segment
    {
        private readonly int start;
        private readonly int end;

        public Segment(int start, int end)
        {
            this.start = start;
            this.end = end;
        }

        public int Start => this.start;

        public int End => this.end;
    }
}
