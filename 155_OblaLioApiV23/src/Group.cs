using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System.Linq;

namespace OblaLio.Api.V23
{
  /// <summary>
  /// Represents one group (set of geometry) in the document.
  /// </summary>
  public class Group : DocObject, IGroup
  {
    internal Group(IStoredSelection subject) : base(subject) { }

    private IStoredSelection Subject
    {
      get { return Unwrap("this", this); }
    }


    internal static new Group Wrap(IStoredSelection subject)
    {
      return (Group) Wrap((IEvaluation) subject);
    }

    internal static new ICollection<Group> Wrap(ICollection<IStoredSelection> subjects)
    {
      return subjects.ToArray(new Converter<IStoredSelection, Group>(Wrap));
    }

    internal static new IList<Group> Wrap(IList<IStoredSelection> subjects)
    {
      return subjects.ToArray(new Converter<IStoredSelection, Group>(Wrap));
    }

    internal static IStoredSelection Unwrap(string argName, Group wrapper)
    {
      return (IStoredSelection) Unwrap(argName, (DocObject) wrapper);
    }

    internal static ICollection<IStoredSelection> Unwrap(string argName, ICollection<Group> wrappers)
    {
      return wrappers.ToArray(new Converter<Group, IStoredSelection>(delegate(Group wrapper) { return Unwrap(argName, wrapper); }));
    }

    internal static IList<IStoredSelection> Unwrap(string argName, IList<Group> wrappers)
    {
      return wrappers.ToArray(new Converter<Group, IStoredSelection>(delegate(Group wrapper) { return Unwrap(argName, wrapper); }));
    }

    /// <summary>
    /// Gets a moniker that can reference this object.
    /// </summary>
    public Moniker<Group> Moniker
    {
      get { return OblaLio.Api.V23.Moniker<Group>.GetMoniker(Subject); }
    }

    Moniker<IGroup> IGroup.Moniker
    {
      get { return OblaLio.Api.V23.Moniker<IGroup>.GetMoniker(Subject); }
    }

    Group IGroup.Master
    {
      get { return this; }
    }

    IGroup IGroup.Original
    {
      get { return null; }
    }

    /// <summary>
    /// Gets an occurrence of this group through a given instance path.
    /// </summary>
    /// <param name="instancePath">The instance path of the occurrence to get.</param>
    /// <returns>Returns the occurrence.</returns>
    /// <remarks>The path is relative to its master, so the first element should be a child of this master.</remarks>
    public new IGroup GetOccurrence(IList<Instance> instancePath)
    {
      return (IGroup) base.GetOccurrence(instancePath);
    }

    /// <summary>
    /// Gets an occurrence of this group through a <see cref="OblaLio.Api.V23.Instance" />.
    /// </summary>
    /// <param name="instance">The instance that refers to the occurrence to get.</param>
    /// <returns>Returns the occurrence.</returns>
    /// <remarks>The path is relative to its master, so the first element should be a child of this master.</remarks>
    public new IGroup GetOccurrence(Instance instance)
    {
      return (IGroup) base.GetOccurrence(instance);
    }

    /// <summary>
    /// Gets an occurrence of this group.
    /// </summary>
    /// <param name="companionOcc">A companion occurrence that is in a compatible context with the occurrence to get.</param>
    /// <returns>The occurrence, in the same context as given.</returns>
    /// <remarks>
    /// This method allows an occurrence of master object to be obtained when only the
    /// master's alias (OblaLio.Api.V23.DocObject.Master) is known.
    /// If the provided companion occurrence is not a companion, an <see cref="System.ArgumentException" /> is thrown.
    /// </remarks>
    public new IGroup GetOccurrence(IDocObject companionOcc)
    {
      return (IGroup) base.GetOccurrence(companionOcc);
    }

    private
      static GroupStatic Static
    {
      get { return GroupStatic.Instance; }
    }

    /// <summary>
    /// Creates a group from a set of objects.
    /// </summary>
    /// <param name="parent">The parent in which to create the group.</param>
    /// <param name="name">The name of the group. Trailing and leading whitespace characters will be ignored. The resulting trimmed name must not be empty.</param>
    /// <param name="members">The objects that are members of the group.</param>
    /// <returns>The new group.</returns>
    /// <remarks>
    /// If an empty name is passed through, an exception will be thrown.
    /// </remarks>
    public static Group Create(Part parent, string name, ICollection<IDocObject> members)
    {
      return Static.Create(parent, name, members);
    }

    /// <summary>
    /// Creates a group from a primary collection of objects and a secondary collection of objects.
    /// </summary>
    /// <param name="parent">The parent in which to create the group.</param>
    /// <param name="name">The name of the group. Trailing and leading whitespace characters will be ignored. The resulting trimmed name must not be empty.</param>
    /// <param name="members">The objects that are primary members of the group.</param>
    /// <param name="secondaryMembers">The objects that are secondary members of the group.</param>
    /// <returns>The new group.</returns>
    /// <remarks>
    /// If an empty name is passed through, an exception will be thrown.
    /// </remarks>
    public static Group Create(Part parent, string name, ICollection<IDocObject> members, ICollection<IDocObject> secondaryMembers)
    {
      return Static.Create(parent, name, members, secondaryMembers);
    }

    /// <summary>
    /// Creates a group from a set of drawing objects.
    /// </summary>
    /// <param name="parent">The parent in which to create the group.</param>
    /// <param name="name">The name of the group. Trailing and leading whitespace characters will be ignored. The resulting trimmed name must not be empty.</param>
    /// <param name="members">The objects that are members of the group.</param>
    /// <returns>The new group.</returns>
    /// <remarks>
    /// If an empty name is passed through, an exception will be thrown.
    /// </remarks>
    public static Group Create(DrawingSheet parent, string name, ICollection<IDocObject> members)
    {
      return Static.Create(parent, name, members);
    }

    /// <summary>
    /// Creates a group from a primary collection of objects and a secondary collection of objects.
    /// </summary>
    /// <param name="parent">The parent in which to create the group.</param>
    /// <param name="name">The name of the group. Trailing and leading whitespace characters will be ignored. The resulting trimmed name must not be empty.</param>
    /// <param name="members">The objects that are primary members of the group.</param>
    /// <param name="secondaryMembers">The objects that are secondary members of the group.</param>
    /// <returns>The new group.</returns>
    /// <remarks>
    /// If an empty name is passed through, an exception will be thrown.
    /// </remarks>
    public static Group Create(DrawingSheet parent, string name, ICollection<IDocObject> members, ICollection<IDocObject> secondaryMembers)
    {
      return Static.Create(parent, name, members, secondaryMembers);
    }

    /// <summary>
    /// Gets the list of members in the group.
    /// </summary>
    public ICollection<IDocObject> Members
    {
      get
      {
        return Result(Access.Read, UseThread.Any, delegate
        {
          // Pattern entries are replaced by the faces of all their members. Only the path without
          // patterns filters out items that are no longer alive.
          ICollection<IEvaluation> collection = Subject.PrimarySelection;
          if (collection.OfType<IPattern>().Any())
          {
            List<IEvaluation> expandedMembers = new List<IEvaluation>();
            foreach (IEvaluation evaluation in Subject.PrimarySelection)
            {
              if (evaluation is IPattern)
                expandedMembers.AddRange(((IPattern) evaluation).Members.SelectMany(delegate(IPatternMember member) { return member.Faces; }));
              else
                expandedMembers.Add(evaluation);
            }
            return DocObjectGeneral.Wrap(expandedMembers);
          }
          // Items are kept only if NominalHelper reports them alive.
          return DocObjectGeneral.Wrap(collection.Where(delegate(IEvaluation item) { return NominalHelper.IsAlive(item); }).ToList());
        });
      }
    }

    /// <summary>
    /// Gets the list of secondary members in the group.
    /// </summary>
    public ICollection<IDocObject> SecondaryMembers
    {
      get
      {
        return Result(Access.Read, UseThread.Any, delegate
        {
          // The expansion and the alive filter work the same way as in Members.
          ICollection<IEvaluation> collection = Subject.SecondarySelection;
          if (collection.OfType<IPattern>().Any())
          {
            List<IEvaluation> expandedSecondaryMembers = new List<IEvaluation>();
            foreach (IEvaluation evaluation in Subject.SecondarySelection)
            {
              if (evaluation is IPattern)
                expandedSecondaryMembers.AddRange(((IPattern) evaluation).Members.SelectMany(delegate(IPatternMember member) { return member.Faces; }));
              else
                expandedSecondaryMembers.Add(evaluation);
            }
            return DocObjectGeneral.Wrap(expandedSecondaryMembers);
          }
          return DocObjectGeneral.Wrap(collection.Where(delegate(IEvaluation item) { return NominalHelper.IsAlive(item); }).ToList());
        });
      }
    }

    /// <summary>
    /// Gets whether the group has an associated dimension.
    /// </summary>
    public bool HasDimension
    {
      get
      {
        return Result(Access.Read, UseThread.Any, delegate
        {
          // A named selection has a dimension only while it has a tool proxy. A script parameter
          // always counts as having one.
          INamedSelection namedSelection = Subject as INamedSelection;
          if (namedSelection != null)
            return namedSelection.ToolProxy != null;
          else if (Subject is INamedScriptParameter)
            return true;
          else
            return false;
        });
      }
    }

    /// <summary>
    /// Gets the group dimension value.
    /// </summary>
    /// <returns><c>True</c> if a value was retrieved, <c>false</c> if the group has no dimension or it could not be retrieved because there's no UI.</returns>
    public bool TryGetDimensionValue(out double value, out DimensionType dimensionType)
    {
      // The temporaries are needed because out parameters cannot be captured by the delegates
      // below.
      double tempValue = 0;
      OblaLio.Geometry.DimensionType tempDimensionType = default(OblaLio.Geometry.DimensionType);
      // Length is the default value type, so script parameter values are snapped to zero with the
      // length tolerance.
      OblaLio.Geometry.DimensionValueType tempValueType = OblaLio.Geometry.DimensionValueType.Length;

      INamedSelection namedSelection = Subject as INamedSelection;
      if (namedSelection != null)
      {
        // PermittedWrite on the main thread is used because reading a named selection's value goes
        // through the application.
        if (Result(Access.PermittedWrite, UseThread.Main,
          delegate
          {
            return DoTryGetValue(namedSelection, out tempValue, out tempDimensionType, out tempValueType);
          }))
        {
          value = FixValueCloseToZero(tempValue, tempValueType);
          dimensionType = GetDimensionType(tempDimensionType, tempValueType);
          return true;
        }
        else
        {
          return TryGetHelper.Failed(out value, out dimensionType);
        }
      }
      else
      {
        // Linear is kept when the script parameter's unit type is not one of the three cases
        // handled below.
        DimensionType tempScriptDimensionType = DimensionType.Linear;
        INamedScriptParameter scriptParameter = Subject as INamedScriptParameter;
        if (scriptParameter != null)
        {
          if (Result(Access.Read, UseThread.Main,
            delegate
            {
              tempValue = scriptParameter.Value;
              switch (scriptParameter.UnitType)
              {
                case NamedScriptParameterUnitType.Undefined:
                  tempScriptDimensionType = DimensionType.Unitless;
                  break;
                case NamedScriptParameterUnitType.Length:
                  tempScriptDimensionType = DimensionType.Linear;
                  break;
                case NamedScriptParameterUnitType.Angle:
                  tempScriptDimensionType = DimensionType.Angular;
                  break;
              }
              return true;
            }))
          {
            value = FixValueCloseToZero(tempValue, tempValueType);
            dimensionType = tempScriptDimensionType;
            return true;
          }
          else
          {
            return TryGetHelper.Failed(out value, out dimensionType);
          }
        }
        else
        {
          return TryGetHelper.Failed(out value, out dimensionType); ;
        }
      }
    }

    private static bool DoTryGetValue(INamedSelection namedSelection, out double value, out OblaLio.Geometry.DimensionType dimensionType, out OblaLio.Geometry.DimensionValueType valueType, bool useDummyWindow = false)
    {
      return ApplicationManager.Application.TryGetNamedSelectionValue(namedSelection, out value, out dimensionType, out valueType, false);
    }

    /// <summary>
    /// Values within the tolerance for their kind are reported as exactly 0, so that rounding noise
    /// does not appear as a tiny nonzero value. Mass and other kinds pass through unchanged.
    /// </summary>
    private static double FixValueCloseToZero(double value, OblaLio.Geometry.DimensionValueType valueType)
    {

      switch (valueType)
      {
        case OblaLio.Geometry.DimensionValueType.Angle:
          return Accuracy.AngleIsZero(value) ? 0d : value;

        case OblaLio.Geometry.DimensionValueType.Area:
          return Accuracy.EqualAreas(value, 0d) ? 0d : value;

        case OblaLio.Geometry.DimensionValueType.Length:
          return Accuracy.LengthIsZero(value) ? 0d : value;

        case OblaLio.Geometry.DimensionValueType.Volume:
          return Accuracy.EqualVolumes(value, 0d) ? 0d : value;
      }

      return value;
    }

    /// <summary>
    /// For lengths, the dimension kind picks linear, diametric or radial, and any other kind falls
    /// back to linear. An unknown value type maps to Count.
    /// </summary>
    private static DimensionType GetDimensionType(OblaLio.Geometry.DimensionType type, OblaLio.Geometry.DimensionValueType valueType)
    {
      switch (valueType)
      {
        case OblaLio.Geometry.DimensionValueType.Angle:
          return DimensionType.Angular;

        case OblaLio.Geometry.DimensionValueType.Area:
          return DimensionType.Area;

        case OblaLio.Geometry.DimensionValueType.Length:
          switch (type)
          {
            case OblaLio.Geometry.DimensionType.Linear:
              return DimensionType.Linear;
            case OblaLio.Geometry.DimensionType.Diameter:
              return DimensionType.Diametric;
            case OblaLio.Geometry.DimensionType.Radius:
              return DimensionType.Radial;
          }
          return DimensionType.Linear;

        case OblaLio.Geometry.DimensionValueType.Mass:
          return DimensionType.Mass;

        case OblaLio.Geometry.DimensionValueType.Volume:
          return DimensionType.Volume;

        default:
          return DimensionType.Count;
      }
    }

    /// <summary>
    /// Sets the dimension value for the group.
    /// </summary>
    public void SetDimensionValue(double value)
    {
      // A named selection that rejects the value throws. A script parameter is set directly. Any
      // other subject is ignored without an error.
      INamedSelection namedSelection = Subject as INamedSelection;
      if (namedSelection != null)
      {
        Execute(Access.Write, UseThread.Main,
          delegate
          {
            DoSetValue(namedSelection, value);
          });
      }
      else
      {
        INamedScriptParameter namedScriptParameter = Subject as INamedScriptParameter;
        if (namedScriptParameter != null)
        {
          Execute(Access.Write, UseThread.Main,
            delegate
            {
              namedScriptParameter.SetValueFromApi(value);
            });
        }
        else
        {
          return;
        }
      }
    }
    
    private void DoSetValue(INamedSelection namedSelection, double value)
    {
      // A false return from the application is reported as a missing dimension.
      if (!ApplicationManager.Application.SetNamedSelectionValue(namedSelection, value))
        throw new InvalidOperationException("The group has no dimension.");
    }

    /// <summary>
    /// Gets whether the group has an associated tool in use. If the group has not been modified since
    /// the tool was used, this will return <c>false</c>.
    /// </summary>
    public bool UsesInteractionTool
    {
      get
      {
        return Result(Access.Read, UseThread.Any, delegate
        {
          INamedSelection group = Subject as INamedSelection;
          if (group == null) 
            return false;
          // Returns true only while the tool proxy exists and has no derived value.
          return group.ToolProxy != null && group.ToolProxy.DerivedValue == null;
        });
      }
    }

    /// <summary>
    /// Gets or sets the name of the group.
    /// </summary>
    public string Name
    {
      get { return Result(Access.Read, UseThread.Any, delegate { return NameHelper.GetName(Subject); }); }

      set { Execute(Access.Write, UseThread.Any, delegate { NameHelper.SetName(Subject, value); }); }
    }

    [Extension(typeof(IStoredSelection))]
    internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      /// <summary>
      /// Both supported kinds are wrapped as Group. Any other stored selection returns null, so it
      /// gets no wrapper from this creator.
      /// </summary>
      public override IDocObject CreateWrapper(IEvaluation subject)
      {
        if (subject is INamedSelection)
          return new Group((IStoredSelection) subject);
        else if (subject is INamedScriptParameter)
          return new Group((IStoredSelection) subject);

        return null;
      }
    }
  }
}
