/*
 * Exposes an internal support condition as a public, read-only boundary condition whose one added
 * property is its support type. Wrap and Unwrap overloads move single items, collections and lists
 * between the two forms. The nested Creator is registered through the Extension attribute for
 * ISupportCondition and builds the wrapper from an internal evaluation.
 */
namespace OblaLio.Api.V19.Unsupported.Live
{
  using System.Collections.Generic;
  using OblaLio.Collections;
  using OblaLio.UserInterface;

  /// <summary>   A support boundary condition for FEM.
  /// </summary>
  public class SupportBoundaryCondition : BoundaryCondition
  {
    internal SupportBoundaryCondition(ISupportCondition subject) : base(subject)
    {
    }

    /// <summary>
    /// Unwraps this instance again on every access, so SupportType always reads the current
    /// internal object.
    /// </summary>
    private ISupportCondition Subject => Unwrap("this", this);

    internal static SupportBoundaryCondition Wrap(ISupportCondition subject)
    {
      return new SupportBoundaryCondition(subject);
    }

    internal static ICollection<SupportBoundaryCondition> Wrap(ICollection<ISupportCondition> subjects)
    {
      return subjects.ToArray(Wrap);
    }

    internal static IList<SupportBoundaryCondition> Wrap(IList<ISupportCondition> subjects)
    {
      return subjects.ToArray(Wrap);
    }

    internal static ISupportCondition Unwrap(string argName, SupportBoundaryCondition wrapper)
    {
      return (ISupportCondition)DocObject.Unwrap(argName, wrapper);
    }

    internal static ICollection<ISupportCondition> Unwrap(string argName, ICollection<SupportBoundaryCondition> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    internal static IList<ISupportCondition> Unwrap(string argName, IList<SupportBoundaryCondition> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    /// <summary>   Gets the type of this support boundary condition.
    ///             Defines the constraint type introduced by the condition in the model.
    /// </summary>
    public SupportType SupportType
    {
      get
      {
        // Reads on the main thread, and the helper turns a null or unrecognized internal type into
        // Unknown.
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
          SupportBoudnaryConditionTypeHelper.ToExternal(Subject.SupportType)
        );
      }
    }

    /// @cond public_hide
    [Extension(typeof(ISupportCondition))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      public override IDocObject CreateWrapper(IEvaluation subject)
      {
        // The cast throws InvalidCastException if the evaluation does not implement
        // ISupportCondition.
        return new SupportBoundaryCondition((ISupportCondition)subject);
      }
    }
    /// @endcond
  }
}
