using System;
using System.Collections.Generic;
using OblaLio.Api.V13.Geometry;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Api.V13.Modeler;

namespace OblaLio.Api.V13
{
  /// <summary>
  /// Group is a routine for organizing your document or 'grouping' a set of objects together.  Any object except a group or part can be in a group.
  /// 
  /// Invocation: <see cref="Document.Selection"/>.CreateGroup ...
  /// 
  /// Name (required): %Group_PersistentIdentifier
  /// 
  /// </summary>
  public class Group : DocObject,  IGroup
  {
    internal Group(INamedSelection subject)
      :base(subject)
    {}

    INamedSelection Subject { get { return Unwrap("this", this); } }

    /// <summary>
    /// The double cast goes through DocObject because DocObject.Wrap returns the wrapper created by
    /// the registered Creator.
    /// </summary>
    internal static new Group Wrap(INamedSelection subject) { return (Group)(DocObject)DocObject.Wrap((IEvaluation)subject); }
    internal static ICollection<Group> Wrap(ICollection<INamedSelection> subjects) { return CollectionHelper.ToArray(subjects, Wrap); }
    internal static IList<Group> Wrap(IList<INamedSelection> subjects) { return CollectionHelper.ToArray(subjects, Wrap); }
    internal static INamedSelection Unwrap(string argName, Group wrapper) { return (INamedSelection)DocObject.Unwrap(argName, wrapper); }
    internal static ICollection<INamedSelection> Unwrap(string argName, ICollection<Group> wrappers) { return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper)); }
    internal static IList<INamedSelection> Unwrap(string argName, IList<Group> wrappers) { return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper)); }

    /// <summary>
    /// This wrapper's moniker (which is serializable)
    /// </summary>
    public new Moniker<Group> Moniker { get { return Moniker<Group>.GetMoniker(Subject); } }

    Moniker<IGroup> IGroup.Moniker { get { return Moniker<IGroup>.GetMoniker(Subject); } }
    /// <summary>
    /// This wrapper is the master itself, not an occurrence, so Master is itself and Original is
    /// null.
    /// </summary>
    Group IGroup.Master { get { return this; } }
    IGroup IGroup.Original { get { return null; } }
    public new IGroup GetOccurrence(IList<Instance> instancePath) { return (IGroup)base.GetOccurrence(instancePath); }
    public new IGroup GetOccurrence(Instance instance) { return (IGroup)base.GetOccurrence(instance); }
    public new IGroup GetOccurrence(IDocObject companionOcc) { return (IGroup)base.GetOccurrence(companionOcc); }


    static GroupStatic Static
    {
      get { return GroupStatic.Instance; }
    }

    /// <summary>
    /// %Group_Create_Part
    /// 
    /// Create a valid group in a part space.
    /// </summary>
    /// <param name="parent"> parent part</param>
    /// <param name="name"> group's name</param>
    /// <param name="members"> members of the group</param>
    /// <returns></returns>
    public static Group Create(Part parent, string name, ICollection<IDocObject> members)
    {
      return Static.Create(parent, name, members);
    }

    /// <summary>
    /// %Group_Create_Sheet
    /// 
    /// Create a valid group in a drawing sheet space.
    /// </summary>
    /// <param name="parent"> parent part</param>
    /// <param name="name"> group's name</param>
    /// <param name="members"> members of the group</param>
    /// <returns></returns>
    public static Group Create(DrawingSheet parent, string name, ICollection<IDocObject> members)
    {
      return Static.Create(parent, name, members);
    }

    /// <summary>
    /// 
    /// Invocation: <see cref="MembersView"/> Wrapper
    /// 
    /// Name: %Get_Members
    /// 
    /// This property determines which specific objects are contained in the group.
    /// </summary>
    /// <returns></returns>
    public ICollection<IDocObject> Members
    {
      get
      {
        // Only the primary selection of the stored selection is reported as the members.
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return DocObjectGeneral.Wrap(((IStoredSelection)Subject).PrimarySelection); });
      }
    }

    /// <summary>
    /// 
    /// Invocation: Wrapper
    /// 
    /// Name: %Get_HasDim
    /// 
    /// This property indicates whether or not a group has an associated dimension.
    /// </summary>
    /// <returns></returns>
    public bool HasDimension
    {
      get
      {
        // Any tool proxy counts as a dimension, whether or not it has a derived value.
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return Subject.ToolProxy != null; });
      }
    }

    /// <summary>
    /// 
    /// Invocation: Wrapper
    /// 
    /// Name: %Get_DimensionInfo
    /// 
    /// This function looks up the value of a group's dimension and its type.
    /// </summary>
    /// <param name="value">value of the dimension (value is zero if the dimension doesn't exist)</param>
    /// <param name="dimensionType">type of the dimension (<see cref="DimensionType.Count"/> if the dimension doesn't exist)</param>
    /// <returns></returns>
    public bool TryGetDimensionValue(out double value, out DimensionType dimensionType)
    {
      // These defaults are never returned. If the lookup fails, TryGetHelper.Failed sets the out
      // values; otherwise all three locals are overwritten by the call.
      double tempValue = 0;
      OblaLio.Geometry.DimensionType tempDimensionType = OblaLio.Geometry.DimensionType.Linear;
      OblaLio.Geometry.DimensionValueType tempValueType = OblaLio.Geometry.DimensionValueType.Length;
      // The dimension lookup runs on the main thread with PermittedWrite access rather than Read.
      // Its results land in the locals above, because out parameters cannot be captured by a
      // lambda.
      if (!RemoteObject.Result(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, () => { return ApplicationManager.Application.TryGetNamedSelectionValue(Subject, out tempValue, out tempDimensionType, out tempValueType, false); }))
        return TryGetHelper.Failed(out value, out dimensionType);
      // Values inside the geometry tolerance for their kind are snapped to exactly 0, so callers
      // do not see tiny residues. For example, a length that LengthIsZero accepts comes back as 0
      // rather than a value like 1e-12.
      value = FixValueCloseToZero(tempValue, tempValueType);
      dimensionType = GetDimensionType(tempDimensionType, tempValueType);
      return true;
    }
    /// <summary>
    /// Each value type uses its own tolerance test. Value types without a case here, such as Count,
    /// Mul or Mass, are returned unchanged.
    /// </summary>
    private static double FixValueCloseToZero(double value, OblaLio.Geometry.DimensionValueType valueType)
    {
      switch (valueType)
      {
        case OblaLio.Geometry.DimensionValueType.Length: return OblaLio.Geometry.Accuracy.LengthIsZero(value) ? 0 : value;
        case OblaLio.Geometry.DimensionValueType.Angle: return OblaLio.Geometry.Accuracy.AngleIsZero(value) ? 0 : value;
        case OblaLio.Geometry.DimensionValueType.Area: return OblaLio.Geometry.Accuracy.EqualAreas(value, 0) ? 0 : value;
        case OblaLio.Geometry.DimensionValueType.Volume: return OblaLio.Geometry.Accuracy.EqualVolumes(value, 0) ? 0 : value;
        default: return value;
      }
    }
    /// <summary>
    /// Maps the internal type pair onto the public DimensionType. Count and Unitless both become
    /// Count. An unrecognised length subtype falls back to Linear, and an unrecognised value type
    /// falls back to Count.
    /// </summary>
    private static DimensionType GetDimensionType(OblaLio.Geometry.DimensionType type, OblaLio.Geometry.DimensionValueType valueType)
    {
      switch (valueType)
      {
        case OblaLio.Geometry.DimensionValueType.Length:
          switch (type)
          {
            case OblaLio.Geometry.DimensionType.Linear: return DimensionType.Linear;
            case OblaLio.Geometry.DimensionType.Diameter: return DimensionType.Diametric;
            case OblaLio.Geometry.DimensionType.Radius: return DimensionType.Radial;
            default: return DimensionType.Linear;
          }
        case OblaLio.Geometry.DimensionValueType.Angle:  return DimensionType.Angular;
        case OblaLio.Geometry.DimensionValueType.Count:  return DimensionType.Count;
        case OblaLio.Geometry.DimensionValueType.Unitless:  return DimensionType.Count;
        case OblaLio.Geometry.DimensionValueType.Area:  return DimensionType.Area;
        case OblaLio.Geometry.DimensionValueType.Volume:  return DimensionType.Volume;
        case OblaLio.Geometry.DimensionValueType.Mass: return DimensionType.Mass;
        default: return DimensionType.Count;
      }
    }

    /// <summary>
    /// 
    /// Invocation: Wrapper
    /// 
    /// Name: %Set_DimensionValue
    /// </summary>
    /// <param name="value"> dimension value to be set</param>
    public void SetDimensionValue(double value)
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
      {
        // A false result from SetNamedSelectionValue is treated as "no dimension" and turned into
        // an exception. The call needs Write access on the main thread.
        if (!ApplicationManager.Application.SetNamedSelectionValue(Subject, value))
          throw new InvalidOperationException("The group has no dimension.");
      });
    }


    /// <summary>
    /// 
    /// Invocation: Wrapper
    /// 
    /// Name: %Get_UsesInteractionTool
    /// 
    /// Returns whether or not a group is associated with a constraint
    /// </summary>
    /// <returns></returns>
    public bool UsesInteractionTool
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
        {
          // A constraint is a tool proxy without a derived value. So UsesInteractionTool being
          // true implies HasDimension is true, but not the reverse.
          return Subject.ToolProxy != null && Subject.ToolProxy.DerivedValue == null;
        });
      }
    }


    /// <summary>
    /// 
    /// Invocation: Wrapper
    /// 
    /// Name: %Get_GroupName
    /// 
    /// This property is a getter/setter for the name of a particular group.
    /// </summary>
    /// <returns></returns>
    public string Name
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return NameHelper.GetName(Subject); }); }
      set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { NameHelper.SetName(Subject, value); }); }
    }

    [Extension(typeof(INamedSelection))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      /// <summary>
      /// Registered for INamedSelection, so DocObject.Wrap produces a Group for any named
      /// selection.
      /// </summary>
      public override IDocObject CreateWrapper(IEvaluation subject) { return new Group((INamedSelection)subject); }
    }
  }

  internal class GroupStatic : RemoteStatic
  {
    private static GroupStatic instance;
    public static GroupStatic Instance
    {
      // Created on first access through SingleCall and reused afterwards.
      get { return instance ?? (instance = SingleCall.Create<GroupStatic>()); }
    }

    public Group Create(Part parent, string name, System.Collections.Generic.ICollection<IDocObject> members)
    {
      Argument.ObjectIsNotNull("parent", parent);
      // The name is trimmed before the emptiness check, so a whitespace-only name is rejected and
      // stored names never carry outer spaces.
      Argument.ObjectIsNotNull("name", name);
      name = name.Trim();
      Argument.StringIsNotEmpty("name", name);
      Argument.ObjectIsNotNull("members", members);
      // The group must have at least one member; an empty collection is rejected before any remote
      // work.
      Argument.CollectionIsNotEmpty("members", members);
      // The parent's stored-selection table is demanded, so it is created if absent before the
      // named selection is added to it.
      return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { return Group.Wrap(NamedSelection.Create(StoredSelectionHelper.DemandStoredSelectionTable((IEvalSpace)Part.Unwrap("parent", parent)), DocObjectGeneral.Unwrap("members", members), name)); });
    }

    public Group Create(DrawingSheet parent, string name, System.Collections.Generic.ICollection<IDocObject> members)
    {
      Argument.ObjectIsNotNull("parent", parent);
      Argument.ObjectIsNotNull("name", name);
      name = name.Trim();
      Argument.StringIsNotEmpty("name", name);
      Argument.ObjectIsNotNull("members", members);
      Argument.CollectionIsNotEmpty("members", members);
      return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { return Group.Wrap(NamedSelection.Create(StoredSelectionHelper.DemandStoredSelectionTable((IEvalSpace)DrawingSheet.Unwrap("parent", parent)), DocObjectGeneral.Unwrap("members", members), name)); });
    }

  }
}
