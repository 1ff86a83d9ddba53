/*
 * Base class for text runs that display a dimension's value, working out which units and precision
 * that text should use. The static TryGetData picks primary, alternate and secondary units from
 * one of two sources: the dimension itself when its parent works in small length units, otherwise
 * the display evaluation. It then applies precision overrides, either from a dimension
 * presentation found above that evaluation or from the caller's decimalPlaces and
 * largestDenominator, and finally sets the secondary units' precision relative to the primary. The
 * instance TryGetData and TryGetUnits are thin wrappers around it. Geometry comes from the
 * dimension, and Determinants adds any thread or standard hole the text depends on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Collections;
using OblaLio.Annotations;
using Math = System.Math;

namespace OblaLio.Annotations
{
  [Serializable]
  public abstract class DimensionTextReferenceBase : TextReference, IDimensionGeometryProvider
  {
    public static readonly string ToleranceTag = "Tolerance";
    public static readonly string SuffixTag = "Suffix";
    public static readonly string PrefixTag = "Prefix";
    public static readonly string ValueTag = "Value";
    public static readonly string ToleranceValueTag = "ToleranceValue";
    public static readonly string ArcLengthTag = "ArcLength";
    public static readonly string ValueContentsTag = "ValueContents";

    public static readonly string PlusTag = "+";
    public static readonly string MinusTag = "-";

    protected DimensionTextReferenceBase()
    {
    }

    public DimensionTextReferenceBase(IDimension reference, bool useSecondarySettings)
      : base(reference)
    {
      // The base constructor has already run with reference by the time this check executes.
      Argument.IsNotNull("reference", reference);
      this.useSecondarySettings = useSecondarySettings;
    }

    public DimensionTextReferenceBase(IDimension reference, string tag, bool useSecondarySettings)
      : base(reference, tag)
    {
      Argument.IsNotNull("reference", reference);
      this.useSecondarySettings = useSecondarySettings;
    }

    /// <summary>
    /// Copies the secondary-settings flag so the copy formats with the same unit choice as the
    /// source.
    /// </summary>
    public DimensionTextReferenceBase(DimensionTextReferenceBase other, IReferenceTextRun parent)
      : base(other, parent)
    {
      useSecondarySettings = other.useSecondarySettings;
    }

    private bool useSecondarySettings = false;
    protected bool UseSecondarySettings { get { return useSecondarySettings; } }

    /// <summary>
    /// Null when Reference is not an IDimension; the static TryGetData and CalculateGeometry both
    /// accept a null dimension.
    /// </summary>
    protected IDimension Dimension { get { return Reference as IDimension; } }

    #region Fetch Data

    /// <summary>
    /// Uses this run's dimension together with ParentEvaluation, which decides display units when
    /// the dimension's parent is not in small units.
    /// </summary>
    protected virtual bool TryGetData(out IDimension dimension, out DimensionTolerance tol, out IUnits units, out IUnits alternateUnits, out IUnits secunits, out IEvaluation displayEval, out bool isProxy, out bool primaryUnitsAreDifferentThanOriginal, out bool secondaryUnitsAreDifferentThanOriginal, ref int? decimalPlaces, ref int? largestDenominator)
    { 
      return TryGetData(Dimension, ParentEvaluation, out dimension, out tol, out units, out alternateUnits, out secunits, out displayEval, out isProxy, out primaryUnitsAreDifferentThanOriginal, out secondaryUnitsAreDifferentThanOriginal, ref decimalPlaces, ref largestDenominator);
    }

    /// <summary>
    /// Discards every output except units and the three flags, and returns true only when data was
    /// fetched and primary units were found.
    /// </summary>
    public static bool TryGetUnits(IDimension referenceDimension, IEvaluation parentEvaluation, out IUnits units, out bool isProxy, out bool primaryUnitsDiffer, out bool secondaryUnitsDiffer)
    {
      IDimension dimension;
      DimensionTolerance tol;
      IUnits alternateUnits;
      IUnits secunits;
      IEvaluation displayEval;
      int? decimalPlaces = null;
      int? largestDenominator = null;
      bool result = TryGetData(referenceDimension, parentEvaluation, out dimension, out tol, out units, out alternateUnits, out secunits, out displayEval, out isProxy, out primaryUnitsDiffer, out secondaryUnitsDiffer, ref decimalPlaces, ref largestDenominator);
      return result && units != null;
    }

    /// <summary>
    /// Looks for the units parent first through a view frame's live source part, then through a
    /// datum parent; any other parent gives false.
    /// </summary>
    protected static bool IsDimensionParentInSmallUnits(IDimension dimension)
    {
      if (dimension == null)
        return false;
      IHasEvaluationWithUnits<IObjectUnits> unitsParent = null;
      IViewAnnotationFrameNewBase viewFrame = dimension.Parent as IViewAnnotationFrameNewBase;
      IPart sourcePart;
      if (viewFrame.IsAlive() && (sourcePart = viewFrame.Source).IsAlive())
      {
        unitsParent = sourcePart.GetEffectiveUnitsParent();
      }
      else
      {
        IDatum datum = dimension.Parent as IDatum;
        if (datum != null)
          unitsParent = datum.GetEffectiveUnitsParent();
      }
      return unitsParent != null && unitsParent.DemandUnitsEval.Units.IsLengthScaleSmall;
    }

    public static bool TryGetData(IDimension referenceDimension, IEvaluation parentEvaluation, out IDimension dimension, out DimensionTolerance tol, out IUnits units, out IUnits alternateUnits, out IUnits secunits, out IEvaluation displayEval, out bool isProxyDimensionReference, out bool primaryUnitsAreDifferentThanOriginal, out bool secondaryUnitsAreDifferentThanOriginal, ref int? decimalPlaces, ref int? largestDenominator)
    {
      dimension = referenceDimension;
      displayEval = parentEvaluation;
      IPart dimensionPart = null;
      if (dimension != null)
        dimensionPart = dimension.GetParent<IPart>();
      IPart ownerPart = null;
      if (displayEval != null)
        ownerPart = displayEval.GetParent<IPart>();
      // A dimension that belongs to a part, shown through an evaluation with no part above it, is
      // treated as a proxy reference.
      isProxyDimensionReference = false;
      if (dimensionPart != null && ownerPart == null)
        isProxyDimensionReference = true;

      
      primaryUnitsAreDifferentThanOriginal = false;
      secondaryUnitsAreDifferentThanOriginal = false;

      // A null dimension gets DimensionTolerance.None, and the method still fills every output
      // before returning false at the end.
      tol = dimension == null ? DimensionTolerance.None : dimension.Tolerance;
      // Small-unit parents take display units from the dimension itself; otherwise the display
      // evaluation decides them.
      if (IsDimensionParentInSmallUnits(dimension))
      {
        DimensionTextHelper.GetDimensionDisplayUnits(dimension, null, out units, out alternateUnits, out secunits);
      }
      else
      {
        DimensionTextHelper.GetDimensionDisplayUnits(null, displayEval, out units, out alternateUnits, out secunits);
      }

      // actualUnits are the dimension's own units; the two flags compare only UnitsType, not
      // precision.
      IUnits actualUnits, unused;
      DimensionTextHelper.GetDimensionDisplayUnits(dimension, null, out actualUnits, out unused);
      if (units != null && actualUnits != null && units.UnitsType != actualUnits.UnitsType)
        primaryUnitsAreDifferentThanOriginal = true;

      if (secunits != null && actualUnits != null && secunits.UnitsType != actualUnits.UnitsType)
        secondaryUnitsAreDifferentThanOriginal = true;

      // The secondary-minus-primary precision gap is taken before any override, so it survives
      // them: secondary 3 places and primary 2 gives 1, and a primary later raised to 4 yields
      // secondary 5.
      int unitsDifferential = 0;
      if (units != null && secunits != null)
        unitsDifferential = secunits.LengthProperties.DecimalPlaces - units.LengthProperties.DecimalPlaces;

      if (units != null && displayEval != null)
      {
        var dimPres = displayEval.GetParentOrSelf<IDimensionPresentation>();
        if (dimPres != null)
        {
          // An invalid presentation stops here with false, leaving units without presentation
          // overrides and secunits unadjusted.
          if (!dimPres.CalculateDisplay().IsValid)
            return false;

          // The caller's decimalPlaces is overwritten with the presentation's value, which may be
          // null.
          decimalPlaces = dimPres.DecimalPlaces;
          if (dimPres.DecimalPlaces == null && dimPres is ISSDimensionPresentation)
          {
            var newUnits = units.CreateLocalCopy();
            // Derives places from the magnitude of the value in display units: a value times
            // factor of 0.0025 gives Log10 about -2.6, rounded to -3, negated to 3, plus 1 gives
            // 4.
            int displayPlaces = -(int)Math.Round(Math.Log10((dimPres.Dimension.Value * newUnits.LengthProperties.Factor))) + 1;
            // Capped at 12, and the Max below never lowers the precision the units already have.
            displayPlaces = Math.Min(displayPlaces, 12);               
            newUnits.LengthProperties.DecimalPlaces = Math.Max(newUnits.LengthProperties.DecimalPlaces, displayPlaces);
            units = newUnits;
          }
          else
          {
            // Each override edits the object returned by CreateLocalCopy and then replaces units
            // with it, so the units object passed in is not edited here.
            if (dimPres.DecimalPlaces != null)
            {
              var newUnits = units.CreateLocalCopy();
              newUnits.LengthProperties.DecimalPlaces = dimPres.DecimalPlaces.Value;
              newUnits.LengthProperties.AngularPrecision = dimPres.DecimalPlaces.Value;
              units = newUnits;
            }
            // Largest denominator only matters for English units; for other units the caller's
            // largestDenominator is left as passed in.
            if (units.UnitsType == UnitsType.English)
            {
              largestDenominator = dimPres.LargestDenominator;
              if (dimPres.LargestDenominator != null)
              {
                var newUnits = units.CreateLocalCopy();
                newUnits.LengthProperties.LargestDenominator = dimPres.LargestDenominator.Value;
                units = newUnits;
              }
            }
          }         
        }
        else
        {
          // With no presentation above the evaluation, the caller's ref values act as the
          // overrides.
          if (decimalPlaces != null)
          {
            var newUnits = units.CreateLocalCopy();
            newUnits.LengthProperties.DecimalPlaces = decimalPlaces.Value;
            newUnits.LengthProperties.AngularPrecision = decimalPlaces.Value;
            units = newUnits;
          }
          if (units.UnitsType == UnitsType.English && largestDenominator != null )
          {
            var newUnits = units.CreateLocalCopy();
            newUnits.LengthProperties.LargestDenominator = largestDenominator.Value;
            units = newUnits;
          }       
        }
      }

      // Secondary units lose their symbols and follow the primary precision plus the earlier gap,
      // and take the primary's UseTightTolerance setting.
      if (secunits != null)
      {
        var newUnits = secunits.CreateLocalCopy();
        newUnits.SymbolDisplay = false;
        newUnits.AnnotationSymbolDisplay = false;
        newUnits.LengthProperties.DecimalPlaces = units.LengthProperties.DecimalPlaces + unitsDifferential;
        newUnits.LengthProperties.AngularPrecision = units.LengthProperties.DecimalPlaces + unitsDifferential;
        newUnits.UseTightTolerance = units.UseTightTolerance;
        secunits = newUnits;
      }


      // True whenever a dimension exists, even if no units were found.
      return dimension != null;
    }

    #endregion

    #region IDimensionGeometryProvider Members

    public IDimensionGeometryData CalculateGeometry()
    {
      return CalculateGeometry( Dimension );
    }

    public virtual IDimensionGeometryData CalculateGeometry( IDimension dim )
    {
      // A missing dimension gives the shared InvalidDimensionData instance instead of null.
      return dim == null ? InvalidDimensionData.Instance : dim.CalculateGeometry();
    }

    #endregion

    #region Determinants
    public override ICollection<IEvaluation> Determinants
    {
      get
      {
        ICollection<IEvaluation> dets = base.Determinants;
        IDimension dim = Dimension;
        INominalThread nominalThread;
        string note;
        // A thread designation found for the dimension makes its nominal thread a determinant, so
        // changes to it affect this text.
        if (DimensionTextHelper.GetPossibleDimensionThreadDesignation(dim, out nominalThread, out note) && nominalThread != null)
          dets = CompoundCollection<IEvaluation>.Create(dets, nominalThread);

        IDiameterDimension chamfer = dim as IDiameterDimension;
        INominalHole hole;
        // Diameter dimensions showing a hole callout also depend on the standard hole they resolve
        // to.
        if (chamfer != null && chamfer.ShowHoleCallout && chamfer.GetStandardHole(out hole))
          dets = CompoundCollection<IEvaluation>.Create(dets, hole);
        return dets;
      }
    }
    #endregion
  }
}
