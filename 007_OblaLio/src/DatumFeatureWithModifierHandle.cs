using OblaLio;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using System.Collections.Generic;
using OblaLio.Properties;

namespace OblaLio
{
  /// <summary>
  /// A moniker for a <see cref="DatumFeatureWithModifierHandle"/>.
  /// </summary>
  /// <typeparam name="TEvaluation">The expected type of resolved evaluations.</typeparam>
  [System.Serializable]
  public class DatumFeatureWithModifierHandleMoniker<TEvaluation> : FeatureControlFrameSymbolElementHandleMoniker<TEvaluation>
      where TEvaluation : class, IEvaluation
  {
    private IDatumFeatureWithModifier datumFeatureWithModifier;

    /// <summary>
    /// Creates an empty moniker.
    /// </summary>
    protected DatumFeatureWithModifierHandleMoniker()
    {
    }

    /// <summary>
    /// Creates a new moniker.
    /// </summary>
    public DatumFeatureWithModifierHandleMoniker(IMoniker<IFeatureControlFrameSymbol> featureControlFrameSymbolMoniker, IDatumFeatureWithModifier datumFeatureWithModifier)
      : base(featureControlFrameSymbolMoniker)
    {
      this.datumFeatureWithModifier = datumFeatureWithModifier;
    }

    /// <summary>
    /// Determines whether the specified <see cref="object"/> is equal to the current <see cref="DatumFeatureWithModifierHandleMoniker{TEvaluation}"/>.
    /// </summary>
    /// <param name="obj">The object to compare with the current <see cref="DatumFeatureWithModifierHandleMoniker{TEvaluation}"/>.</param>
    /// <returns>
    /// true if the specified object  is equal to the current <see cref="DatumFeatureWithModifierHandleMoniker{TEvaluation}"/>; otherwise, false.
    /// </returns>
    public override bool Equals(object obj)
    {
      DatumFeatureWithModifierHandleMoniker<TEvaluation> that = obj as DatumFeatureWithModifierHandleMoniker<TEvaluation>;
      if (that == null) return false;
      return (
        base.Equals(obj) &&
        datumFeatureWithModifier == that.datumFeatureWithModifier
      );
    }

    /// <summary>
    /// Serves as a hash function for a particular type.
    /// </summary>
    /// <returns>
    /// A hash code for the current <see cref="T:System.Object"/>.
    /// </returns>
    public override int GetHashCode()
    {
      return
          base.GetHashCode() ^
            datumFeatureWithModifier.GetHashCode();
    }

    /// <summary>
    /// Resolves this moniker into the target it represents.
    /// </summary>
    /// <param name="context">The context to resolve the moniker in.</param>
    /// <returns>The resolved target or null if the moniker cannot be resolved in the provided context.</returns>
    public override IEvaluation Resolve(IEvalContext context)
    {
      IFeatureControlFrameSymbol featureControlFrameSymbol = FeatureControlFrameSymbolMoniker.Resolve(context);
      if (featureControlFrameSymbol == null) return null;
      return new DatumFeatureWithModifierHandle(featureControlFrameSymbol, datumFeatureWithModifier);
    }

    /// <summary>
    /// Resolves this moniker into all possible matching targets.
    /// </summary>
    /// <param name="context">The context to resolve the moniker in.</param>
    /// <returns>A list of resolved targets.</returns>
    public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
    {
      return CollectionHelper.ConvertAll<IFeatureControlFrameSymbol, IEvaluation>(FeatureControlFrameSymbolMoniker.ResolveSurvivors(context),
        featureControlFrameSymbol => new DatumFeatureWithModifierHandle(featureControlFrameSymbol, datumFeatureWithModifier));
    }

    /// <summary>
    /// Converts this moniker into a moniker of a different type.
    /// </summary>
    /// <typeparam name="TOtherEvaluation">The new moniker type.</typeparam>
    /// <returns>A typed version of this moniker.</returns>
    public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
    {
      return new DatumFeatureWithModifierHandleMoniker<TOtherEvaluation>(FeatureControlFrameSymbolMoniker, datumFeatureWithModifier);
    }
  }

  /// <summary>
  /// A handle to a datum feature with modifier element in a feature control frame symbol.
  /// </summary>
  public class DatumFeatureWithModifierHandle : FeatureControlFrameSymbolElementHandle, IDatumFeatureWithModifierHandle
  {
    private IDatumFeatureWithModifier datumFeatureWithModifier;

    private OblaLio.Annotations.IText text;

    /// <summary>
    /// Tooltip strings are read from resources once per process, when the type is first used.
    /// </summary>
    private static string tooltipTitleDRFDefinition = Resources.TooltipTitleDRFDefinition;
    private static string tooltipPrimaryDatumFeatureReference = Resources.TooltipPrimaryDatumFeatureReference;
    private static string tooltipSecondaryDatumFeatureReference = Resources.TooltipSecondaryDatumFeatureReference;
    private static string tooltipTertiaryDatumFeatureReference = Resources.TooltipTertiaryDatumFeatureReference;

    /// <summary>
    /// Both indexes are computed lazily and cached; -1 means the datum feature was not found in any
    /// datum reference.
    /// </summary>
    private int? indexInDatumSystem; // The index of this datum feature with modifier in the datum system.
    private int? indexInDatumReference; // The index of this datum feature with modifier in the datum reference.
    /// <summary>
    /// Filled in as a side effect of IndexInDatumReference; it stays 0 until that getter has found
    /// this datum feature.
    /// </summary>
    private int datumFeaturesInDatumReferenceCount;
    /// <summary>
    /// Also filled in by IndexInDatumReference, and only for the last datum feature of a datum
    /// reference in a customized reference frame.
    /// </summary>
    private string designatedDegreesOfFreedom = string.Empty;

    private Point3D? origin;

    /// <summary>
    /// Constructs a new <see cref="DatumFeatureWithModifierHandle"/>.
    /// </summary>
    /// <param name="parent">The parent feature control frame presentation.</param>
    /// <param name="datumFeatureWithModifier">The datum feature with modifier this handle will reference.</param>
    public DatumFeatureWithModifierHandle(IFeatureControlFrameSymbol parent, IDatumFeatureWithModifier datumFeatureWithModifier)
      : base(parent)
    {
      this.datumFeatureWithModifier = datumFeatureWithModifier;

      text = OblaLio.Annotations.Text.MakeText(this, false, true);
      text.SetFontProperties(new FontProperties(this.Parent.TextProperties));
      // DatumFeatureWithModifierString reads IndexInDatumReference, which fills in the count and
      // the degrees-of-freedom suffix used here and below.
      text.InsertText(1, DatumFeatureWithModifierString);

      double margin = Parent.TextProperties.FontSize / 2.0;

      ITextProperties textProperties = text.Properties;

      IParagraphLine line = text.Paragraphs[0].Lines[0];

      // Compound datum references such as A-B share one cell, so only the first feature gets a
      // left margin.
      textProperties.LeftMargin = IndexInDatumReference == 0 ? margin : 0.0;
      // Only the last feature of its datum reference gets a right margin; if the feature is not
      // found, -1 gives neither margin.
      textProperties.RightMargin = IndexInDatumReference >= 0 && datumFeaturesInDatumReferenceCount - IndexInDatumReference == 1 ? margin : 0.0;
      textProperties.SpaceAfter = margin - line.Descent - line.Gap;
      textProperties.SpaceBefore = margin;
    }

    /// <summary>
    /// Determines whether the specified <see cref="DatumFeatureWithModifierHandle"/> is equal to the current <see cref="DatumFeatureWithModifierHandle"/>.
    /// </summary>
    /// <returns>
    /// true if the specified object  is equal to the current <see cref="DatumFeatureWithModifierHandle"/>; otherwise, false.
    /// </returns>
    /// <param name="obj">The object to compare with the current <see cref="DatumFeatureWithModifierHandle"/>.</param>
    /// <filterpriority>2</filterpriority>
    public override bool Equals(object obj)
    {
      if (!(obj is DatumFeatureWithModifierHandle))
        return false;

      DatumFeatureWithModifierHandle that = (DatumFeatureWithModifierHandle)obj;
      // Handles are equal when they have the same parent and the same datum feature by reference;
      // GetHashCode stays the base hash, so it must not depend on more than this.
      if (that.Parent != this.Parent)
        return false;
      return (this.datumFeatureWithModifier == that.datumFeatureWithModifier);
    }

    /// <summary>
    /// Serves as a hash function for a particular type.
    /// </summary>
    /// <returns>
    /// A hash code for the current <see cref="T:System.Object"/>.
    /// </returns>
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    /// <summary>
    /// Gets the moniker for this handle.
    /// </summary>
    /// <typeparam name="TEvaluation">The expected type of the resolved moniker.</typeparam>
    /// <param name="sourceContext">The context these targets are being resolved from.</param>
    /// <returns>A generated moniker.</returns>
    protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
    {
      return new DatumFeatureWithModifierHandleMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), datumFeatureWithModifier);
    }

    /// <summary>
    /// Gets or sets the value represented by this handle.
    /// </summary>
    public IDatumFeatureWithModifier DatumFeatureWithModifier
    {
      get { return datumFeatureWithModifier; }
      // Changing the datum feature does not refresh the text or the cached indexes built from the
      // earlier one.
      set { datumFeatureWithModifier = value; }
    }

    /// <summary>
    /// Gets the part of the feature control frame symbol that reads the datum feature with modifier.
    /// </summary>
    public OblaLio.Annotations.IText Text
    {
      get { return text; }
    }

    /// <summary>
    /// Gets the index of this datum feature with modifier in the datum system.
    /// </summary>
    /// <remarks>
    /// Returns -1 if not found.
    /// </remarks>
    public int IndexInDatumSystem
    {
      get
      {
        if (!indexInDatumSystem.HasValue)
        {
          int datumSystemIndex = 0;
          // Counts datum references, not features, so every feature in the secondary reference
          // gets index 1.
          foreach (IDatumReference datumReference in Parent.FeatureControlFrame.DatumSystem.DatumReferences)
          {
            foreach (IDatumFeatureWithModifier dfm in datumReference)
            {
              if (dfm == this.datumFeatureWithModifier)
              {
                return (this.indexInDatumSystem = datumSystemIndex).Value;
              }
            }
            datumSystemIndex++;
          }
          this.indexInDatumSystem = -1;
        }
        return this.indexInDatumSystem.Value;
      }
    }

    /// <summary>
    /// Gets the index of this datum feature with modifier in the datum reference.
    /// </summary>
    /// <remarks>
    /// Returns -1 if not found.
    /// </remarks>
    public int IndexInDatumReference
    {
      get
      {
        if (!indexInDatumReference.HasValue)
        {
          var parentFCF = Parent.FeatureControlFrame;
          var standard = parentFCF.Standard;
          var datumSystem = parentFCF.DatumSystem;

          int datumReferenceIndex = 0;
          foreach (IDatumReference datumReference in datumSystem.DatumReferences)
          {
            int datumFeatureIndex = 0;
            foreach (IDatumFeatureWithModifier dfm in datumReference)
            {
              if (dfm == this.datumFeatureWithModifier)
              {
                datumFeaturesInDatumReferenceCount = datumReference.Count;

                // The degrees-of-freedom suffix is attached once per datum reference, after its
                // last feature.
                if (datumFeatureIndex == datumFeaturesInDatumReferenceCount - 1) // Last datum feature with modifier in datum reference
                {
                  var dr = datumSystem.DatumReferenceFrame;
                  if (dr.IsCustomized)
                  {
                    // Only the primary, secondary and tertiary references (0, 1, 2) carry a
                    // suffix; any later one gets none.
                    switch (datumReferenceIndex)
                    {
                      case 0:
                        // ASME takes the constrained degrees-of-freedom string as it is; ISO
                        // builds it from the [PL], [SL], [PT] and >< flags, which can combine.
                        if (standard == GDTStandard.ASME)
                          designatedDegreesOfFreedom = dr.DegreesOfFreedomConstrainedByPrimary(false);
                        else if (standard == GDTStandard.ISO)
                        {
                          if (dr.OnlyPlaneIsNeededFromPrimary)
                            designatedDegreesOfFreedom += "[PL]";
                          if (dr.OnlyStraightLineIsNeededFromPrimary)
                            designatedDegreesOfFreedom += "[SL]";
                          if (dr.OnlyPointIsNeededFromPrimary)
                            designatedDegreesOfFreedom += "[PT]";
                          if (dr.PrimaryForOrientationConstraintOnly)
                            designatedDegreesOfFreedom += "><";
                        }
                        break;
                      case 1:
                        if (standard == GDTStandard.ASME)
                          designatedDegreesOfFreedom = dr.DegreesOfFreedomConstrainedBySecondary(false);
                        else if (standard == GDTStandard.ISO)
                        {
                          if (dr.OnlyPlaneIsNeededFromSecondary)
                            designatedDegreesOfFreedom += "[PL]";
                          if (dr.OnlyStraightLineIsNeededFromSecondary)
                            designatedDegreesOfFreedom += "[SL]";
                          if (dr.OnlyPointIsNeededFromSecondary)
                            designatedDegreesOfFreedom += "[PT]";
                          if (dr.SecondaryForOrientationConstraintOnly)
                            designatedDegreesOfFreedom += "><";
                        }
                        break;
                      case 2:
                        if (standard == GDTStandard.ASME)
                          designatedDegreesOfFreedom = dr.DegreesOfFreedomConstrainedByTertiary(false);
                        else if (standard == GDTStandard.ISO)
                        {
                          if (dr.OnlyPlaneIsNeededFromTertiary)
                            designatedDegreesOfFreedom += "[PL]";
                          if (dr.OnlyStraightLineIsNeededFromTertiary)
                            designatedDegreesOfFreedom += "[SL]";
                          if (dr.OnlyPointIsNeededFromTertiary)
                            designatedDegreesOfFreedom += "[PT]";
                          if (dr.TertiaryForOrientationConstraintOnly)
                            designatedDegreesOfFreedom += "><";
                        }
                        break;
                    }

                    // IsCustomized is always true here, so under ASME the suffix is always
                    // bracketed, giving "[]" when the string is empty.
                    if (designatedDegreesOfFreedom.Length > 0 || dr.IsCustomized)
                    {
                      if (standard == GDTStandard.ASME)
                        designatedDegreesOfFreedom = "[" + designatedDegreesOfFreedom + "]";
                    }
                  }
                }

                // The cached result is returned from inside the loops, so the -1 below is stored
                // only when nothing matches.
                return (this.indexInDatumReference = datumFeatureIndex).Value;
              }
              datumFeatureIndex++;
            }
            datumReferenceIndex++;
          }
          this.indexInDatumReference = -1;
        }
        return this.indexInDatumReference.Value;
      }
    }

    /// <summary>
    /// Gets the first position on the baseline of text that starts the datum feature with modifier.
    /// </summary>
    public override Point3D Origin
    {
      get
      {
        if (!origin.HasValue)
        {
          // The x position is the symbol width plus the tolerance column width plus the widths of
          // the earlier datum handles in presentation order.
          double currentWidthSummation = Parent.Presentation.GeometricCharacteristicSymbolHandle.Width +
                                         Parent.Presentation.ToleranceValueHandle.Width;

          // Datum cells share the top row with the main tolerance value, above the stacked
          // feature-relating rows.
          double featureRelatingToleranceZoneFrameworkWidth = Parent.FeatureControlFrame.FeatureRelatingToleranceZoneFrameworksCount * text.Height;

          foreach (IDatumFeatureWithModifierHandle dfm in Parent.Presentation.DatumFeatureWithModifierHandles)
          {
            // If this handle is not in the presentation list, every sibling width is added up.
            if (dfm == this)
              break;
            currentWidthSummation += dfm.Width;
          }

          origin = Point3D.Origin + (currentWidthSummation) * Direction.DirX + (featureRelatingToleranceZoneFrameworkWidth) * Direction.DirY;
          text.Origin = origin.Value;
        }
        return origin.Value;
      }
    }

    /// <summary>
    /// Gets the width required for rendering the datum feature with modifier part of the symbol.
    /// </summary>
    public override double Width
    {
      get { return Text.Width; }
    }

    /// <summary>
    /// Gets the height required for rendering the datum feature with modifier part of the symbol.
    /// </summary>
    public override double Height
    {
      get { return Text.Height; }
    }

    /// <summary>
    /// Attempts to get a valid FeatureControlFrameSymbolElementHandle of this FeatureControlFrameSymbolElementHandle, or its parents.
    /// </summary>
    /// <typeparam name="T">Type of IFeatureControlFrameSymbolElementHandle to search for.</typeparam>
    /// <param name="validFeatureControlFrameSymbolElementHandle">Valid FeatureControlFrameSymbolElementHandle when TRUE is returned.</param>
    /// <returns>True when a valid FeatureControlFrameSymbolElementHandle was found.</returns>
    public override bool TryFindValidFeatureControlFrameSymbolElementHandle<T>(out T validFeatureControlFrameSymbolElementHandle)
    {
      validFeatureControlFrameSymbolElementHandle = default(T);
      if (Parent.IsDeleted)
        return false;

      if (IsValid)
      {
        validFeatureControlFrameSymbolElementHandle = this as T;
        return true;
      }
      else
      {
        foreach (IDatumFeatureWithModifierHandle dfmt in Parent.Presentation.DatumFeatureWithModifierHandles)
        {
          // An invalid handle is matched again by datum feature reference against the
          // presentation's current handles.
          if (dfmt.DatumFeatureWithModifier == this.datumFeatureWithModifier)
          {
            validFeatureControlFrameSymbolElementHandle = dfmt as T;
            return true;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Gets the tool tip for this specific element.
    /// </summary>
    public override string Tooltip
    {
      get
      {
        string tooltip = string.Empty;
        // IndexInDatumSystem 0, 1 and 2 select the primary, secondary and tertiary texts; any
        // other index, including -1, gives an empty tooltip text.
        if (IndexInDatumSystem == 0)
          tooltip = tooltipPrimaryDatumFeatureReference;
        else if (IndexInDatumSystem == 1)
          tooltip = tooltipSecondaryDatumFeatureReference;
        else if (IndexInDatumSystem == 2)
          tooltip = tooltipTertiaryDatumFeatureReference;

        return GetToolTip(tooltip);
      }
    }

    /// <summary>
    /// Gets the tooltip title for this specific element.
    /// </summary>
    public override string TooltipTitle
    {
      get { return tooltipTitleDRFDefinition; }
    }

    /// <summary>
    /// Indicates whether this handle is currently valid.
    /// </summary>
    public bool IsValid
    {
      get
      {
        if (Parent.IsDeleted)
          return false;
        foreach (IDatumFeatureWithModifierHandle dfm in Parent.Presentation.DatumFeatureWithModifierHandles)
        {
          if (dfm == this)
            return true;
        }
        return false;
      }
    }

    /// <summary>
    /// Gets the IEvaluation for this class
    /// </summary>
    public IEvaluation Evaluation
    {
      get
      {
        return this;
      }
    }

    private string DatumFeatureWithModifierString
    {
      get
      {
        string text = string.Empty;
        if (IndexInDatumReference > 0)
        {
          // Features after the first in a datum reference are joined with a hyphen, as in A-B.
          text += "-";
        }
        text += datumFeatureWithModifier.GetDatumFeatureWithModifierString(false) + designatedDegreesOfFreedom;
        return text;
      }
    }
  }
}
