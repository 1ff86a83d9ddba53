using System;
using System.Linq;
using OblaLio.Collections;
using System.Collections.Generic;
using Matrix = OblaLio.Api.V23.Geometry.Matrix;

namespace OblaLio.Api.V23
{
  /// <summary>
  /// Public wrapper for a master transform instance; occurrences are wrapped by InstanceGeneral.
  /// </summary>
  public class Instance : DocObject, IInstance
  {
    internal Instance(ITransformInstance subject) : base(subject) { }

    ITransformInstance Subject
    {
      get { return Unwrap("this", this); }
    }

    internal static Instance Wrap(ITransformInstance subject)
    {
      return (Instance)Wrap((IEvaluation)subject);
    }

    internal static ICollection<Instance> Wrap(ICollection<ITransformInstance> subjects)
    {
      return subjects.ToArray(Wrap);
    }

    internal static IList<Instance> Wrap(IList<ITransformInstance> subjects)
    {
      return subjects.ToArray(Wrap);
    }

    internal static ITransformInstance Unwrap(string argName, Instance wrapper)
    {
      return (ITransformInstance)DocObject.Unwrap(argName, wrapper);
    }

    internal static ICollection<ITransformInstance> Unwrap(string argName, ICollection<Instance> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    internal static IList<ITransformInstance> Unwrap(string argName, IList<Instance> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    /// <summary>
    /// A token that can be used over API calls for deferred acquisition of the object.
    /// </summary>
    public new Moniker<Instance> Moniker { get { return Moniker<Instance>.GetMoniker(Subject); } }

    /// <summary>
    /// An Instance is always its own master and its original is null, as the interface members
    /// below state.
    /// </summary>
    Moniker<IInstance> IInstance.Moniker { get { return Moniker<IInstance>.GetMoniker(Subject); } }

    /// <summary>
    /// Gets the Master object for this object.
    /// </summary>
    /// <exception cref="T:System.InvalidOperationException">Information not available for this object type</exception>
    /// <seealso cref="Original"/>
    /// <value>The Master object for this object.</value>
    /// <remarks>
    /// Objects that are themselves Masters (the Master's Master is itself).
    /// </remarks>
    Instance IInstance.Master { get { return this; } }

    /// <summary>
    /// Gets the object that this instance references.
    /// </summary>
    /// <exception cref="T:System.InvalidOperationException">Information not available for this object type.</exception>
    /// <seealso cref="Master" />
    /// <value>The Master Instance for this Instance.</value>
    /// <remarks>
    /// Objects that are themselves Masters (have no Master) return null.
    /// </remarks>
    IInstance IInstance.Original { get { return null; } }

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
    /// Children include the instance's content, added through the same helper as for occurrences.
    /// </summary>
    protected override List<IDocObject> Children { get { return InstanceHelper.GetChildren(this, base.Children); } }

    /// <summary>
    /// Content wraps the source occurrence, while Template wraps the source itself.
    /// </summary>
    public IDocObject Content { get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return DocObjectGeneral.Wrap((IEvaluation)((OblaLio.IInstance)Subject).SourceOccurrence); }); } }

    /// <summary>
    /// The design object that this instance derives from.
    /// </summary>
    public DocObject Template
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
          delegate { return DocObject.Wrap((IEvaluation)((OblaLio.IInstance)Subject).Source); });
      }
    }

    /// <summary>
    /// The placement of this instance.
    /// </summary>
    /// <value>The instance's matrix.</value>
    public Matrix Placement
    {
      // The transform is read through the remote object and wrapped as an API matrix.
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Matrix.Wrap(Subject.Transform); }); }
    }

    [Extension(typeof(ITransformInstance))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      public override IDocObject CreateWrapper(IEvaluation subject)
      {
        return new Instance((ITransformInstance)subject);
      }
    }
  }
}
