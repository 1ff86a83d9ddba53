/*
 * Holds a point on a host surface together with the moniker of the object that produced it, the
 * host's moniker and an optional vertex topology reference, and reads and writes it in a versioned
 * binary layout. Equality and hashing compare the monikers by their ToString text and then the
 * point, so two instances built from different moniker objects with the same text compare equal.
 * Save and Load must keep the same field order. Load turns the stored reference id back into a
 * topology reference through the model manager's query helper.
 */
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.CyroTra.Utilities;
using OblaLio.Geometry;
using System;
using System.IO;

namespace OblaLio.CyroTra.ComponentReferences
{
    /// <summary>
    /// Implementation of IMelmedexHostedPoint.
    /// Represents a point which is hosted on a surface of the model and it doesn't need TopologyReference.
    /// </summary>
    public class MelmedexHostedPoint : IMelmedexHostedPoint, IEquatable<MelmedexHostedPoint>
    {
        /// <summary>
        /// Leaves the fields unset so that Load can fill them from a stream.
        /// </summary>
        internal MelmedexHostedPoint()
        {
        }

        public MelmedexHostedPoint(IMoniker originatingObjectMoniker, IMoniker hostMoniker, Point3D point, IMelmedexTopologyReference vertexReference)
        {
            OriginatingObjectMoniker = originatingObjectMoniker;
            HostMoniker = hostMoniker;
            Point = point;
            VertexReference = vertexReference;
        }

        /// <summary>
        ///  Moniker to the design object that originated this hosted point.
        /// </summary>
        /// <seealso cref="IMelmedexHostedPoint.OriginatingObjectMoniker"/>
        public IMoniker OriginatingObjectMoniker { get; private set; }

        /// <summary>
        /// Moniker for the host of the point.
        /// </summary>
        /// <seealso cref="IMelmedexHostedPoint.HostMoniker"/>
        public IMoniker HostMoniker { get; private set; }

        /// <summary>
        ///  Point object.
        /// </summary>
        /// <seealso cref="IMelmedexHostedPoint.Point"/>
        public Point3D Point { get; private set; }

        /// <summary>
        ///  Vertex object.
        ///  VertexReference can be NULL.
        /// </summary>
        /// <seealso cref="IMelmedexHostedPoint.VertexReference"/>
        public IMelmedexTopologyReference VertexReference { get; set; }

        /// <seealso cref="object.GetHashCode"/>
        public override int GetHashCode()
        {
            // VertexReference is left out of the hash, so points that differ only in vertex
            // reference share a hash code; this stays consistent with both Equals overloads, which
            // agree on the three hashed fields.
            return OriginatingObjectMoniker.ToString().GetHashCode() ^ HostMoniker.ToString().GetHashCode() ^ Point.GetHashCode();
        }

        /// <seealso cref="object.Equals(object obj)"/>
        public override bool Equals(object obj)
        {
            var other = obj as MelmedexHostedPoint;
            if (other == null)
            {
                return false;
            }

            if(OriginatingObjectMoniker.ToString().Equals(other.OriginatingObjectMoniker.ToString()) && 
                HostMoniker.ToString().Equals(other.HostMoniker.ToString()))
            {
                // Two null vertex references count as equal, while a null on only one side makes
                // the points unequal.
                return Point.Equals(other.Point) && (VertexReference != null ? VertexReference.Equals(other.VertexReference) : other.VertexReference == null);
            }
            return false;
        }

        /// <summary>
        /// Streams with version 1 have no trailing reference id, and Load reads that id only for
        /// versions above 1.
        /// </summary>
        private const int CURRENTVERSION = 2;

        public void Save(BinaryWriter writer)
        {
            writer.Write(CURRENTVERSION);
            var strMoniker = OriginatingObjectMoniker.MonikerToString();
            writer.Write(strMoniker);
            strMoniker = HostMoniker.MonikerToString();
            writer.Write(strMoniker);
            writer.Write(Point.X);
            writer.Write(Point.Y);
            writer.Write(Point.Z);
            if (VertexReference != null)
            {
                writer.Write(VertexReference.ReferenceId);
            }
            else
            {
                // Zero stands for no vertex reference, and Load skips the lookup when it reads it.
                writer.Write((uint) 0);
            }
        }

        public void Load(BinaryReader reader, CyroTra modelManager)
        {
            var version = reader.ReadInt32();

            var strMon = reader.ReadString();
            OriginatingObjectMoniker = strMon.MonikerFromString();
            strMon = reader.ReadString();
            HostMoniker = strMon.MonikerFromString();
            double x = reader.ReadDouble();
            double y = reader.ReadDouble();
            double z = reader.ReadDouble();
            Point = new Point3D(x, y, z);
            // For version 1 data no id is read, so VertexReference keeps its current value, which
            // is null on a freshly constructed instance.
            if (version > 1)
            {
                var refID = reader.ReadUInt32();
                if (refID != 0)
                {
                    VertexReference = modelManager.QueryHelper.GetTopologyReferenceById(refID);
                }
            }
        }

        /// <summary>
        /// Unlike the object overload, this one ignores VertexReference. List&lt;T&gt;.Remove uses
        /// this IEquatable overload, so the dictionary removes the first point that matches on
        /// monikers and position alone.
        /// </summary>
        public bool Equals(MelmedexHostedPoint other)
        {
            if (OriginatingObjectMoniker.ToString().Equals(other.OriginatingObjectMoniker.ToString()) &&
                HostMoniker.ToString().Equals(other.HostMoniker.ToString()))
            {
                return Point.Equals(other.Point);
            }
            return false;
        }
    }
}
