namespace OblaLio.Api.V13
{
    using System;

    [Serializable]
    public struct UpdateState : IEquatable<UpdateState>, IComparable<UpdateState>
    {
        private readonly int versionIndex;
        private readonly int id;

        internal UpdateState(int versionIndex, int id)
        {
            this.versionIndex = versionIndex;
            this.id = id;
        }

        private static Exception InvalidUpdateStateString(String argName)
        {
            return new ArgumentException("Invalid update state string.", argName);
        }

        /// <summary>
        /// Equal to default(UpdateState), since both fields are 0.
        /// </summary>
        public static readonly UpdateState Empty = new UpdateState(0, 0);

        public override string ToString()
        {
            return String.Format("{0}:{1}", this.versionIndex, this.id);
        }

        public static UpdateState FromString(string updateStateString)
        {
            Argument.ObjectIsNotNull("updateStateString", updateStateString);

            // There must be exactly one colon, so "3" and "3:17:1" both fail.
            string[] pieces = updateStateString.Split(':');
            if (pieces.Length != 2)
                throw InvalidUpdateStateString("updateStateString");

            int versionIndex;
            // Negative parts are rejected. Int32.TryParse with default styles still accepts
            // surrounding whitespace and a leading "+".
            if (!Int32.TryParse(pieces[0], out versionIndex) || versionIndex < 0)
                throw InvalidUpdateStateString("updateStateString");

            int id;
            if (!Int32.TryParse(pieces[1], out id) || id < 0)
                throw InvalidUpdateStateString("updateStateString");

            return new UpdateState(versionIndex, id);
        }

        public static bool operator ==(UpdateState a, UpdateState b) { return a.versionIndex == b.versionIndex && a.id == b.id; }
        public static bool operator !=(UpdateState a, UpdateState b) { return !(a == b); }

        public bool Equals(UpdateState other) { return this == other; }

        /// <summary>
        /// Orders by versionIndex, then by id. Only the sign of the result matters: 2:9 compared
        /// with 3:0 gives -1.
        /// </summary>
        public int CompareTo(UpdateState other)
        {
            if (this.versionIndex == other.versionIndex)
                return this.id - other.id;
            else
                return this.versionIndex - other.versionIndex;
        }

        public override bool Equals(object obj) { return obj is UpdateState && this == (UpdateState)obj; }

        public override int GetHashCode() { return this.versionIndex.GetHashCode() ^ this.id.GetHashCode(); }
    }
}
