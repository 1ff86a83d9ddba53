/*
 * Stores snapshots of beams, facet settings, group members, named selections and objects as
 * XML-serializable values, so that a saved snapshot can be compared with a fresh one to tell
 * whether the item changed. Each timestamp type copies values from a live object in its
 * constructor and exposes them as string or simple properties marked for XmlSerializer. Compound
 * values are flattened to text through DoubleArray and UpdateStateArray, which both build on
 * StringArray's join and split with the invariant culture's list separator. Equality and ordering
 * use small helper classes for doubles, points, directions, UV points, monikers and render
 * qualities, several of them with a fixed 1e-13 tolerance or the library's Accuracy checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.V18;
using OblaLio.Collections;
using OblaLio.Api.V18.Geometry;

namespace SyreNor.Processing.Timestamps
{
  /// <summary>
  /// Writes each state with its own ToString and joins the results through StringArray; FromString
  /// reverses this piece by piece, so the states keep their order through a round trip.
  /// </summary>
  static class UpdateStateArray
  {
    public static string ToString(params UpdateState[] items)
    {
      return StringArray.ToString(Array.ConvertAll(items, item => item.ToString()));
    }

    /// <summary>
    /// Null or empty text gives an empty array; every piece must be text that
    /// UpdateState.FromString accepts.
    /// </summary>
    public static UpdateState[] FromString(string text)
    {
      return Array.ConvertAll(StringArray.FromString(text), piece => UpdateState.FromString(piece));
    }
  }

  static class DoubleArray
  {
    /// <summary>
    /// Formatting with the invariant culture keeps the decimal mark the same on every machine, so
    /// text written under one locale parses under another.
    /// </summary>
    public static string ToString(params double[] items)
    {
      var culture = System.Globalization.CultureInfo.InvariantCulture;
      return StringArray.ToString(Array.ConvertAll(items, item => item.ToString(culture)));
    }

    public static double[] FromString(string text)
    {
      var culture = System.Globalization.CultureInfo.InvariantCulture;
      // double.Parse throws on a piece that is not a number, such as the empty piece between two
      // adjacent separators.
      return Array.ConvertAll(StringArray.FromString(text), piece => double.Parse(piece, culture));
    }
  }

  static class StringArray
  {
    /// <summary>
    /// The builder is only created on the first item, so a null array and a zero-length array both
    /// give an empty string; the separator goes before every item but the first, so items a, b and
    /// c become a, separator, b, separator, c.
    /// </summary>
    public static string ToString(params string[] items)
    {
      if (items == null)
        return string.Empty;
      var listSeparator = System.Globalization.CultureInfo.InvariantCulture.TextInfo.ListSeparator;
      System.Text.StringBuilder builder = null;
      foreach (var item in items)
      {
        if (builder == null)
          builder = new System.Text.StringBuilder();
        else
          builder.Append(listSeparator);
        builder.Append(item);
      }
      return builder != null ? builder.ToString() : string.Empty;
    }

    public static string[] FromString(string text)
    {
      // Empty text reads back as zero items, so a list holding one empty string does not survive a
      // round trip, and an item that contains the separator reads back as several pieces.
      if (string.IsNullOrEmpty(text))
        return EmptyArray<string>.Default;
      // StringSplitOptions.None keeps empty pieces, so each piece stays at the position its item
      // had when written.
      return text.Split(new[] { System.Globalization.CultureInfo.InvariantCulture.TextInfo.ListSeparator },
        StringSplitOptions.None);
    }
  }

  /// <summary>
  /// Represents the state of a beam at the load step it was connected.
  /// This is used to detect if a beam has changed since the last load.
  /// </summary>
  [System.Xml.Serialization.XmlType(TypeName = "Beam")]
  public class BeamTimestamp : IComparable<BeamTimestamp>, IEquatable<BeamTimestamp>
  {
    UpdateState updateState;
    Point startPoint;
    Direction startDir;
    double length;
    PointUV sectionCentroid;
    double sectionIxx;
    double sectionIyy;

    /// <summary>
    /// Leaves every field at its default until the State and Data setters fill them in.
    /// </summary>
    protected BeamTimestamp()
    {
    }

    /// <summary>
    /// Copies the beam's update state, the start point, start tangent and length of its shape, and
    /// the centroid and two moments of its section; a missing shape or section leaves zeros in its
    /// place.
    /// </summary>
    public BeamTimestamp(Beam beam)
    {
      this.updateState = beam.UpdateState;
      var shape = beam.Shape;
      if (shape != null)
      {
        // Evaluating at the start of the shape's bounds gives both the first point and the tangent
        // direction there.
        var sample = shape.Geometry.Evaluate(shape.Bounds.Start);
        this.startPoint = sample.Point;
        this.startDir = sample.Tangent;
        this.length = shape.Length;
      }
      else
      {
        this.length = 0;
        this.startPoint = Point.Origin;
        this.startDir = Direction.Zero;
      }
      var sectionProperties = beam.SectionProperties;
      if (sectionProperties != null)
      {
        this.sectionCentroid = sectionProperties.Centroid;
        this.sectionIxx = sectionProperties.Ixx;
        this.sectionIyy = sectionProperties.Iyy;
      }
      else
      {
        this.sectionCentroid = PointUV.Origin;
        this.sectionIxx = this.sectionIyy = 0;
      }
    }

    [System.Xml.Serialization.XmlElement(ElementName = "State")]
    public string UpdateState
    {
      get { return this.updateState.ToString(); }
      set { this.updateState = OblaLio.Api.V18.UpdateState.FromString(value); }
    }

    [System.Xml.Serialization.XmlElement(ElementName = "Data")]
    public string Data
    {
      // Eleven values in a fixed order: start X, Y, Z, direction X, Y, Z, length, centroid U, V,
      // Ixx, Iyy; the setter reads them back by position, so the two lists must change together.
      get { return DoubleArray.ToString(startPoint.X, startPoint.Y, startPoint.Z, startDir.X, startDir.Y, startDir.Z, length, sectionCentroid.U, sectionCentroid.V, sectionIxx, sectionIyy); }
      set
      {
        // Fewer than eleven values throws IndexOutOfRangeException at the first missing index;
        // extra values are ignored.
        var values = DoubleArray.FromString(value);
        this.startPoint = OblaLio.Api.V18.Geometry.Point.Create(values[0], values[1], values[2]);
        this.startDir = OblaLio.Api.V18.Geometry.Direction.Create(values[3], values[4], values[5]);
        this.length = values[6];
        this.sectionCentroid = PointUV.Create(values[7], values[8]);
        this.sectionIxx = values[9];
        this.sectionIyy = values[10];
      }
    }

    /// <summary>
    /// Orders by update state alone, so two timestamps with the same state compare as 0 even when
    /// Equals finds different geometry.
    /// </summary>
    public int CompareTo(BeamTimestamp other)
    {
      if (ReferenceEquals(this, other))
        return 0;
      var value = UpdateStateHelper.Compare(updateState, other.updateState);
      if (value != 0)
        return value;
      return 0;
    }

    /// <summary>
    /// Point and direction use ==, the centroid and moments use the 1e-13 tolerance, and length
    /// uses the library's length accuracy; other must not be null.
    /// </summary>
    public bool Equals(BeamTimestamp other)
    {
      return updateState == other.updateState
        && startPoint == other.startPoint
        && startDir == other.startDir
        && PointUVHelper.Equal(sectionCentroid, other.sectionCentroid)
        && DoubleHelper.Equal(sectionIxx, other.sectionIxx)
        && DoubleHelper.Equal(sectionIyy, other.sectionIyy)
        && OblaLio.Api.V18.Geometry.Accuracy.EqualLengths(length, other.length);
    }
  }

  static class UpdateStateHelper
  {
    /// <summary>
    /// Has the shape of a Comparison delegate, which is how the named selection constructor passes
    /// it to Array.Sort.
    /// </summary>
    public static int Compare(UpdateState a, UpdateState b)
    {
      if (a == b)
        return 0;
      return a.CompareTo(b);
    }
  }

  static class MonikerHelper
  {
    public static int Compare<T>(Moniker<T> a, Moniker<T> b) where T : class, IDocObject
    {
      if (a == b)
        return 0;
      // string.CompareTo is culture-sensitive, so the moniker order follows the current culture's
      // rules for their text.
      return a.ToString().CompareTo(b.ToString());
    }
  }

  static class PointHelper
  {
    /// <summary>
    /// Checks X, then Y, then Z against the library's length accuracy, and only when all three pass
    /// does it compare them again with the tighter tolerance.
    /// </summary>
    public static int Compare(Point a, Point b, double tolerance = 1e-13)
    {
      if (a == b)
        return 0;
      var value = Accuracy.CompareLengths(a.X, b.X);
      if (value != 0)
        return value;
      value = Accuracy.CompareLengths(a.Y, b.Y);
      if (value != 0)
        return value;
      value = Accuracy.CompareLengths(a.Z, b.Z);
      if (value != 0)
        return value;
      // Second pass: with the default tolerance, X values of 1.0 and 1.0 + 5e-14 are equal, so Y
      // decides next.
      value = DoubleHelper.Compare(a.X, b.X, tolerance);
      if (value != 0)
        return value;
      value = DoubleHelper.Compare(a.Y, b.Y, tolerance);
      if (value != 0)
        return value;
      value = DoubleHelper.Compare(a.Z, b.Z, tolerance);
      if (value != 0)
        return value;
      return 0;
    }
  }

  static class DirectionHelper
  {
    public static int Compare(Direction a, Direction b)
    {
      if (a == b)
        return 0;
      // Same two-pass order as points, but the first pass uses the library's angle accuracy and
      // the second always uses the default 1e-13.
      var value = Accuracy.CompareAngles(a.X, b.X);
      if (value != 0)
        return value;
      value = Accuracy.CompareAngles(a.Y, b.Y);
      if (value != 0)
        return value;
      value = Accuracy.CompareAngles(a.Z, b.Z);
      if (value != 0)
        return value;
      value = DoubleHelper.Compare(a.X, b.X);
      if (value != 0)
        return value;
      value = DoubleHelper.Compare(a.Y, b.Y);
      if (value != 0)
        return value;
      value = DoubleHelper.Compare(a.Z, b.Z);
      if (value != 0)
        return value;
      return 0;
    }
  }

  static class DoubleHelper
  {
    public static int Compare(double a, double b, double tolerance = 1e-13)
    {
      // Values within tolerance give 0; otherwise the plain double order applies, so 1.0 against
      // 1.0 + 2e-13 gives -1.
      if (Equal(a, b, tolerance))
        return 0;
      return System.Collections.Generic.Comparer<double>.Default.Compare(a, b);
    }

    public static bool Equal(double a, double b, double tolerance = 1e-13)
    {
      // The test is strict, so a difference of exactly the tolerance counts as unequal, and a NaN
      // on either side is never equal; the relation is not transitive, since 0 and 6e-14 match and
      // 6e-14 and 1.2e-13 match, but 0 and 1.2e-13 do not.
      return Math.Abs(a - b) < tolerance;
    }
  }

  static class PointUVHelper
  {
    /// <summary>
    /// Both coordinates must be within the default 1e-13.
    /// </summary>
    public static bool Equal(PointUV a, PointUV b)
    {
      return DoubleHelper.Equal(a.U, b.U)
        && DoubleHelper.Equal(a.V, b.V);
    }
  }

  static class VectorUVHelper
  {
    public static bool Equal(VectorUV a, VectorUV b)
    {
      return DoubleHelper.Equal(a.U, b.U)
        && DoubleHelper.Equal(a.V, b.V);
    }
  }

  static class FacetQualityHelper
  {
    public static int Compare(RenderQuality a, RenderQuality b)
    {
      // When the custom flags differ, the custom setting orders after the non-custom one.
      if (a.IsCustom != b.IsCustom)
        return a.IsCustom ? 1 : -1;
      // Two presets compare by level only.
      if (!a.IsCustom)
        return a.Quality.CompareTo(b.Quality);
      if (a.IsCustom)
      {
        // Two custom settings compare surface, then normal, then maximum edge length; the first
        // pair that differs decides the result.
        var value = 0;
        // A custom tolerance set on only one side counts as a difference.
        if (a.CustomSurfaceTolerance.HasValue != b.CustomSurfaceTolerance.HasValue)
          return a.CustomSurfaceTolerance.HasValue ? 1 : -1;
        if (a.CustomSurfaceTolerance.HasValue && b.CustomSurfaceTolerance.HasValue)
        {
          // Values compare with the 1e-13 tolerance, so a surface tolerance of 0.1 against 0.2
          // gives -1.
          value = DoubleHelper.Compare(a.CustomSurfaceTolerance.Value, b.CustomSurfaceTolerance.Value);
          if (value != 0)
            return value;
        }
        if (a.CustomNormalTolerance.HasValue != b.CustomNormalTolerance.HasValue)
          return a.CustomNormalTolerance.HasValue ? 1 : -1;
        if (a.CustomNormalTolerance.HasValue && b.CustomNormalTolerance.HasValue)
        {
          value = DoubleHelper.Compare(a.CustomNormalTolerance.Value, b.CustomNormalTolerance.Value);
          if (value != 0)
            return value;
        }
        if (a.CustomMaxEdgeLength.HasValue != b.CustomMaxEdgeLength.HasValue)
          return a.CustomMaxEdgeLength.HasValue ? 1 : -1;
        if (a.CustomMaxEdgeLength.HasValue && b.CustomMaxEdgeLength.HasValue)
        {
          value = DoubleHelper.Compare(a.CustomMaxEdgeLength.Value, b.CustomMaxEdgeLength.Value);
          if (value != 0)
            return value;
        }
      }
      // Only reached when both sides are custom and all three optional values agree in presence
      // and within tolerance.
      return 0;
    }
  }
  

  /// <summary>
  /// Copies a RenderQuality into plain fields that XmlSerializer can write, with nullable values
  /// for the optional custom tolerances.
  /// </summary>
  [System.Xml.Serialization.XmlType(TypeName = "Facet")]
  public struct FacetTimestamp : IEquatable<FacetTimestamp>
  {
    private int _quality;
    private double? _customSurfaceTolerance;
    private double? _customNormalTolerance;
    private double? _customMaxEdgeLength;
    private bool _isCustom;

    public FacetTimestamp(RenderQuality quality)
    {
      _quality = quality.Quality;
      _customSurfaceTolerance = quality.CustomSurfaceTolerance;
      _customNormalTolerance = quality.CustomNormalTolerance;
      _customMaxEdgeLength = quality.CustomMaxEdgeLength;
      _isCustom = quality.IsCustom;
    }

    [System.Xml.Serialization.XmlElement(ElementName = "Quality")]
    public int Quality
    {
      get { return _quality; }
      set { _quality = value; }
    }

    [System.Xml.Serialization.XmlElement(ElementName = "CustomSurfaceTolerance")]
    public double? CustomSurfaceTolerance
    {
      get { return _customSurfaceTolerance; }
      set { _customSurfaceTolerance = value; }
    }

    [System.Xml.Serialization.XmlElement(ElementName = "CustomNormalTolerance")]
    public double? CustomNormalTolerance
    {
      get { return _customNormalTolerance; }
      set { _customNormalTolerance = value; }
    }

    [System.Xml.Serialization.XmlElement(ElementName = "CustomMaxEdgeLength")]
    public double? CustomMaxEdgeLength
    {
      get { return _customMaxEdgeLength; }
      set { _customMaxEdgeLength = value; }
    }

    [System.Xml.Serialization.XmlElement(ElementName = "IsCustom")]
    public bool IsCustom
    {
      get { return _isCustom; }
      set { _isCustom = value; }
    }

    /// <summary>
    /// Settings that differ in being custom are never equal; two presets are equal only at the same
    /// level, and custom settings ignore the level.
    /// </summary>
    public bool Equals(FacetTimestamp other)
    {
      if (IsCustom != other._isCustom)
        return false;
      if (!IsCustom && _quality == other._quality)
        return true;
      // Nullable Equals here is exact, with no tolerance, so two custom values that
      // FacetQualityHelper would call equal within 1e-13 can still differ here.
      if (_isCustom && _customSurfaceTolerance.Equals(other._customSurfaceTolerance) &&
          _customNormalTolerance.Equals(other._customNormalTolerance) &&
          _customMaxEdgeLength.Equals(other._customMaxEdgeLength))
      {
        return true;
      }
      return false;
    }
  }

  /// <summary>
  /// Represents an element of a group at the load step it was connected.
  /// This is used to detect if group has changed since the last load.
  /// </summary>
  [System.Xml.Serialization.XmlType(TypeName = "GroupMember")]
  public struct GroupMemberTimestamp : IComparable<GroupMemberTimestamp>, IEquatable<GroupMemberTimestamp>
  {
    Moniker<IPart> _moniker;
    PartTimestamp _timestamp;

    /// <summary>
    /// Keeps the part's moniker rather than the part, so the member can be written out and read
    /// back by name.
    /// </summary>
    public GroupMemberTimestamp(IPart part, PartTimestamp timestamp)
    {
      _moniker = part.Moniker;
      _timestamp = timestamp;
    }

    bool IsEmpty
    {
      // A default-constructed member has a null moniker, and reading its Moniker property then
      // throws.
      get { return _moniker == null; }
    }

    [System.Xml.Serialization.XmlElement(ElementName = "Moniker")]
    public string Moniker
    {
      get { return _moniker.ToString(); }
      set { _moniker = Moniker<IPart>.FromString(value); }
    }

    [System.Xml.Serialization.XmlElement(ElementName = "Timestamp")]
    public PartTimestamp PartTimestamp
    {
      get { return _timestamp; }
      set { _timestamp = value; }
    }
    public int CompareTo(GroupMemberTimestamp other)
    {
      // Returns 0 at once when ReferenceEquals reports one timestamp instance; otherwise orders by
      // moniker only, and the part timestamp takes no part.
      if (ReferenceEquals(_timestamp, other._timestamp))
        return 0;
       var value = MonikerHelper.Compare(_moniker, other._moniker);
       if (value != 0)
         return value;
       return 0;
    }

    public bool Equals(GroupMemberTimestamp other)
    {
      // Needs the moniker and the stored part timestamp to match.
      return _moniker == other._moniker && _timestamp.Equals(other._timestamp);
    }
  }


  /// <summary>
  /// Represents the state of a named selection at the load step it was connected.
  /// This is used to detect if a named selection has changed since the last load.
  /// </summary>
  /// <remarks>
  /// We don't need anything beyond the name and the list of member update states for named selections.
  /// </remarks>
  [System.Xml.Serialization.XmlType(TypeName = "NamedSelection")]
  public struct NamedSelectionTimestamp : IComparable<NamedSelectionTimestamp>, IEquatable<NamedSelectionTimestamp>
  {
    string _name;
    UpdateState[] _memberStates;

    /// <summary>
    /// Records only each member's master update state, not which member it came from.
    /// </summary>
    public NamedSelectionTimestamp(string name, System.Collections.Generic.ICollection<IDocObject> members)
    {
      _name = name;
      _memberStates = members.ToArray(member => member.Master.UpdateState);
      // Sorting makes the stored states independent of member order, so the same members listed in
      // another order give the same array.
      System.Array.Sort(_memberStates, UpdateStateHelper.Compare);
    }

    bool IsEmpty
    {
      get { return Name == null; }
    }

    [System.Xml.Serialization.XmlElement(ElementName = "Name")]
    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }

    [System.Xml.Serialization.XmlElement(ElementName = "Members")]
    public string MemberStates
    {
      get { return UpdateStateArray.ToString(_memberStates); }
      // The setter keeps the states in the order they were written and does not sort them again,
      // so it relies on text that came from a sorted array.
      set { _memberStates = UpdateStateArray.FromString(value); }
    }

    public int CompareTo(NamedSelectionTimestamp other)
    {
      // string.CompareTo is culture-sensitive, and a null name throws here; member states only
      // decide when the names tie.
      var value = _name.CompareTo(other._name);
      if (value != 0)
        return value;
      return ListHelper.Compare<UpdateState>(_memberStates, other._memberStates, UpdateStateHelper.Compare);
    }

    public bool Equals(NamedSelectionTimestamp other)
    {
      // Name uses string ==, which compares characters exactly.
      return _name == other._name && ListHelper.Equals<UpdateState, UpdateState>(_memberStates, other._memberStates, null);
    }
  }

  /// <summary>
  /// Represents an object and member at the load step it was connected.
  /// This is used to detect if an object has changed since the last load.
  /// </summary>
  [System.Xml.Serialization.XmlType(TypeName = "Object")]
  public struct ObjectTimestamp : IEquatable<ObjectTimestamp>, IComparable<ObjectTimestamp>
  {
    Moniker<IDocObject> _moniker;
    TransformTimestamp _transformTimestamp;
    UpdateState _updateState;

    /// <summary>
    /// The moniker and transform come from the object itself, while the update state comes from its
    /// master.
    /// </summary>
    public ObjectTimestamp(IDocObject obj)
    {
      _moniker = obj.Moniker;
      _transformTimestamp = new TransformTimestamp(obj.TransformToMaster);
      _updateState = obj.Master.UpdateState;
    }

    [System.Xml.Serialization.XmlElement(ElementName = "State")]
    public string UpdateState
    {
      get { return _updateState.ToString(); }
      set { _updateState = OblaLio.Api.V18.UpdateState.FromString(value); }
    }

    [System.Xml.Serialization.XmlElement(ElementName = "Moniker")]
    public string Moniker
    {
      get { return _moniker.ToString(); }
      set { _moniker = OblaLio.Api.V18.Moniker<IDocObject>.FromString(value); }
    }

    [System.Xml.Serialization.XmlElement(ElementName = "Transform")]
    public TransformTimestamp TransformTimestamp
    {
      get { return _transformTimestamp; }
      set { _transformTimestamp = value; }
    }

    public bool Equals(ObjectTimestamp other)
    {
      return _updateState == other._updateState &&
          this._moniker == other._moniker &&
          this._transformTimestamp.Equals(other._transformTimestamp);
    }

    public int CompareTo(ObjectTimestamp other)
    {
      // Orders by update state, then moniker text, then transform; Equals needs all three to
      // match.
      var value = UpdateStateHelper.Compare(_updateState, other._updateState);
      if (value != 0)
        return value;
      value = MonikerHelper.Compare(_moniker, other._moniker);
      if (value != 0)
        return value;
      value = _transformTimestamp.CompareTo(other._transformTimestamp);
      if (value != 0)
        return value;
      return 0;
    }
  }
}
