/*
 * Models a dimension attached to a parent feature and computes its numeric value from geometry.
 * The dimension can be basic or toleranced, it can be tied to up to two nominal faces and a datum
 * target, and it can carry flags that mark a special kind of measurement. The static methods
 * either find a live basic child of a parent that matches a set of flags and references, or build
 * a new definition under the parent's master and return its evaluation. Instance members read
 * settings straight from the definition. Face and target references are resolved lazily from
 * monikers into cache fields, which Update clears and RecordUpdateState feeds into the update
 * state. CheckUpdate runs before any cache is read. Value checks IsValid, evaluates the derived
 * geometries in this context, and picks a measurement from their types, count and flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
  /// <summary>
  /// Represents a nominal geometric object.
  /// </summary>
  public class DimensionRepresentation : Evaluation, IDimensionRepresentation
  {
    /// <summary>
    /// Last layer returned by the Layer getter; each read passes it back to LayerHelper to be
    /// refreshed.
    /// </summary>
    ILayer cachedLayer;
    /// <summary>
    /// Used by CheckUpdate to bring this object up to date before the cache fields below are read.
    /// </summary>
    CachedDataStateInDefAndEvalAndDocManager cachedDataState;
    /// <summary>
    /// Display name computed by the Name getter; null means it must be recomputed, and both Update
    /// and the Name setter reset it.
    /// </summary>
    string cachedName;
    /// <summary>
    /// Resolved reference from the definition's moniker; null means not resolved yet, resolved to
    /// nothing, or dropped after deletion. Update clears all three references, and
    /// RecordUpdateState drops any that has been deleted.
    /// </summary>
    INominalFace cachedNominalFace;
    INominalFace cachedSecondNominalFace;
    IDatumTarget cachedDatumTarget;

    /// <inheritdoc />
    public bool IsLayerReadOnly => false;

    /// <inheritdoc />
    public ILayer Layer
    {
      get
      {
        // The stored layer is replaced on every read, so the field holds whatever LayerHelper
        // returned last.
        cachedLayer = LayerHelper.GetUpdatedLayer(cachedLayer, this);
        return cachedLayer;
      }
      set
      {
        // The assignment is skipped only when the definition already has a layer id and the
        // current layer equals the new one. With an empty layer id, the value is always assigned,
        // even when it is equal.
        if (((IHasLayerDef)Definition).LayerId.IsEmpty == false && Layer == value)
          return;
        cachedLayer = LayerHelper.AssignLayer(value, this);
      }
    }

    /// <summary>
    /// Locking is not supported: the getter always answers false, and writes are ignored.
    /// </summary>
    bool IHasLayer.IsLocked
    {
      get { return false; }
      set { }
    }

    /// <summary>
    /// This type has no line style of its own; the getter returns null, and writes are ignored.
    /// </summary>
    ILineStyle IHasLayer.LineStyle
    {
      get { return null; }
      set { }
    }

    /// <summary>
    /// Always reports LineWeight.None, and writes are ignored.
    /// </summary>
    LineWeight IHasLayer.LineWeight
    {
      get { return LineWeight.None; }
      set { }
    }

    /// <summary>
    /// Returns basic DimensionRepresenation that has same parent nominal object and axisId
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="dimensionRepresentation"></param>
    /// <param name="axisId"></param>
    /// <param name="isAngular"></param>
    /// <param name="nominalFace"></param>
    /// <param name="secondNominalFace"></param>
    /// <param name="datumTarget"></param>
    /// <param name="patternStepX"></param>
    /// <param name="patternStepY"></param>
    /// <param name="patternStepAngle"></param>
    /// <param name="compositeFeatureRadius"></param>
    /// <param name="compositeFeatureWidth"></param>
    /// <param name="distanceToAxis"></param>
    /// <param name="datumAxisTargetsSetsStepAngle"></param>
    /// <returns></returns>
    public static bool TryGetBasicDimensionRepresentation(IEvaluation parent,  out IDimensionRepresentation dimensionRepresentation, AxisId axisId, bool isAngular = false, INominalFace nominalFace = null, INominalFace secondNominalFace = null, IDatumTarget datumTarget = null, bool patternStepX = false, bool patternStepY = false, bool patternStepAngle = false, bool compositeFeatureRadius = false, bool compositeFeatureWidth = false, bool distanceToAxis = false, bool datumAxisTargetsSetsStepAngle = false)
    {
      // Set first, so a false result always leaves the out value null.
      dimensionRepresentation = null;
      // Only direct children of the parent are searched. The first child that passes every test
      // below wins.
      IEnumerable<IDimensionRepresentation> existingBasicDims = parent.GetChildren<IDimensionRepresentation>();
      foreach (IDimensionRepresentation dimRepExisting in existingBasicDims)
      {
        if (!NominalHelper.IsAlive(dimRepExisting))
          continue;
        // The basic flag is read from the master's definition, so a child that is an occurrence is
        // judged by its master.
        var defExisting = Occurrence.GetMaster(dimRepExisting).Definition as IDimensionRepresentationDef;
        if (!defExisting.IsBasic)
          continue;
        // Every kind flag must match exactly, so for example a pattern-step X dimension never
        // matches a plain request on the same axis.
        if (dimRepExisting.AxisId == axisId && dimRepExisting.IsAngular == isAngular && dimRepExisting.IsPatternStepX == patternStepX && dimRepExisting.IsPatternStepY == patternStepY && dimRepExisting.IsPatternStepAngle == patternStepAngle && dimRepExisting.IsCompositeFeatureRadius == compositeFeatureRadius && dimRepExisting.IsCompositeFeatureWidth == compositeFeatureWidth && dimRepExisting.IsDistanceToAxis == distanceToAxis && dimRepExisting.IsDatumAxisTargetsSetsStepAngle == datumAxisTargetsSetsStepAngle)
        {
          INominalFace nominalFaceExist = null;
          INominalFace secondNominalFaceExist = null;
          // A child passes here when no first face was requested, when two faces were requested
          // (checked in the next block), or when the child's first face is exactly the requested
          // one. Example: the request has face F and no second face, and the child's face is G, so
          // the child is skipped.
          if (nominalFace == null || (secondNominalFace != null) || (dimRepExisting.TryGetNominalFace(out nominalFaceExist) && nominalFaceExist == nominalFace))
          {
            // With two faces, the child matches if its faces are in the same order. For a
            // composite width it also matches in swapped order: a request (A, B) accepts a child
            // (B, A), while without composite width (B, A) is skipped.
            if (nominalFace != null && secondNominalFace != null)
            {
              if (!dimRepExisting.TryGetNominalFace(out nominalFaceExist))
                continue;
              if (!dimRepExisting.TryGetSecondNominalFace(out secondNominalFaceExist))
                continue;
              if (nominalFaceExist == nominalFace && secondNominalFaceExist == secondNominalFace)
              { }
              else if (!compositeFeatureWidth)
                continue;
              else if (nominalFaceExist != secondNominalFace)
                continue;
              else if (secondNominalFaceExist == nominalFace)
              { }
              else
                continue;
            }
            else
            {
              // The datum target is compared only when one is requested. A child that has a target
              // still matches a request without one, and when no face was requested the child's
              // faces are not looked at.
              if (datumTarget != null)
              {
                IDatumTarget datumTargetExist = null;
                if (!(dimRepExisting.TryGetDatumTarget(out datumTargetExist) && datumTargetExist == datumTarget))
                  continue;
              }
            }
            dimensionRepresentation = dimRepExisting;
            return true;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Creates DimensionRepresenatation with dim value generated automatically
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="dimensionRepresentation"></param>
    /// <param name="tolerance"></param>
    /// <param name="isBasic"></param>
    /// <param name="axisId"></param>
    /// <param name="isAngular"></param>
    /// <param name="nominalFace"></param>
    /// <param name="secondNominalFace"></param>
    /// <param name="datumTarget"></param>
    /// <param name="patternStepX"></param>
    /// <param name="patternStepY"></param>
    /// <param name="patternStepAngle"></param>
    /// <param name="compositeFeatureRadius"></param>
    /// <param name="compositeFeatureWidth"></param>
    /// <param name="distanceToAxis"></param>
    /// <param name="datumAxisTargetsSetsStepAngle"></param>
    /// <returns></returns>
    public static bool TryCreate(IEvaluation parent, out IDimensionRepresentation dimensionRepresentation, DimensionTolerance? tolerance = null, bool isBasic = false, AxisId axisId = AxisId.U, bool isAngular = false, INominalFace nominalFace = null, INominalFace secondNominalFace = null, IDatumTarget datumTarget = null, bool patternStepX = false, bool patternStepY = false, bool patternStepAngle = false, bool compositeFeatureRadius = false, bool compositeFeatureWidth = false, bool distanceToAxis = false, bool datumAxisTargetsSetsStepAngle = false)
    {
      // Only the parent is checked here; missing face or target masters are stored as null
      // monikers in the definition.
      Argument.IsNotNull("parent", parent);
      var parentMaster = Occurrence.GetMaster(parent);
      var dimMaster = Occurrence.GetMaster(nominalFace);
      var secondDimMaster = Occurrence.GetMaster(secondNominalFace);
      var datumTargetMaster = Occurrence.GetMaster(datumTarget);

      // The new definition is created under the parent master's definition, and it stores monikers
      // of the masters, not of occurrences.
      var myParent = new DimensionRepresentationDef(parentMaster.Definition, tolerance, isBasic, axisId, isAngular, dimMaster == null ? null : dimMaster.Moniker, secondDimMaster == null ? null : secondDimMaster.Moniker, datumTargetMaster == null ? null : datumTargetMaster.Moniker, patternStepX, patternStepY, patternStepAngle, compositeFeatureRadius, compositeFeatureWidth, distanceToAxis, datumAxisTargetsSetsStepAngle);

      // The evaluation is taken in the parent master's context, so the result is the master even
      // when an occurrence was passed in. This never reuses an existing child; finding one is the
      // job of TryGetBasicDimensionRepresentation.
      dimensionRepresentation = myParent.GetEvaluation(parentMaster.Context);
      return true;
    }

    #region SCDocObject interface implementation

    /// <summary>
    /// Internal use only
    /// </summary>
    /// <param name="context"></param>
    /// <param name="def"></param>
    protected internal DimensionRepresentation(IEvalContext context, IDimensionRepresentationDef def)
      : base(context, def)
    {
    }

    /// <summary>
    /// Internal use only
    /// </summary>
    /// <returns></returns>
    public IMoniker<IDimensionRepresentation> GetTargetMoniker(IEvalContext sourceContext)
    {
      // Unlike Moniker, which always uses this object's own context, the moniker here is built
      // relative to the caller's context.
      return GetMoniker<IDimensionRepresentation>(sourceContext);
    }

    /// <inheritdoc />
    public IMoniker<IDimensionRepresentation> Moniker
    {
      get { return GetMoniker<IDimensionRepresentation>(Context); }
    }

    /// <summary>
    /// Returns the <see cref="IDimensionRepresentationDef"/> that generated this <see cref="DimensionRepresentation"/>.
    /// </summary>
    public new IDimensionRepresentationDef Definition
    {
      get { return (IDimensionRepresentationDef)base.Definition; }
    }

    /// <summary>
    /// Gets or sets the parent <see cref="IFeature"/> of this <see cref="DimensionRepresentation"/>, if it has one.
    /// </summary>
    public new IFeature Parent
    {
      // A null parent stays null; a parent that is not an IFeature makes the cast throw
      // InvalidCastException.
      get { return (IFeature)base.Parent; }
      set { base.Parent = value; }
    }

    /// <summary>
    /// Verifies that the OblaLio.Api.V20.IDimensionRepresentation is up to date, and updates it if needed
    /// </summary>
    protected void CheckUpdate()
    {
      // Deleted objects are left as they are, without touching their cached data.
      if (IsDeleted)
        return;
      cachedDataState.CheckUpdate(this);
    }

    /// <summary>
    /// True while RecordUpdateState is running on this instance, so that it can tell when it has
    /// been entered again.
    /// </summary>
    bool recordUpdateStateInProgress;
    /// <summary>
    /// Internal, Used by IUpdateManager
    /// </summary>
    /// <param name="state"></param>
    public new void RecordUpdateState(IUpdateState state)
    {
      if (recordUpdateStateInProgress)//Avoid Stack overflow exception
      {
        // A nested call made while recording returns at once, so a cycle through the referenced
        // objects' states ends after one pass.
        return;
      }
      try
      {
        recordUpdateStateInProgress = true;

        // After the base state, the states of the resolved references are added, so a change to a
        // face or target makes this dimension out of date. References that were never resolved add
        // nothing.
        base.RecordUpdateState(state);
        if (cachedNominalFace != null)
        {
          if (!cachedNominalFace.IsDeleted)
            state.AddState(cachedNominalFace.UpdateState);
          else
            cachedNominalFace = null;
        }
        if (cachedSecondNominalFace != null)
        {
          if (!cachedSecondNominalFace.IsDeleted)
            state.AddState(cachedSecondNominalFace.UpdateState);
          else
            cachedSecondNominalFace = null;
        }
        if (cachedDatumTarget != null)
        {
          if (!cachedDatumTarget.IsDeleted)
            state.AddState(cachedDatumTarget.UpdateState);
          else
            cachedDatumTarget = null;
        }
      }
      finally
      {
        // Reset in finally, so an exception during recording does not leave later calls blocked.
        recordUpdateStateInProgress = false;
      }
    }

    /// <summary>
    /// Internal, Used by IUpdateManager
    /// </summary>
    public new void Update()
    {
      base.Update();
      // Clears every cache after the base update, so the name and references are recomputed from
      // the updated definition on the next access.
      cachedName = null;
      cachedNominalFace = null;
      cachedSecondNominalFace = null;
      cachedDatumTarget = null;
    }

    /// <inheritdoc/>
    public override void Delete()
    {
      base.Delete();
    }

    /// <summary>
    /// Internal Use Only.
    /// </summary>
    /// <param name="instance"></param>
    /// <returns></returns>
    public override sealed IOccurrence CreateOccurrence(IInstance instance)
    {
      // The instance must be an ITransformInstance, otherwise the cast throws. The occurrence
      // wraps this master.
      return new DimensionRepresentationOcc((ITransformInstance)instance, this);
    }
    #endregion

    /// <inheritdoc />
    public string Name
    {
      get
      {
        // A dead object always shows "?" and does not update or touch its cache.
        if (!this.IsAlive())
          return "?";
        CheckUpdate();
        if (cachedName == null)
        {
          // The default name depends on the kind of dimension, and the order of checks matters.
          // Basic wins over every parent type, and a spherical feature is tested before a
          // cylindrical one.
          string documentedName = Properties.Resources.Dimension;
          if (IsBasic)
          {
            documentedName = Properties.Resources.Basic;
          }
          else if (Parent is ISphericalSurfaceFeature)
          {
            documentedName = Properties.Resources.SphericalDiameter;
          }
          else if (Parent is ICylindricalSurfaceFeature)
          {
            documentedName = Properties.Resources.Diameter;
          }
          else if (Parent is ICoaxialFeature)
          {
            documentedName = Properties.Resources.Diameter;
          }
          else if (Parent is IWidthFeature)
          {
            documentedName = Properties.Resources.Width;
          }
          else if (Parent is IPatternFeature)
          { 
            documentedName = Properties.Resources.Diameter;
          }
          // A caption name replaces the default only when it differs from it and is not the single
          // space that the setter writes for an empty name. So after setting "" the getter returns
          // the default again.
          if (CaptionHelper.TryGetName(this, out var existingCaptionName, out var linkedCaption, false, true) && documentedName != existingCaptionName && existingCaptionName != " ")
          {
            documentedName = existingCaptionName;
          }
          cachedName = documentedName;
        }
        return cachedName;
      }
      set
      {
        // The caption is written only when there is none yet or its text differs, so setting the
        // same name again changes nothing.
        if (!CaptionHelper.TryGetName(this, out var existingCaptionName, out var linkedCaption, false, true) || value != existingCaptionName)
        {
          // A null or blank name is stored as a single space, which the getter treats as "use the
          // default".
          string captionValue = !string.IsNullOrWhiteSpace(value) ? value : " ";
          CaptionHelper.SetNameInLinkedCaption(this, captionValue, CaptionType.View);
          // Cleared so that the next read rebuilds the name from the new caption.
          cachedName = null;
        }
      }
    }

    /// <summary>
    /// Tolerance settings.
    /// </summary>
    public DimensionTolerance Tolerance
    {
      // Read and written through the definition. IsBasic is derived from the tolerance type,
      // whereas IsValid and the basic lookup read Definition.IsBasic.
      get { return Definition.Tolerance; }
      set { Definition.Tolerance = value; }
    }

    /// <summary>
    /// Gets list of <see cref="IDerivedGeometry"/> associated with this dimension.
    /// Used to determine the value of this dimension.
    /// Any changes to size, position, or rotation (transformation) of <see cref="IDerivedGeometry"/> will also change the value of this dimension.
    /// Value of this dimension can be measured between 2 or more derived geometries, or the dimension's value can be computed from a single derived geometry that supports such computation (such as a circle with a <see cref="OblaLio.Geometry.ICircle.Radius"/> property).
    /// </summary>
    public IEnumerable<IDerivedGeometry> DerivedGeometries
    {
      get { return Definition.DerivedGeometries; }
      set
      {
        // Null is passed straight to the definition, with no remapping.
        if (value == null)
        {
          Definition.DerivedGeometries = value;
          return;
        }
        // The input is copied first, so it is enumerated only once.
        List<IDerivedGeometry> myDerivedGeometries = new List<IDerivedGeometry>(value);
        List<IDerivedGeometry> newDerivedGeometries = new List<IDerivedGeometry>();
        foreach (var derivedGeometry in myDerivedGeometries)
        {
          IDerivedGeometry copy;
          // Each geometry is copied within the same context, with every referenced evaluation
          // mapped to its master. A geometry whose copy fails is left out of the list without any
          // error.
          if ((derivedGeometry as ICopyRemappable<IDerivedGeometry>).TryCreateRemappedCopy(Context, Context, new RemapEvaluation((IEvaluation eval) => { return Occurrence.GetMaster(eval); }), out copy))
            newDerivedGeometries.Add(copy);
        }
        // The definition stores the remapped copies, not the caller's objects.
        Definition.DerivedGeometries = newDerivedGeometries;
      }
    }

    /// <summary>
    /// Is CadLink Basic Dimension
    /// </summary>
    public bool IsBasic
    {
      get { return Tolerance.Type == DimensionToleranceType.Basic; }
    }

    /// <inheritdoc />
    public AxisId AxisId { get { return Definition.AxisId; } }

    /// <inheritdoc />
    public bool IsAngular { get { return Definition.IsAngular; } }

    /// <inheritdoc />
    public bool IsValid
    {
      get
      {
        // The checks run in order: the parent must be alive and valid, then the kind flags decide,
        // then the face references, and last the parent's per-axis test.
        var myParent = Parent;        
        if (!myParent.IsAlive())         
          return false;
        if (!myParent.IsValid)         
          return false;
        // These kinds need no face or target to be valid once the parent is valid.
        if (IsPatternStepX || IsPatternStepY || IsPatternStepAngle || IsDistanceToAxis)
          return true;
        if (IsDatumAxisTargetsSetsStepAngle)
        {
          IDatumTargetSetFeature  myParentDatumTargetSetFeature = myParent as IDatumTargetSetFeature;
          // Valid only when the parent is a datum-target-set feature that can supply its datum
          // axis target sets; the sets themselves are discarded.
          return myParentDatumTargetSetFeature != null && myParentDatumTargetSetFeature.TryGetDatumAxisTargetsSets(out List<IDatumTarget>[] _);
        }
        INominalFace nominalFace = null;
        // A toleranced dimension is valid without a face moniker. With one, it is valid only if
        // the face still resolves, and in both cases the method returns here.
        if (!Definition.IsBasic)
        {
          if (!Definition.TryGetNominalFaceMoniker(out IMoniker<INominalFace> _))
            return true;
          else
            return TryGetNominalFace(out nominalFace);
        }
        else
        {
          // For a basic dimension, a face moniker that no longer resolves makes it invalid. A
          // composite radius needs nothing more, while without a face moniker the face stays null
          // for the checks below.
          if (Definition.TryGetNominalFaceMoniker(out IMoniker<INominalFace> _))
          {
            if (!TryGetNominalFace(out nominalFace))
              return false;
            if (IsCompositeFeatureRadius)
              return true;
          }
        }
        // The result is ignored: the target is null when there is none, and it is passed to the
        // parent's tests that way.
        TryGetDatumTarget(out IDatumTarget datumTarget);
        INominalFace secondNominalFace = null;
        // A second face moniker that no longer resolves makes the dimension invalid. A composite
        // width is then valid only when the two faces share a median plane.
        if (Definition.TryGetSecondNominalFaceMoniker(out IMoniker<INominalFace> _))
        {
          if (!TryGetSecondNominalFace(out secondNominalFace))
            return false;
          if (IsCompositeFeatureWidth)
            return nominalFace.HasMedianPlaneWith(secondNominalFace);
        }


        // Angular dimensions use the parent's U/V/W tests and linear ones use the X/Y/Z tests. Any
        // other AxisId value reaches the final false.
        if (IsAngular)
        {
          switch (AxisId)
          {
            case AxisId.U: return myParent.CanShowBasicDimensionU(nominalFace, datumTarget);
            case AxisId.V: return myParent.CanShowBasicDimensionV(nominalFace, datumTarget);
            case AxisId.W: return myParent.CanShowBasicDimensionW(nominalFace, datumTarget);
          }
        }
        else
        {
          switch (AxisId)
          {
            case AxisId.U: return myParent.CanShowBasicDimensionX(nominalFace, datumTarget);
            case AxisId.V: return myParent.CanShowBasicDimensionY(nominalFace, datumTarget);
            case AxisId.W: return myParent.CanShowBasicDimensionZ(nominalFace, datumTarget);
          }
        }
        return false;
      }
    }

    /// <summary>
    /// Returns main nominal face
    /// </summary>
    /// <param name="nominalFace"></param>
    /// <returns></returns>
    public bool TryGetNominalFace(out INominalFace nominalFace)
    {
      // CheckUpdate runs before the cache is read, so an update that is pending clears stale
      // references first.
      nominalFace = null;
      CheckUpdate();
      if (cachedNominalFace == null)
      {
        // The moniker is resolved in this object's own context, and the result is kept until
        // Update or deletion.
        if (Definition.TryGetNominalFaceMoniker(out IMoniker<INominalFace> myCachedNominalFace))
        {
          if (myCachedNominalFace != null)
            cachedNominalFace = myCachedNominalFace.Resolve(Context);
        }
        // A face that resolves to nothing usable leaves the cache null, so every later call tries
        // to resolve it again.
        if (!cachedNominalFace.IsAlive())
          cachedNominalFace = null;
      }
      nominalFace = cachedNominalFace;
      return nominalFace != null;
    }

    /// <summary>
    /// Returns second nominal face
    /// </summary>
    /// <param name="nominalFace"></param>
    /// <returns></returns>
    public bool TryGetSecondNominalFace(out INominalFace nominalFace)
    {
      // Same lazy pattern as TryGetNominalFace, applied to the second face moniker and its cache.
      nominalFace = null;
      CheckUpdate();
      if (cachedSecondNominalFace == null)
      {
        if (Definition.TryGetSecondNominalFaceMoniker(out IMoniker<INominalFace> myCachedSecondNominalFace))
        {
          if (myCachedSecondNominalFace != null)
            cachedSecondNominalFace = myCachedSecondNominalFace.Resolve(Context);
        }
        if (!cachedSecondNominalFace.IsAlive())
          cachedSecondNominalFace = null;
      }
      nominalFace = cachedSecondNominalFace;
      return nominalFace != null;
    }

    /// <summary>
    /// Returns datum target
    /// </summary>
    /// <param name="datumTarget"></param>
    /// <returns></returns>
    public bool TryGetDatumTarget(out IDatumTarget datumTarget)
    {
      // Same lazy pattern as TryGetNominalFace, applied to the datum target moniker and its cache.
      datumTarget = null;
      CheckUpdate();
      if (cachedDatumTarget == null)
      {
        if (Definition.TryGetDatumTargetMoniker(out IMoniker<IDatumTarget> myCachedDatumTarget))
        {
          if (myCachedDatumTarget != null)
            cachedDatumTarget = myCachedDatumTarget.Resolve(Context);
        }
        if (!cachedDatumTarget.IsAlive())
          cachedDatumTarget = null;
      }
      datumTarget = cachedDatumTarget;
      return datumTarget != null;
    }
      
    /// <summary>
    /// Is related to instance true position CFS X
    /// </summary>
    public bool IsPatternStepX
    {
      // These flags have no setters; they are fixed when TryCreate builds the definition.
      get { return Definition.IsPatternStepX; }
    }

    /// <summary>
    /// Is related to instance true position CFS Y
    /// </summary>
    public bool IsPatternStepY
    {
      get { return Definition.IsPatternStepY; }
    }

    /// <summary>
    /// Is related to instance true position CFS Angle
    /// </summary>
    public bool IsPatternStepAngle
    {
      get { return Definition.IsPatternStepAngle; }
    }

    /// <summary>
    /// Is composite features of size basic diameter
    /// </summary>
    public bool IsCompositeFeatureRadius
    {
      get { return Definition.IsCompositeFeatureRadius; }
    }

    /// <summary>
    /// Is composite features of size basic width
    /// </summary>
    public bool IsCompositeFeatureWidth
    {
      get { return Definition.IsCompositeFeatureWidth; }
    }

    /// <summary>
    /// Is distance to axis
    /// </summary>
    public bool IsDistanceToAxis
    {
      get { return Definition.IsDistanceToAxis; }
    }

    /// <summary>
    /// Is step angle between datum axis target sets
    /// </summary>
    public bool IsDatumAxisTargetsSetsStepAngle
    {
      get { return Definition.IsDatumAxisTargetsSetsStepAngle; }
    }

    /// <inheritdoc />
    public double? Value
    {
      get
      {
        // Null is returned for an invalid dimension, for a geometry that fails to evaluate, and
        // for any combination not handled below. Angles are returned in radians.
        if (!IsValid)
          return null;
        List<IDerivedGeometry> sourceGeometries = new List<IDerivedGeometry>(DerivedGeometries);
        List<OblaLio.Geometry.IGeometry> derivedGeometries = new List<OblaLio.Geometry.IGeometry>();
        // Index of the last source that is a DatumReferenceFrameGeometry, or -1 if there is none.
        // The geometry at that index must be a line, and the other geometry of the pair is what it
        // is measured against.
        int datumLayerIndex = -1;
        int index = -1;
        foreach (var derivedGeometry in sourceGeometries)
        {
          index += 1;
          if (derivedGeometry is DatumReferenceFrameGeometry)
            datumLayerIndex = index;
          // Each geometry is evaluated in this object's own context.
          OblaLio.Geometry.IGeometry geometry = derivedGeometry.GetDerivedGeometry(Context, false);
          if (geometry != null)
            derivedGeometries.Add(geometry);
        }
        // Requiring equal counts keeps each index in the evaluated list aligned with its source,
        // which the datum index depends on.
        if (derivedGeometries.Count == 0 || sourceGeometries.Count != derivedGeometries.Count)
          return null;
        if (datumLayerIndex > -1)
        {
          // A datum-frame source is handled only in a pair; any other count gives null.
          if (derivedGeometries.Count == 2)
          {
            if (!(derivedGeometries[datumLayerIndex] is OblaLio.Geometry.ILine measuredLine))
              return (double?)null;
            if (IsAngular)
            {
              // The other index of the pair is 1 when the datum index is 0, and 0 otherwise.
              if (derivedGeometries[datumLayerIndex != 0 ? 0 : 1] is OblaLio.Geometry.IPlane plane)
              {
                // The line, taken over the parameter interval 0 to 1, is projected onto the plane,
                // and the angle between the line and its projection is its angle to the plane. A
                // line tilted 30 degrees from the plane gives about 0.5236 radians.
                var curve = OblaLio.Geometry.Line.ProjectToPlane(measuredLine, new OblaLio.Geometry.Interval(0, 1), plane);
                OblaLio.Geometry.Vector lineDirection = curve.EndPoint - curve.StartPoint;
                var datumDirection = lineDirection.Direction;
                if (OblaLio.Geometry.Vector.TryGetAngleBetween((measuredLine as OblaLio.Geometry.IHasDirection).Direction, datumDirection, out double angle))
                {
                  // The angle is folded into 0 to pi: a negative angle is negated, and one above
                  // pi becomes 2pi minus it, so 4.0 gives about 2.283. If TryGetAngleBetween
                  // fails, the method falls through to null.
                  if (angle < 0) angle = -angle;
                  if (angle > Math.PI) angle = 2 * Math.PI - angle;
                  return angle;
                }                  
              }
              else if (derivedGeometries[datumLayerIndex != 0 ? 0 : 1] is OblaLio.Geometry.ILine datumLine)
              {
                if (OblaLio.Geometry.Vector.TryGetAngleBetween((measuredLine as OblaLio.Geometry.IHasDirection).Direction, (datumLine as OblaLio.Geometry.IHasDirection).Direction, out double angle))
                {
                  if (angle < 0) angle = -angle;
                  if (angle > Math.PI) angle = 2 * Math.PI - angle;
                  return angle;
                }                  
              }
            }
            else
            {
              if (derivedGeometries[(datumLayerIndex != 0 ? 0 : 1)] is OblaLio.Geometry.ICircle datumCircle)
              {
                // For a circle whose direction is parallel to the line, its origin is projected
                // onto the line, and the result is the length along the line from the line's
                // origin to that foot. Example: a line through the origin along z and a circle
                // origin at (5,0,3) give a foot at (0,0,3) and the value 3.
                if ((measuredLine as OblaLio.Geometry.IHasDirection).Direction.IsParallelTo((datumCircle as OblaLio.Geometry.IHasDirection).Direction))
                {
                  var circleLinePosition = (datumCircle as OblaLio.Geometry.IHasOrigin).Origin;
                  var pntOnMeasuredLine = (measuredLine as OblaLio.Geometry.IHasCurve).ProjectPoint(circleLinePosition).Point;
                  OblaLio.Geometry.Vector distance = (measuredLine as OblaLio.Geometry.IHasOrigin).Origin - pntOnMeasuredLine;
                  return distance.Magnitude;
                }
                else
                {
                  // When the directions are not parallel, their cross product is the normal of a
                  // plane that contains the line. The circle origin is projected onto that plane
                  // and then onto the line, and the result is measured from the line's origin to
                  // that foot. Parallel directions never get here, so the cross product is never
                  // zero.
                  var p1 = (measuredLine as OblaLio.Geometry.IHasOrigin).Origin;
                  var d = OblaLio.Geometry.Vector.Cross((measuredLine as OblaLio.Geometry.IHasDirection).Direction, (datumCircle as OblaLio.Geometry.IHasDirection).Direction);
                  var plane = new OblaLio.Geometry.Plane(p1, d.Direction);
                  var pointOnPlane = plane.ProjectPoint((datumCircle as OblaLio.Geometry.IHasOrigin).Origin).Point;
                  var pntOnMeasuredLine = (measuredLine as OblaLio.Geometry.IHasCurve).ProjectPoint(pointOnPlane).Point;
                  OblaLio.Geometry.Vector distance = (measuredLine as OblaLio.Geometry.IHasOrigin).Origin - pntOnMeasuredLine;
                  return distance.Magnitude;
                }
              }
              else if (derivedGeometries[(datumLayerIndex != 0 ? 0 : 1)] is OblaLio.Geometry.ILine datumLine)
              {
                // Same two cases as for the circle, using the datum line's origin and direction.
                if ((measuredLine as OblaLio.Geometry.IHasDirection).Direction.IsParallelTo((datumLine as OblaLio.Geometry.IHasDirection).Direction))
                {
                  var linePosition = (datumLine as OblaLio.Geometry.IHasOrigin).Origin;
                  var pntOnMeasuredLine = (measuredLine as OblaLio.Geometry.IHasCurve).ProjectPoint(linePosition).Point;
                  OblaLio.Geometry.Vector distance = (measuredLine as OblaLio.Geometry.IHasOrigin).Origin - pntOnMeasuredLine;
                  return distance.Magnitude;
                }
                else
                {
                  var p1 = (measuredLine as OblaLio.Geometry.IHasOrigin).Origin;
                  var d = OblaLio.Geometry.Vector.Cross((measuredLine as OblaLio.Geometry.IHasDirection).Direction, (datumLine as OblaLio.Geometry.IHasDirection).Direction);
                  var plane = new OblaLio.Geometry.Plane(p1, d.Direction);
                  var pointOnPlane = plane.ProjectPoint((datumLine as OblaLio.Geometry.IHasOrigin).Origin).Point;
                  var pntOnMeasuredLine = (measuredLine as OblaLio.Geometry.IHasCurve).ProjectPoint(pointOnPlane).Point;
                  OblaLio.Geometry.Vector distance = (measuredLine as OblaLio.Geometry.IHasOrigin).Origin - pntOnMeasuredLine;
                  return distance.Magnitude;
                }
              }
              else if (derivedGeometries[(datumLayerIndex != 0 ? 0 : 1)] is OblaLio.Geometry.IPlane datumPlane)
              {
                // Direction parallel to the plane's direction: the result is the distance from the
                // line's origin to its projection on the plane.
                if ((measuredLine as OblaLio.Geometry.IHasDirection).Direction.IsParallelTo((datumPlane as OblaLio.Geometry.IHasDirection).Direction))
                {
                  var linePosition = (measuredLine as OblaLio.Geometry.IHasOrigin).Origin;
                  var pntOnPlane = (datumPlane as OblaLio.Geometry.IHasSurface).ProjectPoint(linePosition).Point;
                  OblaLio.Geometry.Vector distance = (measuredLine as OblaLio.Geometry.IHasOrigin).Origin - pntOnPlane;
                  return distance.Magnitude;
                }
                else if (IsDistanceToAxis)
                {
                  // For a distance to axis, a perpendicular direction is measured the same way;
                  // any other angle gives null.
                  if ((measuredLine as OblaLio.Geometry.IHasDirection).Direction.IsPerpendicularTo((datumPlane as OblaLio.Geometry.IHasDirection).Direction))
                  {
                    var linePosition = (measuredLine as OblaLio.Geometry.IHasOrigin).Origin;
                    var pntOnPlane = (datumPlane as OblaLio.Geometry.IHasSurface).ProjectPoint(linePosition).Point;
                    OblaLio.Geometry.Vector distance = (measuredLine as OblaLio.Geometry.IHasOrigin).Origin - pntOnPlane;
                    return distance.Magnitude;
                  }
                }
              }
            }
          }
        }
        else
        {
          if (derivedGeometries.Count == 1)          
          {
            // A single circle gives its radius for a composite radius and its diameter otherwise.
            // Radius 2.5 gives 2.5 or 5.0. A single geometry of any other type gives null.
            if (derivedGeometries[0] is OblaLio.Geometry.ICircle cir)
              return IsCompositeFeatureRadius ? cir.Radius : 2 * cir.Radius;
          }
          else if (derivedGeometries.Count == 2)
          {
            var plane = new OblaLio.Geometry.IPlane[] { derivedGeometries[0] as OblaLio.Geometry.IPlane, derivedGeometries[1] as OblaLio.Geometry.IPlane };
            if (plane[0] != null && plane[1] != null)
            {
              // Two planes with parallel directions give the distance from the first plane's
              // origin to its projection on the second. Other pairs fall through to the circle
              // test.
              if (plane[0].Direction.IsParallelTo(plane[1].Direction))
              {                
                var point = (plane[0] as OblaLio.Geometry.IHasOrigin).Origin;
                var pntPlane = (plane[1] as OblaLio.Geometry.IHasSurface).ProjectPoint(point).Point;
                OblaLio.Geometry.Vector distance = point - pntPlane;
                return distance.Magnitude;
              }
            }
            var cylinder = new OblaLio.Geometry.ICircle[] { derivedGeometries[0] as OblaLio.Geometry.ICircle, derivedGeometries[1] as OblaLio.Geometry.ICircle };
            if (cylinder[0] != null && cylinder[1] != null)
            {
              if (cylinder[0].Direction.IsParallelTo(cylinder[1].Direction))
              {                
                // Two circles with parallel directions give the distance from the first origin to
                // the second circle's axis line. Example: origins (0,0,0) and (4,3,7) along z give
                // a foot at (4,3,0) and the value 5.
                var line = new OblaLio.Geometry.Line((cylinder[1] as OblaLio.Geometry.IHasOrigin).Origin, (cylinder[1] as OblaLio.Geometry.IHasDirection).Direction);
                var point = (cylinder[0] as OblaLio.Geometry.IHasOrigin).Origin;
                var pntLine = (line as OblaLio.Geometry.IHasCurve).ProjectPoint(point).Point;
                OblaLio.Geometry.Vector distance = point - pntLine;
                return distance.Magnitude;
              }
            }            
          }
        }
        return null;
      }
    }

    /// <inheritdoc />
    public double? LockedValue
    {
      get
      {
        // Stored in and read from the definition only; Value never uses it.
        return Definition.LockedValue;
      }
      set
      {
        Definition.LockedValue = value;
      }
    }
  }
}
