using System;
using System.Diagnostics;
using ScriptFoundation.Source;
using OblaLio.Api.V19;
using OblaLio.Geometry;
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19.Geometry
{
  /// <summary>
  /// Represents an immutable frame in three dimensions.
  /// </summary>
  [ScriptIntellisenseUsage(UsageFilter.Protected)]
  [Serializable]
  [DebuggerDisplay("Origin = ({Origin.X}, {Origin.Y}, {Origin.Z}), DirZ = ({DirZ.X}, {DirZ.Y}, {DirZ.Z})")]
  public struct Frame : IEquatable<Frame>
  {
    /// <summary>
    /// World Frame
    /// </summary>
    public static Frame World = new Frame(null);

    /// <summary>
    /// Null for World and for default(Frame); Unwrap maps both to the kernel world frame.
    /// </summary>
    private readonly OblaLio.Geometry.IFrame subject;

    private Frame(OblaLio.Geometry.IFrame subject)
    {
      this.subject = subject;
    }

    private OblaLio.Geometry.IFrame Subject
    {
      get
      {
        // Never null, because Unwrap substitutes the world frame.
        return Frame.Unwrap("this", this);
      }
    }

    internal static Frame Wrap(OblaLio.Geometry.IFrame subject)
    {
      return new Frame(subject);
    }

    internal static System.Collections.Generic.ICollection<Frame> Wrap(System.Collections.Generic.ICollection<OblaLio.Geometry.IFrame> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.Geometry.IFrame, Frame>(subjects, new System.Converter<OblaLio.Geometry.IFrame, Frame>(Frame.Wrap));
    }

    internal static System.Collections.Generic.IList<Frame> Wrap(System.Collections.Generic.IList<OblaLio.Geometry.IFrame> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.Geometry.IFrame, Frame>((System.Collections.Generic.ICollection<OblaLio.Geometry.IFrame>)subjects, new System.Converter<OblaLio.Geometry.IFrame, Frame>(Frame.Wrap));
    }

    internal static OblaLio.Geometry.IFrame Unwrap(string argName, Frame wrapper)
    {
      // Because of this substitution, default(Frame) and Frame.World behave as the kernel world
      // frame everywhere and compare equal to it.
      return wrapper.subject ?? OblaLio.Geometry.Frame.World;
    }

    internal static System.Collections.Generic.ICollection<OblaLio.Geometry.IFrame> Unwrap(string argName, System.Collections.Generic.ICollection<Frame> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<Frame, OblaLio.Geometry.IFrame>(wrappers, new System.Converter<Frame, OblaLio.Geometry.IFrame>(wrapper => { return Frame.Unwrap(argName, wrapper); }));
    }

    internal static System.Collections.Generic.IList<OblaLio.Geometry.IFrame> Unwrap(string argName, System.Collections.Generic.IList<Frame> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<Frame, OblaLio.Geometry.IFrame>((System.Collections.Generic.ICollection<Frame>)wrappers, new System.Converter<Frame, OblaLio.Geometry.IFrame>(wrapper => { return Frame.Unwrap(argName, wrapper); }));
    }

    #region Overridden operators
    /// <summary>
    /// Compares two objects for equality.
    /// </summary>
    public static bool operator ==(Frame a, Frame b)
    {
      // Only an Equal result from the kernel comparison counts; every other comparison outcome
      // makes the frames unequal.
      return FrameBase.CompareFrames((OblaLio.Geometry.IHasFrame)a.Subject, (OblaLio.Geometry.IHasFrame)b.Subject) == GeometryComparison.Equal;
    }

    /// <summary>
    /// Compares two objects for inequality.
    /// </summary>
    public static bool operator !=(Frame a, Frame b)
    {
      return !(a == b);
    }
    #endregion

    #region Strongly typed overridden methods
    /// <summary>
    /// Compares two objects for equality.
    /// </summary>
    public bool Equals(Frame other)
    {
      return this == other;
    }

    /// <summary>
    /// Compares two objects for equality.
    /// </summary>
    public override bool Equals(object obj)
    {
      // Null and boxed values of other types compare unequal.
      return obj is Frame && this == (Frame)obj;
    }

    /// <summary>
    /// Gets a unique hash code based on the value of this object.
    /// </summary>
    public override int GetHashCode()
    {
      // Hashes the unwrapped frame, so default(Frame) and World hash like the kernel world frame.
      return Subject.GetHashCode();
    }
    #endregion

    private static FrameStatic Static
    {
      // Created on first use and then shared by all frames.
      get { return factory ?? (factory = SingleCall.Create<FrameStatic>()); }
    }
    private static FrameStatic factory;

    #region Creators
    /// <summary>
    /// Creates a frame from the specified direction. Other axis values are auto calculated to be orthogonal.
    /// </summary>
    public static Frame Create(Point origin, Direction dirX, Direction dirY)
    {
      // The checks run in order, so zero directions are reported before the perpendicularity test
      // runs on them.
      Argument.DirectionIsNotZero("dirX", dirX);
      Argument.DirectionIsNotZero("dirY", dirY);
      Argument.DirectionsArePerpendicular("dirX", dirX, "dirY", dirY);
      // The Z direction is derived by the kernel from X and Y.
      return Wrap(new OblaLio.Geometry.Frame(Point.Unwrap("origin", origin), Direction.Unwrap("dirX", dirX), Direction.Unwrap("dirY", dirY)));
    }

    /// <summary>
    /// Creates a frame from the specified direction. Other axis values are auto calculated to be orthogonal.
    /// </summary>
    public static Frame Create(Point origin, Direction dirZ)
    {
      // Only Z is given, so the kernel chooses the X and Y directions.
      Argument.DirectionIsNotZero("dirZ", dirZ);
      return Wrap(new OblaLio.Geometry.Frame(Point.Unwrap("origin", origin), Direction.Unwrap("dirZ", dirZ)));
    }

    /// <summary>
    /// The origin of the frame.
    /// </summary>
    public Point Origin
    {
      get
      {
        return Point.Wrap(this.Subject.Origin);
      }
    }

    /// <summary>
    /// The X direction of the frame.
    /// </summary>
    public Direction DirX
    {
      get
      {
        return Direction.Wrap(this.Subject.DirX);
      }
    }

    /// <summary>
    /// The Y direction of the frame.
    /// </summary>
    public Direction DirY
    {
      get
      {
        return Direction.Wrap(this.Subject.DirY);
      }
    }

    /// <summary>
    /// The Z direction of the frame.
    /// </summary>
    public Direction DirZ
    {
      get
      {
        return Direction.Wrap(this.Subject.DirZ);
      }
    }

    /// <summary>
    /// The X axis of the frame.
    /// </summary>
    public OblaLio.Api.V19.Geometry.Line AxisX
    {
      get
      {
        // The axis line is built in FrameStatic from the origin and the matching direction.
        return Static.GetAxisX(this);
      }
    }

    /// <summary>
    /// The Y axis of the frame.
    /// </summary>
    public OblaLio.Api.V19.Geometry.Line AxisY
    {
      get
      {
        return Static.GetAxisY(this);
      }
    }

    /// <summary>
    /// The Z axis of the frame.
    /// </summary>
    public OblaLio.Api.V19.Geometry.Line AxisZ
    {
      get
      {
        return Static.GetAxisZ(this);
      }
    }
    #endregion
  }
}
