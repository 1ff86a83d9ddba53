using System.Collections.Generic;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Display;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Display
{
  public class Primitive : Base
  {
    #region Display
    /// <summary>
    /// Internal so that wrappers are only made through Wrap and the registered Creator classes.
    /// </summary>
    internal Primitive(OblaLio.Display.Primitive subject)
      : base(subject)
    {
    }

    internal new OblaLio.Display.Primitive RawSubject
    {
      get
      {
        return (OblaLio.Display.Primitive)base.RawSubject;
      }
    }
    #endregion

    private OblaLio.Display.Primitive Subject
    {
      get { return Unwrap("this", this); }
    }

    internal static new Primitive Wrap(OblaLio.Display.Primitive subject)
    {
      // Base.CreateWrapper dispatches on the subject's runtime type, so a text or polyline subject
      // comes back as the matching subclass.
      return (Primitive)Base.CreateWrapper(subject);
    }

    internal static new ICollection<Primitive> Wrap(ICollection<OblaLio.Display.Primitive> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
    }

    internal static new IList<Primitive> Wrap(IList<OblaLio.Display.Primitive> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
    }

    internal static new OblaLio.Display.Primitive Unwrap(string argName, Primitive wrapper)
    {
      // argName goes unused here: a null wrapper gives null and is not rejected, so callers check
      // for null themselves.
      return wrapper == null ? null : wrapper.RawSubject;
    }

    internal static new ICollection<OblaLio.Display.Primitive> Unwrap(string argName,
      ICollection<Primitive> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
    }

    internal static new IList<OblaLio.Display.Primitive> Unwrap(string argName, IList<Primitive> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
    }

    /// <summary>
    /// Hides the base Static with the primitive factory that the subclasses' Create methods use.
    /// </summary>
    internal new static PrimitiveStatic Static
    {
      get { return PrimitiveStatic.Instance; }
    }

    /// <summary>
    /// Creator for the plain Primitive type; subclasses register their own creators for their
    /// internal types.
    /// </summary>
    [Extension(typeof(OblaLio.Display.Primitive))]
    internal class Creator : WrapperCreator<object, Base>
    {
      public override Base CreateWrapper(object subject)
      {
        return new Primitive((OblaLio.Display.Primitive)subject);
      }
    }
  }
}
