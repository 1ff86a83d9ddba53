using OblaLio.Geometry;
using OblaLio.Sketch;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
  /// <summary>
  /// An occurrence of a <see cref="ISketchCurveGroup"/>.
  /// </summary>
  public class SketchCurveGroupOcc : TransformOcc, ISketchCurveGroupOcc
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    public SketchCurveGroupOcc(ITransformInstance instance, ISketchCurveGroup original)
      : base(instance, original)
    {
    }

    /// <summary>
    /// Gets the original <see cref="ISketchCurveGroup"/> of this occurrence.
    /// </summary>
    public new ISketchCurveGroup Original
    {
      // This cast assumes base.Original is always an ISketchCurveGroup, which the constructor's
      // parameter type ensures.
      get { return (ISketchCurveGroup)base.Original; }
    }

    /// <summary>
    /// Gets the master <see cref="ISketchCurveGroup"/> of this occurrence.
    /// </summary>
    public new ISketchCurveGroup Master
    {
      get { return (ISketchCurveGroup)base.Master; }
    }

    /// <inheritdoc />
    public IMoniker<ISketchCurveGroup> GetTargetMoniker(IEvalContext sourceContext)
    {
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
      get { return (ISketchCurveGroupDef)base.Definition; }
    }

    /// <summary>
    /// The <see cref="OblaLio.Sketch.ISketchCurveContainer"/> which contains this
    /// definition, or <see langword="null"/> if it is not part of a tree.
    /// </summary>
    public new OblaLio.Sketch.ISketchCurveContainer Parent
    {
      get { return (OblaLio.Sketch.ISketchCurveContainer)base.Parent; }
      // An occurrence cannot be reparented; only the master group's Parent is settable.
      set { throw ErrorNotSupported; }
    }

    /// <summary>
    /// Create an occurrence of this <see cref="SketchCurveGroup"/>.
    /// </summary>
    public sealed override IOccurrence CreateOccurrence(IInstance instance)
    {
      // This creates nested occurrences for instances within instances, and it needs an
      // ITransformInstance.
      return new SketchCurveGroupOcc((ITransformInstance)instance, this);
    }

    /// <inheritdoc />
    public Box GetBoundingBox(Matrix transf)
    {
      // The caller's transform is combined with this occurrence's transform from the master.
      // Matrix products do not commute, so this order must be kept.
      return Master.GetBoundingBox(transf * TransformFromMaster);
    }

    /// <summary>
    /// Gets or sets the name of evaluation.
    /// </summary>
    public string Name
    {
      // Name and Type live on the master, so a change through any occurrence shows in all of them.
      get
      {
        return Master.Name;
      }
      set
      {
        Master.Name = value;
      }
    }

    /// <summary>
    /// Gets or sets the type of curve group.
    /// </summary>
    public SketchCurveGroupType Type
    {
      get
      {
        return Master.Type;
      }
      set
      {
        Master.Type = value;
      }
    }

    /// <inheritdoc />
    public ICollection<OblaLio.Sketch.ISketchCurve> SketchCurves
    {
      // The original's members are mapped into this occurrence's instance, so they come back as
      // occurrences and not master curves.
      get { return GetOccurrences(Original.SketchCurves); }
    }

    /// <summary>
    /// Add a sketch curve to this group
    /// </summary>
    public void AddSketchCurve(OblaLio.Sketch.ISketchCurve sketchCurve)
    {
      // The master curve is passed so that the master definition stores a master moniker.
      Master.AddSketchCurve(sketchCurve.GetMaster());
    }

    /// <summary>
    /// Replace the sketch curves owned by this group. If the the group type was
    /// <see cref="SketchCurveGroupType.Directional"/> it will change to <see cref="SketchCurveGroupType.General"/>
    /// </summary>
    public void ReplaceSketchCurves(ICollection<OblaLio.Sketch.ISketchCurve> sketchCurves)
    {
      // The master applies the common-parent check and resets Type to General.
      Master.ReplaceSketchCurves(sketchCurves.GetMasters());
    }

    //BEGIN IMPLEMENTATION OF ISelectionGroupProxy
    ICollection<IEvaluation> ISelectionGroupProxy.Items
    {
      get { return SketchCurves.Cast<IEvaluation>().ToList(); }
    }

    bool ISelectionGroupProxy.ExpandOnSelection
    {
      // Delegating to the master keeps every occurrence consistent with the global option.
      get { return ((ISelectionGroupProxy)Master).ExpandOnSelection; }
    }
    //END IMPLEMENTATION OF ISelectionGroupProxy

    #region IHasLayer
    /// <summary>
    /// Gets or sets the layer of this <see cref="IHasLayer"/>.
    /// </summary>
    public ILayer Layer
    {
      get
      {
        // As in the master, the first member curve stands for the group, and an empty group gives
        // the defaults.
        var firstCurve = SketchCurves.FirstOrDefault();
        if (firstCurve == null)
          return null;

        return firstCurve.Layer;
      }
      // This sets the value on the occurrence curves of this instance, one by one.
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
        if (firstCurve == null)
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
        if (firstCurve == null)
          return null;

        return firstCurve.MasterOverrideVisibility;
      }
    }
    #endregion

  }
}
