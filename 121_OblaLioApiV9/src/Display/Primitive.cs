namespace OblaLio.Api.V9.Display
{
  using System.Collections.Generic;
  using System.Drawing;
  using OblaLio.Api.V9;
  using OblaLio.Api.V9.Geometry;
  using OblaLio.Collections;

  /// <summary>
  /// A shape used for visual display in the 3D graphics window.
  /// </summary>
  /// <remarks>
  /// Do not inherit from this class since it cannot be used without the addin host knowing about it.
  /// <para>
  /// <b>API Availability:</b> Features that use the Display wrappers are available in the 
  /// Enterprise edition only.
  /// </para>
  /// <para>
  /// See <see href="/display/latest/Draw+in+and+Interact+with+the+3D+Graphics+Window">Draw in and Interact with the 3D Graphics Window</see>
  /// in the <cite>OblaLio API - User's Guide</cite> for general information about display graphics.
  /// </para>
  /// </remarks>
  public class Primitive : Base
  {
    /// <summary>
    /// Fallback creator for the base host primitive type, so subjects without a more specific
    /// registration still get wrapped.
    /// </summary>
    [Extension(typeof(OblaLio.Display.Primitive))]
    internal class Creator : WrapperCreator<object, Base>
    {
      public override Base CreateWrapper(object subject)
      {
        return new OblaLio.Api.V9.Display.Primitive((OblaLio.Display.Primitive)subject);
      }
    }

    internal Primitive(OblaLio.Display.Primitive subject) : base(subject) { }

    internal new OblaLio.Display.Primitive RawSubject { get { return (OblaLio.Display.Primitive)base.RawSubject; } }

    private OblaLio.Display.Primitive Subject { get { return Unwrap("this", this); } }

    /// <summary>
    /// Base.CreateWrapper selects the creator by subject type, which is why the subclass Wrap
    /// methods can cast its result.
    /// </summary>
    internal new static Primitive Wrap(OblaLio.Display.Primitive subject) { return (Primitive)Base.CreateWrapper(subject); }

    internal new static ICollection<Primitive> Wrap(ICollection<OblaLio.Display.Primitive> subjects) { return subjects.ToArray(delegate (OblaLio.Display.Primitive subject) { return Wrap(subject); }); }

    internal new static IList<Primitive> Wrap(IList<OblaLio.Display.Primitive> subjects) { return subjects.ToArray(delegate (OblaLio.Display.Primitive subject) { return Wrap(subject); }); }

    /// <summary>
    /// A null wrapper maps to null instead of throwing, and argName is not used, so collections
    /// holding null elements unwrap to null entries.
    /// </summary>
    internal new static OblaLio.Display.Primitive Unwrap(string argName, Primitive wrapper) { return (wrapper == null) ? (OblaLio.Display.Primitive)null : wrapper.RawSubject; }

    internal new static ICollection<OblaLio.Display.Primitive> Unwrap(string argName, ICollection<Primitive> wrappers) { return wrappers.ToArray(delegate (Primitive wrapper) { return Unwrap(argName, wrapper); }); }

    internal new static IList<OblaLio.Display.Primitive> Unwrap(string argName, IList<Primitive> wrappers) { return wrappers.ToArray(delegate (Primitive wrapper) { return Unwrap(argName, wrapper); }); }

    /// <summary>
    /// Shared entry point that every subclass Create method uses to build host primitives remotely.
    /// </summary>
    internal static PrimitiveStatic Static { get { return PrimitiveStatic.Instance; } }
  }
}
