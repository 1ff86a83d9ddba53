using OblaLio.Geometry;
using OblaLio.Sketch;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
  /// <summary>
  /// The master evaluation that represents a group of <see cref="ISketchCurve">sketch curves</see>.
  /// </summary>
  public class SketchCurveGroup : Evaluation, ISketchCurveGroup, INominalSketchCurveGroup
  {
    /// <summary>
    /// Constructor
    /// </summary>
    protected internal SketchCurveGroup(IEvalContext context, ISketchCurveGroupDef def)
      : base(context, def)
    {
    }

    /// <summary>
    /// Create an occurrence of this <see cref="SketchCurveGroup"/>.
    /// </summary>
    public sealed override IOccurrence CreateOccurrence(IInstance instance)
    {
      // The instance must be an ITransformInstance, or the cast throws InvalidCastException.
      return new SketchCurveGroupOcc((ITransformInstance)instance, this);
    }

    /// <inheritdoc />
    public void RecordUpdateState(IUpdateState state)
    {
      // The base state is recorded first, then the state of each member, so a change to any live
      // member curve marks the group as changed.
      base.RecordUpdateState(state);
      foreach (var curve in SketchCurves)
      {
        // Members that are no longer alive add no state.
        if (curve.IsAlive())
          state.AddState(curve.UpdateState);
      }
    }

    /// <summary>
    /// Gets a <see cref="IMoniker{T}"/> to the eval that will be regenerated when the context
    /// the moniker is evaluated against changes.
    /// </summary>
    public IMoniker<ISketchCurveGroup> GetTargetMoniker(IEvalContext sourceContext)
    {
      // The moniker is resolved against the caller's context, not this group's own Context as in
      // Moniker below.
      return GetMoniker<ISketchCurveGroup>(sourceContext);
    }

    /// <inheritdoc />
    public IMoniker<ISketchCurveGroup> Moniker
    {
      get
      {
        return GetMoniker<ISketchCurveGroup>(Context);
      }
    }

    /// <summary>
    /// Gets the <see cref="ISketchCurveGroupDef"/> that describes the content and state of
    /// this <see cref="SketchCurveGroup"/>.
    /// </summary>
    public ISketchCurveGroupDef Definition
    {
      // The constructor only takes an ISketchCurveGroupDef, and this cast relies on the base
      // returning that same definition.
      get { return (ISketchCurveGroupDef)base.Definition; }
    }

    /// <summary>
    /// The <see cref="OblaLio.Sketch.ISketchCurveContainer"/> which contains this
    /// definition, or <see langword="null"/> if it is not part of a tree.
    /// </summary>
    public OblaLio.Sketch.ISketchCurveContainer Parent
    {
      get { return (OblaLio.Sketch.ISketchCurveContainer)base.Parent; }
      set { base.Parent = value; }
    }

    #region Update

    /// <summary>
    /// This field is excluded from serialization.
    /// </summary>
    [NonSerialized]
    CachedDataState cachedDataState;

    /// <summary>
    /// Check whether the curve group's update has completed.
    /// If it has not, forces it to complete now.
    /// </summary>
    protected void CheckUpdate()
    {
      // Force group's update to complete before we check anything, as required by API
      cachedDataState.CheckUpdate(this);
    }

    /// <inheritdoc />
    public new void Update()
    {
      base.Update();
    }
    #endregion //Update

    /// <inheritdoc />
    public Box GetBoundingBox(Matrix transf)
    {
      // Every member curve must implement IBounded, or Cast throws InvalidCastException.
      return Box.Create(SketchCurves.Cast<IBounded>().ToList(), transf);
    }

    /// <summary>
    /// Create a sketch curve group in the master of the given parent and return its equivalent occurrence.
    /// </summary>
    public static ISketchCurveGroup Create(OblaLio.Sketch.ISketchCurveContainer parent, string name, SketchCurveGroupType type, ICollection<OblaLio.Sketch.ISketchCurve> sketchCurves)
    {
      Argument.IsNotNull("parent", parent);
      // The group is always built in the master container, whatever occurrence is passed as
      // parent.
      OblaLio.Sketch.ISketchCurveContainer psc = parent.GetMaster();
      // Curves are stored by their master monikers, so occurrences from any instance refer to the
      // same members. A null collection makes Select throw, and an empty one gives an empty group.
      var monikers = sketchCurves.Select(SketchCurve => SketchCurve.GetMaster().Moniker).ToList();
      // The group is evaluated in the caller's context and then mapped back to an occurrence
      // equivalent to parent.
      ISketchCurveGroup def = ((ISketchCurveGroupDef)new SketchCurveGroupDef(psc, name, type, monikers)).GetEvaluation(parent.Context);
      return parent.GetEquivalentOccurrence<ISketchCurveGroup>(def);
    }

    /// <summary>
    /// Search the tree to see if the specified sketch curve belongs to a sketch group
    /// </summary>
    public static ISketchCurveGroup GetSketchCurveGroup(OblaLio.Sketch.ISketchCurve sketchCurve)
    {
      // A null or deleted curve belongs to no group.
      if ((sketchCurve == null) || sketchCurve.IsDeleted)
        return null;

      OblaLio.Sketch.ISketchCurve psc = sketchCurve.GetMaster();

      // Only groups under the master curve's own parent are searched.
      var siblings = psc.Parent.GetChildren<ISketchCurveGroup>();
      foreach (var group in siblings)
      {
        // The first group that contains the curve wins, if several hold it.
        if (group.SketchCurves.Contains(psc))
        {
          // The result is the group occurrence matching the caller's curve, not the master group.
          return sketchCurve.GetEquivalentOccurrence(group);
        }
      }

      return null;
    }

    /// <summary>
    /// Gets or sets the name of evaluation.
    /// </summary>
    public string Name
    {
      get
      {
        return ((IHasName)Definition).Name;
      }
      set
      {
        ((IHasName)Definition).Name = value;
      }
    }

    /// <summary>
    /// Gets or sets the type of curve group.
    /// </summary>
    public SketchCurveGroupType Type
    {
      get
      {
        return Definition.Type;
      }
      set
      {
        Definition.Type = value;
      }
    }

    /// <inheritdoc />
    public ICollection<OblaLio.Sketch.ISketchCurve> SketchCurves
    {
      get
      {
        // Members are resolved from the stored monikers again on every access, so each loop below
        // works on a fresh collection.
        return EvalContext.GetEvaluations<OblaLio.Sketch.ISketchCurve>(Context, Definition.SketchCurves);
      }
    }

    /// <summary>
    /// Gets <see cref="IEvaluation"/> objects that are contained by this <see cref="SketchCurveGroup"/>.
    /// </summary>
    public ICollection<IEvaluation> GroupCurves
    {
      get
      {
        // With "as", any member that is not an IEvaluation becomes null rather than throwing.
        return SketchCurves.Select(sc => sc as IEvaluation).ToList();
      }
    }

    /// <summary>
    /// Add a sketch curve to this group
    /// </summary>
    public void AddSketchCurve(OblaLio.Sketch.ISketchCurve sketchCurve)
    {
      // The curve's own moniker is stored; SketchCurveGroupOcc passes the master curve here.
      Definition.AddSketchCurve(sketchCurve.Moniker);
    }

    /// <summary>
    /// Replace the sketch curves owned by this group. If the the group type was
    /// <see cref="SketchCurveGroupType.Directional"/> it will change to <see cref="SketchCurveGroupType.General"/>
    /// </summary>
    public void ReplaceSketchCurves(ICollection<OblaLio.Sketch.ISketchCurve> sketchCurves)
    {
      OblaLio.Sketch.ISketchCurveContainer parent;
      // An empty collection skips the parent check and empties the group.
      if ((sketchCurves.Any() && (!NominalHelper.TryGetCommonParent(sketchCurves, out parent))))
      {
        // This throws before anything is changed, so a failed call leaves both members and Type
        // untouched.
        throw new ArgumentException("Curves must have the same parent.");
      }
      Definition.ReplaceSketchCurves(sketchCurves.Select(sketchCurve => sketchCurve.GetMaster().Moniker).ToList());
      // Type is set to General whatever it was before, not only when it was Directional.
      Type = SketchCurveGroupType.General;
    }

    //BEGIN IMPLEMENTATION OF ISelectionGroupProxy
    ICollection<IEvaluation> ISelectionGroupProxy.Items
    {
      get { return SketchCurves.Cast<IEvaluation>().ToList(); }
    }

    bool ISelectionGroupProxy.ExpandOnSelection
    {
      // This follows the global option, so every group behaves the same.
      get { return IncubatorOptions.CurveGroupsDistinct; }
    }
    //END IMPLEMENTATION OF ISelectionGroupProxy


    /// <inheritdoc />
    public override void Delete()
    {

      // Member curves are deleted before the group itself is deleted.
      foreach (var curve in SketchCurves)
        curve.Delete();
      base.Delete();
    }

    #region IHasLayer
    /// <summary>
    /// Gets or sets the layer of this <see cref="IHasLayer"/>.
    /// </summary>
    public ILayer Layer
    {
      get
      {
        // The first member stands for the whole group, so mixed layers are reported as the first
        // curve's.
        var firstCurve = SketchCurves.FirstOrDefault();
        if (firstCurve == null)
          return null;

        return firstCurve.Layer;
      }
      // Each member is set in turn, and an empty group ignores the value.
      set
      {
        foreach (var curve in SketchCurves)
        {
          curve.Layer = value;
        }
      }
    }

    /// <summary>
    /// Gets whether the <see cref="Layer"/> of this instance is settable.
    /// </summary>
    public bool IsLayerReadOnly
    {
      get
      {
        var firstCurve = SketchCurves.FirstOrDefault();
        // An empty group reports its layer as settable.
        if(firstCurve == null)
          return false;

        return firstCurve.IsLayerReadOnly;
      }
    }

    /// <summary>
    /// Gets or sets whether this <see cref="IHasLayer"/> is locked.
    /// </summary>
    public bool IsLocked
    {
      get
      {
        var firstCurve = SketchCurves.FirstOrDefault();

        // An empty group reports unlocked.
        if (firstCurve == null)
          return false;

        return firstCurve.IsLocked;
      }
      set
      {
        foreach (var curve in SketchCurves)
        {
          curve.IsLocked = value;
        }
      }
    }

    /// <summary>
    /// Gets or sets the line style of this <see cref="IHasLayer"/>.
    /// </summary>
    public ILineStyle LineStyle
    {
      get
      {
        var firstCurve = SketchCurves.FirstOrDefault();
        if (firstCurve == null)
          return null;

        return firstCurve.LineStyle;
      }
      set
      {
        foreach (var curve in SketchCurves)
        {
          curve.LineStyle = value;
        }
      }
    }

    /// <summary>
    /// Gets or sets the line weight of this <see cref="IHasLayer"/>.
    /// </summary>
    public LineWeight LineWeight
    {
      get
      {
        var firstCurve = SketchCurves.FirstOrDefault();
        // An empty group reports LineWeight.None.
        if (firstCurve == null)
          return LineWeight.None;

        return firstCurve.LineWeight;
      }
      set
      {
        foreach (var curve in SketchCurves)
        {
          curve.LineWeight = value;
        }
      }
    }
    #endregion //IHasLayer

    #region IHasMasterVisibility
    /// <summary>
    /// Gets whether this instance is visible in its master context as indicated by the user.
    /// </summary>
    public bool? MasterOverrideVisibility
    {
      get
      {
        var firstCurve = SketchCurves.FirstOrDefault();
        // An empty group returns null, the same value as a curve with no override.
        if (firstCurve == null)
          return null;
        return firstCurve.MasterOverrideVisibility;
      }
    }
    #endregion
  }
}
