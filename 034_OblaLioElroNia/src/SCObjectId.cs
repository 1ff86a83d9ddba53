using System.IO;
namespace OblaLio.ElroNia
{

    /// <summary>
    /// ID of a SCObject.
    /// </summary>
    public struct SCObjectId : System.IComparable<SCObjectId>, System.IEquatable<SCObjectId>
    {
        private readonly int versionIndex;
        private readonly int id;

        /// <summary>
        /// The empty SCObjectId.
        /// </summary>
        public static readonly SCObjectId Empty = new SCObjectId();

        /// <summary>
        /// Constructor for an SCObjectId based on its VersionIndex and Id.
        /// </summary>
        /// <param name="versionIndex">The VersionIndex for the SCObjectId.</param>
        /// <param name="id">The Id for the SCObjectId</param>
        public SCObjectId(int versionIndex, int id)
        {
            this.versionIndex = versionIndex;
            this.id = id;
        }

        /// <summary>
        /// Constructor for an SCObjectId from a binary stream.
        /// </summary>
        public SCObjectId(BinaryReader streamReader)
        {
            // Fields are read in the same order Save writes them, version index then id, as two
            // 4-byte little-endian integers. A stream with fewer than 8 bytes left throws
            // EndOfStreamException.
            versionIndex = streamReader.ReadInt32();
            id = streamReader.ReadInt32();
        }

        /// <summary>
        /// Save SCObjectId to binary stream.
        /// </summary>
        public void Save(BinaryWriter scStreamWriter)
        {
            // This write order must match the stream constructor; the id always takes exactly 8
            // bytes.
            scStreamWriter.Write(versionIndex);
            scStreamWriter.Write(id);
        }

        /// <summary>
        /// VersionIndex for the ID.
        /// </summary>
        public int VersionIndex => versionIndex;

        /// <summary>
        /// Id value for the SCObjectId.
        /// </summary>
        public int Value => id;

        /// <summary>
        /// Check if the SCObjectId is empty.
        /// </summary>
        public bool IsEmpty => (id == 0 && versionIndex == 0);

        // comparisons

        /// <summary>
        /// Determines if the two provided SCObjectIds are equal.
        /// </summary>
        /// <param name="first">The first of two SCObjectIds to compare.</param>
        /// <param name="second">The second of two SCObjectIds to compare.</param>
        /// <returns>True if the two provided SCObjectIds are equal, false otherwise.</returns>
        public static bool operator ==(SCObjectId first, SCObjectId second)
        {
            return first.versionIndex == second.versionIndex && first.id == second.id;
        }

        /// <summary>
        /// Determines if the two provided SCObjectIds are unequal.
        /// </summary>
        /// <param name="first">The first of two SCObjectIds to compare.</param>
        /// <param name="second">The second of two SCObjectIds to compare.</param>
        /// <returns>True if the two provided SCObjectIds are different, false otherwise.</returns>
        public static bool operator !=(SCObjectId first, SCObjectId second)
        {
            // This must stay the exact negation of ==, so that a != b always equals !(a == b).
            return first.versionIndex != second.versionIndex || first.id != second.id;
        }

        /// <summary>
        /// Determines if the first SCObjectId is greater than the second SCObjectId.
        /// </summary>
        /// <param name="first">The first of two SCObjectIds to compare.</param>
        /// <param name="second">The second of two SCObjectIds to compare.</param>
        /// <returns>True if the first SCObjectId is greater than the second, false otherwise.</returns>
        public static bool operator >(SCObjectId first, SCObjectId second)
        {
            return first.CompareTo(second) > 0;
        }

        /// <summary>
        /// Determines if the first SCObjectId is greater than or equal to the second SCObjectId.
        /// </summary>
        /// <param name="first">The first of two SCObjectIds to compare.</param>
        /// <param name="second">The second of two SCObjectIds to compare.</param>
        /// <returns>True if the first SCObjectId is greater than or equal to the second, false otherwise.</returns>
        public static bool operator >=(SCObjectId first, SCObjectId second)
        {
            return first.CompareTo(second) >= 0;
        }

        /// <summary>
        /// Determines if the first SCObjectId is less than the second SCObjectId.
        /// </summary>
        /// <param name="first">The first of two SCObjectIds to compare.</param>
        /// <param name="second">The second of two SCObjectIds to compare.</param>
        /// <returns>True if the first SCObjectId is less than the second SCObjectId, false otherwise.</returns>
        public static bool operator <(SCObjectId first, SCObjectId second)
        {
            return first.CompareTo(second) < 0;
        }

        /// <summary>
        /// Determines if the first SCObjectId is less than or equal to the second SCObjectId.
        /// </summary>
        /// <param name="first">The first of two SCObjectIds to compare.</param>
        /// <param name="second">The second of two SCObjectIds to compare.</param>
        /// <returns>True if the first SCObjectId is less than or equal to the second SCObjectId, false otherwise.</returns>
        public static bool operator <=(SCObjectId first, SCObjectId second)
        {
            return first.CompareTo(second) <= 0;
        }

        /// <summary>
        /// Returns the maximum SCObjectId.
        /// </summary>
        /// <param name="first">The first SCObjectId to consider.</param>
        /// <param name="second">The second SCObjectId to consider.</param>
        /// <returns>The maximum of the two provided SCObjectIds.</returns>
        public static SCObjectId Max(SCObjectId first, SCObjectId second)
        {
            // On a tie the second argument is returned, which is indistinguishable from the first
            // because equal ids hold the same fields.
            return first > second ? first : second;
        }

        /// <summary>
        /// Compares the provided SCObjectId to this.
        /// </summary>
        /// <returns>0 if they are equal, less then 0 if this is less than other, greater than 0 if this is bigger than other.</returns>
        public int CompareTo(SCObjectId other)
        {
            // Orders by version index first and only then by id, so 1:9 sorts before 2:0.
            int howEqual = versionIndex.CompareTo(other.versionIndex);
            if (howEqual == 0)
            {
                howEqual = id.CompareTo(other.id);
            }
            return howEqual;
        }

        /// <summary>
        /// Checks if the two are equal.
        /// </summary>
        public bool Equals(SCObjectId other)
        {
            // Equals, == and a CompareTo result of 0 all test the same two fields, so they always
            // agree.
            return this == other;
        }

        /// <summary>
        /// Checks if the provided object is equal to this.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Null and boxed values of any other type give false.
            return obj is SCObjectId && this == (SCObjectId)obj;
        }

        /// <summary>
        /// Gets the hashcode of this.
        /// </summary>
        public override int GetHashCode()
        {
            // Both fields feed the hash, so ids that are equal under == always hash alike.
            return versionIndex.GetHashCode() ^ id.GetHashCode();
        }

        /// <summary>
        /// Returns a string version of this.
        /// </summary>
        public override string ToString()
        {
            // Gives "versionIndex:id", for example "3:17", using the current culture for the
            // numbers.
            return string.Format("{0}:{1}", versionIndex, id);
        }

        /// <summary>
        /// Returns a string version of this, formatted by the supplied provider.
        /// </summary>
        /// <param name="formatProvider">Used to format this output.</param>
        /// <returns>A string version of this.</returns>
        public string ToString(System.IFormatProvider formatProvider)
        {
            // Same layout as ToString(), but the numbers are formatted with the supplied provider,
            // which can change how negative values appear.
            return string.Format(formatProvider, "{0}:{1}", versionIndex, id);
        }
    }
}
