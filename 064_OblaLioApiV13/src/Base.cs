using System;
using OblaLio.Api.V13.Display;
using OblaLio.Api.V13.Geometry;
using OblaLio.Api.V13.Modeler;

namespace OblaLio.Api.V13
{
  /// <summary>
  /// Root wrapper for internal model and display objects. Equality and hashing go through the
  /// wrapped subject, so two wrappers of one subject are equal.
  /// </summary>
  public abstract class Base : RemoteObject, IEquatable<Base>
  {
    #region Type management
    static readonly WrapperFactory<object, Base> factory;
    /// <summary>
    /// Creators are only registered in the main domain. Elsewhere the factory stays empty, so
    /// CreateWrapper has no creator to match.
    /// </summary>
    static Base()
    {
      factory = new WrapperFactory<object, Base>();
      if (!Api.IsMainDomain)
        return;
      factory.AddCreator(new InnerDocument.Creator());
      factory.AddCreator(new InnerCommand.Creator());
      factory.AddCreator(new Surface.Creator());
      factory.AddCreator(new Plane.Creator());
      factory.AddCreator(new Curve.Creator());
      factory.AddCreator(new PointCurve.Creator());
      factory.AddCreator(new Line.Creator());
      factory.AddCreator(new TrimmedCurve.Creator());
      factory.AddCreator(new OblaLio.Api.V13.Modeler.Face.Creator());
      factory.AddCreator(new OblaLio.Api.V13.Modeler.Edge.Creator());
      factory.AddCreator(new OblaLio.Api.V13.Modeler.Body.Creator());
      factory.AddCreator(new MassProperties.Creator());
    }

    internal static Base CreateWrapper(object subject)
    {
      return factory.CreateWrapper(subject);
    }

    internal static bool TryCreateWrapper(object subject, out Base wrapper)
    {
      return factory.TryCreateWrapper(subject, out wrapper);
    }
    #endregion

    readonly object subject;
    internal Base(object subject)
    {
      this.subject = subject;
    }

    internal object RawSubject
    {
      get { return subject; }
    }

    /// <summary>
    /// The reference checks run first so that a.Equals is never called on null.
    /// </summary>
    public static bool operator ==(Base a, Base b)
    {
      if (ReferenceEquals(a, b))
        return true;
      if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
        return false;
      return a.Equals(b);
    }

    public static bool operator !=(Base a, Base b)
    {
      return !(a == b);
    }

    #region System.IEquatable<Base> Members
    /// <summary>
    /// A transparent proxy's subject field lives in another domain and cannot be compared locally,
    /// so a proxy never equals a local wrapper.
    /// </summary>
    public bool Equals(Base other)
    {
      return other != null &&
             !System.Runtime.Remoting.RemotingServices.IsTransparentProxy(other) &&
             subject.Equals(other.subject);
    }
    #endregion

    #region System.Object Members
    public override bool Equals(object other)
    {
      return Equals(other as Base);
    }

    /// <summary>
    /// Hashes the subject, matching Equals, so equal wrappers land in the same bucket.
    /// </summary>
    public override int GetHashCode()
    {
      return subject.GetHashCode();
    }
    #endregion
  }
}
