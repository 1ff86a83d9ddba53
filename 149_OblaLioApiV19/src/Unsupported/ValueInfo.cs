/*
 * Exposes an internal numeric ValueInfo as a public type, with six static properties that each
 * return a wrapper for one predefined internal instance obtained through ValueInfoStatic. Unlike
 * the dimension-geometry wrappers, it derives straight from Base. Wrap goes through
 * Base.CreateWrapper, which the nested Creator serves for this type. Unwrap reads RawSubject
 * directly and returns null for a null wrapper instead of validating it. Collections are converted
 * element by element using the single-object methods.
 */
using System.Collections.Generic;

using OblaLio.Api.V19;

namespace OblaLio.Api.V19.Unsupported
{
  /// <summary>
  /// <title>ValueInfo</title>
  /// <para>An object that describes the values in a numeric collection.</para>
  /// </summary>
  public class ValueInfo : Base
  {
    internal ValueInfo(OblaLio.Numeric.ValueInfo subject) : base(subject)
    {
    }

    /// <summary>
    /// Hides the base RawSubject and casts it to the internal numeric type.
    /// </summary>
    private new OblaLio.Numeric.ValueInfo RawSubject
    {
      get
      {
        return (OblaLio.Numeric.ValueInfo)base.RawSubject;
      }
    }

    /// <summary>
    /// Goes through Unwrap, so for a non-null wrapper it yields the same object as RawSubject.
    /// </summary>
    private OblaLio.Numeric.ValueInfo Subject
    {
      get
      {
        return Unwrap("this", this);
      }
    }

    internal static ValueInfo Wrap(OblaLio.Numeric.ValueInfo subject)
    {
      // Base.CreateWrapper picks the creator registered for the subject's type, and the cast
      // narrows the result to ValueInfo.
      return (ValueInfo)Base.CreateWrapper(subject);
    }

    internal static System.Collections.Generic.ICollection<ValueInfo> Wrap(System.Collections.Generic.ICollection<OblaLio.Numeric.ValueInfo> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
    }

    internal static System.Collections.Generic.IList<ValueInfo> Wrap(System.Collections.Generic.IList<OblaLio.Numeric.ValueInfo> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
    }

    internal static OblaLio.Numeric.ValueInfo Unwrap(string argName, ValueInfo wrapper)
    {
      // A null wrapper maps to null instead of throwing, so null elements in a collection also
      // come back as null.
      if (wrapper == null)
      {
        return null;
      }
      return wrapper.RawSubject;
    }

    internal static System.Collections.Generic.ICollection<OblaLio.Numeric.ValueInfo> Unwrap(string argName, System.Collections.Generic.ICollection<ValueInfo> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate(ValueInfo wrapper)
      {
        return Unwrap(argName, wrapper);
      });
    }

    internal static System.Collections.Generic.IList<OblaLio.Numeric.ValueInfo> Unwrap(string argName, System.Collections.Generic.IList<ValueInfo> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate(ValueInfo wrapper)
      {
        return Unwrap(argName, wrapper);
      });
    }

    /// <summary>
    /// Hides the base Static and returns the shared ValueInfoStatic helper.
    /// </summary>
    internal new static ValueInfoStatic Static
    {
      get
      {
        return ValueInfoStatic.Instance;
      }
    }

    /// <summary>
    /// <para>Unitless ValueInfo</para>
    /// </summary>
    public static ValueInfo Unitless
    {
      get
      {
        // Each read runs a remote call through the helper, which wraps the internal instance again
        // every time.
        return Static.UnitlessInstance;
      }
    }

    /// <summary>
    /// <para>Length ValueInfo</para>
    /// </summary>
    public static ValueInfo Length
    {
      get
      {
        return Static.LengthInstance;
      }
    }

    /// <summary>
    /// <para>Angle ValueInfo</para>
    /// </summary>
    public static ValueInfo Angle
    {
      get
      {
        return Static.AngleInstance;
      }
    }

    /// <summary>
    /// <para>Radius ValueInfo</para>
    /// </summary>
    public static ValueInfo Radius
    {
      get
      {
        return Static.RadiusInstance;
      }
    }

    /// <summary>
    /// <para>Diameter ValueInfo</para>
    /// </summary>
    public static ValueInfo Diameter
    {
      get
      {
        return Static.DiameterInstance;
      }
    }

    /// <summary>
    /// <para>Count ValueInfo</para>
    /// </summary>
    public static ValueInfo Count
    {
      get
      {
        return Static.CountInstance;
      }
    }
    /// <summary>
    /// ExtensionAttribute ties this creator to the internal OblaLio.Numeric.ValueInfo type.
    /// </summary>
    [ExtensionAttribute(typeof(OblaLio.Numeric.ValueInfo))]
    internal new class Creator : WrapperCreator<object, Base>
    {
      public override Base CreateWrapper(object subject)
      {
        // The subject is cast, so an object of another type throws InvalidCastException.
        return new ValueInfo((OblaLio.Numeric.ValueInfo)subject);
      }
    }
  }
}
