using System;
using System.Collections.Generic;
using System.Globalization;
using OblaLio.Collections;

namespace OblaLio
{
  /// <summary>
  /// Implementation of Volume Bom Column Property.
  /// </summary>
  [Serializable]
  public sealed class BomColumnVolumeProperty : ExtensibleData, IBomColumnProperty, ICloneable<IBomColumnProperty>, ICloneable
  {
    #region Constants

    /// <summary>
    /// The internal name.
    /// </summary>
    public const string VolumeName = "Volume";

    #endregion // Constants

    #region Static Properties

    /// <summary>
    /// Gets the user visible title.
    /// </summary>
    public static string VolumeUserVisibleTitle
    {
      [ClrDependency]
      get { return Properties.Resources.Volume; }
    }
    #endregion // Static Properties

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the
    /// <see cref="BomColumnVolumeProperty"/> class.
    /// </summary>
    public BomColumnVolumeProperty()
    {
    }

    #endregion // Constructors

    #region Methods

    /// <summary>
    /// Determines if the column type is ignored by this property.
    /// </summary>
    public bool IsIgnoredForThisColumnType(ExtensibleEnum<BomColumnType> type)
    {
      // Standard column types are ignored, so this property only ever applies to non-standard
      // columns.
      return BomColumnProperty.IsStandardColumnType(type);
    }

    #endregion // Methods

    #region IBomColumnProperty Properties

    /// <summary>
    /// Gets whether this property is of unknown origin.
    /// Unknown properties are acceptable, but can not be modified.
    /// </summary>
    public bool IsUnknownProperty
    {
      [ClrDependency]
      get { return false; }
    }

    /// <summary>
    /// Gets the internal, language independent name.
    /// </summary>
    public string Name
    {
      [ClrDependency]
      get { return VolumeName; }
    }

    /// <summary>
    /// Gets the user visible title.
    /// </summary>
    public string UserVisibleTitle
    {
      [ClrDependency]
      get { return VolumeUserVisibleTitle; }
    }

    /// <summary>
    /// Gets the alternate user visible titles.
    /// </summary>
    /// <value>The alternate user visible titles.</value>
    public ICollection<string> AlternateUserVisibleTitles
    {
      get
      {
        // Volume has no alternate titles, so matching a column by title relies on the single
        // localized title alone.
        return EmptyCollection<string>.Default;
      }
    }

    #endregion // IBomColumnProperty Properties

    #region Instance Properties

    /// <summary>
    /// Gets the intrinsic value.
    /// </summary>
    /// <param name="part">The part.</param>
    [ClrDependency]
    public IBomValue GetIntrinsicValue(IPart part)
    {
      return GetIntrinsicValue(part, CultureInfo.CurrentCulture);
    }

    /// <summary>
    /// Gets the intrinsic value.
    /// </summary>
    /// <param name="part">The part.</param>
    /// <param name="formatProvider">Information about the format for determining how to convert a string value to a double.</param>
    public IBomValue GetIntrinsicValue(IPart part, IFormatProvider formatProvider)
    {
      // A null part gives no value rather than a zero volume, so the table can tell "nothing to
      // measure" apart from "empty".
      if (part == null)
        return null;

      double totalVolume = 0.0;
      bool failure = false;
      // Bodies of unfolded sheet metal parts are skipped by the walk, so the flat pattern is not
      // counted on top of the folded body.
      foreach (INominalBody body in BomColumnVolumePropertyHelper.WalkBodies(part))
      {
        double bodyVolume;
        // Every body is still visited after a failure; the sum is thrown away below, so a partial
        // total is never reported.
        if (body.TryGetVolume(out bodyVolume))
          totalVolume += bodyVolume;
        else
          failure = true;
      }
      // If any single body cannot report its volume, the whole value is null rather than an
      // undercount.
      if (failure)
        return null;

      // A part with no bodies reaches here with a total of 0.0 and yields a zero volume, not null.
      return new BomRealValue(ValueUnits.Volume, totalVolume);
    }

    /// <summary>
    /// Gets the category proxy.
    /// </summary>
    [ClrDependency]
    public BomColumnCategoryProxy CategoryProxy
    {
      // The column is listed under the material category, together with the other physical
      // properties.
      get { return BomColumnMaterialPropertyCategory.Instance.CategoryProxy; }
    }

    /// <summary>
    /// Gets the property proxy.
    /// </summary>
    [ClrDependency]
    public BomColumnPropertyProxy PropertyProxy
    {
      // A new proxy is built on each call, so callers should compare proxies by their content, not
      // by reference.
      get { return new BomColumnPropertyProxy(this.CategoryProxy, this.Name); }
    }

    /// <summary>
    /// Tries to set a source intrinsic value.
    /// </summary>
    /// <param name="part">The part.</param>
    /// <param name="value">The new value.</param>
    /// <param name="newValue">The new value, or value set, post-attempt.</param>
    /// <returns>Indicates the result of the attempt.</returns>
    public SetColumnIntrinsicValueStatus TrySetSourceIntrinsicValue(
      IPart part,
      string value,
      out string newValue)
    {
      // The out value is set to empty before reporting, because callers may read it even when the
      // set is refused.
      newValue = string.Empty;
      return SetColumnIntrinsicValueStatus.ReadOnly;
    }

    /// <summary>
    /// Returns a clone of this instance.
    /// </summary>
    public IBomColumnProperty Clone()
    {
      // The instance holds no per-column state, so returning itself serves as the clone.
      return this;
    }

    object ICloneable.Clone()
    {
      return Clone();
    }

    /// <summary>
    /// Determines the collection of evaluation relationships that this
    /// intrinsically depends on.
    /// </summary>
    /// <param name="part">The part on which to apply these semantics.</param>
    /// <returns>
    /// A collection of evaluation objects whose changes are
    /// relevant to this property.
    /// </returns>
    public ICollection<IEvaluation> Determinants(IPart part)
    {
      // A null part has no dependencies, so an empty collection is returned instead of null.
      if (part == null)
      {
        return EmptyCollection<IEvaluation>.Default;
      }

      // The root part is looked up but never used; the walk below starts from the part passed in.
      IPart rootPart = part.GetMaster<IPart>();

      // Dependencies are the body masters, not the occurrences, so an edit to a shared master
      // refreshes every occurrence's volume.
      LazyList<IEvaluation> bodies = new LazyList<IEvaluation>(
        Walk.Convert<INominalBody, IEvaluation>(
          BomColumnVolumePropertyHelper.WalkBodyMasters(part)));
      return bodies.List;
    }

    #endregion // Instance Properties
  }


  /// <summary>
  /// Helper methods for BomColumnVolumeProperty.
  /// </summary>
  internal static class BomColumnVolumePropertyHelper
  {
    #region Static Methods
    /// <summary>
    /// Walks body masters.
    /// </summary>
    /// <param name="rootPart">The root part.</param>
    public static IEnumerable<INominalBody> WalkBodyMasters(IPart rootPart)

    {
      if (rootPart == null)
        yield break;

      foreach (IPart part in rootPart.WalkPartMasters)
      {
        // The unfolded sheet metal skip must match WalkBodies, or the dependencies and the summed
        // bodies would differ.
        if (part.Type == PartType.SheetMetalUnfolded)
          continue;

        foreach (INominalBody nb in part.Bodies)
          yield return nb;
      }
    }

    /// <summary>
    /// Walks the bodies.
    /// </summary>
    /// <param name="rootPart">The root part.</param>
    public static IEnumerable<INominalBody> WalkBodies(IPart rootPart)
    {
      if (rootPart == null)
        yield break;

      foreach (IPart part in rootPart.WalkParts)
      {
        // Without this skip the volume would be counted twice, once folded and once as the flat
        // pattern.
        if (part.Type == PartType.SheetMetalUnfolded)
          continue;

        foreach (INominalBody body in part.Bodies)
          yield return body;
      }
    }

    #endregion // Static Methods
  }
}
