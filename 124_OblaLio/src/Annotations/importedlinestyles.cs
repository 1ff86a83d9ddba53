/*
 * Translates line styles, line weights and leader arrowheads between imported drawing data and
 * OblaLio's own types. AddLineStyleDefinition registers imported definitions by name in a
 * per-instance dictionary. GetClosestOblaLioLineStyle resolves a name by checking fixed name sets
 * first, and only then compares the registered dash pattern against a static candidate table. Line
 * weights convert in both directions through static methods that scale integer weights by 0.00001
 * and match the result against a default or standard table. The arrow methods convert between
 * external arrow names, a composite property-page style, and a shape plus fill style pair.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.ConstraintSolver;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
  /// <summary>
  /// Only AddLineStyleDefinition and GetClosestOblaLioLineStyle use instance state; every other
  /// member is static and needs no instance.
  /// </summary>
  public class ImportedLineStyles  {

    /// <summary>
    /// Filled by AddLineStyleDefinition and read by GetClosestOblaLioLineStyle. Keys use the
    /// dictionary's default case-sensitive string comparison, unlike the case-insensitive name sets
    /// below.
    /// </summary>
    IDictionary<string, AutoCADLineStyle> importedLineStyles = new Dictionary<string, AutoCADLineStyle>();


    public ImportedLineStyles()
    {
    }


    /// <summary>
    /// Keeps the first definition registered under a name: a later call with the same name leaves
    /// the stored entry unchanged. numDashes is stored separately from dashes.Length, and both take
    /// part in pattern matching later.
    /// </summary>
    public void AddLineStyleDefinition(string name, string description, int numDashes, double[] dashes)
    {
      AutoCADLineStyle acadLineStyle;
      if (!importedLineStyles.TryGetValue(name, out acadLineStyle))
      {
        acadLineStyle = new AutoCADLineStyle(name, description, numDashes, dashes);
        importedLineStyles[name] = acadLineStyle;
      }
    }


    /// <summary>
    /// Each set maps to one LineStyle type through TryGetOblaLioNameFromAutoCADName. The sets are
    /// tried in the order declared there, so a name listed in two sets would resolve to the earlier
    /// one.
    /// </summary>
    private static readonly string[] DashedSet = { "ACAD_ISO02W100", "ACAD_ISO03W100", "DASHED", "DASHED2", "DASHEDX2" };
    private static readonly string[] HiddenSet = { "HIDDEN", "HIDDEN2", "HIDDENX2" };
    private static readonly string[] LongDashDottedSet = { "ACAD_ISO04W100", "DASHDOT", "DASHDOT2", "DASHDOTX2", "CENTER", "CENTER2", "CENTERX2" };
    private static readonly string[] LongDashDoubleDottedSet = { "ACAD_ISO05W100", "PHANTOM", "PHANTOM2", "PHANTOMX2" };
    private static readonly string[] DottedSet = { "ACAD_ISO07W100", "DOT", "DOT2", "DOTX2" };

    /// <summary>
    /// These fields must stay above AutoCADLineStyles. Static initializers run in textual order,
    /// and the table would otherwise capture null for the templates it references. The description
    /// is empty because matching compares only count and dash values.
    /// </summary>
    private static readonly AutoCADLineStyle DashedAutoCADLineStyle = new AutoCADLineStyle(LineStyle.DashedType, string.Empty, 2, new double[] { 0.5, -0.25 });
    private static readonly AutoCADLineStyle ISODashedAutoCADLineStyle = new AutoCADLineStyle(LineStyle.DashedType, string.Empty, 2, new double[] { 12, -3 });
    private static readonly AutoCADLineStyle HiddenAutoCADLineStyle = new AutoCADLineStyle(LineStyle.HiddenType, string.Empty, 2, new double[] { 0.25, -0.125 });
    private static readonly AutoCADLineStyle ISOLongDashDottedLineStyle = new AutoCADLineStyle(LineStyle.LongDashDottedType, string.Empty, 4, new double[] { 24, -3, 0, -3 });
    private static readonly AutoCADLineStyle ISOLongDashDoubleDottedLineStyle = new AutoCADLineStyle(LineStyle.LongDashDoubleDottedType, string.Empty, 6, new double[] { 24, -3, 0, -3, 0, -3 });
    private static readonly AutoCADLineStyle ISODottedLineStyle = new AutoCADLineStyle(LineStyle.DottedType, string.Empty, 2, new double[] { 0, -3 });

    /// <summary>
    /// Candidates for GetClosestOblaLioLineStyle, searched in this order. The first entry that
    /// matches both count and values supplies the result, so an identical pattern listed under two
    /// types resolves to the earlier one. Examples are {0.5,-0.25}, which is Dashed here and also
    /// appears as Hidden, and {0.25,-0.125}.
    /// </summary>
    private static readonly AutoCADLineStyle[] AutoCADLineStyles =
        {
      DashedAutoCADLineStyle,
      new AutoCADLineStyle(LineStyle.DashedType, string.Empty, 2, new double[] { 0.25, -0.125 }),
      new AutoCADLineStyle(LineStyle.DashedType, string.Empty, 2, new double[] { 1, -0.5 }),
      ISODashedAutoCADLineStyle,

      HiddenAutoCADLineStyle,
      new AutoCADLineStyle(LineStyle.HiddenType, string.Empty, 2, new double[] { 0.125, -0.0625 }),
      new AutoCADLineStyle(LineStyle.HiddenType, string.Empty, 2, new double[] { 0.5, -0.25 }),

      ISOLongDashDottedLineStyle,
      new AutoCADLineStyle(LineStyle.LongDashDottedType, string.Empty, 6, new double[] { 0.5, -0.25, 0, -0.25 }),
      new AutoCADLineStyle(LineStyle.LongDashDottedType, string.Empty, 6, new double[] { 0.25, -0.125, 0, -0.125 }),
      new AutoCADLineStyle(LineStyle.LongDashDottedType, string.Empty, 6, new double[] { 1, -0.5, 0, -0.5 }),

      ISOLongDashDoubleDottedLineStyle,
      new AutoCADLineStyle(LineStyle.LongDashDoubleDottedType, string.Empty, 6, new double[] { 1.25, -0.25, 0.25, -0.25, 0.25, -0.25 }), //origlength = 30
      new AutoCADLineStyle(LineStyle.LongDashDoubleDottedType, string.Empty, 6, new double[] { 0.625, -0.125, 0.125, -0.125, 0.125, -0.125 }),
      new AutoCADLineStyle(LineStyle.LongDashDoubleDottedType, string.Empty, 6, new double[] { 2.5, -0.5, 0.5, -0.5, 0.5, -0.5 }),

      ISODottedLineStyle,
      new AutoCADLineStyle(LineStyle.DottedType, string.Empty, 2, new double[] { 0, -0.25 }),
      new AutoCADLineStyle(LineStyle.DottedType, string.Empty, 2, new double[] { 0, -0.125 }),
      new AutoCADLineStyle(LineStyle.DottedType, string.Empty, 2, new double[] { 0, -0.5 })
    };


    /// <summary>
    /// Negative input is handled first: -3 is treated as 25, while -1 and every other negative
    /// value give LineWeight.None. Other input is scaled by 0.00001, so 25 becomes 0.00025. The
    /// first valid default weight that has a value equal to it under Accuracy.EqualDoubles is
    /// returned. Invalid entries and entries with no Weight value are skipped.
    /// </summary>
    public static LineWeight TryGetOblaLioLineWeight(int acadLineWeight)
    {
      if (acadLineWeight < 0)
      {
        if (acadLineWeight == -3) //defaults to read from acad variable
          return TryGetOblaLioLineWeight(25);
        else if (acadLineWeight == -1) //by block
          return LineWeight.None; 
        else
          return LineWeight.None; //could also be LineWeight.ByLayerNotDefault, but using None for now.
      }

      //acad lineweights are in 100ths of an mm.
      var lineWeight = acadLineWeight * 0.00001;

      foreach (var scWeight in LineWeight.DefaultWeights)
      {
        if (scWeight.IsValid)
        {
          if (scWeight.Weight.HasValue)
          {
            if (Accuracy.EqualDoubles(scWeight.Weight.Value, lineWeight))
            {
              return scWeight;
            }
          }

        }
      }

      // No default matched, so the scaled value becomes a custom weight; input 33, for example,
      // yields a weight of 0.00033.
      return new LineWeight(lineWeight);
    }


    /// <summary>
    /// Returns -1 when the weight is invalid or when LineWeight.TryGetEffectiveLineWeight cannot
    /// resolve it against settings. Otherwise only the effective width goes on to the nearest-match
    /// search; the fill weight and minimum width outputs are ignored.
    /// </summary>
    public static int TryGetClosestAutoCADLineWeight(LineWeight scLineWeight, IDetailSettings settings)
    {
      if (!scLineWeight.IsValid) return -1;

      double weightVal;
      double? fillWeight;
      double mimimumScreenPrintWidth;
      if (!LineWeight.TryGetEffectiveLineWeight(settings, scLineWeight, out weightVal, out fillWeight, out mimimumScreenPrintWidth))
        return -1;

      return TryGetClosestAutoCADLineWeightFromDouble(weightVal);
    }

    /// <summary>
    /// Returns the unscaled AutoCADStandardLineWeights entry whose value times 0.00001 is nearest
    /// to lineWeight, and an exact match under Accuracy.EqualDoubles returns at once. The strict
    /// comparison keeps the earlier, smaller entry on ties. Example: 0.00027 is 0.00002 from 25 and
    /// 0.00003 from 30, so 25 is chosen unless the tolerance already equates one of them. -1
    /// results only when no difference falls below 1000, for instance with NaN input.
    /// </summary>
    public static int TryGetClosestAutoCADLineWeightFromDouble(double lineWeight)
    {
      //find closest size
      double closestValue = 1000;
      int lastClosestWeightIndex = -1;
      for (var i = 0; i < AutoCADStandardLineWeights.Length; i++)
      {
        var autoCADWeight = 0.00001 * AutoCADStandardLineWeights[i];

        if (Accuracy.EqualDoubles(lineWeight, autoCADWeight))
        {
          // exact Matching
          return AutoCADStandardLineWeights[i];
        }
        else
        {
          //find the closest
          var diff = System.Math.Abs(autoCADWeight - lineWeight);
          if (diff < closestValue)
          {
            closestValue = diff;
            lastClosestWeightIndex = i;
          }
        }
      }

      if (lastClosestWeightIndex != -1)
        return AutoCADStandardLineWeights[lastClosestWeightIndex];

      return -1;
    }


    /// <summary>
    /// Maps through the style's SystemLineStyleType. A null style, an empty name, a StyleId that is
    /// not a SystemLineStyleId, Solid and any unlisted type all return Continuous.
    /// </summary>
    public static string TryGetAutoCADNameFromOblaLioName(ILineStyle lineStyle)
    {

      if (lineStyle == null) return ACAD_CONTINIOUS; //if there's no linestyle, assume continuous

      if (string.IsNullOrEmpty(lineStyle.Name))
        return ACAD_CONTINIOUS;

      var styleId = lineStyle.StyleId as SystemLineStyleId;

      if (styleId == null) return ACAD_CONTINIOUS;
      switch (styleId.Type)
      {
        case SystemLineStyleId.SystemLineStyleType.Solid: return ACAD_CONTINIOUS;
        case SystemLineStyleId.SystemLineStyleType.Dotted: return ACAD_ISO02W100;
        case SystemLineStyleId.SystemLineStyleType.Dashed: return ACAD_HIDDEN;
        case SystemLineStyleId.SystemLineStyleType.Hidden: return ACAD_ISO04W100;
        case SystemLineStyleId.SystemLineStyleType.LongDashDotted: return ACAD_ISO05W100;
        case SystemLineStyleId.SystemLineStyleType.LongDashDoubleDotted: return ACAD_ISO07W100;
        default: return ACAD_CONTINIOUS;
      }
    }

    /// <summary>
    /// Compares input against each set under the current culture, ignoring case. It returns the
    /// first matching type name, or an empty string, which GetClosestOblaLioLineStyle treats as no
    /// match. A null input matches nothing, because string.Compare orders null before any string.
    /// </summary>
    private static string TryGetOblaLioNameFromAutoCADName(string input)
    {
      foreach (var pattern in DashedSet)
      {
        if (string.Compare(pattern, input, true) == 0)
          return LineStyle.DashedType;
      }

      foreach (var pattern in HiddenSet)
      {
        if (string.Compare(pattern, input, true) == 0)
          return LineStyle.HiddenType;
      }

      foreach (var pattern in LongDashDottedSet)
      {
        if (string.Compare(pattern, input, true) == 0)
          return LineStyle.LongDashDottedType;
      }

      foreach (var pattern in LongDashDoubleDottedSet)
      {
        if (string.Compare(pattern, input, true) == 0)
          return LineStyle.LongDashDoubleDottedType;
      }

      foreach (var pattern in DottedSet)
      {
        if (string.Compare(pattern, input, true) == 0)
          return LineStyle.DottedType;
      }

      return string.Empty;
    }


    /// <summary>
    /// Resolution runs in this order. Empty input returns an empty string, and Continuous in any
    /// case returns the solid type. A name in one of the fixed sets returns that set's type.
    /// Otherwise the name must have been registered through AddLineStyleDefinition, and its pattern
    /// is matched against AutoCADLineStyles. An unregistered name, or a pattern with no candidate,
    /// returns an empty string, so definitions must be added before this is called.
    /// </summary>
    public string GetClosestOblaLioLineStyle(string importedLineStyleName)
    {
      if (string.IsNullOrEmpty(importedLineStyleName)) return string.Empty;

      if (string.Compare(importedLineStyleName, "Continuous", true) == 0)
        return LineStyle.SolidType;

      var namePattern = TryGetOblaLioNameFromAutoCADName(importedLineStyleName);
      if (!string.IsNullOrEmpty(namePattern)) return namePattern;

      // Unlike the name checks above, the dictionary lookup is case-sensitive, so the name must
      // match its registered spelling exactly.
      AutoCADLineStyle importedLineStyle;

      //try to find exact and exact guess match
      if (!importedLineStyles.TryGetValue(importedLineStyleName, out importedLineStyle)) return string.Empty;


      //start hunting for closest match
      var result = string.Empty;
      // A candidate matches only with the same NumDashes and Dashes equal under
      // ArrayHelper.Equals. The first hit in table order wins and its Name is returned; if nothing
      // matches, the result stays empty.
      foreach (var acadStyle in AutoCADLineStyles)
      {
        //check the number of dashes
        if (acadStyle.NumDashes == importedLineStyle.NumDashes
          //check the individual dashes and gaps
          && OblaLio.Collections.ArrayHelper.Equals(acadStyle.Dashes, importedLineStyle.Dashes))
        {
          result = acadStyle.Name;
          break;
        }
      }

      return result;
    }

    /// <summary>
    /// Several external names share one style. _DOT and _DOTSMALL give DotFilled, _ORIGIN and
    /// _ORIGIN2 give DotClosed, the three _OPEN forms give Open, _DOTBLANK and _SMALL give
    /// DotBlank, and _OBLIQUE and _ARCHTICK give Oblique. Null, empty or unknown input gives Smart.
    /// Converting back returns only one name per group, so _DOTSMALL comes back as _Dot.
    /// </summary>
    public static PropertyPageLeaderArrowStyle GetPropertyPageLeaderArrowStyleFromAutoCADString(string input)
    {
      if (string.IsNullOrEmpty(input))
        return PropertyPageLeaderArrowStyle.Smart;


      var shape = PropertyPageLeaderArrowStyle.Smart;
      if (string.Compare(input, "_DOT", true) == 0)
      {
        shape = PropertyPageLeaderArrowStyle.DotFilled;
      }
      else if (string.Compare(input, "_DOTSMALL", true) == 0)
      {
        shape = PropertyPageLeaderArrowStyle.DotFilled;
      }
      else if (string.Compare(input, "_DOTBLANK", true) == 0)
      {
        shape = PropertyPageLeaderArrowStyle.DotBlank;
      }
      else if (string.Compare(input, "_ORIGIN", true) == 0)
      {
        shape = PropertyPageLeaderArrowStyle.DotClosed;
      }
      else if (string.Compare(input, "_ORIGIN2", true) == 0)
      {
        shape = PropertyPageLeaderArrowStyle.DotClosed;
      }
      else if (
        string.Compare(input, "_OPEN", true) == 0 ||
        string.Compare(input, "_OPEN90", true) == 0 ||
        string.Compare(input, "_OPEN30", true) == 0)
      {
        shape = PropertyPageLeaderArrowStyle.Open;
      }
      else if (
        string.Compare(input, "_CLOSED", true) == 0)
      {
        shape = PropertyPageLeaderArrowStyle.Closed;
      }
      else if (string.Compare(input, "_SMALL", true) == 0)
      {
        shape = PropertyPageLeaderArrowStyle.DotBlank;
      }
      else if (string.Compare(input, "_NONE", true) == 0)
      {
        shape = PropertyPageLeaderArrowStyle.None;
      }
      else if (
        string.Compare(input, "_OBLIQUE", true) == 0 ||
        string.Compare(input, "_ARCHTICK", true) == 0)
      {
        shape = PropertyPageLeaderArrowStyle.Oblique;
      }
      else if (string.Compare(input, "_CLOSEDBLANK", true) == 0)
      {
        shape = PropertyPageLeaderArrowStyle.ClosedBlank;
      }
      else
      {
        shape = PropertyPageLeaderArrowStyle.Smart;
      }

      return shape;
    }

    /// <summary>
    /// Converts through GetPropertyStyleFromShapeAndFillStyle and returns the name for the
    /// resulting style. ClosedFilled, Smart and any unlisted style give an empty string. The
    /// mixed-case output still parses back in GetPropertyPageLeaderArrowStyleFromAutoCADString,
    /// because that method ignores case.
    /// </summary>
    public static string GetArrowStringNameFromShapeAndFillStyle(LeaderTerminatorFillStyle fillStyle, LeaderTerminatorShape shape)
    {
      switch (GetPropertyStyleFromShapeAndFillStyle(fillStyle, shape))
      {
        case PropertyPageLeaderArrowStyle.Closed:
          return "_Closed";

        case PropertyPageLeaderArrowStyle.ClosedBlank:
          return "_ClosedBlank";

        //no point and figure
        case PropertyPageLeaderArrowStyle.ClosedFilled:
          return string.Empty;

        case PropertyPageLeaderArrowStyle.DotBlank:
          return "_DotBlank";

        case PropertyPageLeaderArrowStyle.DotClosed:
          return "_Origin";

        case PropertyPageLeaderArrowStyle.DotFilled:
          return "_Dot";

        case PropertyPageLeaderArrowStyle.None:
          return "_None";

        case PropertyPageLeaderArrowStyle.Oblique:
          return "_Oblique";

        case PropertyPageLeaderArrowStyle.Open:
          return "_Open";

        case PropertyPageLeaderArrowStyle.Smart:
          return string.Empty; //alt: "_Closed"
        default:
          return string.Empty;
      }
    }


    /// <summary>
    /// Only Arrowhead and Point depend on fillStyle, and any unlisted fill gives Smart. The final
    /// None is reached only for a shape outside the listed cases. Every style returned here maps
    /// back to the same shape and fill in GetShapeAndFillStyleFromCompositeStyle; for example,
    /// Arrowhead with WhiteOutlined gives Open, and Open gives Arrowhead with WhiteOutlined. The
    /// fill of None and Obliquetick is not preserved.
    /// </summary>
    public static PropertyPageLeaderArrowStyle GetPropertyStyleFromShapeAndFillStyle(LeaderTerminatorFillStyle fillStyle, LeaderTerminatorShape shape)
    {
      switch (shape)
      {
        //NOTE shapes map to inverted styles in the TerminatorDefinitions patterns 
        //which is interesting and I don't understand it but it seems necessary
        case LeaderTerminatorShape.None:
          return PropertyPageLeaderArrowStyle.None;

        case LeaderTerminatorShape.Arrowhead:
          switch (fillStyle)
          {
            case LeaderTerminatorFillStyle.AutoColored:
              return PropertyPageLeaderArrowStyle.Closed;
            case LeaderTerminatorFillStyle.WhiteFilled:
              return PropertyPageLeaderArrowStyle.ClosedBlank;
            case LeaderTerminatorFillStyle.LineColoredFilled:
              return PropertyPageLeaderArrowStyle.ClosedFilled; //CLOSEDFILLED? doesn't do much in acad
            case LeaderTerminatorFillStyle.WhiteOutlined:
              return PropertyPageLeaderArrowStyle.Open;

            default:
              return PropertyPageLeaderArrowStyle.Smart;
          }

        case LeaderTerminatorShape.Obliquetick:
          return PropertyPageLeaderArrowStyle.Oblique;

        case LeaderTerminatorShape.Point:
          switch (fillStyle)
          {
            case LeaderTerminatorFillStyle.AutoColored:
              return PropertyPageLeaderArrowStyle.DotClosed;
            case LeaderTerminatorFillStyle.WhiteFilled:
              return PropertyPageLeaderArrowStyle.DotBlank;
            case LeaderTerminatorFillStyle.LineColoredFilled:
              return PropertyPageLeaderArrowStyle.DotFilled;
            default:
              return PropertyPageLeaderArrowStyle.Smart;
          }

        case LeaderTerminatorShape.ArrowheadSmart:
          return PropertyPageLeaderArrowStyle.Smart;
      }

      //really shouldn't hit this
      return PropertyPageLeaderArrowStyle.None;
    }

    /// <summary>
    /// Both outputs are assigned before the switch, because out parameters must be set on every
    /// path. A style not named in the switch therefore behaves like Smart. None, Oblique and Smart
    /// carry the default fill style.
    /// </summary>
    public static void GetShapeAndFillStyleFromCompositeStyle(PropertyPageLeaderArrowStyle style, out LeaderTerminatorFillStyle fillStyle, out LeaderTerminatorShape shape)
    {
      //set a weird fillstyle so it gets reassigned

      fillStyle = default(LeaderTerminatorFillStyle);
      shape = LeaderTerminatorShape.ArrowheadSmart;//default value

      switch (style)
      {
        case PropertyPageLeaderArrowStyle.Smart:
          fillStyle = default(LeaderTerminatorFillStyle);
          shape = LeaderTerminatorShape.ArrowheadSmart;
          break;
        case PropertyPageLeaderArrowStyle.None:
          fillStyle = default(LeaderTerminatorFillStyle);
          shape = LeaderTerminatorShape.None;
          break;

        case PropertyPageLeaderArrowStyle.Closed:
          fillStyle = LeaderTerminatorFillStyle.AutoColored;
          shape = LeaderTerminatorShape.Arrowhead;
          break;

        case PropertyPageLeaderArrowStyle.Open:
          fillStyle = LeaderTerminatorFillStyle.WhiteOutlined;
          shape = LeaderTerminatorShape.Arrowhead;
          break;

        case PropertyPageLeaderArrowStyle.Oblique:
          fillStyle = default(LeaderTerminatorFillStyle);
          shape = LeaderTerminatorShape.Obliquetick;
          break;

        case PropertyPageLeaderArrowStyle.DotFilled:
          fillStyle = LeaderTerminatorFillStyle.LineColoredFilled;
          shape = LeaderTerminatorShape.Point;
          break;

        case PropertyPageLeaderArrowStyle.DotClosed:
          fillStyle = LeaderTerminatorFillStyle.AutoColored;
          shape = LeaderTerminatorShape.Point;
          break;

        case PropertyPageLeaderArrowStyle.DotBlank:
          fillStyle = LeaderTerminatorFillStyle.WhiteFilled;
          shape = LeaderTerminatorShape.Point;
          break;

        case PropertyPageLeaderArrowStyle.ClosedFilled:
          fillStyle = LeaderTerminatorFillStyle.LineColoredFilled;
          shape = LeaderTerminatorShape.Arrowhead;
          break;

        case PropertyPageLeaderArrowStyle.ClosedBlank:
          fillStyle = LeaderTerminatorFillStyle.WhiteFilled;
          shape = LeaderTerminatorShape.Arrowhead;
          break;
      }
    }

    /// <summary>
    /// Read only inside TryGetAutoCADNameFromOblaLioName, not by any static initializer, so their
    /// place after the tables does not affect initialization order.
    /// </summary>
    private static readonly string ACAD_CONTINIOUS = "Continuous";
    private static readonly string ACAD_ISO02W100 = "ACAD_ISO02W100"; //.. a type of dotted
    private static readonly string ACAD_ISO04W100 = "ACAD_ISO04W100"; //.. a type of Long Dash Dotted
    private static readonly string ACAD_ISO05W100 = "ACAD_ISO05W100"; //.. a type of Long Dash Double Dotted
    private static readonly string ACAD_ISO07W100 = "ACAD_ISO07W100"; //.. a type of dotted
    private static readonly string ACAD_HIDDEN = "HIDDEN"; //.. dashed

    /// <summary>
    /// Kept in ascending order; the strict less-than in the nearest-match search relies on this
    /// order to prefer the smaller weight on a tie.
    /// </summary>
    private static readonly int[] AutoCADStandardLineWeights = { 0, 5, 9, 13, 15, 18, 20, 25, 30, 35, 40, 50, 53, 60, 70, 80, 90, 100, 106, 120, 140, 158, 200, 211 };

  }
}
