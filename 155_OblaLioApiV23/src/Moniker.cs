using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using OblaLio.Collections;

namespace OblaLio.Api.V23
{
  /// <summary>
  /// Represents a persistent reference to a document object.
  /// <para>Monikers are immutable and can be used to resolve the object repeatedly.</para>
  /// </summary>
  /// <typeparam name="TDocObject">The type of document object referenced by this moniker.</typeparam>
  public class Moniker<TDocObject> : RemoteObject, IEquatable<Moniker<TDocObject>>
      where TDocObject : class, IDocObject
  {
    /// <summary>
    /// A moniker that does not reference an actual owning document, <see cref="IsNull"/> will return true.
    /// </summary>
    public static readonly Moniker<TDocObject> Null = new Moniker<TDocObject>(null);

    /// <summary>
    /// May be null, and only the Null moniker is built with null here; equality and hashing allow
    /// for that.
    /// </summary>
    private readonly IMoniker subject;

    private Moniker(IMoniker subject)
    {
      this.subject = subject;
    }

    private IMoniker Subject
    {
      get { return Moniker<TDocObject>.Unwrap("this", this); }
    }

    #region Wrappers

    internal static Moniker<TDocObject> Wrap(IMoniker subject)
    {
      return new Moniker<TDocObject>(subject);
    }

    internal static ICollection<Moniker<TDocObject>> Wrap(ICollection<IMoniker> subjects)
    {
      return subjects.ToArray<IMoniker, Moniker<TDocObject>>(
          new System.Converter<IMoniker, Moniker<TDocObject>>(Moniker<TDocObject>.Wrap));
    }

    internal static IList<Moniker<TDocObject>> Wrap(IList<IMoniker> subjects)
    {
      return ((ICollection<IMoniker>)subjects).ToArray<IMoniker, Moniker<TDocObject>>(
          new System.Converter<IMoniker, Moniker<TDocObject>>(Moniker<TDocObject>.Wrap));
    }

    internal static IMoniker Unwrap(string argName, Moniker<TDocObject> wrapper)
    {
      return wrapper.subject;
    }

    internal static ICollection<IMoniker> Unwrap(string argName, ICollection<Moniker<TDocObject>> wrappers)
    {
      return wrappers.ToArray<Moniker<TDocObject>, IMoniker>(
          new System.Converter<Moniker<TDocObject>, IMoniker>(wrapper => Moniker<TDocObject>.Unwrap(argName, wrapper)));
    }

    internal static IList<IMoniker> Unwrap(string argName, IList<Moniker<TDocObject>> wrappers)
    {
      return ((ICollection<Moniker<TDocObject>>)wrappers).ToArray<Moniker<TDocObject>, IMoniker>(
          new System.Converter<Moniker<TDocObject>, IMoniker>(wrapper => Moniker<TDocObject>.Unwrap(argName, wrapper)));
    }

    #endregion

    /// <summary>
    /// Compares two monikers for equality.
    /// </summary>
    public static bool operator ==(Moniker<TDocObject> a, Moniker<TDocObject> b)
    {
      // Reference check first, so two null references, or Null compared with itself, are equal
      // without calling Equals.
      if ((object)a == (object)b)
        return true;

      if (((object)a == null) || ((object)b == null))
        return false;
      return a.Equals(b);
    }

    /// <summary>
    /// Compares two monikers for inequality.
    /// </summary>
    public static bool operator !=(Moniker<TDocObject> a, Moniker<TDocObject> b)
    {
      return !(a == b);
    }

    /// <summary>
    /// Compares two monikers for equality.
    /// </summary>
    public bool Equals(Moniker<TDocObject> other)
    {
      // Compares the wrapped host monikers by value, so two wrappers around equal subjects are
      // equal even when the wrapper objects differ.
      return (other != null) && object.Equals(this.subject, other.subject);
    }

    /// <summary>
    /// Compares two monikers for equality.
    /// </summary>
    public override bool Equals(object other)
    {
      return this.Equals(other as Moniker<TDocObject>);
    }

    /// <summary>
    /// Gets an object hash value, useful for hash-based collections.
    /// </summary>
    public override int GetHashCode()
    {
      IMoniker subject = this.Subject;
      // A null subject hashes to 0, which keeps equal monikers hashing the same, Null included.
      return (subject != null) ? subject.GetHashCode() : 0;
    }

    internal static Moniker<TDocObject> GetMoniker(IEvaluation subject)
    {
      if (subject == null)
        return Moniker<TDocObject>.Null;

      // Section sketches and section curves never get a persistent reference; they always give
      // back Null.
      if ((subject is OblaLio.Sketch.ISectionSketch) || (subject is ISectionCurve))
        return Moniker<TDocObject>.Null;

      // Any other object passed in must expose a moniker; the cast fails otherwise.
      return Moniker<TDocObject>.Wrap(((IHasMoniker<IEvaluation>)subject).Moniker);
    }

    /// <summary>
    /// <para>Resolves the moniker to determine the object in a document.</para> 
    /// <para>Resolving the moniker may return different objects depending on
    /// the deletion history of the document, use <see cref="ResolveSurvivors"/>
    /// when any object, starting from the original object, is acceptable, otherwise 
    /// use this method.</para>
    /// </summary>
    /// <param name="doc">The document to search.</param>
    /// <returns>
    /// Returns the object in the document that matches the moniker, or null if an object cannot be located.
    /// </returns>
    public TDocObject Resolve(Document doc)
    {
      Argument.ObjectIsNotNull("doc", doc);
      return doc.Resolve<TDocObject>(this);
    }

    /// <summary>
    /// Resolves the moniker to determine the object, or surviving objects based on 
    /// a proxy object, for <see cref="Resolve"/> method in a document.
    /// </summary>
    /// <remarks>
    /// This method is useful when resolving a moniker to an object that survived a delete
    /// (on which <see cref="Resolve"/> would be null) or was split.
    /// </remarks>
    /// <param name="doc">The document to search.</param>
    /// <returns>
    /// Returns a collection of objects in the document that match the moniker, or empty if
    /// no objects can be located.
    /// </returns>
    public ICollection<TDocObject> ResolveSurvivors(Document doc)
    {
      Argument.ObjectIsNotNull("doc", doc);
      return doc.ResolveSurvivors<TDocObject>(this);
    }

    /// <summary>
    /// Gets a string representation of this moniker.
    /// </summary>
    /// <remarks>
    /// This string may contain references to persistent identifiers.
    /// </remarks>
    public override string ToString()
    {
      return RemoteObject.Result(
          RemoteObject.Access.Read, RemoteObject.UseThread.Any,
          () =>
          {
            StringBuilder builder = new StringBuilder();
            var settings = new XmlWriterSettings() { OmitXmlDeclaration = true };
            // The declaration is left out so that the result is a single element, which FromString
            // can load again.
            using (XmlWriter writer = XmlWriter.Create(builder, settings))
            {
              // SnippetV1 is used as the element name for the serialized moniker.
              new XmlFieldSerializer().SerializeSingleObject(this.Subject, "SnippetV1", writer);
            }
            return builder.ToString();
          });
    }

    public static Moniker<TDocObject> FromString(string monikerString)
    {
      // Null or empty text gives Null rather than an error, so a stored empty value turns back
      // into the null moniker.
      if (string.IsNullOrEmpty(monikerString))
          return Moniker<TDocObject>.Null;
      return MonikerFactory.Static.FromString<TDocObject>(monikerString);
    }
  }

  internal class MonikerFactory
  {
    private static MonikerStatic factory;

    public static MonikerStatic Static
    {
      get { return factory ?? (factory = SingleCall.Create<MonikerStatic>()); }
    }
  }

  internal class MonikerStatic : RemoteStatic
  {
    public Moniker<TDocObject> FromString<TDocObject>(string monikerString)
      where TDocObject : class, IDocObject
    {
      return RemoteObject.Result(
          RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any,
          delegate
          {
            // With no XmlResolver, loading the text never fetches external entities or DTDs.
            XmlDocument document = new XmlDocument() { XmlResolver = null };
            try
            {
              document.LoadXml(monikerString);
            }
            catch (XmlException)
            {
              // XML errors and serializer errors are both reported as one ArgumentException, so
              // callers need to catch only one type.
              throw InvalidMonikerString;
            }
            XmlElement element = document.DocumentElement;
            if (element == null)
              throw InvalidMonikerString;
            try
            {
              var monikerSubject = new XmlFieldSerializer().CreateObject<IMoniker>(element);
              return Moniker<TDocObject>.Wrap(monikerSubject);
            }
            catch (XmlSerializerException)
            {
              throw InvalidMonikerString;
            }
          });
    }

    private static System.ArgumentException InvalidMonikerString
    {
      get { return new System.ArgumentException("Invalid moniker string."); }
    }
  }
}
