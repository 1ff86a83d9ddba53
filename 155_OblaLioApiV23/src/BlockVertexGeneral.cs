using System.Collections.Generic;

namespace OblaLio.Api.V23
{
  /// <include file='doc.xml' path='doc/class[@name="BlockVertexHelper"]/*' />
  internal class BlockVertexGeneral : DocObjectGeneral, IBlockVertex
  {
    /// <summary>
    /// Wraps an occurrence of a block vertex; the master counterpart is BlockVertex, which has no
    /// Original.
    /// </summary>
    internal BlockVertexGeneral(OblaLio.IBlockVertexOcc subject) :
      base(subject)
    {
    }

    private IBlockVertexOcc Subject
    {
      get
      {
        // Unwrap validates this wrapper through the base class and yields the occurrence, so every
        // member reads the occurrence rather than the master.
        return (IBlockVertexOcc)Unwrap("this", (IBlockVertex)this);
      }
    }

    internal static new IBlockVertex Wrap(OblaLio.IBlockVertex subject)
    {
      return (IBlockVertex)DocObjectGeneral.Wrap(subject);
    }

    /// <summary>
    /// Each element goes through the single-item Wrap, so the result has one wrapper per subject,
    /// in the same order.
    /// </summary>
    internal static new ICollection<IBlockVertex> Wrap(ICollection<OblaLio.IBlockVertex> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
    }

    internal static new OblaLio.IBlockVertex Unwrap(string argName, IBlockVertex wrapper)
    {
      return (OblaLio.IBlockVertex)DocObjectGeneral.Unwrap(argName, wrapper);
    }

    /// <inheritdoc cref="IBlockVertex.Moniker"/>
    public new Moniker<IBlockVertex> Moniker
    {
      get
      {
        // The moniker is typed to the interface because an occurrence has no concrete public class
        // of its own.
        return Moniker<IBlockVertex>.GetMoniker(Subject);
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

    /// <inheritdoc cref="IBlockVertex.Master"/>
    new public OblaLio.Api.V23.BlockVertex Master
    {
      get
      {
        return (OblaLio.Api.V23.BlockVertex)base.Master;
      }
    }

    /// <inheritdoc cref="IBlockVertex.Parent"/>
    new public IBlocking Parent
    {
      get
      {
        return (IBlocking)base.Parent;
      }
    }

    /// <summary>
    /// Registered for IBlockVertexOcc, so occurrence subjects get this wrapper while masters get
    /// BlockVertex.
    /// </summary>
    [ExtensionAttribute(typeof(IBlockVertexOcc))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      public override IDocObject CreateWrapper(IEvaluation subject)
      {
        // The cast assumes the creator is only invoked for subjects matching the registered
        // extension type.
        return new BlockVertexGeneral((OblaLio.IBlockVertexOcc)subject);
      }
    }
  }
}
