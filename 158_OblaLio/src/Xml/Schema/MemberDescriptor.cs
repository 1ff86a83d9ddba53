namespace OblaLio.Xml.Schema
{
    /// <summary>
    /// How a compared member counts: the rank of a difference in it and whether it is a key.
    /// </summary>
    internal struct MemberDescriptor
    {
        public static readonly MemberDescriptor Default = new MemberDescriptor(DifferenceRank.Major, DifferenceKey.None);

        private readonly DifferenceRank differenceRank;
        private readonly DifferenceKey differenceKey;

        public MemberDescriptor(DifferenceRank differenceRank, DifferenceKey differenceKey)
        {
            this.differenceRank = differenceRank;
            this.differenceKey = differenceKey;
        }

        public DifferenceRank DifferenceRank
        {
            get { return differenceRank; }
        }

        public DifferenceKey DifferenceKey
        {
            get { return differenceKey; }
        }

        public bool IsKey
        {
            get { return differenceKey != DifferenceKey.None; }
        }

        public bool IsRequiredKey
        {
            get { return differenceKey == DifferenceKey.Required; }
        }

        public static implicit operator MemberDescriptor(DifferenceRank rank)
        {
            return new MemberDescriptor(rank, DifferenceKey.None);
        }

        public static implicit operator MemberDescriptor(DifferenceKey key)
        {
            return new MemberDescriptor(DifferenceRank.Major, key);
        }
    }
}
