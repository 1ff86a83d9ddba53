using OblaLio.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V19
{
  /// <summary>
  /// A Grouped Set of DocObjects
  /// </summary>
  public class Group : DocObject, IGroup
  {
    /// <summary>
    /// Wraps a stored selection; the creator below only builds one for named selections and named
    /// script parameters.
    /// </summary>
    internal Group(IStoredSelection subject) : base(subject) { }

    IStoredSelection Subject
    {
      get { return Unwrap("this", this); }
    }

    internal static Group Wrap(IStoredSelection subject)
    {
      return (Group)Wrap((IEvaluation)subject);
    }

    internal static ICollection<Group> Wrap(ICollection<IStoredSelection> subjects)
    {
      return subjects.ToArray(Wrap);
    }

    internal static IList<Group> Wrap(IList<IStoredSelection> subjects)
    {
      return subjects.ToArray(Wrap);
    }

    internal static IStoredSelection Unwrap(string argName, Group wrapper)
    {
      return (IStoredSelection)DocObject.Unwrap(argName, wrapper);
    }

    internal static ICollection<IStoredSelection> Unwrap(string argName, ICollection<Group> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    internal static IList<IStoredSelection> Unwrap(string argName, IList<Group> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    /// <summary>
    /// A token that can be used over API calls for deferred acquisition of the object.
    /// </summary>
    public new Moniker<Group> Moniker { get { return Moniker<Group>.GetMoniker(Subject); } }

    /// <summary>
    /// A group is always its own master and has no original.
    /// </summary>
    Moniker<IGroup> IGroup.Moniker { get { return Moniker<IGroup>.GetMoniker(Subject); } }

    Group IGroup.Master { get { return this; } }

    IGroup IGroup.Original { get { return null; } }

    /// <summary>
    /// Gets the most specific occurrence of this Observer in context of the instancePath.
    /// </summary>
    /// <param name="instancePath">The instance path</param>
    /// <returns>An occurrence of this Observer</returns>
    /// <remarks>If instancePath is null then this method returns this object</remarks>
    public new IGroup GetOccurrence(IList<Instance> instancePath) { return (IGroup)base.GetOccurrence(instancePath); }

    public new IGroup GetOccurrence(Instance instance) { return (IGroup)base.GetOccurrence(instance); }

    public new IGroup GetOccurrence(IDocObject companionOcc) { return (IGroup)base.GetOccurrence(companionOcc); }

    static GroupStatic Static { get { return GroupStatic.Instance; } }

    public static Group Create(Part parent, string name, ICollection<IDocObject> members)
    {
      return Static.Create(parent, name, members);
    }

    public static Group Create(DrawingSheet parent, string name, ICollection<IDocObject> members)
    {
      return Static.Create(parent, name, members);
    }

    /// <summary>
    /// The members of the Group.
    /// </summary>
    /// <remarks>
    /// This will never be empty.
    /// </remarks>
    /// <value>Members of the Group.</value>
    /// <exception cref="T:System.ArgumentException">One or more objects are not valid in this context. Ensure that proper occurrences are being used.</exception>
    public ICollection<IDocObject> Members
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
        {
          ICollection<IEvaluation> selection = Subject.PrimarySelection;
          // If we have any patterns, include the faces of the pattern members as the group members
          if(selection.OfType<IPattern>().Any())
          {
            List<IEvaluation> eval = new List<IEvaluation>();
            // This reads PrimarySelection again rather than reusing the selection fetched above.
            foreach(IEvaluation e in Subject.PrimarySelection)
            {
              if(e is IPattern)
              {
                eval.AddRange(((IPattern)e).Members.SelectMany(member => member.Faces));
              }
              else
              {
                eval.Add(e);
              }
            }
            return DocObjectGeneral.Wrap(eval);
          }
          else
          {
            return DocObjectGeneral.Wrap(selection.Where(item => NominalHelper.IsAlive(item)).ToList());
          }
        });
      }
    }

    #region Dimensional Behavior
    /// <summary>
    /// Does this IGroup have an associated dimension?
    /// </summary>
    /// <value>
    /// Returns true if the underlying INamedSelection's ToolProxy property
    /// is set to non-null or if the underlying object is an INamedScriptParameter;
    /// otherwise returns false.
    /// </value>
    /// <seealso cref="TryGetDimensionValue"/>
    /// <seealso cref="SetDimensionValue"/>
    public bool HasDimension
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
        {
          INamedSelection selection = Subject as INamedSelection;
          // A named selection has a dimension only when it has a tool proxy; a script parameter
          // always has one.
          if (selection != null)
            return selection.ToolProxy != null;
          if (Subject is INamedScriptParameter)
            return true;
          return false;
        });
      }
    }

    /// <summary>
    /// When HasDimension is true, returns the dimension value.
    /// </summary>
    /// <param name="value">The dimension value. If HasDimension is false, the value is undefined.</param>
    /// <param name="dimensionType">The dimension type. If HasDimension is false, the type is undefined.</param>
    /// <returns>true if HasDimension is true, else false.</returns>
    /// <seealso cref="HasDimension"/>
    /// <seealso cref="DimensionType"/>
    public bool TryGetDimensionValue(out double value, out DimensionType dimensionType)
    {
      double tempValue = 0.0;
      OblaLio.Geometry.DimensionType tempDimensionType = OblaLio.Geometry.DimensionType.Value;
      OblaLio.Geometry.DimensionValueType tempValueType = OblaLio.Geometry.DimensionValueType.Length;

      INamedSelection selection = Subject as INamedSelection;
      if (selection != null)
      {
        // The value is read on the main thread with permitted-write access rather than plain read
        // access.
        if (RemoteObject.Result(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main,
          delegate { return OblaLio.ApplicationManager.Application.TryGetNamedSelectionValue(selection, out tempValue, out tempDimensionType, out tempValueType, false); }))
        {
          value = FixValueCloseToZero(tempValue, tempValueType);
          dimensionType = GetDimensionType(tempDimensionType, tempValueType);
          return true;
        }
        else
          return TryGetHelper.Failed(out value, out dimensionType);
      }

      // Falls back to Linear when the unit type matches none of the cases below.
      DimensionType tempScriptDimensionType = DimensionType.Linear;
      INamedScriptParameter scriptParam = Subject as INamedScriptParameter;
      if (scriptParam != null)
      {
        if (RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main,
          delegate
          {
            tempValue = scriptParam.Value;
            switch (scriptParam.UnitType)
            {
              case NamedScriptParameterUnitType.Unitless:
                tempScriptDimensionType = DimensionType.Unitless;
                break;
              case NamedScriptParameterUnitType.Linear:
                tempScriptDimensionType = DimensionType.Linear;
                break;
              case NamedScriptParameterUnitType.Angular:
                tempScriptDimensionType = DimensionType.Angular;
                break;
            }
            return true;
          }))
        {
          // The value type is still the initial Length here, so the script parameter value is
          // snapped to zero by the length tolerance whatever its unit.
          value = FixValueCloseToZero(tempValue, tempValueType);
          dimensionType = tempScriptDimensionType;
          return true;
        }
        else
          return TryGetHelper.Failed(out value, out dimensionType);
      }

      // The subject is neither a named selection nor a script parameter, so there is no dimension.
      return TryGetHelper.Failed(out value, out dimensionType);
    }

    /// <summary>
    /// Snaps a value within the geometric tolerance of its kind to exactly 0.0; Count, Unitless and
    /// Mass values pass through unchanged.
    /// </summary>
    static double FixValueCloseToZero(double value, OblaLio.Geometry.DimensionValueType valueType)
    {
      switch (valueType)
      {
        case OblaLio.Geometry.DimensionValueType.Length:
          return OblaLio.Geometry.Accuracy.LengthIsZero(value) ? 0.0 : value;
        case OblaLio.Geometry.DimensionValueType.Angle:
          return OblaLio.Geometry.Accuracy.AngleIsZero(value) ? 0.0 : value;
        case OblaLio.Geometry.DimensionValueType.Area:
          return OblaLio.Geometry.Accuracy.EqualAreas(value, 0.0) ? 0.0 : value;
        case OblaLio.Geometry.DimensionValueType.Volume:
          return OblaLio.Geometry.Accuracy.EqualVolumes(value, 0.0) ? 0.0 : value;
        default:
          return value;
      }
    }

    static DimensionType GetDimensionType(OblaLio.Geometry.DimensionType type, OblaLio.Geometry.DimensionValueType valueType)
    {
      switch (valueType)
      {
        case OblaLio.Geometry.DimensionValueType.Length:
          // Length dimensions keep their linear, diametric or radial form; any other length type
          // is reported as linear.
          switch (type)
          {
            case OblaLio.Geometry.DimensionType.Linear:
              return DimensionType.Linear;
            case OblaLio.Geometry.DimensionType.Diameter:
              return DimensionType.Diametric;
            case OblaLio.Geometry.DimensionType.Radius:
              return DimensionType.Radial;
            default:
              return DimensionType.Linear;
          }
          
        case OblaLio.Geometry.DimensionValueType.Angle:
          return DimensionType.Angular;

        case OblaLio.Geometry.DimensionValueType.Count:
          return DimensionType.Count;

        // Unitless values are reported as Count, and so is any unknown value type.
        case OblaLio.Geometry.DimensionValueType.Unitless:
          return DimensionType.Count;

        case OblaLio.Geometry.DimensionValueType.Area:
          return DimensionType.Area;

        case OblaLio.Geometry.DimensionValueType.Volume:
          return DimensionType.Volume;

        case OblaLio.Geometry.DimensionValueType.Mass:
          return DimensionType.Mass;

        default:
          return DimensionType.Count;
      }
    }

    /// <summary>
    /// Sets the current value of the dimension for this IGroup if HasDimension is true.
    /// Otherwise, throws InvalidOperationException.
    /// </summary>
    /// <param name="value">The new dimension value.</param>
    /// <exception cref="T:System.InvalidOperationException">The group has no associated dimension.</exception>
    /// <seealso cref="HasDimension"/>
    /// <seealso cref="TryGetDimensionValue"/>
    /// <seealso cref="DimensionType"/>
    public void SetDimensionValue(double value)
    {
      INamedSelection selection = Subject as INamedSelection;
      if (selection != null)
      {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main,
          delegate
          {
            // A false result from the application means the named selection carries no dimension,
            // and it is turned into the documented exception.
            if (!OblaLio.ApplicationManager.Application.SetNamedSelectionValue(selection, value))
              throw new InvalidOperationException("The group has no dimension.");
          });
        return;
      }
      // Any other kind of subject falls through here and returns without effect or exception.
      INamedScriptParameter scriptParam = Subject as INamedScriptParameter;
      if (scriptParam != null)
      {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
        {
          scriptParam.SetValueFromApi(value);
        });
        return;
      }
    }

    /// <value>
    /// Returns true if the underlying INamedSelection's ToolProxy property
    /// is not null and has no DerivedValue.
    /// 
    /// Otherwise returns false;
    /// </value>
    public bool UsesInteractionTool
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
          delegate
          {
            INamedSelection selection = Subject as INamedSelection;
            if (selection == null)
              return false;
            // A proxy that has a derived value does not count as an interaction tool.
            return selection.ToolProxy != null && selection.ToolProxy.DerivedValue == null;
          });
      }
    }
    #endregion

    public string Name
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return NameHelper.GetName(Subject); }); }
      set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { NameHelper.SetName(Subject, value); }); }
    }

    [Extension(typeof(IStoredSelection))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      /// <summary>
      /// Subjects of any other kind return null, so no Group is created for them.
      /// </summary>
      public override IDocObject CreateWrapper(IEvaluation subject)
      {
        if (subject is INamedSelection)
          return new Group((IStoredSelection)subject);
        if (subject is INamedScriptParameter)
          return new Group((IStoredSelection)subject);
        return null;
      }
    }
  }
}
