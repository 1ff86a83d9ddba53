/*
 * Wraps analysis mesh face sizing controls as public API objects, creates such a control for a
 * design face, exposes a hexa blocking object that runs blocking script commands and reports
 * block, node, element and quality counts, and converts meshing option enums between their
 * internal and external forms. FaceSizeControl wraps the master control, and
 * FaceSizeControlGeneral wraps an occurrence of it, passing ElementSize through to its Master.
 * Each wrapper class holds a nested Creator, marked with ExtensionAttribute for the subject
 * interface it builds wrappers for. Reads and writes of remote subjects run inside
 * RemoteObject.Result or RemoteObject.Execute with the matching access mode. The factory behind
 * FaceSizeControl.Create is built on first use and kept in a static field.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;

namespace OblaLio.Api.V19.Analysis
{
  /// <summary>
  /// Wrapper for an occurrence subject: Faces is read through the occurrence itself, while
  /// ElementSize is read and written on the master wrapper from Master.
  /// </summary>
  internal class FaceSizeControlGeneral : DocObjectGeneral, IFaceSizeControl
  {
    #region Constructor
    internal FaceSizeControlGeneral(IAnalysisMeshFaceControlOcc subject) : base(subject)
    {
    }
    #endregion

    #region Raw Access
    /// <summary>
    /// Casts the stored subject directly, while Subject below goes through Unwrap and passes "this"
    /// as the argument name.
    /// </summary>
    internal IAnalysisMeshFaceControlOcc RawSubject
    {
      get { return (IAnalysisMeshFaceControlOcc)base.RawSubject; }
    }
    private IAnalysisMeshFaceControlOcc Subject
    {
      get { return (IAnalysisMeshFaceControlOcc)Unwrap("this", this); }
    }
    #endregion

    #region Wrapper Utilities
    /// <summary>
    /// The cast holds when the Creator for the subject's type builds an IFaceSizeControl, as both
    /// Creator classes in this file do.
    /// </summary>
    internal static IFaceSizeControl Wrap(IAnalysisMeshFaceControl subject) { return (IFaceSizeControl)DocObjectGeneral.Wrap(subject); }

    /// <summary>
    /// The collection overloads apply the single-item Wrap to each element through
    /// CollectionHelper.ToArray and keep the element order.
    /// </summary>
    internal static ICollection<IFaceSizeControl> Wrap(ICollection<IAnalysisMeshFaceControl> subjects) { return OblaLio.Collections.CollectionHelper.ToArray<IAnalysisMeshFaceControl, IFaceSizeControl>(subjects, Wrap); }

    internal static IList<IFaceSizeControl> Wrap(IList<IAnalysisMeshFaceControl> subjects) { return OblaLio.Collections.CollectionHelper.ToArray<IAnalysisMeshFaceControl, IFaceSizeControl>(subjects, Wrap); }

    internal static IAnalysisMeshFaceControl Unwrap(string argName, IFaceSizeControl wrapper) { return (IAnalysisMeshFaceControl)DocObjectGeneral.Unwrap(argName, wrapper); }

    /// <summary>
    /// The lambda captures argName so that each element is unwrapped with the caller's argument
    /// name.
    /// </summary>
    internal static ICollection<IAnalysisMeshFaceControl> Unwrap(string argName, ICollection<IFaceSizeControl> wrappers) { return OblaLio.Collections.CollectionHelper.ToArray<IFaceSizeControl, IAnalysisMeshFaceControl>(wrappers, wrapper => Unwrap(argName, wrapper)); }

    internal static IList<IAnalysisMeshFaceControl> Unwrap(string argName, IList<IFaceSizeControl> wrappers) { return OblaLio.Collections.CollectionHelper.ToArray<IFaceSizeControl, IAnalysisMeshFaceControl>(wrappers, wrapper => Unwrap(argName, wrapper)); }
    #endregion

    #region Public Members
    /// <summary>
    /// The moniker is taken from the occurrence subject, so it names this occurrence and not its
    /// master.
    /// </summary>
    public Moniker<IFaceSizeControl> Moniker
    {
      get { return Moniker<IFaceSizeControl>.GetMoniker(Subject); }
    }

    public IFaceSizeControl Original
    {
      get { return (IFaceSizeControl)base.Original; }
    }

    /// <summary>
    /// Cast to the concrete master wrapper, which ElementSize below depends on.
    /// </summary>
    public FaceSizeControl Master
    {
      get { return (FaceSizeControl)base.Master; }
    }

    /// <summary>
    /// The three GetOccurrence overloads hand the instance path, single instance or companion
    /// occurrence to the base class and cast its result to the interface type.
    /// </summary>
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

    public IPart Parent
    {
      get { return (IPart)base.Parent; }
    }

    /// <summary>
    /// ElementSize is stored on the master, so setting it here also changes the value read by every
    /// occurrence that shares this master.
    /// </summary>
    public double? ElementSize
    {
      get { return Master.ElementSize; }
      set { Master.ElementSize = value; }
    }

    public ICollection<IDesignFace> Faces
    {
      get
      {
        // Faces is read under read access on any thread, and the faces are wrapped as IDesignFace
        // before the call returns.
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
        {
          // Subject is cast to the master interface type to reach its Faces member.
          return DesignFaceGeneral.Wrap(((IAnalysisMeshFaceControl)Subject).Faces);
        });
      }
    }
    #endregion

    /// <summary>
    /// Registered for the occurrence interface, so wrapping an IAnalysisMeshFaceControlOcc yields a
    /// FaceSizeControlGeneral.
    /// </summary>
    [ExtensionAttribute(typeof(IAnalysisMeshFaceControlOcc))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      public override IDocObject CreateWrapper(IEvaluation subject) { return new FaceSizeControlGeneral((IAnalysisMeshFaceControlOcc)subject); }
    }
  }

  #region Wrappers
  /// <summary>
  /// <para>
  /// Abstraction for embedded face sizing settings
  /// </para>
  /// </summary>
  public class FaceSizeControl : DocObject, IFaceSizeControl
  {
    /// <summary>
    /// Cached factory shared by all instances and set by the Static property on first use.
    /// </summary>
    private static FaceSizeControlStatic factory;

    #region Constructor
    internal FaceSizeControl(IAnalysisMeshFaceControl subject) : base(subject)
    {
    }
    #endregion

    #region Raw Access
    /// <summary>
    /// Returns the master subject through the single-item Unwrap, using "this" as the argument
    /// name.
    /// </summary>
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
    /// <summary>
    /// The public moniker is typed to the concrete class; the explicit interface version below
    /// builds the interface-typed moniker from the same subject.
    /// </summary>
    public Moniker<FaceSizeControl> Moniker
    {
      get { return Moniker<FaceSizeControl>.GetMoniker(Subject); }
    }

    Moniker<IFaceSizeControl> IFaceSizeControl.Moniker
    {
      get { return Moniker<IFaceSizeControl>.GetMoniker(Subject); }
    }

    /// <summary>
    /// A master wrapper is its own master and has no original, so Original returns null.
    /// </summary>
    FaceSizeControl IFaceSizeControl.Master
    {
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

    /// <summary>
    /// The null-coalescing assignment builds the factory through SingleCall.Create on the first
    /// call and returns the cached instance afterwards.
    /// </summary>
    private static FaceSizeControlStatic Static
    {
      get { return factory ?? (factory = SingleCall.Create<FaceSizeControlStatic>()); }
    }

    /// <summary>
    /// Static.Create returns the occurrence that matches referenceFace, and the cast requires that
    /// result to be a FaceSizeControl.
    /// </summary>
    public static FaceSizeControl Create(DesignFace referenceFace)
    {
      return (FaceSizeControl)Static.Create(referenceFace);
    }

    /// <summary>
    /// The base parent is cast to Part, and the explicit IPart version returns this same value.
    /// </summary>
    public Part Parent
    {
      get { return (Part)base.Parent; }
    }

    IPart IFaceSizeControl.Parent
    {
      get { return Parent; }
    }

    /// <summary>
    /// Reads the master subject under read access; null means the control has no element size.
    /// </summary>
    public double? ElementSize
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
        {
          return Subject.ElementSize;
        });
      }
      // Runs under write access and returns early when the stored value already equals the new
      // one, so assigning the current value, including null over null, causes no write.
      set
      {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
        {
          // Nullable Equals compares exactly: a stored 0.005 and a new 0.005 skip the write, but
          // 0.005 and 0.0050001 do not.
          if (Subject.ElementSize.Equals(value))
          {
            return;
          }
          Subject.ElementSize = value;
        });
      }
    }

    /// <summary>
    /// The faces come from the master subject, wrapped as IDesignFace.
    /// </summary>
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

    /// <summary>
    /// Registered for the master interface, so wrapping an IAnalysisMeshFaceControl yields a
    /// FaceSizeControl.
    /// </summary>
    [ExtensionAttribute(typeof(IAnalysisMeshFaceControl))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      public override IDocObject CreateWrapper(IEvaluation subject) { return new FaceSizeControl((IAnalysisMeshFaceControl)subject); }
    }
  }
  #endregion

  #region Static Factory References
  /// <summary>
  /// Factory reached through FaceSizeControl.Static, holding the creation logic for face sizing
  /// controls.
  /// </summary>
  internal class FaceSizeControlStatic : RemoteStatic
  {
    #region RemoteMethods
    public IFaceSizeControl Create(IDesignFace referenceFace)
    {
      // The null check runs before any remote access, so a null face is rejected before the write
      // operation starts.
      Argument.ObjectIsNotNull("referenceFace", referenceFace);
      return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
      {
        // The rest runs in one write operation: unwrap the face, compute a size, build the
        // parameters, then create and wrap the control.
        INominalFace faceBase = DesignFaceGeneral.Unwrap("referenceFace", referenceFace);
        // The calculated size comes from a single-face collection; a null result leaves
        // ElementSize out of the parameter set.
        double? calculatedElementSize = OblaLio.Commands.AmiMeshControlHelper.GetCalculatedElementSize(new Collection<IEvaluation> { faceBase });
        var parameters = new Dictionary<AnalysisMeshFaceControlParameterType, IFlexibleParameterValue>();
        if (calculatedElementSize.HasValue)
        {
          // The calculated size is stored as a flexible length value under ElementSize.
          parameters.Add(AnalysisMeshFaceControlParameterType.ElementSize, new FlexibleLengthParameterValue(calculatedElementSize.Value));
        }
        // Priority is always set to 0, whether or not a size was found.
        parameters.Add(AnalysisMeshFaceControlParameterType.PriorityParameter, new FlexibleIntegerParameterValue(0));
        // The control is created under the parent of the body that holds the face, covering only
        // that face; the master wrapper is then turned into the occurrence that matches
        // referenceFace.
        return FaceSizeControl.Wrap(AnalysisMeshFaceControl.Create(faceBase.GetParentOrSelf<INominalBody>().Parent, new List<INominalFace>() { faceBase }, parameters)).GetOccurrence(referenceFace);
      });
    }
    #endregion
  }
  #endregion

  #region conversion helper classes
  /// <summary>
  /// Converts size function values in both directions between nullable enums; null maps to null.
  /// </summary>
  internal static class SizeFunctionTypeHelper
  {
    /// <summary>
    /// Maps each internal member to the external one of the same name, for example
    /// SizeFunctionType.Fixed to SizeFunction.Fixed; a value outside the four cases falls through
    /// to null.
    /// </summary>
    public static SizeFunction? ToExternal(this SizeFunctionType? sizeFunction)
    {
      if (sizeFunction.HasValue)
      {
        switch (sizeFunction)
        {
          case SizeFunctionType.Curvature:
            return SizeFunction.Curvature;
          case SizeFunctionType.Proximity:
            return SizeFunction.Proximity;
          case SizeFunctionType.CurvatureAndProximity:
            return SizeFunction.CurvatureAndProximity;
          case SizeFunctionType.Fixed:
            return SizeFunction.Fixed;
          default:
            break;
        }
      }

      return null;
    }
    /// <summary>
    /// Mirror of ToExternal: null, or a value matching none of the four cases, returns null.
    /// </summary>
    public static SizeFunctionType? ToInternal(this SizeFunction? sizeFunction)
    {
      if (sizeFunction.HasValue)
      {
        switch (sizeFunction)
        {
          case SizeFunction.Curvature:
            return SizeFunctionType.Curvature;
          case SizeFunction.Proximity:
            return SizeFunctionType.Proximity;
          case SizeFunction.CurvatureAndProximity:
            return SizeFunctionType.CurvatureAndProximity;
          case SizeFunction.Fixed:
            return SizeFunctionType.Fixed;
          default:
            break;
        }
      }

      return null;
    }
  }
  #endregion

  #region Wrappers
  /// <summary>
  /// <para>
  /// Hexa blocking generation control.
  /// </para>
  /// </summary>
  public class HexaBlocking : Base
  {
    #region Constructor
    /// <summary>
    /// Wraps a block modeler hexa blocking subject; instances are built by the nested Creator
    /// through Wrap.
    /// </summary>
    internal HexaBlocking(OblaLio.BlockModeler.IHexaBlocking subject) : base(subject)
    {
    }
    #endregion

    #region Raw Access
    /// <summary>
    /// Plain cast of the stored subject; Unwrap below returns it for a non-null wrapper.
    /// </summary>
    private OblaLio.BlockModeler.IHexaBlocking RawSubject
    {
      get { return (OblaLio.BlockModeler.IHexaBlocking)base.RawSubject; }
    }
    /// <summary>
    /// Subject goes through the static Unwrap, which returns RawSubject for this non-null instance.
    /// </summary>
    private OblaLio.BlockModeler.IHexaBlocking Subject
    {
      get { return Unwrap("this", this); }
    }
    #endregion

    #region Protected Wrappers
    #region Wrapper Utilities
    /// <summary>
    /// CreateWrapper from Base builds the wrapper through the Creator registered for the subject's
    /// type.
    /// </summary>
    internal static HexaBlocking Wrap(OblaLio.BlockModeler.IHexaBlocking subject) { return (HexaBlocking)CreateWrapper(subject); }

    internal static ICollection<HexaBlocking> Wrap(ICollection<OblaLio.BlockModeler.IHexaBlocking> subjects) { return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap); }

    internal static IList<HexaBlocking> Wrap(IList<OblaLio.BlockModeler.IHexaBlocking> subjects) { return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap); }

    /// <summary>
    /// Returns null for a null wrapper and otherwise the wrapper's RawSubject, with no further
    /// checks.
    /// </summary>
    internal static OblaLio.BlockModeler.IHexaBlocking Unwrap(string argName, HexaBlocking wrapper) { return wrapper == null ? null : wrapper.RawSubject; }

    internal static ICollection<OblaLio.BlockModeler.IHexaBlocking> Unwrap(string argName, ICollection<HexaBlocking> wrappers) { return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper)); }

    internal static IList<OblaLio.BlockModeler.IHexaBlocking> Unwrap(string argName, IList<HexaBlocking> wrappers) { return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper)); }
    #endregion

    /// <summary>
    /// The new modifier hides the Creator inherited from Base; this one is registered for
    /// IHexaBlocking and builds HexaBlocking wrappers.
    /// </summary>
    [ExtensionAttribute(typeof(OblaLio.BlockModeler.IHexaBlocking))]
    internal new class Creator : WrapperCreator<object, Base>
    {
      public override Base CreateWrapper(object subject) { return new HexaBlocking((OblaLio.BlockModeler.IHexaBlocking)subject); }
    }
    #endregion

    #region Public Members
    #region Public Methods
    /// <summary>
    /// <para>
    /// Processes the blocking scripting command (same as new HEXA Command).
    /// </para>
    /// </summary>
    /// <param name="cmd">
    /// <para>
    /// Blocking command from blocking scripting.
    /// </para>
    /// </param>
    /// <returns>
    /// <para>
    /// Success on true, false otherwise.
    /// </para>
    /// </returns>
    public bool ProcessCommand(string cmd)
    {
      // Forwards to the two-argument overload and drops the error message, so the boolean is the
      // only result the caller sees.
      string error = string.Empty;
      return ProcessCommand(cmd, out error);
    }

    /// <summary>
    /// <para>
    /// Processes the blocking scripting command (same as new HEXA Command).
    /// </para>
    /// </summary>
    /// <param name="cmd">
    /// <para>
    /// Blocking command from blocking scripting.
    /// </para>
    /// </param>
    /// <param name="errorMessage">
    /// <para>
    /// return the output error message from blocking scripting if any.
    /// </para>
    /// </param>
    /// <returns>
    /// <para>
    /// Success on true, false otherwise.
    /// </para>
    /// </returns>
    public bool ProcessCommand(string cmd, out string errorMessage)
    {
      // The command is handed to the blocking object taken from the subject on each call.
      var hexaBlocking = Subject.GetIcemHexaBlocking();
      // Status starts at 0 and the message starts empty; both are passed by reference so the
      // blocking call can overwrite them.
      int status = 0;
      errorMessage = string.Empty;
      hexaBlocking.ProcessHexaCommandWithMessage(cmd, ref status, ref errorMessage);
      // Success means status is 0 after the call, so any nonzero status, for example 1, returns
      // false and leaves whatever message was written in errorMessage.
      return status == 0;
    }

    /// <summary>
    /// <para>
    /// Submits the command to create mesh.
    /// </para>
    /// </summary>
    public void CreateMesh() {
      // Asks the blocking object taken from the subject to create the mesh, with no result or
      // status returned.
      var hexaBlocking = Subject.GetIcemHexaBlocking();
      hexaBlocking.CreateMeshEZ(); 
    }
    #endregion

    #region Public Properties
    /// <summary>
    /// <para>
    /// Returns the super nodes count.
    /// </para>
    /// </summary>
    public int SuperNodeCount
    {
      get
      {
        // Count properties run under read access on the main thread, while the face control
        // members above run on any thread.
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
        {
          // Convert.ToInt32 turns the returned count into int, and throws OverflowException for a
          // value outside the int range.
          return Convert.ToInt32(Subject.GetIcemHexaBlocking().GetNumSuperNodesEZ());
        });
      }
    }

    /// <summary>
    /// <para>
    /// Returns the super edge count.
    /// </para>
    /// </summary>
    public int SuperEdgeCount
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
        {
          // Same pattern as SuperNodeCount, reading the super edge count from the blocking object.
          return Convert.ToInt32(Subject.GetIcemHexaBlocking().GetNumSuperEdgesEZ());
        });
      }
    }

    /// <summary>
    /// <para>
    /// Returns the super face count.
    /// </para>
    /// </summary>
    public int SuperFaceCount
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
        {
          // Same pattern, reading the super face count from the blocking object.
          return Convert.ToInt32(Subject.GetIcemHexaBlocking().GetNumSuperFacesEZ());
        });
      }
    }

    /// <summary>
    /// <para>
    /// Returns the corner node count.
    /// </para>
    /// </summary>
    public int CornerNodeCount {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
        {
          // Unlike the super counts, this value comes from the subject itself through
          // GetNumMeshNodes, not from the blocking object.
          return Convert.ToInt32(Subject.GetNumMeshNodes()); 
        });
      }
    }

    /// <summary>
    /// <para>
    /// Returns the element count.
    /// </para>
    /// </summary>
    public int ElementCount
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
        {
          // Also read from the subject itself, not from the blocking object.
          return Convert.ToInt32(Subject.GetNumElements()); 
        });
      }
    }

    /// <summary>
    /// <para>
    /// Returns the mapped block count.
    /// </para>
    /// </summary>
    public int MappedBlockCount
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
        {
          // The mapped block count is the blocking object's super block count.
          return Convert.ToInt32(Subject.GetIcemHexaBlocking().GetNumSuperBlocksEZ());
        });
      }
    }

    /// <summary>
    /// <para>
    /// Returns the swept block count.
    /// </para>
    /// </summary>
    public int SweptBlockCount
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
        {
          // The swept block count comes from GetNumSBlocksEZ on the blocking object.
          return Convert.ToInt32(Subject.GetIcemHexaBlocking().GetNumSBlocksEZ());
        });
      }
    }

    /// <summary>
    /// <para>
    /// Returns the free block count.
    /// </para>
    /// </summary>
    public int FreeBlockCount
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
        {
          // The free block count comes from GetNumUBlocksEZ on the blocking object.
          return Convert.ToInt32(Subject.GetIcemHexaBlocking().GetNumUBlocksEZ());
        });
      }
    }

    /// <summary>
    /// <para>
    /// Returns the minimum element quality.
    /// </para>
    /// </summary>
    public double MinElementQuality
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
        {
          return Convert.ToDouble(Subject.GetMinElementQuality());
        });
      }
    }
    #endregion
    #endregion
  }
  #endregion

  /// <summary>
  /// Unlike SizeFunctionTypeHelper, the external result is not nullable: null and unmatched values
  /// both become FacesAndEdges.
  /// </summary>
  internal static class ProximitySizeFunctionSourcesHelper
  {
    /// <summary>
    /// For example, null gives FacesAndEdges, and Faces gives Faces.
    /// </summary>
    public static ProximitySizeFunctionSources ToExternal(this ProximitySizeFunctionSourcesType? proximitySizeFuction)
    {
      if (!proximitySizeFuction.HasValue)
      {
        return ProximitySizeFunctionSources.FacesAndEdges;
      }

      if (proximitySizeFuction.HasValue)
      {
        switch (proximitySizeFuction)
        {
          case ProximitySizeFunctionSourcesType.FacesAndEdges:
            return ProximitySizeFunctionSources.FacesAndEdges;
          case ProximitySizeFunctionSourcesType.Faces:
            return ProximitySizeFunctionSources.Faces;
          case ProximitySizeFunctionSourcesType.Edges:
            return ProximitySizeFunctionSources.Edges;
          default:
            break;
        }
      }
      return ProximitySizeFunctionSources.FacesAndEdges;
    }
    /// <summary>
    /// Maps a non-null external value back by name; an undefined value, such as an integer cast to
    /// the enum, returns FacesAndEdges.
    /// </summary>
    public static ProximitySizeFunctionSourcesType ToInternal(this ProximitySizeFunctionSources proximitySizeFuctionValue)
    {
      switch (proximitySizeFuctionValue)
      {
        case ProximitySizeFunctionSources.FacesAndEdges:
          return ProximitySizeFunctionSourcesType.FacesAndEdges;
        case ProximitySizeFunctionSources.Faces:
          return ProximitySizeFunctionSourcesType.Faces;
        case ProximitySizeFunctionSources.Edges:
          return ProximitySizeFunctionSourcesType.Edges;
        default:
          break;
      }

      return ProximitySizeFunctionSourcesType.FacesAndEdges;
    }
  }

  /// <summary>
  /// Converts proximity direction values; null and unmatched internal values both become Automatic.
  /// </summary>
  internal static class ProximityDirectionHelper
  {
    public static ProximityDirection ToExternal(this ProximityDirectionType? proximityDirection)
    {
      if (!proximityDirection.HasValue)
      {
        return ProximityDirection.Automatic;
      }

      if (proximityDirection.HasValue)
      {
        switch (proximityDirection)
        {
          case ProximityDirectionType.Automatic:
            return ProximityDirection.Automatic;
          case ProximityDirectionType.Outwards:
            return ProximityDirection.Outwards;
          case ProximityDirectionType.Inwards:
            return ProximityDirection.Inwards;
          case ProximityDirectionType.Both:
            return ProximityDirection.Both;
          default:
            break;
        }
      }
      return ProximityDirection.Automatic;
    }
    /// <summary>
    /// Maps the four external members back by name; any other value returns Automatic, so a round
    /// trip from null ends at Automatic and not at null.
    /// </summary>
    public static ProximityDirectionType ToInternal(this ProximityDirection proximityDirectionValue)
    {
      switch (proximityDirectionValue)
      {
        case ProximityDirection.Automatic:
          return ProximityDirectionType.Automatic;
        case ProximityDirection.Outwards:
          return ProximityDirectionType.Outwards;
        case ProximityDirection.Inwards:
          return ProximityDirectionType.Inwards;
        case ProximityDirection.Both:
          return ProximityDirectionType.Both;
        default:
          break;
      }
      return ProximityDirectionType.Automatic;
    }
  }

  /// <summary>
  /// Converts mesh based defeaturing settings; null and unmatched internal values both become
  /// AutomaticallyDetermined.
  /// </summary>
  internal static class MeshBasedDefeaturingHelper
  {
    public static MeshBasedDefeaturing ToExternal(this MeshBasedDefeaturingType? meshBasedDefeaturing)
    {
      if (!meshBasedDefeaturing.HasValue)
      {
        return MeshBasedDefeaturing.AutomaticallyDetermined;
      }

      if (meshBasedDefeaturing.HasValue)
      {
        switch (meshBasedDefeaturing)
        {
          case MeshBasedDefeaturingType.AutomaticallyDetermined:
            return MeshBasedDefeaturing.AutomaticallyDetermined;
          case MeshBasedDefeaturingType.UserDefined:
            return MeshBasedDefeaturing.UserDefined;
          case MeshBasedDefeaturingType.Off:
            return MeshBasedDefeaturing.Off;
          default:
            break;
        }
      }
      return MeshBasedDefeaturing.AutomaticallyDetermined;
    }
    /// <summary>
    /// Maps the three external members back by name; any other value returns
    /// AutomaticallyDetermined.
    /// </summary>
    public static MeshBasedDefeaturingType ToInternal(this MeshBasedDefeaturing meshBasedDefeaturingValue)
    {
      switch (meshBasedDefeaturingValue)
      {
        case MeshBasedDefeaturing.AutomaticallyDetermined:
          return MeshBasedDefeaturingType.AutomaticallyDetermined;
        case MeshBasedDefeaturing.UserDefined:
          return MeshBasedDefeaturingType.UserDefined;
        case MeshBasedDefeaturing.Off:
          return MeshBasedDefeaturingType.Off;
        default:
          break;
      }
      return MeshBasedDefeaturingType.AutomaticallyDetermined;
    }
  }

  /// <summary>
  /// Converts midside node settings; null and unmatched internal values both become Dropped.
  /// </summary>
  internal static class MidsideNodesHelper
  {
    public static MidsideNodes ToExternal(this MidsideNodesType? midsideNodes)
    {
      if (!midsideNodes.HasValue)
      {
        return MidsideNodes.Dropped;
      }

      if (midsideNodes.HasValue)
      {
        switch (midsideNodes)
        {
          case MidsideNodesType.Dropped:
            return MidsideNodes.Dropped;
          case MidsideNodesType.Kept:
            return MidsideNodes.Kept;
          case MidsideNodesType.BasedOnPhysics:
            return MidsideNodes.BasedOnPhysics;
          default:
            break;
        }
      }
      return MidsideNodes.Dropped;
    }
    /// <summary>
    /// Maps Dropped, Kept and BasedOnPhysics back by name; any other value returns Dropped.
    /// </summary>
    public static MidsideNodesType ToInternal(this MidsideNodes midsideNodesValue)
    {
      switch (midsideNodesValue)
      {
        case MidsideNodes.Dropped:
          return MidsideNodesType.Dropped;
        case MidsideNodes.Kept:
          return MidsideNodesType.Kept;
        case MidsideNodes.BasedOnPhysics:
          return MidsideNodesType.BasedOnPhysics;
        default:
          break;
      }
      return MidsideNodesType.Dropped;
    }
  }

  /// <summary>
  /// Converts the surface mesher choice, which has two members here; null and unmatched internal
  /// values both become AutomaticallyDetermined.
  /// </summary>
  internal static class PatchConformingTriangleSurfaceMesherHelper
  {
    public static PatchConformingTriangleSurfaceMesher ToExternal(this PatchConformingTriangleSurfaceMesherType? patchConformingTriangleSurfaceMesher)
    {
      if (!patchConformingTriangleSurfaceMesher.HasValue)
      {
        return PatchConformingTriangleSurfaceMesher.AutomaticallyDetermined;
      }

      if (patchConformingTriangleSurfaceMesher.HasValue)
      {
        switch (patchConformingTriangleSurfaceMesher)
        {
          case PatchConformingTriangleSurfaceMesherType.AutomaticallyDetermined:
            return PatchConformingTriangleSurfaceMesher.AutomaticallyDetermined;
          case PatchConformingTriangleSurfaceMesherType.AdvancingFront:
            return PatchConformingTriangleSurfaceMesher.AdvancingFront;
          default:
            break;
        }
      }
      return PatchConformingTriangleSurfaceMesher.AutomaticallyDetermined;
    }
    /// <summary>
    /// Maps the two external members back by name; any other value returns AutomaticallyDetermined.
    /// </summary>
    public static PatchConformingTriangleSurfaceMesherType ToInternal(this PatchConformingTriangleSurfaceMesher patchConformingTriangleSurfaceMesherValue)
    {
      switch (patchConformingTriangleSurfaceMesherValue)
      {
        case PatchConformingTriangleSurfaceMesher.AutomaticallyDetermined:
          return PatchConformingTriangleSurfaceMesherType.AutomaticallyDetermined;
        case PatchConformingTriangleSurfaceMesher.AdvancingFront:
          return PatchConformingTriangleSurfaceMesherType.AdvancingFront;
        default:
          break;
      }
      return PatchConformingTriangleSurfaceMesherType.AutomaticallyDetermined;
    }
  }

  /// <summary>
  /// Converts blocking decomposition methods across seven named members; null and unmatched
  /// internal values both become Automatic.
  /// </summary>
  internal static class BlockingDecompositionHelper
  {
    public static BlockingDecomposition ToExternal(this BlockingDecompositionType? blockingDecomposition)
    {
      if (!blockingDecomposition.HasValue)
      {
        return BlockingDecomposition.Automatic;
      }

      if (blockingDecomposition.HasValue)
      {
        switch (blockingDecomposition)
        {
          case BlockingDecompositionType.Automatic:
            return BlockingDecomposition.Automatic;
          case BlockingDecompositionType.Standard:
            return BlockingDecomposition.Standard;
          case BlockingDecompositionType.Aggressive:
            return BlockingDecomposition.Aggressive;
          case BlockingDecompositionType.Free:
            return BlockingDecomposition.Free;
          case BlockingDecompositionType.BoundingBox:
            return BlockingDecomposition.BoundingBox;
          case BlockingDecompositionType.Load:
            return BlockingDecomposition.Load;
          case BlockingDecompositionType.Cartesian:
            return BlockingDecomposition.Cartesian;
          default:
            break;
        }
      }
      return BlockingDecomposition.Automatic;
    }
    /// <summary>
    /// Maps the seven external members back by name; an unmatched value returns the enum's default
    /// value rather than a named case.
    /// </summary>
    public static BlockingDecompositionType ToInternal(this BlockingDecomposition blockingDecompositionValue)
    {
      switch (blockingDecompositionValue)
      {
        case BlockingDecomposition.Automatic:
          return BlockingDecompositionType.Automatic;
        case BlockingDecomposition.Standard:
          return BlockingDecompositionType.Standard;
        case BlockingDecomposition.Aggressive:
          return BlockingDecompositionType.Aggressive;
        case BlockingDecomposition.Free:
          return BlockingDecompositionType.Free;
        case BlockingDecomposition.BoundingBox:
          return BlockingDecompositionType.BoundingBox;
        case BlockingDecomposition.Load:
          return BlockingDecompositionType.Load;
        case BlockingDecomposition.Cartesian:
          return BlockingDecompositionType.Cartesian;
        default:
          break;
      }

      // default(BlockingDecompositionType) is the member whose underlying value is zero, and this
      // code does not tie that member to Automatic.
      return default(BlockingDecompositionType);
    }
  }
}
