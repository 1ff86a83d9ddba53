/*
 * Wraps an internal rotational velocity condition as a public boundary condition whose only added
 * member is the rotation origin. Static Wrap and Unwrap overloads convert single items,
 * collections and lists between the two forms. A nested Creator, registered for the condition
 * interface, builds the wrapper from an internal evaluation. Origin reads on the main thread and
 * writes on any thread through RemoteObject, and both paths reach the internal object through
 * Subject.
 */
namespace OblaLio.Api.V19.Unsupported.Live
{
  using System;
  using System.Collections.Generic;
  using OblaLio.Api.V19.Geometry;
  using OblaLio.Collections;
  using OblaLio.UserInterface;
  using Point = Geometry.Point;

  /// <summary>   Environment rotational velocity condition.
  /// </summary>
  public class RotationalVelocityBoundaryCondition : BoundaryCondition
  {
    internal RotationalVelocityBoundaryCondition(IRotationalVelocityCondition subject) : base(subject)
    {
    }

    /// <summary>
    /// This is recomputed on each access by unwrapping this instance, so every read and write of
    /// Origin goes to the wrapped internal object.
    /// </summary>
    private IRotationalVelocityCondition Subject => Unwrap("this", this);

    internal static RotationalVelocityBoundaryCondition Wrap(IRotationalVelocityCondition subject)
    {
      return new RotationalVelocityBoundaryCondition(subject);
    }

    internal static ICollection<RotationalVelocityBoundaryCondition> Wrap(ICollection<IRotationalVelocityCondition> subjects)
    {
      return subjects.ToArray(Wrap);
    }

    internal static IList<RotationalVelocityBoundaryCondition> Wrap(IList<IRotationalVelocityCondition> subjects)
    {
      return subjects.ToArray(Wrap);
    }

    internal static IRotationalVelocityCondition Unwrap(string argName, RotationalVelocityBoundaryCondition wrapper)
    {
      // Casts the result of the base unwrap; if the stored object is not an
      // IRotationalVelocityCondition, the cast throws InvalidCastException.
      return (IRotationalVelocityCondition)DocObject.Unwrap(argName, wrapper);
    }

    internal static ICollection<IRotationalVelocityCondition> Unwrap(
      string argName,
      ICollection<RotationalVelocityBoundaryCondition> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    internal static IList<IRotationalVelocityCondition> Unwrap(string argName, IList<RotationalVelocityBoundaryCondition> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    /// <summary>   Gets or sets the origin.
    ///             Origin of the rotation.
    /// </summary>
    public Point Origin
    {
      get
      {
        // A null Subject fails the type test and raises InvalidOperationException instead of
        // returning a point.
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
          Subject is IRotationalVelocityCondition rotationalVelocityCondition
            ? Point.Wrap(rotationalVelocityCondition.Origin)
            : throw new InvalidOperationException("This is not a rotational velocity condition.")
        );
      }
      set
      {
        var rotationalVelocity = Subject as IRotationalVelocityCondition;

        if (rotationalVelocity != null)
        {
          // Only this write runs under RemoteObject; the null check and the exception below happen
          // outside it, on the calling thread.
          RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            rotationalVelocity.SetOrigin(Point.Unwrap("origin", value))
          );
        }
        else
        {
          throw new InvalidOperationException("This is not a rotational velocity condition.");
        }
      }
    }

    /// @cond public_hide
    [Extension(typeof(IRotationalVelocityCondition))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      public override IDocObject CreateWrapper(IEvaluation subject)
      {
        // The cast throws InvalidCastException for an evaluation that does not implement
        // IRotationalVelocityCondition.
        return new RotationalVelocityBoundaryCondition((IRotationalVelocityCondition)subject);
      }
    }
    /// @endcond
  }
}
