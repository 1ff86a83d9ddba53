/*
 * Wraps a block volume occurrence, OblaLio.IBlockVolumeOcc, behind the IBlockVolume interface
 * through DocObjectGeneral. Static Wrap and Unwrap convert single objects and, element by element,
 * collections into arrays. Master, Original and Parent come from the base class cast to block
 * types, and a nested Creator builds the wrapper for occurrence subjects.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V19
{
  /// <include file='doc.xml' path='doc/class[@name="BlockVolumeHelper"]/*' />
  internal class BlockVolumeGeneral : DocObjectGeneral, IBlockVolume
  {
    internal BlockVolumeGeneral(OblaLio.IBlockVolumeOcc subject) :
      base(subject)
    {
    }

    internal new IBlockVolumeOcc RawSubject
    {
      get
      {
        // Narrows the base RawSubject to the occurrence type; the cast throws if the base holds
        // anything else.
        return (IBlockVolumeOcc)base.RawSubject;
      }
    }

    private IBlockVolumeOcc Subject
    {
      get
      {
        // Casting this to IBlockVolume selects the interface overload of Unwrap, and the result is
        // narrowed from OblaLio.IBlockVolume to the occurrence type.
        return (IBlockVolumeOcc)Unwrap("this", (IBlockVolume)this);
      }
    }

    internal static new IBlockVolume Wrap(OblaLio.IBlockVolume subject)
    {
      return (IBlockVolume)DocObjectGeneral.Wrap(subject);
    }

    internal static new ICollection<IBlockVolume> Wrap(ICollection<OblaLio.IBlockVolume> subjects)
    {
      // The single-object Wrap converts each element, so results are typed as the interface, not a
      // class.
      return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
    }

    internal static new IList<IBlockVolume> Wrap(IList<OblaLio.IBlockVolume> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
    }

    internal static new OblaLio.IBlockVolume Unwrap(string argName, IBlockVolume wrapper)
    {
      return (OblaLio.IBlockVolume)DocObjectGeneral.Unwrap(argName, wrapper);
    }

    internal static new ICollection<OblaLio.IBlockVolume> Unwrap(string argName, ICollection<IBlockVolume> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate (IBlockVolume wrapper) { return Unwrap(argName, wrapper); });
    }

    internal static new IList<OblaLio.IBlockVolume> Unwrap(string argName, IList<IBlockVolume> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate (IBlockVolume wrapper) { return Unwrap(argName, wrapper); });
    }

    /// <inheritdoc cref="IBlockVolume.Moniker"/>
    public new Moniker<IBlockVolume> Moniker
    {
      get
      {
        // Unlike BlockVolume, the public moniker is already typed on the interface, so no separate
        // explicit interface version is declared.
        return Moniker<IBlockVolume>.GetMoniker(Subject);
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

    /// <inheritdoc cref="IBlockVolume.Master"/>
    new public OblaLio.Api.V19.BlockVolume Master
    {
      get
      {
        // The master is cast to the concrete BlockVolume class, which throws if the base returns
        // another wrapper type.
        return (OblaLio.Api.V19.BlockVolume)base.Master;
      }
    }

    /// <inheritdoc cref="IBlockVolume.Original"/>
    new public IBlockVolume Original
    {
      get
      {
        return (IBlockVolume)base.Original;
      }
    }

    /// <inheritdoc cref="IBlockVolume.Parent"/>
    new public IBlocking Parent
    {
      get
      {
        // Parent is cast only to the IBlocking interface, not to the Blocking class.
        return (IBlocking)base.Parent;
      }
    }

    [ExtensionAttribute(typeof(IBlockVolumeOcc))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      public override IDocObject CreateWrapper(IEvaluation subject)
      {
        // CreateWrapper casts to OblaLio.IBlockVolumeOcc, matching the type named in
        // ExtensionAttribute.
        return new BlockVolumeGeneral((OblaLio.IBlockVolumeOcc)subject);
      }
    }
  }
}
