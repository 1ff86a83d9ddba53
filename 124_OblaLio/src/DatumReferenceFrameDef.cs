/*
 * Holds the stored settings of a datum reference frame: three ranked lists of monikers for the
 * primary, secondary and tertiary datum features, display settings (color, font, axis length, axis
 * swaps) and per-rank constraint options. Evaluation builds a DatumReferenceFrame from this
 * definition, and Update reports whether every stored moniker still resolves in the owning
 * document. Each setter compares with the current value and calls Backup before writing, so an
 * unchanged assignment leaves the definition alone. GetObjectData writes the fields and tags them
 * with the DatumReferenceFrameDef_v1 type, and SetObjectData restores them. TryFind looks in a
 * part's document for an existing frame with the same features per rank.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.Validation;

namespace OblaLio
{
  /// <summary>
  /// Besides being a versioned definition, the class is the data of its own node in a linked list
  /// of definitions to update, and it exposes layer, color and font settings through interface
  /// members.
  /// </summary>
  [Serializable]
  public class DatumReferenceFrameDef : VersionedDefinition, IDefinitionWithUpdate, ISerializable, IDatumReferenceFrameDef, IHasLayerDef, IHasMasterColorDef, IHasFontName
  {
    /// <summary>
    /// Created by the three internal constructors and shared with the source by the copy
    /// constructor; Update, TryFind and GetObjectData all iterate these lists, so they must be
    /// non-null by then.
    /// </summary>
    private List<IMoniker<IDatumFeature>> primaryDatumFeaturesMonikers;
    private List<IMoniker<IDatumFeature>> secondaryDatumFeaturesMonikers;
    private List<IMoniker<IDatumFeature>> tertiaryDatumFeaturesMonikers;
    /// <summary>
    /// No value means no override color; the MasterOverrideColor getter reports Black in that case.
    /// </summary>
    private System.Drawing.Color? color = new System.Drawing.Color?();
    private string fontName;
    /// <summary>
    /// Starts at 0.0; the AxisLength setter ignores values treated as zero, so the property cannot
    /// bring it back to zero once it is set.
    /// </summary>
    private double axisLength;
    private bool swapX;
    private bool swapZ;
    /// <summary>
    /// Null means no degrees of freedom are designated for that rank. The setters store null for an
    /// empty sequence, GetObjectData writes a list only when it is non-null, and TryFind considers
    /// only frames where all three are null.
    /// </summary>
    private List<DegreeOfFreedom> designatedDegreesOfFreedomConstrainedByPrimary;
    private List<DegreeOfFreedom> designatedDegreesOfFreedomConstrainedBySecondary;
    private List<DegreeOfFreedom> designatedDegreesOfFreedomConstrainedByTertiary;
    private bool primaryForOrientationConstraintOnly;
    private bool secondaryForOrientationConstraintOnly;
    private bool tertiaryForOrientationConstraintOnly;
    private bool onlyPlaneIsNeededFromPrimary;
    private bool onlyPlaneIsNeededFromSecondary;
    private bool onlyPlaneIsNeededFromTertiary;
    private bool onlyStraightLineIsNeededFromPrimary;
    private bool onlyStraightLineIsNeededFromSecondary;
    private bool onlyStraightLineIsNeededFromTertiary;
    private bool onlyPointIsNeededFromPrimary;
    private bool onlyPointIsNeededFromSecondary;
    private bool onlyPointIsNeededFromTertiary;
    /// <summary>
    /// One key shared by all instances and returned by UpdateWorkerKey.
    /// </summary>
    private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

    /// <summary>
    /// Links to the neighbouring nodes in the update list; excluded from binary and XML
    /// serialization, so they are not restored with the definition.
    /// </summary>
    [NonSerialized]
    [XmlIgnore]
    private ILinkedListNode<IDefinitionWithUpdate> next;
    [NonSerialized]
    [XmlIgnore]
    private ILinkedListNode<IDefinitionWithUpdate> previous;

    /// <summary>
    /// Maps the first three features, in order, to the primary, secondary and tertiary ranks, one
    /// moniker each; features beyond the third are ignored, and ranks without a feature stay empty.
    /// Example: two features give one primary moniker, one secondary moniker and an empty tertiary
    /// list. Each given feature must be non-null, because its Moniker is read directly.
    /// </summary>
    internal DatumReferenceFrameDef(IPartDef parent, params IDatumFeature[] datumFeatures)
      : base((IDefinition) parent)
    {
      primaryDatumFeaturesMonikers = new List<IMoniker<IDatumFeature>>();
      secondaryDatumFeaturesMonikers = new List<IMoniker<IDatumFeature>>();
      tertiaryDatumFeaturesMonikers = new List<IMoniker<IDatumFeature>>();
      if (datumFeatures.Length != 0)
        primaryDatumFeaturesMonikers.Add(datumFeatures[0].Moniker);
      if (datumFeatures.Length > 1)
        secondaryDatumFeaturesMonikers.Add(datumFeatures[1].Moniker);
      if (datumFeatures.Length > 2)
        tertiaryDatumFeaturesMonikers.Add(datumFeatures[2].Moniker);
      // New frames start with the default font; SetObjectData applies the same default when a
      // stored name is blank.
      fontName = DatumReferenceFrame.GetDefaultFontName();
      DefinitionLogger<DatumReferenceFrameDef>.OnDefinitionEncountered();
    }

    /// <summary>
    /// Each sequence in the array fills one rank with the monikers of all its features, so a rank
    /// can hold several features; sequences after the third are ignored.
    /// </summary>
    internal DatumReferenceFrameDef(
      IPartDef parent,
      params IEnumerable<IDatumFeature>[] datumFeatures)
      : base((IDefinition) parent)
    {
      primaryDatumFeaturesMonikers = new List<IMoniker<IDatumFeature>>();
      secondaryDatumFeaturesMonikers = new List<IMoniker<IDatumFeature>>();
      tertiaryDatumFeaturesMonikers = new List<IMoniker<IDatumFeature>>();
      if (datumFeatures.Length != 0)
      {
        foreach (IDatumFeature datumFeature in datumFeatures[0])
          primaryDatumFeaturesMonikers.Add(datumFeature.Moniker);
      }
      if (datumFeatures.Length >= 2)
      {
        foreach (IDatumFeature datumFeature in datumFeatures[1])
          secondaryDatumFeaturesMonikers.Add(datumFeature.Moniker);
      }
      if (datumFeatures.Length >= 3)
      {
        foreach (IDatumFeature datumFeature in datumFeatures[2])
          tertiaryDatumFeaturesMonikers.Add(datumFeature.Moniker);
      }
      fontName = DatumReferenceFrame.GetDefaultFontName();
      DefinitionLogger<DatumReferenceFrameDef>.OnDefinitionEncountered();
    }

    /// <summary>
    /// Copies each collection into a new list, so later changes to the caller's collections do not
    /// reach this definition; each collection must be non-null, because the List constructor
    /// rejects null.
    /// </summary>
    internal DatumReferenceFrameDef(
      IPartDef parent,
      ICollection<IMoniker<IDatumFeature>> primaryDatumFeaturesMonikers,
      ICollection<IMoniker<IDatumFeature>> secondaryDatumFeaturesMonikers,
      ICollection<IMoniker<IDatumFeature>> tertiaryDatumFeaturesMonikers)
      : base((IDefinition) parent)
    {
      this.primaryDatumFeaturesMonikers = new List<IMoniker<IDatumFeature>>(primaryDatumFeaturesMonikers);
      this.secondaryDatumFeaturesMonikers = new List<IMoniker<IDatumFeature>>(secondaryDatumFeaturesMonikers);
      this.tertiaryDatumFeaturesMonikers = new List<IMoniker<IDatumFeature>>(tertiaryDatumFeaturesMonikers);
      fontName = DatumReferenceFrame.GetDefaultFontName();
      DefinitionLogger<DatumReferenceFrameDef>.OnDefinitionEncountered();
    }

    /// <summary>
    /// Copy used by Clone. The three moniker lists are assigned by reference, so the clone and the
    /// source share them, while each degree-of-freedom list is copied into a new list when present.
    /// </summary>
    protected DatumReferenceFrameDef(DatumReferenceFrameDef other)
      : base((VersionedDefinition) other)
    {
      primaryDatumFeaturesMonikers = other.primaryDatumFeaturesMonikers;
      secondaryDatumFeaturesMonikers = other.secondaryDatumFeaturesMonikers;
      tertiaryDatumFeaturesMonikers = other.tertiaryDatumFeaturesMonikers;
      color = other.color;
      fontName = other.fontName;
      axisLength = other.axisLength;
      swapX = other.swapX;
      swapZ = other.swapZ;
      designatedDegreesOfFreedomConstrainedByPrimary = other.designatedDegreesOfFreedomConstrainedByPrimary == null ? null : new List<DegreeOfFreedom>(other.designatedDegreesOfFreedomConstrainedByPrimary);
      designatedDegreesOfFreedomConstrainedBySecondary = other.designatedDegreesOfFreedomConstrainedBySecondary == null ? null : new List<DegreeOfFreedom>(other.designatedDegreesOfFreedomConstrainedBySecondary);
      designatedDegreesOfFreedomConstrainedByTertiary = other.designatedDegreesOfFreedomConstrainedByTertiary == null ? null : new List<DegreeOfFreedom>(other.designatedDegreesOfFreedomConstrainedByTertiary);
      primaryForOrientationConstraintOnly = other.primaryForOrientationConstraintOnly;
      secondaryForOrientationConstraintOnly = other.secondaryForOrientationConstraintOnly;
      tertiaryForOrientationConstraintOnly = other.tertiaryForOrientationConstraintOnly;
      onlyPlaneIsNeededFromPrimary = other.onlyPlaneIsNeededFromPrimary;
      onlyPlaneIsNeededFromSecondary = other.onlyPlaneIsNeededFromSecondary;
      onlyPlaneIsNeededFromTertiary = other.onlyPlaneIsNeededFromTertiary;
      onlyStraightLineIsNeededFromPrimary = other.onlyStraightLineIsNeededFromPrimary;
      onlyStraightLineIsNeededFromSecondary = other.onlyStraightLineIsNeededFromSecondary;
      onlyStraightLineIsNeededFromTertiary = other.onlyStraightLineIsNeededFromTertiary;
      onlyPointIsNeededFromPrimary = other.onlyPointIsNeededFromPrimary;
      onlyPointIsNeededFromSecondary = other.onlyPointIsNeededFromSecondary;
      onlyPointIsNeededFromTertiary = other.onlyPointIsNeededFromTertiary;
    }

    /// <summary>
    /// Each call wraps this definition in a new DatumReferenceFrame for the given context.
    /// </summary>
    public override IEvaluation CreateEvaluation(IEvalContext context) => (IEvaluation) new DatumReferenceFrame(context, (DatumReferenceFrameDef) this);

    public override IDefinition Clone() => (IDefinition) new DatumReferenceFrameDef(this);

    /// <summary>
    /// Narrows the base evaluation to the frame interface; the cast throws InvalidCastException if
    /// the base returns an evaluation of another kind.
    /// </summary>
    public IDatumReferenceFrameEval GetEvaluation(
      IEvalContext context)
    {
      return (IDatumReferenceFrameEval) base.GetEvaluation(context);
    }

    public DefinitionUpdateWorker CreateDefinitionUpdateWorker() => DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();

    public DefinitionUpdateWorkerKey UpdateWorkerKey => definitionUpdateWorkerKey;

    /// <summary>
    /// Checks the ranks in the order primary, secondary, tertiary and returns false at the first
    /// moniker that is null or cannot be resolved against the current document. Empty ranks add no
    /// check, so a frame with no features returns true. Example: the primary moniker resolves and
    /// one secondary moniker is null, so the tertiary list is never checked and the result is
    /// false.
    /// </summary>
    public bool Update()
    {
      bool resolvable = true;
      // Read once, so every moniker is checked against the same document.
      IDocument document = Document;
      if (resolvable)
      {
        foreach (IMoniker<IDatumFeature> datumFeaturesMoniker in primaryDatumFeaturesMonikers)
        {
          if (datumFeaturesMoniker == null || !datumFeaturesMoniker.IsResolvable(document, (IDefinition) this))
          {
            resolvable = false;
            break;
          }
        }
      }
      if (resolvable)
      {
        foreach (IMoniker<IDatumFeature> datumFeaturesMoniker in secondaryDatumFeaturesMonikers)
        {
          if (datumFeaturesMoniker == null || !datumFeaturesMoniker.IsResolvable(document, (IDefinition) this))
          {
            resolvable = false;
            break;
          }
        }
      }
      if (resolvable)
      {
        foreach (IMoniker<IDatumFeature> datumFeaturesMoniker in tertiaryDatumFeaturesMonikers)
        {
          if (datumFeaturesMoniker == null || !datumFeaturesMoniker.IsResolvable(document, (IDefinition) this))
          {
            resolvable = false;
            break;
          }
        }
      }
      return resolvable;
    }

    public ILinkedListNode<IDefinitionWithUpdate> Next
    {
      get => next;
      set => next = value;
    }

    public ILinkedListNode<IDefinitionWithUpdate> Previous
    {
      get => previous;
      set => previous = value;
    }

    /// <summary>
    /// The definition serves as the data of its own linked-list node.
    /// </summary>
    public IDefinitionWithUpdate Data => this;

    /// <summary>
    /// Searches the parent part's document for a frame whose three ranks hold the same monikers as
    /// the given collections. Only frames with no designated degrees of freedom in any rank are
    /// candidates. In each rank the counts must be equal and every moniker of the candidate must be
    /// contained in the requested list, using the list's default equality, so order within a rank
    /// does not matter. The first match in the document's definition order is returned; otherwise
    /// the out value stays null and the result is false.
    /// </summary>
    public static bool TryFind(
      IPartDef parent,
      ICollection<IMoniker<IDatumFeature>> primaryMonikers,
      ICollection<IMoniker<IDatumFeature>> secondaryMonikers,
      ICollection<IMoniker<IDatumFeature>> tertiaryMonikers,
      out IDatumReferenceFrameDef datumReferenceFrameDefinition)
    {
      // All four arguments are checked before the search starts.
      Argument.IsNotNull(nameof (parent), parent);
      Argument.IsNotNull(nameof (primaryMonikers), primaryMonikers);
      Argument.IsNotNull(nameof (secondaryMonikers), secondaryMonikers);
      Argument.IsNotNull(nameof (tertiaryMonikers), tertiaryMonikers);
      datumReferenceFrameDefinition = null;
      // Copied into lists so the containment test below can use List.Contains.
      List<IMoniker<IDatumFeature>>[] monikerListsToCompare = new List<IMoniker<IDatumFeature>>[3]
      {
        new List<IMoniker<IDatumFeature>>(primaryMonikers),
        new List<IMoniker<IDatumFeature>>(secondaryMonikers),
        new List<IMoniker<IDatumFeature>>(tertiaryMonikers)
      };
      foreach (IDefinition definition in parent.Document.Definitions)
      {
        // Frames that designate degrees of freedom for any rank are skipped, so the search never
        // returns a frame with such extra constraints.
        if (definition is DatumReferenceFrameDef frameDef && frameDef.designatedDegreesOfFreedomConstrainedByPrimary == null && (frameDef.designatedDegreesOfFreedomConstrainedBySecondary == null && frameDef.designatedDegreesOfFreedomConstrainedByTertiary == null))
        {
          // Snapshots of the candidate's ranks, taken through the yield-based properties.
          List<IMoniker<IDatumFeature>>[] defList = new List<IMoniker<IDatumFeature>>[3]
          {
            new List<IMoniker<IDatumFeature>>(frameDef.PrimaryDatumFeaturesMonikers),
            new List<IMoniker<IDatumFeature>>(frameDef.SecondaryDatumFeaturesMonikers),
            new List<IMoniker<IDatumFeature>>(frameDef.TertiaryDatumFeaturesMonikers)
          };
          // A count check per rank before the elements are compared; example: 2-1-0 requested
          // monikers against a candidate with 2-1-1 stops here.
          if (defList[0].Count == monikerListsToCompare[0].Count && defList[1].Count == monikerListsToCompare[1].Count && defList[2].Count == monikerListsToCompare[2].Count)
          {
            bool matches = true;
            for (int rank = 0; matches && rank < 3; ++rank)
            {
              if (defList[rank].Count != monikerListsToCompare[rank].Count)
                matches = false;
              if (matches)
              {
                // Example: requested primary {A, B} and candidate primary {B, A}: each candidate
                // moniker is contained, so the rank matches.
                foreach (IMoniker<IDatumFeature> moniker in defList[rank])
                {
                  if (!monikerListsToCompare[rank].Contains(moniker))
                  {
                    matches = false;
                    break;
                  }
                }
              }
            }
            if (matches)
            {
              datumReferenceFrameDefinition = (IDatumReferenceFrameDef) frameDef;
              return true;
            }
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Reports the layer id after the ids of the base, so code that walks the ids also reaches the
    /// frame's layer.
    /// </summary>
    protected internal override void WalkObjectIds(Action<ObjectId> action)
    {
      base.WalkObjectIds(action);
      action(layerId);
    }

    /// <summary>
    /// Converts the layer id with the same converter the base uses, so the layer reference follows
    /// the other converted ids.
    /// </summary>
    protected internal override void AdjustObjectIds(Converter<ObjectId, ObjectId> convertOldIdToNewId)
    {
      base.AdjustObjectIds(convertOldIdToNewId);
      layerId = convertOldIdToNewId(layerId);
    }

    /// <summary>
    /// The setter returns early when the id is unchanged; otherwise it calls Backup before writing.
    /// </summary>
    ObjectId IHasLayerDef.LayerId
    {
      get => layerId;
      set
      {
        if (!(value != layerId))
          return;
        Backup();
        layerId = value;
      }
    }

    /// <summary>
    /// The frame keeps no lock state, line style or line weight: these getters return fixed values
    /// (no value, null, LineWeight.None), and the setters discard what they receive.
    /// </summary>
    bool? IHasLayerDef.IsLocked
    {
      get => new bool?();
      set
      {
      }
    }

    LineStyleId IHasLayerDef.LineStyleId
    {
      get => (LineStyleId) null;
      set
      {
      }
    }

    LineWeight IHasLayerDef.LineWeight
    {
      get => LineWeight.None;
      set
      {
      }
    }

    /// <summary>
    /// Private auto-property that backs IHasLayerDef.LayerId and is the id used by WalkObjectIds
    /// and AdjustObjectIds.
    /// </summary>
    private ObjectId layerId { get; set; }

    /// <summary>
    /// The getter never returns null: with no stored color it reports Black. The setter compares
    /// both presence and value, so assigning null when nothing is stored, or the same color again,
    /// skips Backup. Assigning Black when nothing is stored does call Backup, because a stored
    /// Black differs from no value even though the getter shows Black both times.
    /// </summary>
    System.Drawing.Color? IHasMasterColorDef.MasterOverrideColor
    {
      get
      {
        System.Drawing.Color? nullable = color;
        return !nullable.HasValue ? System.Drawing.Color.Black : nullable.GetValueOrDefault();
      }
      set
      {
        System.Drawing.Color? nullable = value;
        System.Drawing.Color? color = this.color;
        if (nullable.HasValue == color.HasValue && (!nullable.HasValue || nullable.GetValueOrDefault() == color.GetValueOrDefault()))
          return;
        Backup();
        this.color = value;
      }
    }

    /// <summary>
    /// Plain string comparison; this setter stores a blank name as given, while SetObjectData
    /// replaces a blank name with the default.
    /// </summary>
    public string FontName
    {
      get => fontName;
      set
      {
        if (value == fontName)
          return;
        Backup();
        fontName = value;
      }
    }

    /// <summary>
    /// Deserialization constructor: it assigns none of this class's fields, so the moniker lists
    /// stay null unless SetObjectData fills them.
    /// </summary>
    protected internal DatumReferenceFrameDef(IDeserializationProxy proxy)
      : base(proxy)
    {
    }

    /// <summary>
    /// Writes each field under its own field name after the base data, with the moniker lists as
    /// arrays.
    /// </summary>
    public void GetObjectData(
      SerializationInfo info,
      StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue(nameof (primaryDatumFeaturesMonikers), primaryDatumFeaturesMonikers.ToArray());
      info.AddValue(nameof (secondaryDatumFeaturesMonikers), secondaryDatumFeaturesMonikers.ToArray());
      info.AddValue(nameof (tertiaryDatumFeaturesMonikers), tertiaryDatumFeaturesMonikers.ToArray());
      info.AddValue(nameof (color), color);
      info.AddValue(nameof (fontName), fontName);
      info.AddValue(nameof (axisLength), axisLength);
      info.AddValue(nameof (swapX), swapX);
      info.AddValue(nameof (swapZ), swapZ);
      // Each designated list is written only when it is non-null, together with a WasSet flag of
      // true; a missing entry is how null reaches SetObjectData.
      bool flag = true;
      if (designatedDegreesOfFreedomConstrainedByPrimary != null)
      {
        info.AddValue(nameof (designatedDegreesOfFreedomConstrainedByPrimary), designatedDegreesOfFreedomConstrainedByPrimary.ToArray());
        info.AddValue("designatedDegreesOfFreedomConstrainedByPrimaryWasSet", flag);
      }
      if (designatedDegreesOfFreedomConstrainedBySecondary != null)
      {
        info.AddValue(nameof (designatedDegreesOfFreedomConstrainedBySecondary), designatedDegreesOfFreedomConstrainedBySecondary.ToArray());
        info.AddValue("designatedDegreesOfFreedomConstrainedBySecondaryWasSet", flag);
      }
      if (designatedDegreesOfFreedomConstrainedByTertiary != null)
      {
        info.AddValue(nameof (designatedDegreesOfFreedomConstrainedByTertiary), designatedDegreesOfFreedomConstrainedByTertiary.ToArray());
        info.AddValue("designatedDegreesOfFreedomConstrainedByTertiaryWasSet", flag);
      }
      info.AddValue(nameof (primaryForOrientationConstraintOnly), primaryForOrientationConstraintOnly);
      info.AddValue(nameof (secondaryForOrientationConstraintOnly), secondaryForOrientationConstraintOnly);
      info.AddValue(nameof (tertiaryForOrientationConstraintOnly), tertiaryForOrientationConstraintOnly);
      info.AddValue(nameof (onlyPlaneIsNeededFromPrimary), onlyPlaneIsNeededFromPrimary);
      info.AddValue(nameof (onlyPlaneIsNeededFromSecondary), onlyPlaneIsNeededFromSecondary);
      info.AddValue(nameof (onlyPlaneIsNeededFromTertiary), onlyPlaneIsNeededFromTertiary);
      info.AddValue(nameof (onlyStraightLineIsNeededFromPrimary), onlyStraightLineIsNeededFromPrimary);
      info.AddValue(nameof (onlyStraightLineIsNeededFromSecondary), onlyStraightLineIsNeededFromSecondary);
      info.AddValue(nameof (onlyStraightLineIsNeededFromTertiary), onlyStraightLineIsNeededFromTertiary);
      info.AddValue(nameof (onlyPointIsNeededFromPrimary), onlyPointIsNeededFromPrimary);
      info.AddValue(nameof (onlyPointIsNeededFromSecondary), onlyPointIsNeededFromSecondary);
      info.AddValue(nameof (onlyPointIsNeededFromTertiary), onlyPointIsNeededFromTertiary);
      // Tags the serialized data with DatumReferenceFrameDef_v1, the type whose fields
      // SetObjectData reads back.
      DeserializationProxy.SetType(info, typeof (DatumReferenceFrameDef_v1));
    }

    /// <summary>
    /// Restores the fields from a DatumReferenceFrameDef_v1 record and copies the moniker arrays
    /// into new lists.
    /// </summary>
    internal void SetObjectData(DatumReferenceFrameDef_v1 data)
    {
      primaryDatumFeaturesMonikers = new List<IMoniker<IDatumFeature>>(data.primaryDatumFeaturesMonikers);
      secondaryDatumFeaturesMonikers = new List<IMoniker<IDatumFeature>>(data.secondaryDatumFeaturesMonikers);
      tertiaryDatumFeaturesMonikers = new List<IMoniker<IDatumFeature>>(data.tertiaryDatumFeaturesMonikers);
      color = data.color;
      fontName = data.fontName;
      axisLength = data.axisLength;
      swapX = data.swapX;
      swapZ = data.swapZ;
      // A designated list is restored only when it is present and its WasSet flag is true;
      // otherwise the field keeps its current value, which is null in a freshly deserialized
      // definition.
      if (data.designatedDegreesOfFreedomConstrainedByPrimary != null && data.designatedDegreesOfFreedomConstrainedByPrimaryWasSet)
        designatedDegreesOfFreedomConstrainedByPrimary = new List<DegreeOfFreedom>(data.designatedDegreesOfFreedomConstrainedByPrimary);
      if (data.designatedDegreesOfFreedomConstrainedBySecondary != null && data.designatedDegreesOfFreedomConstrainedBySecondaryWasSet)
        designatedDegreesOfFreedomConstrainedBySecondary = new List<DegreeOfFreedom>(data.designatedDegreesOfFreedomConstrainedBySecondary);
      if (data.designatedDegreesOfFreedomConstrainedByTertiary != null && data.designatedDegreesOfFreedomConstrainedByTertiaryWasSet)
        designatedDegreesOfFreedomConstrainedByTertiary = new List<DegreeOfFreedom>(data.designatedDegreesOfFreedomConstrainedByTertiary);
      primaryForOrientationConstraintOnly = data.primaryForOrientationConstraintOnly;
      secondaryForOrientationConstraintOnly = data.secondaryForOrientationConstraintOnly;
      tertiaryForOrientationConstraintOnly = data.tertiaryForOrientationConstraintOnly;
      onlyPlaneIsNeededFromPrimary = data.onlyPlaneIsNeededFromPrimary;
      onlyPlaneIsNeededFromSecondary = data.onlyPlaneIsNeededFromSecondary;
      onlyPlaneIsNeededFromTertiary = data.onlyPlaneIsNeededFromTertiary;
      onlyStraightLineIsNeededFromPrimary = data.onlyStraightLineIsNeededFromPrimary;
      onlyStraightLineIsNeededFromSecondary = data.onlyStraightLineIsNeededFromSecondary;
      onlyStraightLineIsNeededFromTertiary = data.onlyStraightLineIsNeededFromTertiary;
      onlyPointIsNeededFromPrimary = data.onlyPointIsNeededFromPrimary;
      onlyPointIsNeededFromSecondary = data.onlyPointIsNeededFromSecondary;
      onlyPointIsNeededFromTertiary = data.onlyPointIsNeededFromTertiary;
      // A font name that is null, empty or whitespace falls back to the default that new frames
      // start with.
      if (string.IsNullOrWhiteSpace(fontName))
        fontName = DatumReferenceFrame.GetDefaultFontName();
      DefinitionLogger<DatumReferenceFrameDef>.OnDefinitionEncountered();
    }

    /// <summary>
    /// A yield-based view: callers can enumerate the list but cannot change it through this
    /// property, and nothing is read until the sequence is iterated.
    /// </summary>
    public IEnumerable<IMoniker<IDatumFeature>> PrimaryDatumFeaturesMonikers
    {
      get
      {
        foreach (IMoniker<IDatumFeature> datumFeaturesMoniker in primaryDatumFeaturesMonikers)
          yield return datumFeaturesMoniker;
      }
    }

    public IEnumerable<IMoniker<IDatumFeature>> SecondaryDatumFeaturesMonikers
    {
      get
      {
        foreach (IMoniker<IDatumFeature> datumFeaturesMoniker in secondaryDatumFeaturesMonikers)
          yield return datumFeaturesMoniker;
      }
    }

    public IEnumerable<IMoniker<IDatumFeature>> TertiaryDatumFeaturesMonikers
    {
      get
      {
        foreach (IMoniker<IDatumFeature> datumFeaturesMoniker in tertiaryDatumFeaturesMonikers)
          yield return datumFeaturesMoniker;
      }
    }

    /// <summary>
    /// Values that the Accuracy check treats as zero are ignored, and a value equal to the current
    /// one within tolerance skips Backup. Example: with axisLength 10, setting 0 leaves 10, and
    /// setting 12 calls Backup and stores 12.
    /// </summary>
    public double AxisLength
    {
      get => axisLength;
      set
      {
        if (Accuracy.LengthIsZero(value) || Accuracy.EqualDoubles(axisLength, value))
          return;
        Backup();
        axisLength = value;
      }
    }

    /// <summary>
    /// SwapX and SwapZ follow the same rule: Backup runs only when the value changes.
    /// </summary>
    public bool SwapX
    {
      get => swapX;
      set
      {
        if (swapX == value)
          return;
        Backup();
        swapX = value;
      }
    }

    public bool SwapZ
    {
      get => swapZ;
      set
      {
        if (swapZ == value)
          return;
        Backup();
        swapZ = value;
      }
    }

    /// <summary>
    /// Always calls Backup, even when the new set equals the old one, and always returns true. A
    /// null or empty sequence clears the designation to null, which makes the frame a TryFind
    /// candidate again; otherwise the items are copied into a new list. A non-null sequence is
    /// enumerated once by Count and again by the List constructor.
    /// </summary>
    public bool SetDesignatedDegreesOfFreedomConstrainedByPrimary(
      IEnumerable<DegreeOfFreedom> designatedDegreesOfFreedom = null)
    {
      Backup();
      designatedDegreesOfFreedomConstrainedByPrimary = designatedDegreesOfFreedom == null || designatedDegreesOfFreedom.Count() == 0 ? null : new List<DegreeOfFreedom>(designatedDegreesOfFreedom);
      return true;
    }

    /// <summary>
    /// Same rule as the primary setter, for the secondary rank.
    /// </summary>
    public bool SetDesignatedDegreesOfFreedomConstrainedBySecondary(
      IEnumerable<DegreeOfFreedom> designatedDegreesOfFreedom = null)
    {
      Backup();
      designatedDegreesOfFreedomConstrainedBySecondary = designatedDegreesOfFreedom == null || designatedDegreesOfFreedom.Count() == 0 ? null : new List<DegreeOfFreedom>(designatedDegreesOfFreedom);
      return true;
    }

    /// <summary>
    /// Same rule as the primary setter, for the tertiary rank.
    /// </summary>
    public bool SetDesignatedDegreesOfFreedomConstrainedByTertiary(
      IEnumerable<DegreeOfFreedom> designatedDegreesOfFreedom = null)
    {
      Backup();
      designatedDegreesOfFreedomConstrainedByTertiary = designatedDegreesOfFreedom == null || designatedDegreesOfFreedom.Count() == 0 ? null : new List<DegreeOfFreedom>(designatedDegreesOfFreedom);
      return true;
    }

    /// <summary>
    /// Yields nothing when no degrees of freedom are designated; the setters never store an empty
    /// list, so an empty result always means null.
    /// </summary>
    public IEnumerable<DegreeOfFreedom> DesignatedDegreesOfFreedomConstrainedByPrimary
    {
      get
      {
        if (designatedDegreesOfFreedomConstrainedByPrimary != null)
        {
          foreach (DegreeOfFreedom degreeOfFreedom in designatedDegreesOfFreedomConstrainedByPrimary)
            yield return degreeOfFreedom;
        }
      }
    }

    public IEnumerable<DegreeOfFreedom> DesignatedDegreesOfFreedomConstrainedBySecondary
    {
      get
      {
        if (designatedDegreesOfFreedomConstrainedBySecondary != null)
        {
          foreach (DegreeOfFreedom degreeOfFreedom in designatedDegreesOfFreedomConstrainedBySecondary)
            yield return degreeOfFreedom;
        }
      }
    }

    public IEnumerable<DegreeOfFreedom> DesignatedDegreesOfFreedomConstrainedByTertiary
    {
      get
      {
        if (designatedDegreesOfFreedomConstrainedByTertiary != null)
        {
          foreach (DegreeOfFreedom degreeOfFreedom in designatedDegreesOfFreedomConstrainedByTertiary)
            yield return degreeOfFreedom;
        }
      }
    }

    /// <summary>
    /// The three ForOrientationConstraintOnly properties and the nine OnlyPlane, OnlyStraightLine
    /// and OnlyPoint properties share one pattern: compare with the field, return when unchanged,
    /// otherwise call Backup and write.
    /// </summary>
    public bool PrimaryForOrientationConstraintOnly
    {
      get => primaryForOrientationConstraintOnly;
      set
      {
        if (primaryForOrientationConstraintOnly == value)
          return;
        Backup();
        primaryForOrientationConstraintOnly = value;
      }
    }

    public bool SecondaryForOrientationConstraintOnly
    {
      get => secondaryForOrientationConstraintOnly;
      set
      {
        if (secondaryForOrientationConstraintOnly == value)
          return;
        Backup();
        secondaryForOrientationConstraintOnly = value;
      }
    }

    public bool TertiaryForOrientationConstraintOnly
    {
      get => tertiaryForOrientationConstraintOnly;
      set
      {
        if (tertiaryForOrientationConstraintOnly == value)
          return;
        Backup();
        tertiaryForOrientationConstraintOnly = value;
      }
    }

    /// <summary>
    /// Nothing here makes the plane, straight-line and point flags of a rank exclusive; each flag
    /// is stored on its own.
    /// </summary>
    public bool OnlyPlaneIsNeededFromPrimary
    {
      get => onlyPlaneIsNeededFromPrimary;
      set
      {
        if (onlyPlaneIsNeededFromPrimary == value)
          return;
        Backup();
        onlyPlaneIsNeededFromPrimary = value;
      }
    }

    public bool OnlyPlaneIsNeededFromSecondary
    {
      get => onlyPlaneIsNeededFromSecondary;
      set
      {
        if (onlyPlaneIsNeededFromSecondary == value)
          return;
        Backup();
        onlyPlaneIsNeededFromSecondary = value;
      }
    }

    public bool OnlyPlaneIsNeededFromTertiary
    {
      get => onlyPlaneIsNeededFromTertiary;
      set
      {
        if (onlyPlaneIsNeededFromTertiary == value)
          return;
        Backup();
        onlyPlaneIsNeededFromTertiary = value;
      }
    }

    /// <summary>
    /// Straight-line flags per rank follow the same compare, Backup, write pattern as the plane
    /// flags above.
    /// </summary>
    public bool OnlyStraightLineIsNeededFromPrimary
    {
      get => onlyStraightLineIsNeededFromPrimary;
      set
      {
        if (onlyStraightLineIsNeededFromPrimary == value)
          return;
        Backup();
        onlyStraightLineIsNeededFromPrimary = value;
      }
    }

    public bool OnlyStraightLineIsNeededFromSecondary
    {
      get => onlyStraightLineIsNeededFromSecondary;
      set
      {
        if (onlyStraightLineIsNeededFromSecondary == value)
          return;
        Backup();
        onlyStraightLineIsNeededFromSecondary = value;
      }
    }

    public bool OnlyStraightLineIsNeededFromTertiary
    {
      get => onlyStraightLineIsNeededFromTertiary;
      set
      {
        if (onlyStraightLineIsNeededFromTertiary == value)
          return;
        Backup();
        onlyStraightLineIsNeededFromTertiary = value;
      }
    }

    /// <summary>
    /// Point flags per rank follow the same pattern as the plane and straight-line flags.
    /// </summary>
    public bool OnlyPointIsNeededFromPrimary
    {
      get => onlyPointIsNeededFromPrimary;
      set
      {
        if (onlyPointIsNeededFromPrimary == value)
          return;
        Backup();
        onlyPointIsNeededFromPrimary = value;
      }
    }

    public bool OnlyPointIsNeededFromSecondary
    {
      get => onlyPointIsNeededFromSecondary;
      set
      {
        if (onlyPointIsNeededFromSecondary == value)
          return;
        Backup();
        onlyPointIsNeededFromSecondary = value;
      }
    }

    /// <summary>
    /// Last of the per-rank flags; like the others, GetObjectData writes it and SetObjectData
    /// restores it under its field name.
    /// </summary>
    public bool OnlyPointIsNeededFromTertiary
    {
      get => onlyPointIsNeededFromTertiary;
      set
      {
        if (onlyPointIsNeededFromTertiary == value)
          return;
        Backup();
        onlyPointIsNeededFromTertiary = value;
      }
    }
  }
}
