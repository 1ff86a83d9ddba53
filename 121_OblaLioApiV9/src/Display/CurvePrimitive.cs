namespace OblaLio.Api.V9.Display
{
  using System.Collections.Generic;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;
  using OblaLio.Api.V9;
  using OblaLio.Api.V9.Geometry;
  using OblaLio.Collections;

  /// <summary>
  /// Represents a line or curve contained in the <see cref="Display.Graphic"/> object.
  /// </summary>
  /// <remarks>
  /// <para>
  /// <b>API Availability:</b> Features that use the Display wrappers are available in the 
  /// Enterprise edition only.
  /// </para>
  /// <para>
  /// See <see href="/display/latest/Draw+in+and+Interact+with+the+3D+Graphics+Window">Draw in and Interact with the 3D Graphics Window</see>
  /// in the <cite>OblaLio API - User's Guide</cite> for general information about display graphics.
  /// </para>
  /// </remarks>
  public class CurvePrimitive : Primitive
  {
    /// <summary>
    /// Registers this creator for the host's curve primitive type, so wrapping a subject of that
    /// type yields a CurvePrimitive and not a plain Primitive.
    /// </summary>
    [Extension(typeof(OblaLio.Display.CurvePrimitive))]
    internal class Creator : WrapperCreator<object, Base>
    {
      /// <summary>
      /// The subject arrives untyped; the cast throws InvalidCastException if a creator is
      /// registered for the wrong host type.
      /// </summary>
      public override Base CreateWrapper(object subject)
      {
        return new OblaLio.Api.V9.Display.CurvePrimitive((OblaLio.Display.CurvePrimitive)subject);
      }
    }

    internal CurvePrimitive(OblaLio.Display.CurvePrimitive subject) : base(subject) { }

    /// <summary>
    /// Hides the base property with a narrower type. The cast holds because the constructor only
    /// accepts a host curve primitive.
    /// </summary>
    internal new OblaLio.Display.CurvePrimitive RawSubject { get { return (OblaLio.Display.CurvePrimitive)base.RawSubject; } }

    /// <summary>
    /// Goes through Unwrap so that member access uses the same path as an argument named "this".
    /// </summary>
    private OblaLio.Display.CurvePrimitive Subject { get { return Unwrap("this", this); } }

    /// <summary>
    /// Delegates to Primitive.Wrap and casts the result. The cast relies on the creator above being
    /// chosen for curve subjects.
    /// </summary>
    internal new static CurvePrimitive Wrap(OblaLio.Display.CurvePrimitive subject) { return (CurvePrimitive)Primitive.Wrap(subject); }

    /// <summary>
    /// Wraps every element into a new array. The result is a snapshot and does not follow later
    /// changes to the source collection.
    /// </summary>
    internal new static ICollection<CurvePrimitive> Wrap(ICollection<OblaLio.Display.CurvePrimitive> subjects) { return subjects.ToArray(delegate (OblaLio.Display.CurvePrimitive subject) { return Wrap(subject); }); }

    internal new static IList<CurvePrimitive> Wrap(IList<OblaLio.Display.CurvePrimitive> subjects) { return subjects.ToArray(delegate (OblaLio.Display.CurvePrimitive subject) { return Wrap(subject); }); }

    /// <summary>
    /// Primitive.Unwrap returns null for a null wrapper, so a null argument passes through as null
    /// rather than failing here.
    /// </summary>
    internal new static OblaLio.Display.CurvePrimitive Unwrap(string argName, CurvePrimitive wrapper) { return (OblaLio.Display.CurvePrimitive)Primitive.Unwrap(argName, wrapper); }

    internal new static ICollection<OblaLio.Display.CurvePrimitive> Unwrap(string argName, ICollection<CurvePrimitive> wrappers) { return wrappers.ToArray(delegate (CurvePrimitive wrapper) { return Unwrap(argName, wrapper); }); }

    internal new static IList<OblaLio.Display.CurvePrimitive> Unwrap(string argName, IList<CurvePrimitive> wrappers) { return wrappers.ToArray(delegate (CurvePrimitive wrapper) { return Unwrap(argName, wrapper); }); }

    /// <summary>
    /// Creates a new CurvePrimitive from a trimmed curve.
    /// </summary>
    /// <param name="segment">The curve to use to construct the primitive.</param>
    /// <returns>The newly-created curve primitive.</returns>
    public static CurvePrimitive Create(ITrimmedCurve segment)
    {
      // Creation is forwarded to the shared remote static, so the host object is built on the host
      // side.
      return Static.CreateCurvePrimitive(segment);
    }
  }
}
