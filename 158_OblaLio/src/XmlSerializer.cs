/*
 * Typed wrappers and small helpers for XML serialization. XmlSerializer<T> binds the framework
 * serializer to T and hides its untyped Serialize and Deserialize with typed versions.
 * XmlSerializationTracker receives objects through an EventHandler-shaped ObjectHandler and passes
 * on only those of type T; XmlSerializationCollector keeps them in order. XmlWriteElement writes a
 * start element when built and the matching end element when disposed, so a using block brackets
 * nested content.
 */
#nullable enable
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace OblaLio
{
    public class XmlSerializer<T> : XmlSerializer
    {
        public XmlSerializer(XmlAttributeOverrides overrides) : base(typeof(T), overrides) { }
        public XmlSerializer() : base(typeof(T)) { }
        public XmlSerializer(string defaultNamespace) : base(typeof(T), defaultNamespace) { }

        /// <summary>
        /// These methods hide the base ones; calls made through a base XmlSerializer reference use
        /// the untyped versions.
        /// </summary>
        new public void Serialize(Stream stream, T obj)
        {
            base.Serialize(stream, obj);
        }

        new public void Serialize(TextWriter writer, T obj)
        {
            base.Serialize(writer, obj);
        }

        new public T Deserialize(Stream stream)
        {
            return (T)base.Deserialize(stream);
        }

        new public T Deserialize(TextReader reader)
        {
            return (T)base.Deserialize(reader);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class LightweightAttribute : Attribute
    {
        bool isLightWeight = true;
        public bool IsLightweight { get { return isLightWeight; } }
        public LightweightAttribute() : this(true) { }
        public LightweightAttribute(bool isLightWeight)
        {
            this.isLightWeight = isLightWeight;
        }
    }

    public class XmlSerializationTracker<T> where T : class
    {
        internal void ObjectHandler(object obj, EventArgs args)
        {
            // Objects of any other type are ignored.
            if (obj is T asT)
                OnObject(asT);
        }

        protected virtual void OnObject(T obj)
        {
        }
    }

    public class XmlSerializationCollector<T> : XmlSerializationTracker<T> where T : class
    {
        /// <summary>
        /// Every object received is appended, duplicates included.
        /// </summary>
        protected readonly System.Collections.Generic.List<T> objects = new(); //brute!

        /// <summary>
        /// Gives a read-only wrapper over the live list, so later additions show through it.
        /// </summary>
        public System.Collections.Generic.IList<T> ObjectList { get { return objects.AsReadOnly(); } }

        protected sealed override void OnObject(T obj)
        {
            objects.Add(obj);
        }

        [Conditional("DEBUG")]
        public void DebugPrint()
        {
            objects.ForEach(obj => { });
        }

    }

    public class XmlSerializerException : Exception
    {
        readonly string dataTrace;
        readonly string xmlElementString;
        public XmlSerializerException(string dataTrace, string xmlElementString, Exception inner)
            : base(inner.Message, inner)
        {
            this.dataTrace = dataTrace;
            this.xmlElementString = xmlElementString ?? string.Empty;
        }
        public XmlSerializerException(string dataTrace, Exception inner)
            : this(dataTrace, null, inner)
        {
        }
        public override string StackTrace
        {
            get
            {
                // Reports the data trace, then the XML element text, then the inner exception's
                // stack trace.
                return (dataTrace + (xmlElementString ?? string.Empty) + InnerException.StackTrace);
            }
        }
    }

    public class XmlWriteElement : Disposable
    {
        readonly XmlWriter writer;

        public XmlWriteElement(XmlWriter writer, string localName, string ns)
        {
            this.writer = writer;
            writer.WriteStartElement(localName, ns);
        }

        public XmlWriteElement(XmlWriter writer, string localName)
        {
            this.writer = writer;
            writer.WriteStartElement(localName);
        }

        protected override void Dispose(bool disposing)
        {
            // The finally block makes base disposal run even if writing the end element throws.
            try
            {
                writer.WriteEndElement();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }

}
