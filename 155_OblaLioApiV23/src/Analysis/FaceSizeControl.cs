using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;

namespace OblaLio.Api.V23.Analysis
{
  /// <summary>
  /// <para>
  /// Abstraction for embedded face sizing settings
  /// </para>
  /// </summary>
  public class FaceSizeControl : DocObject, IFaceSizeControl
  {
    /// <summary>
    /// Shared by every instance and filled lazily through Static.
    /// </summary>
    private static FaceSizeControlStatic factory;

    #region Constructor
    internal FaceSizeControl(IAnalysisMeshFaceControl subject) : base(subject)
    {
    }
    #endregion

    #region Raw Access
    private IAnalysisMeshFaceControl Subject
    {
      get { return Unwrap("this", this); }
    }
    #endregion

    #region Wrapper Utilities
    internal static FaceSizeControl Wrap(IAnalysisMeshFaceControl subject) { return (FaceSizeControl)DocObject.Wrap(subject); }

    internal static ICollection<FaceSizeControl> Wrap(ICollection<IAnalysisMeshFaceControl> subjects) { return OblaLio.Collections.CollectionHelper.ToArray<IAnalysisMeshFaceControl, FaceSizeControl>(subjects, Wrap); }

    internal static IList<FaceSizeControl> Wrap(IList<IAnalysisMeshFaceControl> subjects) { return OblaLio.Collections.CollectionHelper.ToArray<IAnalysisMeshFaceControl, FaceSizeControl>(subjects, Wrap); }

    internal static IAnalysisMeshFaceControl Unwrap(string argName, FaceSizeControl wrapper) { return (IAnalysisMeshFaceControl)DocObject.Unwrap(argName, wrapper); }

    internal static ICollection<IAnalysisMeshFaceControl> Unwrap(string argName, ICollection<FaceSizeControl> wrappers) { return OblaLio.Collections.CollectionHelper.ToArray<FaceSizeControl, IAnalysisMeshFaceControl>(wrappers, wrapper => Unwrap(argName, wrapper)); }

    internal static IList<IAnalysisMeshFaceControl> Unwrap(string argName, IList<FaceSizeControl> wrappers) { return OblaLio.Collections.CollectionHelper.ToArray<FaceSizeControl, IAnalysisMeshFaceControl>(wrappers, wrapper => Unwrap(argName, wrapper)); }
    #endregion

    #region Public Members
    public Moniker<FaceSizeControl> Moniker
    {
      get { return Moniker<FaceSizeControl>.GetMoniker(Subject); }
    }

    Moniker<IFaceSizeControl> IFaceSizeControl.Moniker
    {
      get { return Moniker<IFaceSizeControl>.GetMoniker(Subject); }
    }

    FaceSizeControl IFaceSizeControl.Master
    {
      // A master is its own master and has no original, so Original returns null.
      get { return this; }
    }

    IFaceSizeControl IFaceSizeControl.Original
    {
      get { return null; }
    }

    public IFaceSizeControl GetOccurrence(IList<Instance> instancePath)
    {
      return (IFaceSizeControl)base.GetOccurrence(instancePath);
    }

    public IFaceSizeControl GetOccurrence(Instance instance)
    {
      return (IFaceSizeControl)base.GetOccurrence(instance);
    }

    public IFaceSizeControl GetOccurrence(IDocObject companionOcc)
    {
      return (IFaceSizeControl)base.GetOccurrence(companionOcc);
    }

    private static FaceSizeControlStatic Static
    {
      // Lazily created on first use and cached in a static field. This is not locked, so two
      // threads that race here may each create a factory; the last one assigned is kept.
      get { return factory ?? (factory = SingleCall.Create<FaceSizeControlStatic>()); }
    }

    public static FaceSizeControl Create(DesignFace referenceFace)
    {
      return (FaceSizeControl)Static.Create(referenceFace);
    }

    public Part Parent
    {
      get { return (Part)base.Parent; }
    }

    IPart IFaceSizeControl.Parent
    {
      get { return Parent; }
    }

    public double? ElementSize
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
        {
          return Subject.ElementSize;
        });
      }
      set
      {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
        {
          // Assigning a value equal to the current one returns before the write, so the subject is
          // not touched when nothing changes. Nullable Equals treats two nulls as equal and null
          // against a value as unequal.
          if (Subject.ElementSize.Equals(value))
          {
            return;
          }
          Subject.ElementSize = value;
        });
      }
    }

    ICollection<IDesignFace> IFaceSizeControl.Faces
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
        {
          return DesignFaceGeneral.Wrap(Subject.Faces);
        });
      }
    }
    #endregion

    [ExtensionAttribute(typeof(IAnalysisMeshFaceControl))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      /// <summary>
      /// Registered for the master interface IAnalysisMeshFaceControl.
      /// </summary>
      public override IDocObject CreateWrapper(IEvaluation subject) { return new FaceSizeControl((IAnalysisMeshFaceControl)subject); }
    }
  }
}
