using System;
using System.Collections.Generic;
using System.Text;
using OblaLio.Api.V13;
using System.Xml;
using OblaLio.Api.V13.Geometry;


namespace OblaLio.Api.V13
{
    /// <summary>
    /// Represents a logical reference to an object in a model, used as a primary key to resolve the
    /// same logical object between different versions of the same model.
    /// </summary>
    /// <typeparam name="TDocObject">The specific type of doc object that this name refers to (such as
    /// <see cref="Face"/> or <see cref="Annotation"/>).</typeparam>
    public class Moniker<TDocObject> : RemoteObject, IEquatable<Moniker<TDocObject>>
        where TDocObject : class, IDocObject
    {
        /// <summary>
        /// The null value of the named type.
        /// </summary>
        public static readonly Moniker<TDocObject> Null = new Moniker<TDocObject>(null);

        /// <summary>
        /// Null only in the Null moniker.
        /// </summary>
        private readonly global::OblaLio.IMoniker subject;

        private Moniker(global::OblaLio.IMoniker subject)
        {
            this.subject = subject;
        }

        private global::OblaLio.IMoniker Subject
        {
            get { return Moniker<TDocObject>.Unwrap("this", this); }
        }

        internal static Moniker<TDocObject> Wrap(global::OblaLio.IMoniker subject)
        {
            return new Moniker<TDocObject>(subject);
        }

        internal static ICollection<Moniker<TDocObject>> Wrap(ICollection<global::OblaLio.IMoniker> subjects)
        {
            return global::OblaLio.Collections.CollectionHelper.ToArray(subjects, delegate(global::OblaLio.IMoniker subject) { return Moniker<TDocObject>.Wrap(subject); });
        }

        internal static IList<Moniker<TDocObject>> Wrap(IList<global::OblaLio.IMoniker> subjects)
        {
            return global::OblaLio.Collections.CollectionHelper.ToArray(subjects, delegate(global::OblaLio.IMoniker subject) { return Moniker<TDocObject>.Wrap(subject); });
        }

        internal static global::OblaLio.IMoniker Unwrap(string argName, Moniker<TDocObject> wrapper)
        {
            // Does not check the wrapper for null; a null wrapper throws NullReferenceException.
            return wrapper.subject;
        }

        internal static ICollection<global::OblaLio.IMoniker> Unwrap(string argName, ICollection<Moniker<TDocObject>> wrappers)
        {
            return global::OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate(Moniker<TDocObject> wrapper) { return Moniker<TDocObject>.Unwrap(argName, wrapper); });
        }

        internal static IList<global::OblaLio.IMoniker> Unwrap(string argName, IList<Moniker<TDocObject>> wrappers)
        {
            return global::OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate(Moniker<TDocObject> wrapper) { return Moniker<TDocObject>.Unwrap(argName, wrapper); });
        }


        /// <summary>
        /// Determines whether the two monikers reference the same logical object.
        /// </summary>
        /// <param name="a">Only a null pointer will match the Null constant.</param>
        /// <param name="b">Only a null pointer will match the Null constant.</param>
        /// <returns></returns>
        public static bool operator ==(Moniker<TDocObject> a, Moniker<TDocObject> b)
        {
            // Also covers two null references, and Null compared with itself.
            if (object.ReferenceEquals(a, b))
            {
                return true;
            }
            // Casts to object so that the null test does not call this operator again.
            if (((object)a == null) || ((object)b == null))// If reference equals failed, and either is null, the other is a different object and false.
            {
                return false;
            }

            return a.Equals(b);
        }

        /// <summary>
        /// Determines whether the two monikers do not reference the same logical object.
        /// </summary>
        /// <param name="a">Only a null pointer will match the Null constant.</param>
        /// <param name="b">Only a null pointer will match the Null constant.</param>
        /// <returns></returns>
        public static bool operator !=(Moniker<TDocObject> a, Moniker<TDocObject> b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Determines whether this is the same moniker as the other moniker.
        /// </summary>
        /// <param name="other">The object to compare with the current object.</param>
        /// <returns>
        /// True if the specified instance is equal to the current instance; otherwise, false.
        /// </returns>
        public bool Equals(Moniker<TDocObject> other)
        {
            // Calls the == operator above, which handles null without recursing.
            if (other == null)
            {
                return false;
            }

            // A Null moniker is Equal only to the same reference, so Null matches Null
            // (also as a dictionary or hash set key).
            return object.ReferenceEquals(this, other) || (this.subject != null && this.subject.Equals(other.subject));
        }

        /// <summary>
        /// Determines whether the specified Object is equal to the current Object.
        /// </summary>
        /// <param name="other">The object to compare with the current object.</param>
        /// <returns>
        /// True if the specified object is equal to the current object; otherwise, false.
        /// </returns>
        public override bool Equals(object other)
        {
            return this.Equals(other as Moniker<TDocObject>);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current object.</returns>
        public override int GetHashCode()
        {
            // The Null moniker hashes to 0.
            return this.Subject?.GetHashCode() ?? 0;
        }


        internal static Moniker<TDocObject> GetMoniker(global::OblaLio.IEvaluation subject)
        {
            if (subject == null)
            {
                return Moniker<TDocObject>.Null;
            }

            // Force the creation of a 'Null' moniker for SketchPlanes and SketchCurves
            // since monikers are not supported for these entities.
            if (subject is global::OblaLio.Sketch.ISectionSketch || subject is ISectionCurve)
            {
                return Moniker<TDocObject>.Null;
            }

            return Moniker<TDocObject>.Wrap(subject.Moniker);
        }

        /// <summary>
        /// Returns the object that this moniker refers to in a specified document (may be null).
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public TDocObject Resolve(Document doc)
        {
            Argument.ObjectIsNotNull("doc", doc);

            return doc.Resolve<TDocObject>(this);
        }

        /// <summary>
        /// Returns the object that this moniker refers to in a specified document (may be empty).
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public ICollection<TDocObject> ResolveSurvivors(Document doc)
        {
            Argument.ObjectIsNotNull("doc", doc);

            return doc.ResolveSurvivors<TDocObject>(this);
        }

        /// <summary>
        /// Generates a string representation of the moniker that may be copied to another machine/document.
        /// </summary>
        /// <returns>The XML content that was generated from the moniker object.</returns>
        public override string ToString()
        {
            // The XML has no declaration, so the text can be embedded and passed to FromString.
            return Result(Access.Read, UseThread.Any, delegate
            {
                StringBuilder stringBuilder = new StringBuilder();
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.OmitXmlDeclaration = true;
                using (XmlWriter writer = XmlWriter.Create(stringBuilder, settings))
                {
                    XmlFieldSerializer serializer = new XmlFieldSerializer();
                    // "SnippetV1" is the element name the subject is written under.
                    serializer.SerializeSingleObject(this.Subject, "SnippetV1", writer);
                }

                return stringBuilder.ToString();
            });
        }

        /// <summary>
        /// Creates a moniker object from the XML content that was generated from a moniker on
        /// this machine or another.
        /// </summary>
        /// <param name="monikerString">The string contaniner XML information that describes the moniker</param>
        /// <returns>A moniker object</returns>
        /// <exception cref="ArgumentException">The underlying system could not parse the input XML string.</exception>
        public static Moniker<TDocObject> FromString(string monikerString)
        {
            // A null or empty string gives Null rather than an exception.
            if (string.IsNullOrEmpty(monikerString))
            {
                return Moniker<TDocObject>.Null;
            }

            return MonikerFactory.Static.FromString<TDocObject>(monikerString);
        }
    }
}
