using System.Linq;
using OblaLio.Collections;
using System.Collections.Generic;

namespace OblaLio.Api.V23
{
  /// <summary>
  /// Generic wrapper for an instance occurrence, as opposed to Instance, which wraps the master
  /// transform instance.
  /// </summary>
  class InstanceGeneral : DocObjectGeneral, IInstance
  {
    internal InstanceGeneral(ITransformInstanceOcc subject) : base(subject) { }

    /// <summary>
    /// Gives the raw subject already cast to the occurrence type.
    /// </summary>
    internal new ITransformInstanceOcc RawSubject { get { return (ITransformInstanceOcc)base.RawSubject; } }

    ITransformInstanceOcc Subject
    {
      get { return (ITransformInstanceOcc)Unwrap("this", this); }
    }

    internal static IInstance Wrap(ITransformInstance subject)
    {
      return (IInstance)Wrap((IEvaluation)subject);
    }

    internal static ICollection<IInstance> Wrap(ICollection<ITransformInstance> subjects)
    {
      return subjects.ToArray(Wrap);
    }

    internal static IList<IInstance> Wrap(IList<ITransformInstance> subjects)
    {
      return subjects.ToArray(Wrap);
    }

    internal static ITransformInstance Unwrap(string argName, IInstance wrapper)
    {
      return (ITransformInstance)DocObjectGeneral.Unwrap(argName, wrapper);
    }

    internal static ICollection<ITransformInstance> Unwrap(string argName, ICollection<IInstance> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    internal static IList<ITransformInstance> Unwrap(string argName, IList<IInstance> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    /// <summary>
    /// A token that can be used over API calls for deferred acquisition of the object.
    /// </summary>
    public new Moniker<IInstance> Moniker { get { return Moniker<IInstance>.GetMoniker(Subject); } }

    /// <summary>
    /// Gets the object that this instance references.
    /// </summary> 
    public new IInstance Original { get { return (IInstance)base.Original; } }

    /// <summary>
    /// Gets the Master object for this object.
    /// </summary>
    public new Instance Master { get { return (Instance)base.Master; } }

    /// <summary>
    /// Gets the most specific occurrence of this Observer in context of the instancePath.
    /// </summary>
    /// <param name="instancePath">The instance path</param>
    /// <returns>An occurrence of this Observer</returns>
    /// <remarks>If instancePath is null then this method returns this object</remarks>
    public new IInstance GetOccurrence(IList<Instance> instancePath) { return (IInstance)base.GetOccurrence(instancePath); }

    public new IInstance GetOccurrence(Instance instance) { return (IInstance)base.GetOccurrence(instance); }

    public new IInstance GetOccurrence(IDocObject companionOcc) { return (IInstance)base.GetOccurrence(companionOcc); }

    /// <summary>
    /// Adds the instance's content to its children unless the content is only a base wrapper.
    /// </summary>
    protected override List<IDocObject> Children { get { return InstanceHelper.GetChildren(this, base.Children); } }

    /// <summary>
    /// Content is the source occurrence of the instance, wrapped in the generic form.
    /// </summary>
    public IDocObject Content { get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return DocObjectGeneral.Wrap((IEvaluation)((OblaLio.IInstance)Subject).SourceOccurrence); }); } }

    [Extension(typeof(ITransformInstanceOcc))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      public override IDocObject CreateWrapper(IEvaluation subject)
      {
        return new InstanceGeneral((ITransformInstanceOcc)subject);
      }
    }
  }
}
