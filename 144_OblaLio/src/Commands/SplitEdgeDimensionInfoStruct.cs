namespace OblaLio.Commands
{
    /// <summary>
    /// The dimension an edge split was made with: how its number is read and, once the user has
    /// typed one, the number.
    /// </summary>
    public struct SplitEdgeDimensionInfoStruct
    {
        public SplitEdgeDimensionType type;
        public double value;
        public bool hasValue;
    }
}
