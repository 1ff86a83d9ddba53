using System;
using System.Collections.Generic;

using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Unsupported;

namespace OblaLio.Api.V19.Unsupported
{
  /// <summary>
  /// <title>DelegateUIDimensionGeometry</title>
  /// <para>An object that represents a dimension whose value can be modified through a given <see cref="T:System.Converter`2"/>
  /// . Used with <see cref="T:OblaLio.Api.V19.Unsupported.UIDimensionGeometry"/> (which represents distance information in the user interface).</para>
  /// </summary>
  public class DelegateUIDimensionGeometry : UIDimensionGeometry
  {
    /// <summary>
    /// The subject is the user interface delegate geometry, and the wrapper holds no delegate of
    /// its own.
    /// </summary>
    internal DelegateUIDimensionGeometry(OblaLio.UserInterface.DelegateUIDimensionGeometry subject) : base(subject)
    {
    }

    private new OblaLio.UserInterface.DelegateUIDimensionGeometry Subject
    {
      get
      {
        return Unwrap("this", this);
      }
    }

    /// <summary>
    /// The base wrap resolves the wrapper type through the registered Creator, which makes the cast
    /// valid.
    /// </summary>
    internal static new DelegateUIDimensionGeometry Wrap(OblaLio.UserInterface.DelegateUIDimensionGeometry subject)
    {
      return (DelegateUIDimensionGeometry)UIDimensionGeometry.Wrap((OblaLio.UserInterface.IUIDimensionGeometry)subject);
    }

    internal static new System.Collections.Generic.ICollection<DelegateUIDimensionGeometry> Wrap(System.Collections.Generic.ICollection<OblaLio.UserInterface.DelegateUIDimensionGeometry> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
    }

    internal static new System.Collections.Generic.IList<DelegateUIDimensionGeometry> Wrap(System.Collections.Generic.IList<OblaLio.UserInterface.DelegateUIDimensionGeometry> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
    }

    /// <summary>
    /// The cast holds only for wrappers around the user interface delegate geometry.
    /// </summary>
    internal static new OblaLio.UserInterface.DelegateUIDimensionGeometry Unwrap(string argName, DelegateUIDimensionGeometry wrapper)
    {
      return (OblaLio.UserInterface.DelegateUIDimensionGeometry)UIDimensionGeometry.Unwrap(argName, wrapper);
    }

    internal static new System.Collections.Generic.ICollection<OblaLio.UserInterface.DelegateUIDimensionGeometry> Unwrap(string argName, System.Collections.Generic.ICollection<DelegateUIDimensionGeometry> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate(DelegateUIDimensionGeometry wrapper)
      {
        return Unwrap(argName, wrapper);
      });
    }

    internal static new System.Collections.Generic.IList<OblaLio.UserInterface.DelegateUIDimensionGeometry> Unwrap(string argName, System.Collections.Generic.IList<DelegateUIDimensionGeometry> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate(DelegateUIDimensionGeometry wrapper)
      {
        return Unwrap(argName, wrapper);
      });
    }

    /// <summary>
    /// <para>Creates a new dimension geometry with a custom delegate that can be called to determine the actual dimension value.</para>
    /// </summary>
    /// <param name="subject">The dimension subject defining its direction, etc.</param><param name="customDelegate">The function to call to determine the actual dimension value.</param>
    /// <returns/>
    public static DelegateUIDimensionGeometry Create(UIDimensionGeometry subject, System.Converter<double, double> customDelegate)
    {
			// The delegate runs in the caller's process, and the user interface side calls it back
			// through a remoting shim built in the facade.
			return UIDimensionGeometry.Static.CreateFunction(subject, customDelegate);
    }
    /// <summary>
    /// Makes the base Wrap return this wrapper for delegate-geometry subjects.
    /// </summary>
    [ExtensionAttribute(typeof(OblaLio.UserInterface.DelegateUIDimensionGeometry))]
    internal new class Creator : WrapperCreator<object, Base>
    {
      public override Base CreateWrapper(object subject)
      {
        return new DelegateUIDimensionGeometry((OblaLio.UserInterface.DelegateUIDimensionGeometry)subject);
      }
    }
  }
}
