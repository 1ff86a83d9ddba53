using System.Collections.Generic;

namespace OblaLio.Api.V23
{
  /// <summary>
  /// The <see cref="BlockVertex"/> interface represents a vertex in a Blocking.
  /// Blocking creates these items to help edit the shape.
  /// </summary>
  public class BlockVertex : DocObject, IBlockVertex
  {
    /// <summary>
    /// Wraps the master block vertex; occurrences are wrapped by BlockVertexGeneral.
    /// </summary>
    internal BlockVertex(OblaLio.IBlockVertex subject) :
      base(subject)
    {
    }

    private OblaLio.IBlockVertex Subject
    {
      get
      {
        // Goes through Unwrap so the base class can validate this wrapper before the subject is
        // used.
        return Unwrap("this", this);
      }
    }

    internal static new BlockVertex Wrap(OblaLio.IBlockVertex subject)
    {
      return (BlockVertex)DocObject.Wrap(subject);
    }

    internal static new ICollection<BlockVertex> Wrap(ICollection<OblaLio.IBlockVertex> subjects)
    {
      // Each element goes through the single-item Wrap, keeping order and count.
      return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
    }

    internal static new OblaLio.IBlockVertex Unwrap(string argName, BlockVertex wrapper)
    {
      return (OblaLio.IBlockVertex)DocObject.Unwrap(argName, wrapper);
    }

    /// <inheritdoc cref="IBlockVertex.Moniker"/>
    public new Moniker<BlockVertex> Moniker
    {
      get
      {
        return Moniker<BlockVertex>.GetMoniker(Subject);
      }
    }

    /// <summary>
    /// The explicit interface version returns a moniker typed to the interface, while the public
    /// one returns the concrete class.
    /// </summary>
    Moniker<IBlockVertex> IBlockVertex.Moniker
    {
      get
      {
        return Moniker<IBlockVertex>.GetMoniker(Subject);
      }
    }

    BlockVertex IBlockVertex.Master
    {
      get
      {
        // A master is its own master.
        return (BlockVertex)this;
      }
    }

    /// <inheritdoc cref="IBlockVertex.GetOccurrence(IList{Instance})"/>
    new public IBlockVertex GetOccurrence(IList<Instance> instancePath)
    {
      return (IBlockVertex)base.GetOccurrence(instancePath);
    }

    /// <inheritdoc cref="IBlockVertex.GetOccurrence(Instance)"/>
    new public IBlockVertex GetOccurrence(Instance instance)
    {
      return (IBlockVertex)base.GetOccurrence(instance);
    }

    /// <inheritdoc cref="IBlockVertex.GetOccurrence(IDocObject)"/>
    new public IBlockVertex GetOccurrence(IDocObject companionOcc)
    {
      return (IBlockVertex)base.GetOccurrence(companionOcc);
    }

    /// <inheritdoc cref="IBlockVertex.Parent"/>
    new public OblaLio.Api.V23.Blocking Parent
    {
      get
      {
        return (OblaLio.Api.V23.Blocking)base.Parent;
      }
    }

    /// <inheritdoc cref="IBlockVertex.Parent"/>
    IBlocking IBlockVertex.Parent
    {
      get
      {
        return (IBlocking)Parent;
      }
    }

    /// <summary>
    /// The number the blocking gives this vertex.
    /// </summary>
    public int HexaNumber
    {
      get { return Subject.HexaNumber; }
    }

    /// <summary>
    /// Registered for the master interface, so master subjects get this wrapper rather than
    /// BlockVertexGeneral.
    /// </summary>
    [ExtensionAttribute(typeof(OblaLio.IBlockVertex))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      public override IDocObject CreateWrapper(IEvaluation subject)
      {
        return new BlockVertex((OblaLio.IBlockVertex)subject);
      }
    }
  }
}
