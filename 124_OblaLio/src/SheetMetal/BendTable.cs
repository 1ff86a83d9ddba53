/*
 * Loads a comma-separated bend table text file into per-thickness grids keyed by (radius, angle),
 * then answers flat-pattern lookups against them. Load walks the file line by line and keeps
 * parser state: the current thickness, vee die width, data kind and angle header, which later
 * lines depend on. Each AngleValues line starts a new grid, and each following Radius line fills
 * one row of it. Compensation lookups snap to the nearest stored grid point. Effective-radius
 * lookups need an exact radius and interpolate linearly across angle. Load failures surface as
 * BendTableLoadException with a formatted message, and the file also holds small value types
 * describing unfold steps and partial bend ratios.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Numeric;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio.SheetMetal
{
  /// <summary>
  /// This class holds the state for the calculations for flat pattern unfolds.
  /// </summary>
  public class BendTable
  {    
    /// <summary>
    /// Creates an empty table. It has no name, an Unknown version and compensation type, and no
    /// grids until Load fills them.
    /// </summary>
    public BendTable()
    {
    }

    public string Name => name;

    public BendTableVersion Version => version;

    /// <summary>
    /// Returns the units from the last recognised Units line of the loaded file, or the metric
    /// millimetre default. They are used both to parse lengths and to format error messages.
    /// </summary>
    public IUnits GetUnits()
    {
      return units;
    }

    private string name;
    private BendTableVersion version = BendTableVersion.Unknown;
    /// <summary>
    /// Replaced only when a Units line names units that Units.CreateUnitsFromInvariantTypeString
    /// recognises. Lengths parsed before that line use this default.
    /// </summary>
    private IUnits units = Units.CreateDefaultMetricMMUnits();
    private CompensationType compensationType = CompensationType.Unknown;
    /// <summary>
    /// Decides whether a failed compensation lookup returns false or throws. It stays false unless
    /// a kFactorFallback line parses as true.
    /// </summary>
    private bool kFactorFallback;
    /// <summary>
    /// Grids kept in file order. The Find methods return the first match, so a later grid with the
    /// same thickness and width is never found by them.
    /// </summary>
    private readonly List<BendCompensationTableData> compensationTables = new List<BendCompensationTableData>();
    private readonly List<BendRadiusTableData> radiusTables = new List<BendRadiusTableData>();

    /// <summary>
    /// if true then we should fallback to using the regular kfactor approach if the lookup fails
    /// </summary>
    public bool KFactorFallback => kFactorFallback;

    #region Lookups.
    
    /// <summary>
    /// Thickness must match within Accuracy.EqualLengths. A null veeDieWidth matches only grids
    /// that have no width, and a given width matches only grids with an equal width. There is no
    /// nearest-thickness search, so 1.5 does not find a 1.6 grid. Returns null when nothing
    /// matches.
    /// </summary>
    private BendCompensationTableData FindBendCompensationTableData(double thickness, double? veeDieWidth)
    {
      BendCompensationTableData data = null;
      foreach (BendCompensationTableData compensationData in compensationTables)
      {
        if (Accuracy.EqualLengths(thickness, compensationData.Thickness))
        {
          if (!veeDieWidth.HasValue)
          {
            if (compensationData.VeeDieWidth.HasValue)
              continue;

            data = compensationData;
            break;
          }
          else if (compensationData.VeeDieWidth.HasValue &&
                   Accuracy.EqualLengths(veeDieWidth.Value, compensationData.VeeDieWidth.Value))
          {
            data = compensationData;
            break;
          }
        }
      }
      return data;
    }

    /// <summary>
    /// Same matching rules as FindBendCompensationTableData, applied to the radius grids.
    /// </summary>
    private BendRadiusTableData FindBendRadiusTableData(double thickness, double? veeDieWidth)
    {
      BendRadiusTableData data = null;
      foreach (BendRadiusTableData radiusData in radiusTables)
      {
        if (Accuracy.EqualLengths(thickness, radiusData.Thickness))
        {
          if (!veeDieWidth.HasValue)
          {
            if (radiusData.VeeDieWidth.HasValue)
              continue;

            data = radiusData;
            break;
          }
          else if (radiusData.VeeDieWidth.HasValue &&
                   Accuracy.EqualLengths(veeDieWidth.Value, radiusData.VeeDieWidth.Value))
          {
            data = radiusData;
            break;
          }
        }
      }
      return data;
    }

    /// <summary>
    /// Finds the grid for the thickness and width, then the nearest stored (radius, angle) point in
    /// it. The outputs are the grid point actually used and its compensation, not interpolated
    /// values. bendTableType is always set to the file's compensation type, even on failure.
    /// </summary>
    public bool TryGetNearestBendCompensation(double thickness, double? veeDieWidth, double innerRadius, double angle,
      out double r, out double theta, out double bendCompensation,
      out CompensationType bendTableType)
    {
      // -1 marks the outputs as unset when the method returns false.
      r = theta = bendCompensation = -1;
      bendTableType = compensationType;
      var data = FindBendCompensationTableData(thickness, veeDieWidth);
      if (data == null)
      {
        // With fallback enabled a missing grid is reported by returning false. Otherwise it
        // throws, with a message that depends on whether a width was requested.
        if (KFactorFallback)
          return false;

        if (veeDieWidth != null)
        {
          var exnoRadiusAndAngle = string.Format(Resources.BendTableErrorNoThicknessAndVeeDieWidth,
            Length.Format(thickness, units), Length.Format(veeDieWidth.Value, units));
          throw new BendTableLoadException(exnoRadiusAndAngle, Name);
        }
        else
        {
          var exnoRadiusAndAngle =
            string.Format(Resources.BendTableErrorNoThicknessOnly, Length.Format(thickness, units));
          throw new BendTableLoadException(exnoRadiusAndAngle, Name);
        }
      }

      // Fails only when the grid has no entries, or the nearest point cannot be read back.
      if (data.TryGetNearestValue(innerRadius, angle, out r, out theta, out bendCompensation))
        return true;

      if (KFactorFallback)
        return false;

      var noRadiusAndAngle = string.Format(Resources.BendTableErrorNoRadiusAndAngle,
        Length.Format(thickness, units), angle * units.AngleFactor);
      throw new BendTableLoadException(noRadiusAndAngle, Name);
    }

    
    /// <summary>
    /// Unlike the compensation lookup, this never throws for a missing grid. It just returns false.
    /// </summary>
    public bool TryGetNearestEffectiveBendRadius(double thickness, double? veeDieWidth, double toolBendRadius, double angle, out double effectiveBendRadius)
    {
      var data = FindBendRadiusTableData(thickness, veeDieWidth);
      return data == null ? TryGetHelper.Failed(out effectiveBendRadius) : data.TryGetNearestValue(toolBendRadius, angle, out effectiveBendRadius);
    }

    /// <summary>
    /// Lists the width of every compensation grid with this thickness, in file order. A null entry
    /// stands for a grid without a width, and duplicates are kept.
    /// </summary>
    public ICollection<double?> GetCompensationVeeDieWidths(double thickness)
    {
      LazyList<double?> ret = new LazyList<double?>();
      foreach (BendCompensationTableData data in compensationTables)
      {
        if (Accuracy.EqualLengths(thickness, data.Thickness))
          ret.Add(data.VeeDieWidth);
      }

      return ret.List;
    }


    public ICollection<double?> GetRadiusVeeDieWidths(double thickness)
    {
      LazyList<double?> ret = new LazyList<double?>();
      foreach (BendRadiusTableData data in radiusTables)
      {
        if (Accuracy.EqualLengths(thickness, data.Thickness))
          ret.Add(data.VeeDieWidth);
      }

      return ret.List;
    }


    /// <summary>
    /// Returns the distinct tool radii of the matching radius grid, or an empty collection when no
    /// grid matches.
    /// </summary>
    public ICollection<double> GetBendRadii(double thickness, double? veeDieWidth)
    {
      var data = FindBendRadiusTableData(thickness, veeDieWidth);
      if (data == null)
        return EmptyCollection<double>.Default;

      return data.ToolRadiusValues;
    }

    public bool HasBendCompensationTables => compensationTables.Any();

    #endregion Lookups.

    #region Parsing.

    /// <summary>
    /// Keyword of a file line, taken from its first comma-separated cell, plus the comment and
    /// empty forms.
    /// </summary>
    enum LineType
    {
      Comment,
      Empty,
      Unknown,
      Version,
      Type,
      DataType,
      Units,
      Thickness,
      VeeDieWidth,
      AngleValues,
      Radius,
      kFactorFallback
    }

    /// <summary>
    /// Which grid kind the next AngleValues line creates. It falls back to Compensation after each
    /// Thickness line.
    /// </summary>
    enum DataType
    {
      Compensation,
      Radius
    }

    /// <summary>
    /// Reads the file top to bottom, so order matters. Version must come before Type, Units before
    /// any length, and each Thickness before its VeeDieWidth, DataType and AngleValues lines.
    /// Radius rows follow their AngleValues header. Any line that TryParseLine rejects aborts the
    /// load. Because a missing Type throws, the method returns true whenever it returns normally.
    /// </summary>
    internal bool Load(string name, string filename)
    {
      this.name = name;
      try
      {
        using (var reader = new StreamReader(filename))
        {
          // Parser state that a Thickness line resets and an AngleValues line consumes.
          var dataType = DataType.Compensation;
          double? thickness = null;
          double? veeDieWidth = null;
          BendTableData data = null;
          double[] angleValues = null;

          // Counts every physical line, including comments and blanks, so reported numbers start
          // at 1 and match the file.
          int lineNumber = 1;
          while (reader.ReadLine() is string line)
          {
            LineType lineType;
            string[] args;
            // Unknown keywords and lines without a comma both fail here, so the whole load fails.
            if (!TryParseLine(line, out lineType, out args))
              throw BendTableLoadException.CreateFileParseException(filename, lineNumber, Resources.BendTableErrorDetailUnknownError);

            switch (lineType)
            {
              case LineType.Version:
                if (args.Length != 1)
                  throw BendTableLoadException.CreateNumArgsParseException(filename, lineNumber, 1, args.Length);
                // Only 1, 2 and 3 are accepted. A non-numeric value throws FormatException, which
                // the outer catch wraps as an unknown error.
                var versionNumber = double.Parse(args[0], CultureInfo.InvariantCulture);
                if (Accuracy.EqualDoubles(versionNumber, 1.0))
                  version = BendTableVersion.V1;
                else if (Accuracy.EqualDoubles(versionNumber, 2.0))
                  version = BendTableVersion.V2;
                else if (Accuracy.EqualDoubles(versionNumber, 3.0))
                  version = BendTableVersion.V3;
                else
                {
                  throw BendTableLoadException.CreateFileParseException(filename, lineNumber, args[0]);
                }
                break;
              case LineType.Type:
                if (args.Length != 1)
                  throw BendTableLoadException.CreateNumArgsParseException(filename, lineNumber, 1, args.Length);
                // Version 1 files use "benddeduction", which means the OML variant. Any other
                // version, including none read yet, needs the explicit OML or tangent spelling.
                if (Version == BendTableVersion.V1)
                {
                  switch (args[0].ToLower(CultureInfo.InvariantCulture))
                  {
                    case "benddeduction":
                      compensationType = CompensationType.BendDeductionOml;
                      break;
                    case "bendallowance":
                      compensationType = CompensationType.BendAllowance;
                      break;
                    default:
                      throw BendTableLoadException.CreateFileParseException(filename, lineNumber, args[0]);
                  }
                }
                else
                {
                  switch (args[0].ToLower(CultureInfo.InvariantCulture))
                  {
                    case "benddeductionoml":
                      compensationType = CompensationType.BendDeductionOml;
                      break;
                    case "benddeductiontangent":
                      compensationType = CompensationType.BendDeductionTangent;
                      break;
                    case "bendallowance":
                      compensationType = CompensationType.BendAllowance;
                      break;
                    default:
                      throw BendTableLoadException.CreateFileParseException(filename, lineNumber, args[0]);
                  }
                }

                break;
              case LineType.DataType:
                switch (args[0].ToLower(CultureInfo.InvariantCulture))
                {
                  case "compensation":
                    dataType = DataType.Compensation;
                    break;
                  case "radius":
                    dataType = DataType.Radius;
                    break;
                  default:
                    throw BendTableLoadException.CreateFileParseException(filename, lineNumber, args[0]);
                }
                break;
              case LineType.Units:
                if (args.Length != 1)
                  throw BendTableLoadException.CreateNumArgsParseException(filename, lineNumber, 1, args.Length);
                // Unrecognised unit strings are ignored and the previous units stay in effect.
                var newUnits = Units.CreateUnitsFromInvariantTypeString(args[0]);
                if (newUnits != null)
                  units = newUnits;
                break;
              case LineType.kFactorFallback:
                if (args.Length != 1)
                  throw BendTableLoadException.CreateNumArgsParseException(filename, lineNumber, 1, args.Length);
                // bool.TryParse writes false when the text is not "true" or "false", so a bad
                // value turns the fallback off.
                bool.TryParse(args[0], out kFactorFallback);
                break;
              case LineType.Thickness:
                if (args.Length != 1)
                  throw BendTableLoadException.CreateNumArgsParseException(filename, lineNumber, 1, args.Length);
                if (!Length.Parse(args[0], units, CultureInfo.InvariantCulture, out var t))
                  throw BendTableLoadException.CreateLengthParseException(filename, lineNumber, args[0]);
                // A new thickness clears the width, the data kind and the current grid. Radius
                // rows are then rejected until another AngleValues line appears.
                thickness = t;
                veeDieWidth = null;
                dataType = DataType.Compensation;
                data = null;
                angleValues = null;
                break;
              case LineType.VeeDieWidth:
                // A width line with any other argument count leaves the width unchanged.
                if (args.Length == 1)
                {
                  if (!Length.Parse(args[0], units, CultureInfo.InvariantCulture, out var v))
                    throw BendTableLoadException.CreateLengthParseException(filename, lineNumber, args[0]);
                  veeDieWidth = v;
                }
                break;
              case LineType.AngleValues:
                if (!thickness.HasValue)
                  throw BendTableLoadException.CreateFileParseException(filename, lineNumber,
                    string.Format(Resources.BendTableErrorDetailExpectedKeyword, "Thickness", "AngleValues"));

                switch (dataType)
                {
                  case DataType.Compensation:
                    {
                      // The grid is registered as soon as its header is read. A header without any
                      // Radius rows therefore still yields an empty grid that the Find methods can
                      // match.
                      data = new BendCompensationTableData(thickness.Value, veeDieWidth);
                      compensationTables.Add((BendCompensationTableData)data);
                      break;
                    }
                  case DataType.Radius:
                    {
                      data = new BendRadiusTableData(thickness.Value, veeDieWidth);
                      radiusTables.Add((BendRadiusTableData)data);
                      break;
                    }
                }

                // The first cell after the keyword is skipped, being the header above the radius
                // column. Angle i comes from cell i+1.
                angleValues = new double[args.Length - 1];
                for (int i = 0; i < args.Length - 1; ++i)
                {
                  var angle = args[i + 1];
                  try
                  {
                    var value = double.Parse(angle, CultureInfo.InvariantCulture);
                    // Angles are stored through Angle.ToRadians. For example, a header cell of 90
                    // becomes a key of about 1.5708.
                    angleValues[i] = Angle.ToRadians(value);
                  }
                  catch (Exception)
                  {
                    throw BendTableLoadException.CreateAngleParseException(filename, lineNumber, angle);
                  }
                }
                break;
              case LineType.Radius:
                // Rows need a preceding AngleValues header for the current thickness.
                if (data == null || angleValues == null)
                  throw BendTableLoadException.CreateFileParseException(filename, lineNumber,
                    string.Format(Resources.BendTableErrorDetailExpectedKeyword, "AngleValues", "Radius"));
                // A row may be shorter than its header, because TryParseLine drops trailing empty
                // cells. It may not be longer: with 3 header angles, at most 4 arguments are
                // allowed.
                if (args.Length == 0 || args.Length > angleValues.Length + 1)
                  throw BendTableLoadException.CreateNumArgsParseException(filename, lineNumber, angleValues.Length + 1,
                    args.Length);

                var radiusValue = args[0];
                if (!Length.Parse(radiusValue, units, CultureInfo.InvariantCulture, out var r))
                  throw BendTableLoadException.CreateLengthParseException(filename, lineNumber, radiusValue);

                for (int i = 0; i < args.Length - 1; ++i)
                {
                  var value = args[i + 1];
                  // An empty cell inside a row leaves that (radius, angle) point absent instead of
                  // storing zero.
                  if (!string.IsNullOrEmpty(value))
                  {
                    if (!Length.Parse(value, units, CultureInfo.InvariantCulture, out var v))
                      throw BendTableLoadException.CreateLengthParseException(filename, lineNumber, value);
                    data.SetValue(r, angleValues[i], v);
                  }
                }
                break;
              case LineType.Comment:
                break;
              case LineType.Empty:
                break;
              case LineType.Unknown:
                break;
            }

            lineNumber++;
          }

          if (compensationType == CompensationType.Unknown)
            throw BendTableLoadException.CreateBendTableTypeNotFoundException(filename);
        }
      }
      catch (BendTableLoadException)
      {
        // Specific load errors propagate unchanged. Only other exceptions, such as I/O or format
        // failures, get wrapped below.
        throw;
      }
      catch (Exception exn)
      {
        throw BendTableLoadException.CreateUnknownException(filename, exn);
      }

      // Always true here, since the Unknown case threw above.
      return compensationType != CompensationType.Unknown;
    }

    /// <summary>
    /// Classifies one line and returns its cells after the keyword. Trailing empty cells are
    /// dropped, but inner empty cells are kept so row values stay aligned with the header angles.
    /// Returns false for an unknown keyword or a line with no comma.
    /// </summary>
    private static bool TryParseLine(string line, out LineType lineType, out string[] args)
    {
      lineType = LineType.Unknown;
      args = new string[0];
      if (string.IsNullOrEmpty(line))
      {
        lineType = LineType.Empty;
        return true;
      }
      // Only a '|' in the very first column marks a comment. Leading spaces make it an ordinary
      // line.
      if (line[0] == '|')
      {
        lineType = LineType.Comment;
        return true;
      }

      var tokens = line.Split(new char[] {','});
      // A lone keyword such as "Version" without a comma is rejected here.
      if (tokens.Length < 2)
        return false;

      // A line starting with a comma, such as ",,," from a spreadsheet export, counts as blank.
      if (string.IsNullOrEmpty(tokens[0]))
      {
        lineType = LineType.Empty;
        return true;
      }

      var lower = tokens[0].ToLower(CultureInfo.InvariantCulture);
      if (lower == "version")
        lineType = LineType.Version;
      else if (lower == "type")
        lineType = LineType.Type;
      else if (lower == "datatype")
        lineType = LineType.DataType;
      else if (lower == "units")
        lineType = LineType.Units;
      else if (lower == "kfactorfallback")
        lineType = LineType.kFactorFallback;
      else if (lower == "thickness")
        lineType = LineType.Thickness;
      else if (lower == "veediewidth" || lower == "veedieopening")
        lineType = LineType.VeeDieWidth;
      else if (lower == "anglevalues")
        lineType = LineType.AngleValues;
      else if (lower == "radius")
        lineType = LineType.Radius;
      else
      {
        lineType = LineType.Unknown;
      }

      var argList = new List<string>();
      // Walks right to left and starts collecting at the first non-empty cell. For example,
      // "Radius,2,1.5,,1.7,," yields ["2","1.5","","1.7"].
      for (var i = tokens.Length - 1; i > 0; i--)
      {
        var token = tokens[i];
        if (!string.IsNullOrEmpty(token) || argList.Count > 0)
          argList.Insert(0, token);
      }

      args = argList.ToArray();
      return lineType != LineType.Unknown;
    }

    #endregion Parsing.

    /// <summary>
    /// Only the Type keyword set depends on this value. V2 and V3 parse the same way.
    /// </summary>
    public enum BendTableVersion
    {
      Unknown,
      V1,
      V2,
      V3
    }

    /// <summary>
    /// How the stored grid values are meant to be applied to the flat length. Unknown after loading
    /// means no Type line was read.
    /// </summary>
    public enum CompensationType
    {
      Unknown,
      BendDeductionOml,
      BendDeductionTangent,
      BendAllowance
    }
  }

  internal class BendCompensationTableData : BendTableData
  {
    public BendCompensationTableData(double thickness, double? veeDieWidth) : base(thickness, veeDieWidth)
    {
    }

    /// <summary>
    /// Two passes. The first picks the stored radius closest to innerRadius. The second picks,
    /// among entries with that radius, the angle closest to the requested one. The stored value at
    /// that point is returned without interpolation. Example: radii 1, 2 and 3 with innerRadius 2.4
    /// give errors 1.4, 0.4 and 0.6, so r becomes 2, then the nearest angle stored for radius 2 is
    /// chosen. An empty grid returns false.
    /// </summary>
    public bool TryGetNearestValue(double innerRadius, double angle, out double r, out double theta,
      out double bendCompensation)
    {
      r = theta = bendCompensation = -1;
      var hasR = false;
      var hasTheta = false;
      var minError = double.MaxValue;
      foreach (var doubleKeyValuePair in Data)
      {
        var rValue = doubleKeyValuePair.KeyA;
        var error = Math.Abs(rValue - innerRadius);
        // The strict comparison keeps the first radius seen when two are equally close.
        if (error < minError)
        {
          minError = error;
          r = rValue;
          hasR = true;
          if (Accuracy.EqualLengths(error, 0))
            break;
        }
      }

      // Only angles stored under the chosen radius compete, so the angle can be far off if that
      // row is sparse.
      var minErrorT = double.MaxValue;
      foreach (var doubleKeyValuePair in Data)
      {
        if (Accuracy.EqualLengths(doubleKeyValuePair.KeyA, r))
        {
          var tValue = doubleKeyValuePair.KeyB;
          var errorT = Math.Abs(tValue - angle);
          if (errorT < minErrorT)
          {
            minErrorT = errorT;
            theta = tValue;
            hasTheta = true;
            if (Accuracy.EqualAngles(errorT, 0))
              break;
          }
        }
      }

      if (!hasR || !hasTheta)
      {
        return false;
      }

      // Reads back the exact keys found above.
      if (!Data.TryGetValue(r, theta, out bendCompensation))
        return false;

      return true;
    }
  }

  internal class BendRadiusTableData : BendTableData
  {
    private List<double> toolRadiusValues;

    public BendRadiusTableData(double thickness, double? veeDieWidth) : base(thickness, veeDieWidth)
    {
    }


    /// <summary>
    /// Built on first access and then cached. Distinctness uses Accuracy.EqualDoubles, and entries
    /// keep Data's enumeration order. Values added through SetValue after the first read do not
    /// appear.
    /// </summary>
    public ICollection<double> ToolRadiusValues
    {
      get
      {
        if (toolRadiusValues == null)
        {
          toolRadiusValues = new List<double>();
          foreach (var data in Data)
            if (!ListContainsValue(toolRadiusValues, data.KeyA))
              toolRadiusValues.Add(data.KeyA);
        }

        return toolRadiusValues;
      }
    }

    /// <summary>
    /// Linear scan. This is enough for the handful of radii in a table row set.
    /// </summary>
    private bool ListContainsValue(ICollection<double> list, double value)
    {
      foreach (double current in list)
      {
        if (Accuracy.EqualDoubles(current, value))
          return true;
      }

      return false;
    }


    /// <summary>
    /// Needs a stored radius that equals innerRadius. There is no nearest-radius search here. Among
    /// that radius's angles, an exact angle returns its stored value. Otherwise the result comes
    /// from linear interpolation between the bracketing angles, or linear extrapolation from the
    /// two end angles. Returns false when the radius is absent.
    /// </summary>
    public bool TryGetNearestValue(double innerRadius, double angle, out double effectiveRadius)
    {
      var angles = new List<Pair<double, double>>();
      foreach (var data in Data)
      {
        var r = data.KeyA;
        var t = data.KeyB;
        var rad = data.Value;
        if (Accuracy.EqualLengths(innerRadius, r))
        {
          if (Accuracy.EqualAngles(angle, t))
          {
            effectiveRadius = rad;
            return true;
          }

          angles.Add(new Pair<double, double>(t, rad));
        }
      }

      // No entries for this radius at all.
      if (angles.Count == 0)
      {
        return TryGetHelper.Failed(out effectiveRadius);
      }

      // A single angle gives a constant radius whatever angle is asked for.
      if (angles.Count == 1)
      {
        effectiveRadius = angles[0].Second;
        return true;
      }

      // Sorted by angle so that the neighbours and the end pairs below are meaningful.
      angles.Sort((e1, e2) => Comparer<double>.Default.Compare(e1.First, e2.First));
      var count = angles.Count;

      // Below the smallest angle, the line through the first two points is extended.
      if (Accuracy.CompareAngle(angle, angles[0].First) < 0)
      {
        effectiveRadius = Interpolate(angles[0].First, angles[1].First, angles[0].Second, angles[1].Second, angle);
        return true;
      }

      // Above the largest angle, the line through the last two points is extended. For example,
      // 90°→2.0 and 120°→2.6 give 2.8 at 130°.
      if (Accuracy.CompareAngle(angle, angles[count - 1].First) > 0)
      {
        effectiveRadius = Interpolate(angles[count - 2].First, angles[count - 1].First, angles[count - 2].Second,
          angles[count - 1].Second, angle);
        return true;
      }

      // Looks for the pair that strictly brackets the angle.
      for (int i = 0; i < angles.Count - 1; ++i)
      {
        if (Accuracy.CompareAngle(angle, angles[i].First) > 0)
          if (Accuracy.CompareAngle(angle, angles[i + 1].First) < 0)
          {
            effectiveRadius = Interpolate(angles[i].First, angles[i + 1].First, angles[i].Second, angles[i + 1].Second,
              angle);
            return true;
          }
      }

      // Reached only when no pair strictly brackets the angle.
      return TryGetHelper.Failed(out effectiveRadius);
    }

    /// <summary>
    /// Straight line through (angle1, radius1) and (angle2, radius2) evaluated at unknownAngle.
    /// Equal radii short-circuit to radius1. Example: 90°→2.0 and 120°→2.6 at 100° give 2.0 +
    /// 0.6·(10/30) = 2.2.
    /// </summary>
    private static double Interpolate(double angle1, double angle2, double radius1, double radius2, double unknownAngle)
    {
      if (Accuracy.EqualLengths(radius1, radius2))
        return radius1;
      var m = (radius2 - radius1) / (angle2 - angle1);
      var b = radius1;
      var result = m * (unknownAngle - angle1) + b;
      return result;
    }
  }


  /// <summary>
  /// This class is tied to a thickness and optionally a vee die width.  
  /// It is a map from (radius, angle) to comp
  /// </summary>
  internal class BendTableData
  {
    private readonly double thickness;
    private readonly double? veeDieWidth;
    /// <summary>
    /// Keyed by radius (KeyA) and by angle in radians (KeyB), as Load supplies them. The value is a
    /// compensation or an effective radius, depending on the subclass.
    /// </summary>
    private DoubleKeyDictionary<double, double> data = new DoubleKeyDictionary<double, double>(true);


    public BendTableData(double thickness, double? veeDieWidth)
    {
      this.thickness = thickness;
      this.veeDieWidth = veeDieWidth;
    }

    public double Thickness => thickness;

    public double? VeeDieWidth => veeDieWidth;

    /// <summary>
    /// Called once per non-empty cell of a Radius row.
    /// </summary>
    public void SetValue(double radius, double angle, double bendCompensation)
    {
      data[radius, angle] = bendCompensation;
    }

    /// <summary>
    /// Protected so that only the lookup subclasses can read the grid.
    /// </summary>
    protected DoubleKeyDictionary<double, double> Data => data;
  }

  /// <summary>
  /// Exception thrown when a bend table fails to load. If possible be specific about what the problem is.
  /// </summary>
  public class BendTableLoadException : Exception
  {
    /// <summary>
    /// Holds the full path as passed in. The messages built by the factories use only the short
    /// name.
    /// </summary>
    private readonly string fileName;

    public BendTableLoadException(string message, string fileName, Exception inner) : base(message, inner)
    {
      this.fileName = fileName;
    }

    public BendTableLoadException(string message, string fileName) : base(message)
    {
      this.fileName = fileName;
    }

    /// <summary>
    /// Never null, so callers can display it directly.
    /// </summary>
    public string FileName => fileName ?? string.Empty;

    /// <summary>
    /// For wrapped errors, reports the inner exception's trace so that the original failure site
    /// stays visible.
    /// </summary>
    public override string StackTrace
    {
      get
      {
        if (InnerException != null)
          return InnerException.StackTrace;

        return base.StackTrace;
      }
    }

    /// <summary>
    /// Strips directories so that messages show only the file name.
    /// </summary>
    private static string GetShortFilename(string filename)
    {
      return Path.GetFileName(filename);
    }

    public static BendTableLoadException CreateBendTableTypeNotFoundException(string filename)
    {
      var message = string.Format(Resources.BendTableTypeNotFoundError, GetShortFilename(filename));
      return new BendTableLoadException(message, filename);
    }

    public static BendTableLoadException CreateFileParseException(string filename, int lineNumber, string detail)
    {
      var message = string.Format(Resources.BendTableFileParseError, GetShortFilename(filename), lineNumber, detail);
      return new BendTableLoadException(message, filename);
    }

    public static BendTableLoadException CreateLengthParseException(string filename, int lineNumber, string value)
    {
      var detail = string.Format(Resources.BendTableErrorDetailBadLengthValue, value);
      return new BendTableLoadException(
        string.Format(Resources.BendTableFileParseError, GetShortFilename(filename), lineNumber, detail), filename);
    }

    public static BendTableLoadException CreateAngleParseException(string filename, int lineNumber, string value)
    {
      var detail = string.Format(Resources.BendTableErrorDetailBadAngleValue, value);
      return new BendTableLoadException(
        string.Format(Resources.BendTableFileParseError, GetShortFilename(filename), lineNumber, detail), filename);
    }

    public static BendTableLoadException CreateNumArgsParseException(string filename, int lineNumber,
      int expectedArgCount, int actualArgCount)
    {
      // Chooses the singular or plural message text based on the expected argument count.
      var detail = expectedArgCount == 1
        ? string.Format(Resources.BendTableErrorDetailIncorrectArgs, expectedArgCount, actualArgCount)
        : string.Format(Resources.BendTableErrorDetailIncorrectArgsPlural, expectedArgCount, actualArgCount);

      return new BendTableLoadException(
        string.Format(Resources.BendTableFileParseError, GetShortFilename(filename), lineNumber, detail), filename);
    }

    /// <summary>
    /// Keeps the original exception as InnerException and includes its message in the text.
    /// </summary>
    public static BendTableLoadException CreateUnknownException(string filename, Exception inner)
    {
      return new BendTableLoadException(
        string.Format(Resources.BendTableUnknownError, GetShortFilename(filename), inner.Message), filename, inner);
    }
  }
  /// <summary>
  /// Holds certain properties of bending steps
  /// created for flat unfolds.
  /// </summary>
  public class BendStepUnfoldInfo
  {
    public double? Radius { get; set; }
    public double Angle { get; set; }
    public double Allowance { get; set; }
    public ILine AxisLine { get; set; }
    public double HalfAngle { get; set; }
    /// <summary>
    /// Starts empty, as does BendLines, so callers can add to them without null checks.
    /// </summary>
    public IDictionary<INominalFace, INominalEdge> FlatBendFaces { get; set; }
    public IList<ITrimmedCurve> BendLines { get; set; }

    /// <summary>
    /// Returns the object's hash code formatted with the invariant culture.
    /// </summary>
    public string ToString()
    {
      return GetHashCode().ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// AxisLine stays null and HalfAngle stays 0 until the caller sets them.
    /// </summary>
    public BendStepUnfoldInfo(double? radius, double angle, double allowance)
    {
      Radius = radius;
      Angle = angle;
      Allowance = allowance;
      AxisLine = null;
      HalfAngle = 0;
      FlatBendFaces = new Dictionary<INominalFace, INominalEdge>();
      BendLines = new List<ITrimmedCurve>();
    }
  }
  /// <summary>
  /// Wraps an optional fraction of a full bend and classifies it. Null becomes Zero with value 0.
  /// </summary>
  public class BendAngleRatio
  {
    public BendAngleRatio(double? bendAmount)
    {
      //Check if the bend angle is basically 0 or  1, or partial in between those numbers, and if so mark it as such. 
      bendState = PartialBendState.Zero;
      value = 0;
      if (bendAmount.HasValue)
      {
        // double.Epsilon is the smallest positive double, so these tests are effectively exact
        // equality. 0.9999999 is classified as Partial, not One.
        if (Math.Abs(1 - bendAmount.Value) < double.Epsilon)
          bendState = PartialBendState.One;
        else if (Math.Abs(bendAmount.Value) < double.Epsilon)
          bendState = PartialBendState.Zero;
        else if (Math.Abs(bendAmount.Value) > 1)
          bendState = PartialBendState.Over;
        else
          bendState = PartialBendState.Partial;

        value = bendAmount.Value;
      }
    }

    private readonly double value;
    private readonly PartialBendState bendState;

    public PartialBendState State => bendState;

    public double Value => value;

    /// <summary>
    /// Scales the full angle by the stored fraction. For example, 90° with 0.5 gives 45°, and a
    /// null ratio gives 0.
    /// </summary>
    public double GetPartialAngle(double fullAngle)
    {
      return fullAngle * value;
    }
  }
}
