/*
 * Wraps a master OblaLio.IBlockVolume of a Blocking as an API document object. Static Wrap and
 * Unwrap convert single objects through DocObject, and collections element by element into arrays.
 * Instance members reach the underlying object through Subject, and a nested Creator builds the
 * wrapper.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V19
{
  /// <summary>
  /// The <see cref="BlockVolume"/> interface represents a volume in a Blocking.
  /// Blocking creates these items to help edit the shape.
  /// </summary>
  public class BlockVolume : DocObject, IBlockVolume
  {
    internal BlockVolume(OblaLio.IBlockVolume subject) :
      base(subject)
    {
    }

    private OblaLio.IBlockVolume Subject
    {
      get
      {
        // Passes "this" as the argument name to the static Unwrap, which casts what
        // DocObject.Unwrap returns.
        return Unwrap("this", this);
      }
    }

    internal static new BlockVolume Wrap(OblaLio.IBlockVolume subject)
    {
      // The cast throws InvalidCastException when DocObject.Wrap yields a wrapper of another type;
      // a null result stays null.
      return (BlockVolume)DocObject.Wrap(subject);
    }

    internal static new ICollection<BlockVolume> Wrap(ICollection<OblaLio.IBlockVolume> subjects)
    {
      // The method group resolves to the single-object Wrap overload, so each element is wrapped
      // separately and the result is an array exposed as ICollection.
      return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
    }

    internal static new IList<BlockVolume> Wrap(IList<OblaLio.IBlockVolume> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
    }

    internal static new OblaLio.IBlockVolume Unwrap(string argName, BlockVolume wrapper)
    {
      return (OblaLio.IBlockVolume)DocObject.Unwrap(argName, wrapper);
    }

    internal static new ICollection<OblaLio.IBlockVolume> Unwrap(string argName, ICollection<BlockVolume> wrappers)
    {
      // The same argName is used for every element.
      return OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate (BlockVolume wrapper) { return Unwrap(argName, wrapper); });
    }

    internal static new IList<OblaLio.IBlockVolume> Unwrap(string argName, IList<BlockVolume> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate (BlockVolume wrapper) { return Unwrap(argName, wrapper); });
    }

    /// <inheritdoc cref="IBlockVolume.Moniker"/>
    public new Moniker<BlockVolume> Moniker
    {
      get
      {
        return Moniker<BlockVolume>.GetMoniker(Subject);
      }
    }

    /// <summary>
    /// The explicit interface version returns a moniker typed on the interface, while the public
    /// property is typed on this class.
    /// </summary>
    Moniker<IBlockVolume> IBlockVolume.Moniker
    {
      get
      {
        return Moniker<IBlockVolume>.GetMoniker(Subject);
      }
    }

    /// <summary>
    /// As the master view, Master returns this instance and Original returns null.
    /// </summary>
    BlockVolume IBlockVolume.Master
    {
      get
      {
        return (BlockVolume)this;
      }
    }

    IBlockVolume IBlockVolume.Original
    {
      get
      {
        return (IBlockVolume)null;
      }
    }

    /// <inheritdoc cref="IBlockVolume.GetOccurrence(IList{Instance})"/>
    new public IBlockVolume GetOccurrence(IList<Instance> instancePath)
    {
      return (IBlockVolume)base.GetOccurrence(instancePath);
    }

    /// <inheritdoc cref="IBlockVolume.GetOccurrence(Instance)"/>
    new public IBlockVolume GetOccurrence(Instance instance)
    {
      return (IBlockVolume)base.GetOccurrence(instance);
    }

    /// <inheritdoc cref="IBlockVolume.GetOccurrence(IDocObject)"/>
    new public IBlockVolume GetOccurrence(IDocObject companionOcc)
    {
      return (IBlockVolume)base.GetOccurrence(companionOcc);
    }

    /// <inheritdoc cref="IBlockVolume.Parent"/>
    new public OblaLio.Api.V19.Blocking Parent
    {
      get
      {
        return (OblaLio.Api.V19.Blocking)base.Parent;
      }
    }

    /// <inheritdoc cref="IBlockVolume.Parent"/>
    IBlocking IBlockVolume.Parent
    {
      get
      {
        // Delegates to the public Parent, so both views share the cast to Blocking.
        return (IBlocking)Parent;
      }
    }

    [ExtensionAttribute(typeof(OblaLio.IBlockVolume))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      /// <summary>
      /// CreateWrapper casts the evaluation to OblaLio.IBlockVolume, so a subject of another type
      /// throws InvalidCastException.
      /// </summary>
      public override IDocObject CreateWrapper(IEvaluation subject)
      {
        return new BlockVolume((OblaLio.IBlockVolume)subject);
      }
    }
  }
}
