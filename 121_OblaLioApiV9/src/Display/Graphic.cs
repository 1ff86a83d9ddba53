namespace OblaLio.Api.V9.Display
{
  using System.Collections.Generic;
  using System.Drawing;
  using OblaLio.Api.V9;
  using OblaLio.Api.V9.Geometry;
  using OblaLio.Collections;

  /// <summary>
  /// Represents a set of graphics primitives used for visual display in the 3D graphics window. <see cref="Graphic"/> objects must be
  /// registered with a <see cref="Display.GraphicCanvas"/> to be displayed in the 3D graphics window.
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
  public class Graphic : Base
  {
    /// <summary>
    /// Registers this creator for the host graphic type, so Base.CreateWrapper returns a Graphic
    /// for it.
    /// </summary>
    [Extension(typeof(OblaLio.Display.Graphic))]
    internal class Creator : WrapperCreator<object, Base>
    {
      public override Base CreateWrapper(object subject)
      {
        return new OblaLio.Api.V9.Display.Graphic((OblaLio.Display.Graphic)subject);
      }
    }

    internal Graphic(OblaLio.Display.Graphic subject) : base(subject) { }

    internal new OblaLio.Display.Graphic RawSubject { get { return (OblaLio.Display.Graphic)base.RawSubject; } }

    /// <summary>
    /// Unwrap gives null only for a null wrapper, so for this instance it is always the raw host
    /// graphic.
    /// </summary>
    internal OblaLio.Display.Graphic Subject { get { return Unwrap("this", this); } }

    /// <summary>
    /// Wrapping goes straight to Base, not through Primitive, because Graphic derives directly from
    /// Base.
    /// </summary>
    internal new static Graphic Wrap(OblaLio.Display.Graphic subject) { return (Graphic)Base.CreateWrapper(subject); }

    internal new static ICollection<Graphic> Wrap(ICollection<OblaLio.Display.Graphic> subjects) { return subjects.ToArray(delegate (OblaLio.Display.Graphic subject) { return Wrap(subject); }); }

    internal new static IList<Graphic> Wrap(IList<OblaLio.Display.Graphic> subjects) { return subjects.ToArray(delegate (OblaLio.Display.Graphic subject) { return Wrap(subject); }); }

    /// <summary>
    /// A null wrapper maps to null without an error, which lets callers pass a null graphics
    /// collection element or argument through. The argName is unused here.
    /// </summary>
    internal new static OblaLio.Display.Graphic Unwrap(string argName, Graphic wrapper) { return (wrapper == null) ? (OblaLio.Display.Graphic)null : wrapper.RawSubject; }

    internal new static ICollection<OblaLio.Display.Graphic> Unwrap(string argName, ICollection<Graphic> wrappers) { return wrappers.ToArray(delegate (Graphic wrapper) { return Unwrap(argName, wrapper); }); }

    internal new static IList<OblaLio.Display.Graphic> Unwrap(string argName, IList<Graphic> wrappers) { return wrappers.ToArray(delegate (Graphic wrapper) { return Unwrap(argName, wrapper); }); }

    /// <summary>
    /// Returns a lazily created single instance; see GraphicStatic.Instance.
    /// </summary>
    internal static GraphicStatic Static { get { return GraphicStatic.Instance; } }

    /// <summary>
    /// Creates a new graphic.
    /// </summary>
    /// <param name="style">Style to apply to all primitives within the graphic. Use this to override each primitive's default graphics style.</param>
    /// <param name="primitives">Primitives in the graphic.</param>
    /// <returns>The newly-created graphic.</returns>
    public static Graphic Create(GraphicStyle style, params Primitive[] primitives)
    {
      // These overloads pass null for the child graphics and Matrix.Identity for the transform, so
      // a graphic built this way has no nested graphics and is drawn untransformed.
      return Static.CreateGraphic(style, primitives, null, Matrix.Identity);
    }

    /// <summary>
    /// Creates a new graphic.
    /// </summary>
    /// <param name="style">Style to apply to all primitives within the graphic. Use this to override each primitive's default graphics style.</param>
    /// <param name="primitives">Primitives in the graphic.</param>
    /// <returns>The newly-created graphic.</returns>
    public static Graphic Create(GraphicStyle style, ICollection<Primitive> primitives)
    {
      return Static.CreateGraphic(style, primitives, null, Matrix.Identity);
    }

    /// <summary>
    /// Creates a new graphic.
    /// </summary>
    /// <param name="style">Style to apply to all primitives within the graphic. Use this to override each primitive's default graphics style.</param>
    /// <param name="primitives">Primitives in the graphic.</param>
    /// <param name="graphics">Graphics in the graphic.</param>
    /// <returns>The newly-created graphic.</returns>
    public static Graphic Create(GraphicStyle style, ICollection<Primitive> primitives, params Graphic[] graphics)
    {
      // A params array converts to ICollection, so this overload and the next one share the same
      // creation path.
      return Static.CreateGraphic(style, primitives, graphics, Matrix.Identity);
    }

    /// <summary>
    /// Creates a new graphic.
    /// </summary>
    /// <param name="style">Style to apply to all primitives within the graphic. Use this to override each primitive's default graphics style.</param>
    /// <param name="primitives">Primitives in the graphic.</param>
    /// <param name="graphics">Graphics in the graphic.</param>
    /// <returns>The newly-created graphic.</returns>
    public static Graphic Create(GraphicStyle style, ICollection<Primitive> primitives, ICollection<Graphic> graphics)
    {
      return Static.CreateGraphic(style, primitives, graphics, Matrix.Identity);
    }

    /// <summary>
    /// Creates a new graphic.
    /// </summary>
    /// <param name="style">Style to apply to all primitives within the graphic. Use this to override each primitive's default graphics style.</param>
    /// <param name="primitives">Primitives in the graphic.</param>
    /// <param name="graphics">Graphics in the graphic.</param>
    /// <param name="transform">Transformation matrix for the graphic.</param>
    /// <returns>The newly-created graphic.</returns>
    public static Graphic Create(GraphicStyle style, ICollection<Primitive> primitives, ICollection<Graphic> graphics, Matrix transform)
    {
      // This is the only overload that lets the caller choose the transform; every other one uses
      // Matrix.Identity.
      return Static.CreateGraphic(style, primitives, graphics, transform);
    }

    /// <summary>
    /// Gets the style applied to all primitives within this graphic.
    /// </summary>
    public GraphicStyle Style
    {
      get
      {
        // Read access from any thread. A new external style is built on every get, so changing the
        // returned object does not alter this graphic.
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate ()
        {
          // ToExternal gives null when the host graphic has no style.
          return Subject.Style.ToExternal();
        });
      }
    }

    /// <summary>
    /// Gets the primitives in the graphic.
    /// </summary>
    public ICollection<Primitive> Primitives
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate ()
        {
          // Each call wraps the current host primitives into a new array.
          return Primitive.Wrap(Subject.Primitives);
        });
      }
    }

    /// <summary>
    /// Gets the graphics in the graphic.
    /// </summary>
    public new ICollection<Graphic> Graphics
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate ()
        {
          return Wrap(Subject.Graphics);
        });
      }
    }

    /// <summary>
    /// Gets the transformation matrix for the graphic.
    /// </summary>
    public Matrix Transform
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate ()
        {
          // The host matrix is wrapped on every read; the transform is fixed at creation because
          // there is no setter.
          return Matrix.Wrap(Subject.Transform);
        });
      }
    }
  }
}
