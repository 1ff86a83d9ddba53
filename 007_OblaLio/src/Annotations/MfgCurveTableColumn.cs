using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Annotations
{
  #region  Classes

  /// <summary>
  /// Columns to represent information in a manufacturing table.
  /// </summary>
  public class MfgCurveTableColumn : IMfgCurveTableColumn
  {
    #region Private fields

    /// <summary>
    /// Column identifiers are single bits (1, 4, 8 ... 0x1000), so a set of columns can be held as
    /// one bitmask; the switch statements in Value match on these literal numbers.
    /// </summary>
    private readonly ulong id;
    private readonly ValueProvider valueProvider;
    private readonly TitleProvider titleProvider;

    /// <summary>
    /// Holds the default title; Title ignores the table argument and returns this same string.
    /// </summary>
    private readonly string title = string.Empty;

    #endregion Private fields

    #region Constructor

    private MfgCurveTableColumn(ulong id, string title, ValueProvider valueProvider)
    {
      this.id = id;
      this.title = title;
      this.valueProvider = valueProvider;
    }

    /// <summary>
    /// The title provider taken here is stored but never read by Title, which always returns the
    /// fixed title.
    /// </summary>
    private MfgCurveTableColumn(ulong id, string title, ValueProvider valueProvider, TitleProvider titleProvider)
    {
      this.id = id;
      this.title = title;
      this.valueProvider = valueProvider;
      this.titleProvider = titleProvider;
    }

    #endregion Constructor

    #region IMfgCurveTableColumn Members

    /// <summary>
    /// Gets a unique identifier for this IMfgCurveTableColumn.
    /// </summary>
    public ulong Id
    {
      get
      {
        return id;
      }
    }

    /// <summary>
    /// Get the default title.
    /// </summary>
    public string DefaultTitle
    {
      get
      {
        return title;
      }
    }

    /// <summary>
    /// Gets the title of this column.
    /// </summary>
    /// <param name="mfgCurveTable">The manufacturing table.</param>
    /// <returns>The title of this column.</returns>
    public string Title(IMfgCurveTable mfgCurveTable)
    {
      return title;
    }

    /// <summary>
    /// Gets the value of the specified column.
    /// </summary>
    /// <param name="coordinateSystem">The current coordinate system.</param>
    /// <param name="curve">The sketch curve.</param>
    /// <param name="units">The document units.</param>
    /// <param name="mfgCurveTable">The manufacturing table.</param>
    /// <returns>The value of this column for the specified curve.</returns>
    public string Value_Not_Used(ICoordinateSystem coordinateSystem, ISketchCurve curve, IUnits units,
      IMfgCurveTable mfgCurveTable)
    {
      IMfgCurveTableColumn foundMfgCurveTableColumn;
      // The column is looked up again by its own Id, so an instance whose Id is not in the static
      // registry always yields an empty string.
      TryGetMfgCurveTableColumnById(Id, out foundMfgCurveTableColumn);
      ITrimmedCurve curveGeo = curve.TrimmedCurve;
      ICircle circleGeo = curveGeo.GetCurve<ICircle>();
      if (foundMfgCurveTableColumn != null)
      {
        switch (foundMfgCurveTableColumn.Id)
        {
          case 1:
            return CaptionHelper.GetName(curve, true);
          case 4:
            return Format(coordinateSystem, ColumnTypes.CurveStartPointX, curve.StartPoint, units, mfgCurveTable);
          case 8:
            return Format(coordinateSystem, ColumnTypes.CurveStartPointY, curve.StartPoint, units, mfgCurveTable);
          case 16:
            return Format(coordinateSystem, ColumnTypes.CurveStartPointZ, curve.StartPoint, units, mfgCurveTable);
          case 32:
            return Format(coordinateSystem, ColumnTypes.CurveEndPointX, curve.EndPoint, units, mfgCurveTable);
          case 64:
            return Format(coordinateSystem, ColumnTypes.CurveEndPointY, curve.EndPoint, units, mfgCurveTable);
          case 128:
            return Format(coordinateSystem, ColumnTypes.CurveEndPointZ, curve.EndPoint, units, mfgCurveTable);
          case 256:
            // These center cases check for a circle again before using circleGeo, so a line or
            // spline yields an empty cell rather than a null dereference.
            if (curveGeo.GetCurve<ICircle>() == null)
              return string.Empty;
            return Format(coordinateSystem, ColumnTypes.CurveCenterPointX, circleGeo.Origin, units, mfgCurveTable);
          case 512:
            if (curveGeo.GetCurve<ICircle>() == null)
              return string.Empty;
            return Format(coordinateSystem, ColumnTypes.CurveCenterPointY, circleGeo.Origin, units, mfgCurveTable);
          case 1024:
            if (curveGeo.GetCurve<ICircle>() == null)
              return string.Empty;
            return Format(coordinateSystem, ColumnTypes.CurveCenterPointZ, circleGeo.Origin, units, mfgCurveTable);
          case 2048:
            curveGeo = curve.TrimmedCurve;
            circleGeo = curveGeo.GetCurve<ICircle>();
            if (circleGeo != null)
              return Vector.Dot(circleGeo.Direction, Geometry.Direction.DirZ) < 0 ? "CW" : "CCW";
            return string.Empty;
        }
      }
      return string.Empty;
    }

    /// <summary>
    /// Gets the value of the specified column.
    /// </summary>
    /// <param name="coordinateSystem">The current coordinate system.</param>
    /// <param name="curve">The sketch trimmed curve.</param>
    /// <param name="units">The document units.</param>
    /// <param name="mfgCurveTable">The manufacturing table.</param>
    /// <returns>The value of this column for the specified curve.</returns>
    public string Value(ICoordinateSystem coordinateSystem, ITrimmedCurve curve, IUnits units,
      IMfgCurveTable mfgCurveTable)
    {
      IMfgCurveTableColumn foundMfgCurveTableColumn;
      // Only ids listed in TryGetMfgCurveTableColumnById produce a value; any other id falls
      // through to an empty string.
      TryGetMfgCurveTableColumnById(Id, out foundMfgCurveTableColumn);
      ICircle circleGeo = curve.GetCurve<ICircle>();
      if (foundMfgCurveTableColumn != null)
      {
        switch (foundMfgCurveTableColumn.Id)
        {
          case 1:
            return GetCurveType(curve);
          case 4:
            return Format(coordinateSystem, ColumnTypes.CurveStartPointX, curve.StartPoint, units, mfgCurveTable);
          case 8:
            return Format(coordinateSystem, ColumnTypes.CurveStartPointY, curve.StartPoint, units, mfgCurveTable);
          case 16:
            return Format(coordinateSystem, ColumnTypes.CurveStartPointZ, curve.StartPoint, units, mfgCurveTable);
          case 32:
            return Format(coordinateSystem, ColumnTypes.CurveEndPointX, curve.EndPoint, units, mfgCurveTable);
          case 64:
            return Format(coordinateSystem, ColumnTypes.CurveEndPointY, curve.EndPoint, units, mfgCurveTable);
          case 128:
            return Format(coordinateSystem, ColumnTypes.CurveEndPointZ, curve.EndPoint, units, mfgCurveTable);
          case 256:

            // In a manufacturing table without IJK centers, the X center column holds the arc
            // radius instead of a coordinate. Every other table shows the X center coordinate.
            if (!mfgCurveTable.CreateTableForMfg || (mfgCurveTable.CreateTableForMfg && mfgCurveTable.UseIJKForArcCenter))
            {
              // regular circle
              if (circleGeo == null)
                return string.Empty;
              // Passing the start point lets Format make the center incremental (relative to the
              // curve start) when the table is for manufacturing and absolute IJK is off.
              return Format(coordinateSystem, ColumnTypes.CurveCenterPointX, circleGeo.Origin, units, mfgCurveTable, curve.StartPoint);
            }
            else
            {
              // arc
              if (circleGeo == null)
                return string.Empty;
              return Length.Format(circleGeo.Radius, units);
            }

          case 512:
            if (circleGeo == null)
              return string.Empty;
            return Format(coordinateSystem, ColumnTypes.CurveCenterPointY, circleGeo.Origin, units, mfgCurveTable, curve.StartPoint);
            
          case 1024:
            if (circleGeo == null)
              return string.Empty;
            return Format(coordinateSystem, ColumnTypes.CurveCenterPointZ, circleGeo.Origin, units, mfgCurveTable, curve.StartPoint);

          case 2048:
            circleGeo = curve.GetCurve<ICircle>();
            if (circleGeo != null)
            {
              // The circle normal is expressed in the table coordinate system, so CW/CCW follows
              // that frame and not world axes.
              Geometry.Direction transformedDirection = Matrix.CreateTransformToFrame(coordinateSystem.Origin,
                           coordinateSystem.DirX, coordinateSystem.DirY).Inverse * circleGeo.Direction;
              // Each dot is rounded to six decimals and then cast to int, so a component is
              // non-zero only when the normal lies on that axis (dot of +1 or -1). A tilted normal
              // such as (0.7, 0, 0.7) gives all zeros and an empty cell.
              int dx = (int)System.Math.Round(Vector.Dot(transformedDirection, Geometry.Direction.DirX), 6);
              int dy = (int)System.Math.Round(Vector.Dot(transformedDirection, Geometry.Direction.DirY), 6);
              int dz = (int)System.Math.Round(Vector.Dot(transformedDirection, Geometry.Direction.DirZ), 6);
              int direction = 0;
              // Only a normal along exactly one frame axis picks a direction. When more than one
              // component is non-zero, direction stays 0 and the cell is empty.
              if ((dx == 0) && (dy == 0) && (dz != 0))
              {
                direction = dz;
              }
              else if ((dx == 0) && (dy != 0) && (dz == 0))
              {
                direction = dy;
              }
              else if ((dx != 0) && (dy == 0) && (dz == 0))
              {
                direction = dx;
              }
              switch (direction)
              {
                // A positive normal is counterclockwise, or G03 in a manufacturing table; a
                // negative one is clockwise, or G02.
                case 1:
                  if (!mfgCurveTable.CreateTableForMfg)
                    return "CCW";
                  else
                    return "G03";
                case -1:
                  if (!mfgCurveTable.CreateTableForMfg)
                    return "CW";
                  else
                    return "G02";
                case 0:
                  return string.Empty;
                default:
                  return "Invalid rotation condition";
              }
            }
            return string.Empty;
        }
      }
      return string.Empty;
    }

    /// <summary>
    /// Gets a string representing the type of the specified curve.
    /// </summary>
    /// <param name="trimmedCurve">The curve.</param>
    /// <returns>The name of the curve type.</returns>
    private static string GetCurveType(ITrimmedCurve trimmedCurve)
    {
      // Lines are tested first, then circles, then splines, ellipses and polygons. Any other
      // geometry gets the Distance enum name as its label.
      if (trimmedCurve.IsGeometry<ILine>())
        return (ObjectNameFactory.Instance.GetName(ObjectNameType.ConstructionLine));
      if (trimmedCurve.IsGeometry<ICircle>())
      {
        // A periodic circle is a full circle; a trimmed one is an arc.
        if (!TrimmedCurve.IsPeriodic(trimmedCurve))
          return (ObjectNameFactory.Instance.GetName(ObjectNameType.Arc));
        else
          return (ObjectNameFactory.Instance.GetName(ObjectNameType.Circle));
      }
      if (trimmedCurve.IsGeometry<ISpline>())
      {
        return (ObjectNameFactory.Instance.GetName(ObjectNameType.Spline));
      }
      if (trimmedCurve.IsGeometry<IEllipse>())
        return (ObjectNameFactory.Instance.GetName(ObjectNameType.Ellipse));

      if (trimmedCurve.IsGeometry<IPolygon>())
        return (ObjectNameFactory.Instance.GetName(ObjectNameType.Polygon));

      return MeasureObjectType.Distance.ToString();
    }

    #endregion IMfgCurveTableColumn Members

    /// <summary>
    /// Compute the formatted string of the specified point on the given coordinate system.
    /// </summary>
    /// <param name="coordinateSystem">The coordinate system.</param>
    /// <param name="curveType">The type of point to format.</param>
    /// <param name="curvePointValue">The actual point.</param>
    /// <param name="units">The document units.</param>
    /// <param name="mfgCurveTable">The manufacturing table.</param>
    /// <param name="curveStartPoint">The curve start point if need it for X,Y,Z center</param>
    /// <returns>A formatted string corresponding to the value of the specified point.</returns>
    public string Format(ICoordinateSystem coordinateSystem, ColumnTypes curveType, Point3D curvePointValue, IUnits units, IMfgCurveTable mfgCurveTable, Point3D? curveStartPoint = null)
    {
      double value = 0;
      bool createTableForMfg = mfgCurveTable.CreateTableForMfg;
      bool useAbsIJKForArcCenter = mfgCurveTable.UseAbsIJKForArcCenter;
      bool useDiamAboutAxis = mfgCurveTable.UseDiamAboutAxis;
      ExtensibleEnum<MfgCurveTableTurningAxis> turningAxis = mfgCurveTable.TurningAxis;
      Matrix frameTransform = Matrix.CreateTransformToFrame(coordinateSystem.Origin,
        coordinateSystem.DirX, coordinateSystem.DirY);
      // The frame is re-based only when a start point is supplied, the table is for manufacturing,
      // absolute IJK is off and this is a center column. Start and end points always stay relative
      // to the table origin.
      if (curveStartPoint.HasValue)
      {
        if (createTableForMfg && !useAbsIJKForArcCenter)
        {
          if ((curveType == ColumnTypes.CurveCenterPointX) || (curveType == ColumnTypes.CurveCenterPointY) || (curveType == ColumnTypes.CurveCenterPointZ))
          {
            // when creating cnc machining file, curveStartPoint contains start point of curve so reset the transform of the origin
            frameTransform = Matrix.CreateTransformToFrame(curveStartPoint.Value,
              coordinateSystem.DirX, coordinateSystem.DirY);
          }
        }
      }
      // Applying the inverse frame transform maps world coordinates into the table frame, for
      // example a world point at the frame origin becomes (0, 0, 0).
      Point3D transformedValue = frameTransform.Inverse * curvePointValue;
      if (curveType == ColumnTypes.CurveStartPointX ||
                curveType == ColumnTypes.CurveEndPointX ||
                curveType == ColumnTypes.CurveCenterPointX)
      {
        value = transformedValue.X;
        // Diameter mode doubles the radial coordinate: X when turning about Z, Y about X, Z about
        // Y. For example, 12.5 becomes 25. Incremental center offsets are never doubled; absolute
        // centers are doubled.
        if ((curveType != ColumnTypes.CurveCenterPointX || useAbsIJKForArcCenter) && (createTableForMfg && useDiamAboutAxis) && turningAxis == MfgCurveTableTurningAxis.Z)
        {
          value = value * 2;
        }
      }
      if (curveType == ColumnTypes.CurveStartPointY ||
                curveType == ColumnTypes.CurveEndPointY ||
                curveType == ColumnTypes.CurveCenterPointY)
      {
        value = transformedValue.Y;
        if ((curveType != ColumnTypes.CurveCenterPointY || useAbsIJKForArcCenter) && (createTableForMfg && useDiamAboutAxis) && turningAxis == MfgCurveTableTurningAxis.X)
        {
          value = value * 2;
        }
      }
      if (curveType == ColumnTypes.CurveStartPointZ ||
                curveType == ColumnTypes.CurveEndPointZ ||
                curveType == ColumnTypes.CurveCenterPointZ)
      {
        value = transformedValue.Z;
        if ((curveType != ColumnTypes.CurveCenterPointZ || useAbsIJKForArcCenter) && (createTableForMfg && useDiamAboutAxis) && turningAxis == MfgCurveTableTurningAxis.Y)
        {
          value = value * 2;
        }
      }

      // Negative values are allowed because incremental offsets and coordinates left of or below
      // the origin are signed.
      return Length.Format(value, units, Length.FormatOptions.DefaultAllowNegative);
    }

    private static string DescriptionValue(IMfgCurveTableLabel label)
    {
      return string.Empty;
    }

    /// <summary>
    /// Each id is compared to every registered column with no early return, so with duplicate ids
    /// the last match wins. An unknown id leaves the out parameter null and returns false.
    /// </summary>
    public static bool TryGetMfgCurveTableColumnById(ulong id, out IMfgCurveTableColumn mfgCurveTableColumn)
    {
      mfgCurveTableColumn = null;

      if (id == Description.Id) { mfgCurveTableColumn = Description; }
      if (id == CurveStartPointX.Id) { mfgCurveTableColumn = CurveStartPointX; }
      if (id == CurveStartPointY.Id) { mfgCurveTableColumn = CurveStartPointY; }
      if (id == CurveStartPointZ.Id) { mfgCurveTableColumn = CurveStartPointZ; }
      if (id == CurveEndPointX.Id) { mfgCurveTableColumn = CurveEndPointX; }
      if (id == CurveEndPointY.Id) { mfgCurveTableColumn = CurveEndPointY; }
      if (id == CurveEndPointZ.Id) { mfgCurveTableColumn = CurveEndPointZ; }
      if (id == CurveCenterPointX.Id) { mfgCurveTableColumn = CurveCenterPointX; }
      if (id == CurveCenterPointY.Id) { mfgCurveTableColumn = CurveCenterPointY; }
      if (id == CurveCenterPointZ.Id) { mfgCurveTableColumn = CurveCenterPointZ; }
      if (id == CurveRotationDir.Id) { mfgCurveTableColumn = CurveRotationDir; }
      if (id == CurveFeedrate.Id) { mfgCurveTableColumn = CurveFeedrate; }

      return (mfgCurveTableColumn != null);
    }

    /// <summary>
    /// Return the Curve Start Point X member of this table column definition.
    /// </summary>
    private static string CurveValueStartPointX(IMfgCurveTableLabel label)
    {
      // The first and last character of the label text are dropped. The string needs at least two
      // characters, or Substring throws.
      string value = label.Label.String;
      value = value.Substring(1, value.Length - 2);
      return value;
    }

    /// <summary>
    /// Return the Curve Start Point Y member of this table column definition.
    /// </summary>
    private static string CurveValueStartPointY(IMfgCurveTableLabel label)
    {
      string value = label.Label.String;
      value = value.Substring(1, value.Length - 2);
      return value;
    }

    /// <summary>
    /// Return the Curve Start Point Z member of this table column definition.
    /// </summary>
    private static string CurveValueStartPointZ(IMfgCurveTableLabel label)
    {
      string value = label.Label.String;
      value = value.Substring(1, value.Length - 2);
      return value;
    }

    /// <summary>
    /// Return the Curve End Point X member of this table column definition.
    /// </summary>
    private static string CurveValueEndPointX(IMfgCurveTableLabel label)
    {
      string value = label.Label.String;
      value = value.Substring(1, value.Length - 2);
      return value;
    }

    /// <summary>
    /// Return the Curve End Point Y member of this table column definition.
    /// </summary>
    private static string CurveValueEndPointY(IMfgCurveTableLabel label)
    {
      string value = label.Label.String;
      value = value.Substring(1, value.Length - 2);
      return value;
    }

    /// <summary>
    /// Return the Curve End Point Z member of this table column definition.
    /// </summary>
    private static string CurveValueEndPointZ(IMfgCurveTableLabel label)
    {
      string value = label.Label.String;
      value = value.Substring(1, value.Length - 2);
      return value;
    }

    /// <summary>
    /// Return the Curve Center Point X member of this table column definition.
    /// </summary>
    private static string CurveValueCenterPointX(IMfgCurveTableLabel label)
    {
      string value = label.Label.String;
      value = value.Substring(1, value.Length - 2);
      return value;
    }

    /// <summary>
    /// Return the Curve Center Point Y member of this table column definition.
    /// </summary>
    private static string CurveValueCenterPointY(IMfgCurveTableLabel label)
    {
      string value = label.Label.String;
      value = value.Substring(1, value.Length - 2);
      return value;
    }

    /// <summary>
    /// Return the Curve Center Point Z member of this table column definition.
    /// </summary>
    private static string CurveValueCenterPointZ(IMfgCurveTableLabel label)
    {
      string value = label.Label.String;
      value = value.Substring(1, value.Length - 2);
      return value;
    }

    /// <summary>
    /// Return the Curve Rotation Dir member of this table column definition.
    /// </summary>
    private static string CurveValueRotationDir(IMfgCurveTableLabel label)
    {
      string value = label.Label.String;
      value = value.Substring(1, value.Length - 2);
      return value;
    }

    /// <summary>
    /// Return the Curve Feed rate member of this table column definition.
    /// </summary>
    private static string CurveValueFeedrate(IMfgCurveTableLabel label)
    {
      string value = label.Label.String;
      value = value.Substring(1, value.Length - 2);
      return value;
    }

    /// <summary>
    /// Return the Curve Value member of this table column definition.
    /// </summary>
    public string Value(IMfgCurveTableLabel label)
    {
      // Delegates to the provider given at construction; for Description this is always an empty
      // string.
      return valueProvider(label);
    }

    #region Public fields

    /// <summary>
    /// Ids must stay unique and single-bit, because the lookup and the switch statements depend on
    /// these values. The Y and Z columns have empty titles, so only the X column of each group
    /// shows the group title.
    /// </summary>
    public static MfgCurveTableColumn Description =
      new MfgCurveTableColumn(0x0000000000000001UL, // (ID)
          Resources.MfgCurveTableTypeOfCurve,         // (Title)
          DescriptionValue);                          // (Delegate)

    public static MfgCurveTableColumn CurveStartPointX =
      new MfgCurveTableColumn(0x0000000000000004, // (ID)
           Resources.MfgCurveTableStartPoint,       // (Title)
           CurveValueStartPointX);                  // (Delegate)

    public static MfgCurveTableColumn CurveStartPointY =
      new MfgCurveTableColumn(0x0000000000000008, // (ID)
           string.Empty,                            // (Title)
           CurveValueStartPointY);                  // (Delegate)

    public static MfgCurveTableColumn CurveStartPointZ =
      new MfgCurveTableColumn(0x0000000000000010, // (ID)
           string.Empty,                            // (Title)
           CurveValueStartPointZ);                  // (Delegate)

    public static MfgCurveTableColumn CurveEndPointX =
      new MfgCurveTableColumn(0x0000000000000020, // (ID)
           Resources.MfgCurveTableEndPoint,         // (Title)
           CurveValueEndPointX);                    // (Delegate)

    public static MfgCurveTableColumn CurveEndPointY =
      new MfgCurveTableColumn(0x0000000000000040, // (ID)
           string.Empty,                            // (Title)
           CurveValueEndPointY);                    // (Delegate)

    public static MfgCurveTableColumn CurveEndPointZ =
      new MfgCurveTableColumn(0x0000000000000080, // (ID)
           string.Empty,                            // (Title)
           CurveValueEndPointZ);                    // (Delegate)

    public static MfgCurveTableColumn CurveCenterPointX =
      new MfgCurveTableColumn(0x0000000000000100, // (ID)
           Resources.MfgCurveTableCenterPoint,      // (Title)
           CurveValueCenterPointX);                 // (Delegate)

    public static MfgCurveTableColumn CurveCenterPointY =
      new MfgCurveTableColumn(0x0000000000000200, // (ID)
           string.Empty,                            // (Title)
           CurveValueCenterPointY);                 // (Delegate)

    public static MfgCurveTableColumn CurveCenterPointZ =
      new MfgCurveTableColumn(0x0000000000000400, // (ID)
           string.Empty,                            // (Title)
           CurveValueCenterPointZ);                 // (Delegate)

    public static MfgCurveTableColumn CurveRotationDir =
      new MfgCurveTableColumn(0x0000000000000800, // (ID)
           Resources.MfgCurveTableRotation,         // (Title)
           CurveValueRotationDir);                  // (Delegate)

    public static MfgCurveTableColumn CurveFeedrate =
      new MfgCurveTableColumn(0x0000000000001000, // (ID)
           Resources.MfgCurveTableFeedrate,         // (Title)
           CurveValueFeedrate);                     // (Delegate)

    #endregion Public fields

    #region Nested Types

    /// <summary>
    /// Declared here for the optional title provider, which Title does not consult.
    /// </summary>
    public delegate string TitleProvider(IMfgCurveTable mfgCurveTable);

    public delegate string ValueProvider(IMfgCurveTableLabel label);

    #endregion
  }

  #endregion  
}
