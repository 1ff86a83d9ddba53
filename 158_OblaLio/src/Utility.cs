/*
 * Provides a generic start and end pair and two base classes that keep XML content the serializer
 * did not recognise. The two classes repeat the same storage, presence check, hashing and
 * comparison helpers. Both treat null and empty unknown data alike.
 */
using System;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Stores a start and end value.
    /// </summary>
    /// <typeparam name="T">Arbitrary type to use for Start and End.</typeparam>
    public struct Bounds<T>
    {
        /// <summary>
        /// Start and End are stored as given; no ordering between them is checked.
        /// </summary>
        public Bounds( T start, T end )
            : this()
        {
            this.Start = start;
            this.End = end;
        }

        /// <summary>
        /// The start value.
        /// </summary>
        public T Start { get; set; }
        /// <summary>
        /// The end value.
        /// </summary>
        public T End { get; set; }
    }

    [Serializable, System.Xml.Serialization.XmlType( IncludeInSchema = false )]
    public class ExtensibleData : IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        Xml.Serialization.XmlUnknownData data;

        public ExtensibleData()
        {
        }

        /// <summary>
        /// Takes over the other object's unknown-data reference; a null other is rejected through
        /// Argument.IsNotNull.
        /// </summary>
        public ExtensibleData( IHasXmlUnknownData other )
        {
            Argument.IsNotNull( "other", other );
            this.data = other.XmlUnknownData;
        }

        [System.Xml.Serialization.XmlIgnore]
        public Xml.Serialization.XmlUnknownData XmlUnknownData
        {
            get
            {
                return this.data;
            }
            // The setter is protected, so only derived types can replace the unknown data.
            protected set
            {
                this.data = value;
            }
        }

        public bool HasXmlUnknownData
        {
            get
            {
                // False both when nothing was stored and when the stored collection is empty.
                return this.data != null && this.data.Count > 0;
            }
        }

        protected int GetUnknownDataHashCode()
        {
            // With no unknown data the result is 0, so null data and an empty collection hash the
            // same.
            if( this.HasXmlUnknownData )
                return this.data.GetHashCode();
            return 0;
        }

        protected bool SameXmlUnknownData( IHasXmlUnknownData other )
        {
            // A null other never matches; otherwise the comparison is delegated to
            // XmlUnknownData.SameData.
            if( other == null )
                return false;
            return Xml.Serialization.XmlUnknownData.SameData( this.data, other.XmlUnknownData );
        }

        public override string ToString()
        {
            string text = base.ToString();
            // For example, an object whose base text is "X" prints as "X, HasXmlUnknownData=true"
            // when unknown data is present.
            if( this.HasXmlUnknownData )
                return string.Format( "{0}, HasXmlUnknownData=true", text );
            return text;
        }
    }

    [Serializable, System.Xml.Serialization.XmlType( IncludeInSchema = false )]
    public class ExtensibleBase : Base, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        Xml.Serialization.XmlUnknownData data;

        public ExtensibleBase()
        {
        }

        public ExtensibleBase( IHasXmlUnknownData other )
        {
            Argument.IsNotNull( "other", other );
            this.data = other.XmlUnknownData;
        }

        [System.Xml.Serialization.XmlIgnore]
        public Xml.Serialization.XmlUnknownData XmlUnknownData
        {
            get
            {
                return this.data;
            }
            protected set
            {
                this.data = value;
            }
        }

        public bool HasXmlUnknownData
        {
            get
            {
                return this.data != null && this.data.Count > 0;
            }
        }

        protected int GetUnknownDataHashCode()
        {
            if( this.HasXmlUnknownData )
                return this.data.GetHashCode();
            return 0;
        }

        protected bool SameXmlUnknownData( IHasXmlUnknownData other )
        {
            if( other == null )
                return false;
            return Xml.Serialization.XmlUnknownData.SameData( this.data, other.XmlUnknownData );
        }

        protected override StringFormat StringFormat
        {
            get
            {
                try
                {
                    StringFormat format = base.StringFormat;
                    // The flag is added only when unknown data is present.
                    if( this.HasXmlUnknownData )
                        format.AddProperty( "HasXmlUnknownData", true );
                    return format;
                }
                catch( Exception )
                {
                    // Any exception while building the format falls back to a fresh StringFormat
                    // for this object, which lacks the HasXmlUnknownData entry.
                    return new StringFormat( this );
                }
            }
        }
    }
}
