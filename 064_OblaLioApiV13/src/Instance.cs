/*
 * Wraps the modeler's transform instances in two API types that both expose IInstance: Instance
 * for an ITransformInstance subject and InstanceGeneral for an ITransformInstanceOcc subject.
 * Static Wrap and Unwrap overloads convert single objects, collections and lists, going through
 * the DocObject or DocObjectGeneral conversions and casting the result. Content, Template and
 * Placement each read the subject inside RemoteObject.Result with read access on any thread. Both
 * types build their Children by passing the base list and themselves to
 * InstanceHelper.GetChildren, which appends the content object.
 */
using System.Collections.Generic;
using OblaLio.Api.V13.Geometry;
using OblaLio.Collections;
using Diag = System.Diagnostics;
using OblaLio.Api.V13.Modeler;

namespace OblaLio.Api.V13
{
  /// <summary>
  /// Occurrence-side wrapper: unlike Instance, its Original and Master come from the base class,
  /// cast to IInstance and Instance.
  /// </summary>
  internal class InstanceGeneral : DocObjectGeneral, IInstance
  {

    internal InstanceGeneral(ITransformInstanceOcc subject) 
      : base(subject)
    { }

    /// <summary>
    /// RawSubject only casts the base value, while Subject below goes through Unwrap with "this" as
    /// the argument name, so member code uses the Unwrap path.
    /// </summary>
    internal new ITransformInstanceOcc RawSubject { get { return (ITransformInstanceOcc)base.RawSubject; } }
    ITransformInstanceOcc Subject { get { return (ITransformInstanceOcc)Unwrap("this", (IInstance)this); } }


    /// <summary>
    /// The parameter is ITransformInstance rather than the occurrence type; the general wrapper
    /// returned is cast to IInstance, and the cast throws if it does not implement it.
    /// </summary>
    internal new static IInstance Wrap(ITransformInstance subject) { return (IInstance)DocObjectGeneral.Wrap(subject); }
    /// <summary>
    /// Collection and list overloads apply the single-item Wrap to each element through
    /// CollectionHelper.ToArray.
    /// </summary>
    internal new static ICollection<IInstance> Wrap(ICollection<ITransformInstance> subjects) { return CollectionHelper.ToArray(subjects, Wrap); }
    internal new static IList<IInstance> Wrap(IList<ITransformInstance> subjects) { return CollectionHelper.ToArray(subjects, Wrap); }
    internal new static ITransformInstance Unwrap(string argName, IInstance wrapper) { return (ITransformInstance)DocObjectGeneral.Unwrap(argName, wrapper); }
    /// <summary>
    /// The lambda passes the same argName for every element it unwraps.
    /// </summary>
    internal new static ICollection<ITransformInstance> Unwrap(string argName, ICollection<IInstance> wrappers) { return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper)); }
    internal new static IList<ITransformInstance> Unwrap(string argName, IList<IInstance> wrappers) { return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper)); }
    public new Moniker<IInstance> Moniker { get { return OblaLio.Api.V13.Moniker<IInstance>.GetMoniker(Subject); } }
    public new IInstance Original { get { return (IInstance)base.Original; } }
    public new Instance Master { get { return (Instance)base.Master; } }
    public new IInstance GetOccurrence(IList<Instance> instancePath) { return (IInstance)base.GetOccurrence(instancePath); }
    public new IInstance GetOccurrence(Instance instance) { return (IInstance)base.GetOccurrence(instance); }
    public new IInstance GetOccurrence(IDocObject companionOcc) { return (IInstance)base.GetOccurrence(companionOcc); }

    /// <summary>
    /// Children is the base list plus this instance's content, added by InstanceHelper.
    /// </summary>
    protected override List<IDocObject> Children
    {
      get
      {
        return InstanceHelper.GetChildren(this, base.Children);
      }
    }

    /// <summary>
    /// 
    /// Invocation: <see cref="Document.Selection"/> Wrapper
    /// 
    /// Name: %Fetch_Content
    /// 
    /// This function determines the part that is linked to the
    /// instance as the source.
    /// </summary>
    /// <returns></returns>
    public IDocObject Content
    {
      // Reads SourceOccurrence through the modeler's OblaLio.IInstance interface and wraps it with
      // DocObjectGeneral, so the result is typed only as IDocObject.
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return DocObjectGeneral.Wrap((IEvaluation)((OblaLio.IInstance)Subject).SourceOccurrence); }); }
    }


    [Extension(typeof(ITransformInstanceOcc))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      /// <summary>
      /// The cast to ITransformInstanceOcc throws InvalidCastException for any other subject type.
      /// </summary>
      public override IDocObject CreateWrapper(IEvaluation subject) { return new InstanceGeneral((ITransformInstanceOcc)subject); }
    }
  }

  /// <summary>
  /// Master-side wrapper: the explicit IInstance members return itself as Master and null as
  /// Original.
  /// </summary>
  public class Instance : DocObject, IInstance
  {
    internal Instance(ITransformInstance subject)
      :base(subject)
    {
    }

    /// <summary>
    /// Every member reads the subject through Unwrap with "this" as the argument name.
    /// </summary>
    ITransformInstance Subject { get { return Unwrap("this", this); } }

    internal static new Instance Wrap(ITransformInstance subject) { return (Instance)DocObject.Wrap((IEvaluation)subject); }
    internal static ICollection<Instance> Wrap(ICollection<ITransformInstance> subjects) { return CollectionHelper.ToArray(subjects, Wrap); }
    internal static IList<Instance> Wrap(IList<ITransformInstance> subjects) { return CollectionHelper.ToArray(subjects, Wrap); }
    internal static ITransformInstance Unwrap(string argName, Instance wrapper) { return (ITransformInstance)DocObject.Unwrap(argName, wrapper); }
    internal static ICollection<ITransformInstance> Unwrap(string argName, ICollection<Instance> wrappers) { return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper)); }
    internal static IList<ITransformInstance> Unwrap(string argName, IList<Instance> wrappers) { return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper)); }

    /// <summary>
    /// This wrapper's moniker (which is serializable)
    /// </summary>
    public new Moniker<Instance> Moniker { get { return Moniker<Instance>.GetMoniker(Subject); } }

    Moniker<IInstance> IInstance.Moniker { get { return Moniker<IInstance>.GetMoniker(Subject);} }
    Instance IInstance.Master { get { return this; } }
    IInstance IInstance.Original { get { return null; } }
    public new IInstance GetOccurrence(IList<Instance> instancePath) { return (IInstance)base.GetOccurrence(instancePath); }
    public new IInstance GetOccurrence(Instance instance) { return (IInstance)base.GetOccurrence(instance); }
    public new IInstance GetOccurrence(IDocObject companionOcc) { return (IInstance)base.GetOccurrence(companionOcc); }

    protected override List<IDocObject> Children
    {
      get
      {
        return InstanceHelper.GetChildren(this, base.Children);
      }
    }

    /// <summary>
    /// 
    /// Invocation: <see cref="Document.Selection"/> Wrapper
    /// 
    /// Name: %Fetch_Content
    /// 
    /// This function determines the part that is linked to the instance as the source.
    /// 
    /// </summary>
    /// <returns></returns>
    public IDocObject Content
    {
      // Same lookup as the occurrence wrapper: SourceOccurrence, wrapped through DocObjectGeneral.
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return DocObjectGeneral.Wrap((IEvaluation)((OblaLio.IInstance)Subject).SourceOccurrence); }); }
    }

    /// <summary>
    /// %DocObject_Instance_Template
    /// 
    /// Instances and parts are linked over a unique reference.
    /// This method retrieves this link.
    /// </summary>
    /// <returns> the corresponding part from which the instance was created as an instance.</returns>
    public DocObject Template
    {
      // Unlike Content, Template reads Source rather than SourceOccurrence and wraps it with
      // DocObject.Wrap, giving a DocObject rather than an IDocObject.
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return DocObject.Wrap((IEvaluation)((OblaLio.IInstance)Subject).Source); }); }
    }

    /// <summary>
    /// 
    /// Invocation: <see cref="Document.Selection"/> Wrapper
    /// 
    /// Name: %Get_Placement
    /// 
    /// This property is a getter for retrieving the Matrix placement of the instance.
    /// 
    /// </summary>
    /// <returns></returns>
    public Geometry.Matrix Placement
    {
      // The subject's Transform is wrapped as the API Matrix type on each read.
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return Geometry.Matrix.Wrap(Subject.Transform); }); }
    }

    [Extension(typeof(ITransformInstance))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      /// <summary>
      /// The cast to ITransformInstance throws InvalidCastException for any other subject type.
      /// </summary>
      public override IDocObject CreateWrapper(IEvaluation subject) { return new Instance((ITransformInstance)subject); }
    }
  }

  internal static class InstanceHelper
  {
    /// <summary>
    /// Appends to the list it is given and returns that same list; reading wrapper.Content runs its
    /// own RemoteObject.Result call.
    /// </summary>
    public static List<IDocObject> GetChildren(IInstance wrapper, List<IDocObject> children)
    {
      IDocObject content = wrapper.Content;

      // Content that DocObjectHelper.IsBaseWrapper accepts is left out; anything else is added
      // through AddAssertUnique.
      if (!DocObjectHelper.IsBaseWrapper(content))
        CollectionHelper.AddAssertUnique(children, content);

      return children;
    }
  }
}
