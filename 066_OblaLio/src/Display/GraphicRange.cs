namespace OblaLio.Display
{
    /// <summary>
    /// The part of a graphic's cached elements that is drawn: Count elements from Start. Default (0, -1)
    /// lets a child take its parent's range; All (0, -2) draws every element; a count of -1 from another
    /// start runs to the end.
    /// </summary>
    public struct GraphicRange
    {
        public static readonly GraphicRange Default = new GraphicRange(0, -1);
        public static readonly GraphicRange All = new GraphicRange(0, -2);

        readonly int start;
        readonly int count;

        public GraphicRange(int start, int count)
        {
            this.start = start;
            this.count = count;
        }

        public int Start { get { return start; } }

        public int Count { get { return count; } }

        public bool IsDefault { get { return Equal(this, Default); } }

        public static bool Equal(GraphicRange a, GraphicRange b)
        {
            return a.start == b.start && a.count == b.count;
        }
    }
}
