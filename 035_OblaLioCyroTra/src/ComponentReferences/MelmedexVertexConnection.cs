/*
 * Represents one link to an edge as an edge moniker paired with a boolean sense, with binary
 * persistence and value equality. Save writes a version integer, the moniker converted to a
 * string, then the sense, and Load reads them back in that same order. Equality and hashing both
 * use the moniker and the sense.
 */
using System;
using System.IO;

namespace OblaLio.CyroTra.ComponentReferences
{
    public class MelmedexVertexConnection : IEquatable<MelmedexVertexConnection>
    {
        #region Constants

        private const int CURRENTVERSION = 1;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves EdgeMoniker null and EdgeSense false until Load fills them in.
        /// </summary>
        internal MelmedexVertexConnection()
        {
        }

        public MelmedexVertexConnection(IMoniker edgeMoniker, bool edgeSense)
        {
            EdgeMoniker = edgeMoniker;
            EdgeSense = edgeSense;


        }

        #endregion

        #region Save/Load

        public void Save(BinaryWriter writer)
        {
            writer.Write(CURRENTVERSION);
            string monikerString = Utilities.MonikerUtilities.MonikerToString(EdgeMoniker);
            writer.Write(monikerString);
            writer.Write(EdgeSense);

        }

        public void Load(BinaryReader reader, CyroTra modelManager)
        {
            // Reading the version first keeps the reader aligned with the layout Save writes.
            int version = reader.ReadInt32();

            string monikerString = reader.ReadString();
            EdgeMoniker = Utilities.MonikerUtilities.MonikerFromString(monikerString);
            EdgeSense = reader.ReadBoolean();
        }

        #endregion

        #region Properties

        public IMoniker EdgeMoniker { get; private set; }
        public bool EdgeSense { get; private set; }

        #endregion

        #region Equality/GetHashCode

        /// <summary>
        /// Example: a moniker hashing to 7 gives 7 with sense true and -7 with sense false, while a
        /// moniker hashing to 0 gives 0 either way.
        /// </summary>
        public override int GetHashCode()
        {
            // if the EdgeSense is false the hash code is negated
            // to prevent hash collisions between objects with the same moniker
            // and opposite sense.
            return EdgeSense ? EdgeMoniker.GetHashCode() : -EdgeMoniker.GetHashCode();
        }

        public override bool Equals(object other)
        {
           return other is MelmedexVertexConnection && Equals(other as MelmedexVertexConnection);
        }

        public bool Equals(MelmedexVertexConnection other)
        {
            if (ReferenceEquals(other, null))
                return false;
            // EdgeMoniker has an interface type, so == would compare references; Equals compares moniker contents.
            return object.Equals(EdgeMoniker, other.EdgeMoniker) && EdgeSense == other.EdgeSense;
        }

        #endregion

        #region Miscellaneous



        public override string ToString()
        {
            // Example: a connection with sense false formats as "False:" followed by the moniker's
            // own ToString text.
            return string.Format("{0}:{1}", EdgeSense, EdgeMoniker);
        }

        #endregion
    }
}
