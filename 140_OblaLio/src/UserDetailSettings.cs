/*
 * Holds the drawing annotation and detailing settings: dimensions, leaders, section and detail
 * views, datums, threads, projection arrows, fits and line style assignments. Each ExtensibleEnum
 * setting has a typed [XmlIgnore] property and a string twin that carries the XML element,
 * converting with Serialize and Deserialize. Line style assignments live in a sorted array that is
 * persisted, plus a dictionary cache built from it on demand. Two assignment keys are never stored
 * in that cache; they map onto rendering enums and weight strings. Presets start from the default
 * constructor, and the JIS and CB presets start from the ISO one. After deserialization,
 * OnDeserialization recomputes the G&T standard, runs the upgrade steps and swaps strings for
 * instances from a static table filled by the static constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using OblaLio.Collections;
using OblaLio.Fonts;
using OblaLio.Threading;
using OblaLio.Xml.Serialization;
using CosmeticSpaceType = OblaLio.Annotations.CosmeticSpaceType;
namespace OblaLio
{
    [Serializable]
    [XmlIgnoredObsoleteField("ordinateDimsShowCommonDimensionLine")]
    [XmlIgnoredObsoleteField("lineStyleAssignmentDictionaryArray")]
    [XmlIgnoredObsoleteField("ordinateDimsKeepDimensionTextAligned")]
    public partial class UserDetailSettings : ExtensibleData, IUserDetailSettings, IDetailSettings, IEquatable<IUserDetailSettings>, IDeserializationCallback
    {
        #region Constructors

        /// <summary>
        /// Looks the value up through StringHelper in standardStringDictionary, the shared table
        /// the static constructor fills. Property setters, ChangeAssignment and the static
        /// constructor all route strings through here, so every string this class stores meets the
        /// same table. It is internal, so other classes in the assembly can standardize strings
        /// against the same table.
        /// </summary>
        internal static string GetStandardString(string value)
        {
            return StringHelper.GetStandardString(standardStringDictionary, value);
        }

        /// <summary>
        /// Applies GetStandardString again to seven string fields, the same step their property
        /// setters perform. This way values that reached those fields without passing a setter also
        /// go through the table. OnDeserialization calls it as its last step.
        /// </summary>
        void ConvertToStandardStrings()
        {
            // The monitor is taken on the static dictionary object itself, so every instance of
            // the class shares this one lock. The finally block releases it even when one of the
            // lookups throws.
            ThreadHelper.Monitor.Enter(standardStringDictionary);
            try
            {
                defaultGtolFontName = GetStandardString(defaultGtolFontName);
                crossSectionArrowLineWeight = GetStandardString(crossSectionArrowLineWeight);
                detailViewBoundaryLineWeight = GetStandardString(detailViewBoundaryLineWeight);
                defaultSectionNameNotePrefix = GetStandardString(defaultSectionNameNotePrefix);
                detailViewNoteScaleText = GetStandardString(detailViewNoteScaleText);
                detailViewNoteDetailText = GetStandardString(detailViewNoteDetailText);
                fractionalScaleDivider = GetStandardString(fractionalScaleDivider);
            }
            finally
            {
                ThreadHelper.Monitor.Exit(standardStringDictionary);
            }
        }
        /// <summary>
        /// This is a boolean view of the single stored orientation value, and it is [XmlIgnore]
        /// because the orientation is persisted through its own string twin. The getter is true for
        /// either Show value. Setting true only promotes HideCommonDimensionLineTextVertical to
        /// ShowCommonDimensionLineTextVertical and leaves any other value unchanged. Setting false
        /// always writes HideCommonDimensionLineTextVertical. Trace: starting at
        /// ShowCommonDimensionLineTextHorizontal, setting false and then true ends at
        /// ShowCommonDimensionLineTextVertical, so the horizontal text is lost.
        /// </summary>
        [XmlIgnore]
        public bool OrdinateDimsShowCommonDimensionLine
        {
            get { return this.ordinateDimsDimensionLineAndTextOrientation == OrdinateDimAlignTextStyle.ShowCommonDimensionLineTextHorizontal ||
                      this.ordinateDimsDimensionLineAndTextOrientation == OrdinateDimAlignTextStyle.ShowCommonDimensionLineTextVertical; }
            set
            {
                if (value)
                {
                    if (this.ordinateDimsDimensionLineAndTextOrientation == OrdinateDimAlignTextStyle.HideCommonDimensionLineTextVertical)
                    {
                        this.ordinateDimsDimensionLineAndTextOrientation = OrdinateDimAlignTextStyle.ShowCommonDimensionLineTextVertical;
                    }
                }
                else
                {
                    this.ordinateDimsDimensionLineAndTextOrientation = OrdinateDimAlignTextStyle.HideCommonDimensionLineTextVertical;
                }
            }
        }

        /// <summary>
        /// The getter is true only for ShowCommonDimensionLineTextHorizontal. Setting true has an
        /// effect only while the common line is shown. With HideCommonDimensionLineTextVertical it
        /// changes nothing, so horizontal text is only reachable together with a visible common
        /// line. Setting false keeps the line's visibility and goes to
        /// ShowCommonDimensionLineTextVertical if the line is shown, otherwise to
        /// HideCommonDimensionLineTextVertical.
        /// </summary>
        [XmlIgnore]
        public bool OrdinateDimsRotateText
        {
            get { return this.ordinateDimsDimensionLineAndTextOrientation == OrdinateDimAlignTextStyle.ShowCommonDimensionLineTextHorizontal; }
            set {
                if (value)
                {
                    if (this.OrdinateDimsShowCommonDimensionLine)
                        this.ordinateDimsDimensionLineAndTextOrientation = OrdinateDimAlignTextStyle.ShowCommonDimensionLineTextHorizontal;
                }
                else
                {
                    if (this.OrdinateDimsShowCommonDimensionLine)
                        this.ordinateDimsDimensionLineAndTextOrientation = OrdinateDimAlignTextStyle.ShowCommonDimensionLineTextVertical;
                    else
                        this.ordinateDimsDimensionLineAndTextOrientation = OrdinateDimAlignTextStyle.HideCommonDimensionLineTextVertical;
                }
            }
        }

        /// <summary>
        /// The typed orientation is hidden from XML, and the string property below writes it. The
        /// same pairing repeats for the other ExtensibleEnum settings in this class: a typed
        /// property marked [XmlIgnore] and a string property with the element name. To add an
        /// ExtensibleEnum setting that must persist, add both.
        /// </summary>
        [XmlIgnore]
        public ExtensibleEnum<OrdinateDimAlignTextStyle> OrdinateDimsDimensionLineAndTextOrientation
        {
            get { return this.ordinateDimsDimensionLineAndTextOrientation; }
            set { this.ordinateDimsDimensionLineAndTextOrientation = value; }
        }

        /// <summary>
        /// The XML serializer reads and writes this property. It goes through the typed property in
        /// both directions, so the two views always refer to the same field.
        /// </summary>
        [XmlElement("OrdinateDimsDimensionLineAndTextOrientation")]
        public string OrdinateDimsDimensionLineAndTextOrientationString
        {
            get { return OrdinateDimsDimensionLineAndTextOrientation.Serialize(); }
            set { OrdinateDimsDimensionLineAndTextOrientation = ExtensibleEnum<OrdinateDimAlignTextStyle >.Deserialize(value); }
        }

        public bool OrdinateDimsShowZeroBaseline
        {
            get { return this.ordinateDimsShowZeroBaseline; }
            set { this.ordinateDimsShowZeroBaseline = value; }
        }

        /// <summary>
        /// Dimension arrow shape, persisted by the string twin that follows it.
        /// </summary>
        [XmlIgnore]
        public ExtensibleEnum<LeaderTerminatorShape> DefaultDimensionArrowShape
        {
            get { return defaultDimensionArrowShape; }
            set { defaultDimensionArrowShape = value; }
        }
        [XmlElement("DefaultDimensionArrowShape")]
        public string DefaultDimensionArrowShapeString
        {
            get { return DefaultDimensionArrowShape.Serialize(); }
            set { DefaultDimensionArrowShape = ExtensibleEnum<LeaderTerminatorShape>.Deserialize(value); }
        }
        /// <summary>
        /// Rendering of virtual sharps, persisted by the string twin that follows it; CopyFrom
        /// copies it and Equals compares it.
        /// </summary>
        [XmlIgnore]
        public ExtensibleEnum<VirtualSharpRenderingType> VirtualSharpRendering
        {
            get { return this.virtualSharpRendering; }
            set { this.virtualSharpRendering = value; }
        }

        [XmlElement("VirtualSharpRendering")]
        public string VirtualSharpRenderingString
        {
            get { return VirtualSharpRendering.Serialize(); }
            set { VirtualSharpRendering = ExtensibleEnum<VirtualSharpRenderingType>.Deserialize(value); }
        }
        /// <summary>
        /// This weight string, and CrossSectionArrowLineWeight below, are what
        /// TryGetLineStyleAssignment returns as the LineWeight for the DetailViewBoundary and
        /// CrossSectionCutLine keys. They are also what ChangeAssignment writes for those keys.
        /// Both setters pass the value through the shared string table.
        /// </summary>
        public string DetailViewBoundaryLineWeight
        {
            get { return this.detailViewBoundaryLineWeight; }
            set { this.detailViewBoundaryLineWeight = GetStandardString(value); }
        }
        public string CrossSectionArrowLineWeight
        {
            get { return this.crossSectionArrowLineWeight; }
            set { this.crossSectionArrowLineWeight = GetStandardString(value); }
        }
        /// <summary>
        /// Stored as given, with no range check, unlike the leader and extension lengths further
        /// down. Equals compares it with the tolerant EqualDoubles.
        /// </summary>
        public double CenterLinesExtend
        {
            get { return this.centerLinesExtend; }
            set { this.centerLinesExtend = value; }
        }
        public double CentermarkCrossRadius
        {
            get { return this.centermarkCrossRadius; }
            set { this.centermarkCrossRadius = value; }
        }

        /// <summary>
        /// The datum symbol attachment and frame are typed ExtensibleEnum properties without an
        /// [XmlIgnore] string twin in this class. The CB preset writes their backing fields
        /// directly.
        /// </summary>
        public ExtensibleEnum<DatumSymbolAttachment> DatumSymbolAttachment
        {
            get { return this.datumSymbolAttachment; }
            set { this.datumSymbolAttachment = value; }
        }
        public ExtensibleEnum<DatumSymbolFrame> DatumSymbolFrame
        {
            get { return this.datumSymbolFrame; }
            set { this.datumSymbolFrame = value; }
        }

        /// <summary>
        /// The ASME, ISO, JIS presets and CopyFrom set this flag.
        /// </summary>
        public bool ShowConstructionCurvesOffPlane
        {
            get { return this.showConstructionCurvesOffPlane; }
            set { this.showConstructionCurvesOffPlane = value; }
        }
        #endregion

        #region LineStyleAssignments
        /// <summary>
        /// Copies each dictionary entry into a LineStyleAssignment and sorts the result with
        /// Array.Sort, which uses the element type's own ordering. Dictionary enumeration order is
        /// not defined, so sorting makes the array depend only on the content. The array comparison
        /// in Equals and the XML output then see the same order for the same assignments. A null or
        /// empty dictionary yields the shared EmptyArray default instead of a new array.
        /// </summary>
        static LineStyleAssignment[] ConvertAssignmentDictionaryToArray(IDictionary<string, LineStyleAssignmentPair> assignmentDictionary)
        {
            if (assignmentDictionary == null || assignmentDictionary.Count == 0)
                return EmptyArray<LineStyleAssignment>.Default;
            var array = new LineStyleAssignment[assignmentDictionary.Count];
            int index = 0;
            foreach (var pair in assignmentDictionary)
            {
                array[index] = new LineStyleAssignment(pair.Key, pair.Value);
                ++index;
            }
            Array.Sort(array);
            return array;
        }

        /// <summary>
        /// Rebuilds the dictionary from the persisted array. A null array gives an empty
        /// dictionary, so the lazy getter always has something to cache. Dictionary.Add throws
        /// ArgumentException on a repeated key, so each key may appear only once in the array. The
        /// AssignmentArray setter removes entries with a null Key before the array reaches this
        /// method.
        /// </summary>
        static Dictionary<string, LineStyleAssignmentPair> ConvertAssignmentArrayToDictionary(LineStyleAssignment[] assignmentArray)
        {
            if (assignmentArray == null)
                return new Dictionary<string, LineStyleAssignmentPair>();
            var assignmentDictionary = new Dictionary<string, LineStyleAssignmentPair>(assignmentArray.Length);
            foreach (var assignment in assignmentArray)
                assignmentDictionary.Add(assignment.Key, assignment.Value);
            return assignmentDictionary;
        }

        /// <summary>
        /// This is a cache of assignmentArray, rebuilt whenever the backing field is null. That
        /// happens after construction, after the AssignmentArray setter, and in a CreateLocalCopy
        /// result. ChangeAssignment writes through this cache and then regenerates the array, so
        /// the two stay in step as long as all writes go through ChangeAssignment. The array is the
        /// persisted form, which is why this property is private and [XmlIgnore].
        /// </summary>
        [XmlIgnore]
        Dictionary<string, LineStyleAssignmentPair> LineStyleAssignmentDictionary
        {
            get
            {
                if (this.lineStyleAssignmentDictionary == null)
                    this.lineStyleAssignmentDictionary = ConvertAssignmentArrayToDictionary(this.assignmentArray);
                return this.lineStyleAssignmentDictionary;
            }
        }

        /// <summary>
        /// Maps the stored cross-section arrows rendering name to a system line style name.
        /// ContinuousThick becomes Solid and PhantomThick becomes LongDashDoubleDotted, using the
        /// strings the static constructor prepared. Any other string is returned unchanged, and
        /// null or empty becomes String.Empty. String.Equals compares ordinally.
        /// </summary>
        static string ConvertToNewCrossSectionArrowsRenderingString(string oldLineStyleString)
        {
            if( String.IsNullOrEmpty( oldLineStyleString ) )
                return String.Empty;

            string upgradedString = oldLineStyleString;
            if (oldLineStyleString.Equals(oldContinuousThickString))
                upgradedString = newSectionArrowThickString;
            else if (oldLineStyleString.Equals(oldPhantomThickString))
                upgradedString = newSectionArrowLongDashDoubleDottedString;

            return upgradedString;
        }

        /// <summary>
        /// Inverse of the previous method: Solid becomes the ContinuousThick name and
        /// LongDashDoubleDotted becomes the PhantomThick name; anything else passes through. Round
        /// trip: PhantomThick becomes LongDashDoubleDotted and then PhantomThick again. So a pair
        /// read with TryGetLineStyleAssignment and written back with ChangeAssignment keeps the
        /// stored rendering.
        /// </summary>
        static string ConvertToOldCrossSectionArrowsRenderingString(string newLineStyleString)
        {
            if (String.IsNullOrEmpty(newLineStyleString ) )
                return String.Empty;

            string upgradedString = newLineStyleString;
            if (newLineStyleString.Equals(newSectionArrowThickString ) )
                upgradedString = oldContinuousThickString;
            else if (newLineStyleString.Equals(newSectionArrowLongDashDoubleDottedString))
                upgradedString = oldPhantomThickString;

            return upgradedString;
        }

        /// <summary>
        /// Same scheme for the detail view boundary: ContinuousThin becomes Solid and PhantomThin
        /// becomes LongDashDoubleDotted. Null or empty becomes String.Empty, and any other string
        /// is returned unchanged.
        /// </summary>
        static string ConvertToNewDetailViewRenderingString(string oldLineStyleString)
        {
            if (String.IsNullOrEmpty(oldLineStyleString))
                return String.Empty;

            string upgradedString = oldLineStyleString;
            if (oldLineStyleString.Equals(oldContinuousThinString) )
                upgradedString = newDetailRenderingThinString;
            else if (oldLineStyleString.Equals(oldPhantomThinString) )
                upgradedString = newDetailLongDashDoubleDottedString;

            return upgradedString;
        }

        /// <summary>
        /// Inverse for the detail view boundary. Its Solid and LongDashDoubleDotted strings come
        /// from the same values as the section arrow ones, so only the key passed to
        /// ChangeAssignment decides which rendering enum receives the result.
        /// </summary>
        static string ConvertToOldDetailViewRenderingString(string newLineStyleString)
        {
            if (String.IsNullOrEmpty(newLineStyleString))
                return String.Empty;

            string upgradedString = newLineStyleString;
            if (newLineStyleString.Equals(newDetailRenderingThinString ) )
                upgradedString = oldContinuousThinString;
            else if (newLineStyleString.Equals(newDetailLongDashDoubleDottedString) )
                upgradedString = oldPhantomThinString;

            return upgradedString;
        }

        /// <summary>
        /// Looks up a key in this order. The two special keys are built fresh on every call and
        /// always succeed. Next comes the dictionary. Last is
        /// InitialUserDetailSettings.InitialLineStyleSettings; a hit there is stored through
        /// ChangeAssignment, so this read can change the object. After such a read the key sits in
        /// assignmentArray and shows up in Equals and in the XML. Only a key unknown to all three
        /// returns false.
        /// </summary>
        public bool TryGetLineStyleAssignment(string key, out LineStyleAssignmentPair assignment)
        {
            // The out parameter must be assigned on every path, and null is what a caller holds
            // after a false return.
            assignment = null;

            if (String.IsNullOrEmpty(key))
                return false;

            // These two keys are never kept in the dictionary. Their state lives in
            // CrossSectionArrowsRendering or DetailViewBoundaryRendering and in the weight
            // strings. The pair is assembled from those, with the rendering converted to a line
            // style name.
            if (key.Equals(CrossSectionCutLineType))
            {
                String lineStyleString = ConvertToNewCrossSectionArrowsRenderingString(CrossSectionArrowsRenderingString);
                String lineWeightString = CrossSectionArrowLineWeight;
                assignment = LineStyleAssignmentPair.CreateWithoutCompressingNames(lineStyleString, lineWeightString);
                return true;
            }

            if (key.Equals(DetailViewBoundaryType))
            {
                String lineStyleString = ConvertToNewDetailViewRenderingString(DetailViewBoundaryRenderingString);
                String lineWeightString = DetailViewBoundaryLineWeight;
                assignment = LineStyleAssignmentPair.CreateWithoutCompressingNames(lineStyleString, lineWeightString);
                return true;
            }

            // On a miss, TryGetValue sets assignment to null, and the initial-table lookup below
            // overwrites it.
            if (LineStyleAssignmentDictionary.TryGetValue(key, out assignment))
                return true;

            // The first read of a key the object has no entry for stores the initial table's pair
            // through ChangeAssignment. The same pair object goes into the dictionary, because the
            // indexer stores the reference.
            if( InitialUserDetailSettings.InitialLineStyleSettings.TryGetValue( key,out assignment) )
            {
                ChangeAssignment(key, assignment);
                return true;
            }

            return false;
        }

        /// <summary>
        /// The key must not be null, because key.Equals is called on it first. For the two special
        /// keys, assignment must not be null because its LineStyleId and LineWeight are read. Those
        /// keys write the rendering enum, through the inverse conversion and
        /// ExtensibleEnum.Deserialize, and the weight property, and nothing enters the dictionary.
        /// Any other key is standardized, added or replaced in the dictionary, and the sorted array
        /// is regenerated.
        /// </summary>
        public void ChangeAssignment(string key, LineStyleAssignmentPair assignment)
        {
            // Handle cases where the LineWeights and LineStyles have actually been 
            // deprecated, and are now being stored elsewhere
            if (key.Equals(CrossSectionCutLineType))
            {
                string lineStyleString = ConvertToOldCrossSectionArrowsRenderingString(assignment.LineStyleId);
                CrossSectionArrowsRendering = ExtensibleEnum<OblaLio.CrossSectionArrowsRendering>.Deserialize(lineStyleString);
                CrossSectionArrowLineWeight = assignment.LineWeight;
                return;
            }

            if (key.Equals(DetailViewBoundaryType))
            {
                string lineStyleString = ConvertToOldDetailViewRenderingString(assignment.LineStyleId );
                DetailViewBoundaryRendering = ExtensibleEnum<OblaLio.DetailViewBoundaryRendering>.Deserialize(lineStyleString);
                DetailViewBoundaryLineWeight = assignment.LineWeight;
                return;
            }


            // Standardizing the key before storing it keeps the dictionary keys in the shared
            // string table, the same way the setters treat the other strings.
            key = UserDetailSettings.GetStandardString(key);
            // This write goes through the property so the cache exists first. The next line reads
            // the backing field directly, which is non-null only because this line built it, so
            // the two lines must stay in this order.
            this.LineStyleAssignmentDictionary[key] = assignment;
            // Each change rebuilds and re-sorts the whole array. The AssignmentArray getter,
            // Equals and the XML output see this array.
            this.assignmentArray = ConvertAssignmentDictionaryToArray(lineStyleAssignmentDictionary);
        }

        /// <summary>
        /// This is the persisted form of the assignments, and the getter passes the field through
        /// ArrayHelper.Create. A null value is ignored and keeps the current array. Entries with a
        /// null Key are dropped, and the rest are sorted. Example: three entries, one with a null
        /// key, become a sorted two-element array.
        /// </summary>
        [XmlElement("AssignmentArray")]
        public LineStyleAssignment[] AssignmentArray
        {
            get { return ArrayHelper.Create(assignmentArray); }
            set
            {
                if (value == null)
                    return;
                var list = new List<LineStyleAssignment>(value.Length);
                foreach (var assignment in value)
                    if (assignment.Key != null) { list.Add(assignment); }
                assignmentArray = list.ToArray();
                Array.Sort(assignmentArray);
                // Clearing the cache makes the next dictionary access rebuild from the new array.
                // Without this, TryGetLineStyleAssignment would keep returning the pairs of the
                // previous array.
                lineStyleAssignmentDictionary = null;
            }
        }
        #endregion

        /// <summary>
        /// When false, as in the ISO, JIS and CB presets, area cross-section border lines do not
        /// take the thick weight.
        /// </summary>
        public bool UseThickLineWeightForAreaCrossSectionBorderLines
        {
            get { return this.useThickLineWeightForAreaCrossSectionBorderLines; }
            set { this.useThickLineWeightForAreaCrossSectionBorderLines = value; }
        }

        /// <summary>
        /// The thick weight is the divisor in TrimBackRatio and the multiplier in EffectiveTrimBack
        /// when the trim back is proportional.
        /// </summary>
        public double DefaultThickLineWeight
        {
            get { return this.defaultThickLineWeight; }
            set { this.defaultThickLineWeight = value; }
        }
        public double DefaultMediumLineWeight
        {
            get { return this.defaultMediumLineWeight; }
            set { this.defaultMediumLineWeight = value; }
        }
        public double DefaultDetailViewClippedEdgeExtent
        {
            get { return this.defaultDetailViewClippedEdgeExtent; }
            set { this.defaultDetailViewClippedEdgeExtent = value; }
        }
        public double DefaultBrokenViewClippedEdgeExtent
        {
            get { return this.defaultBrokenViewClippedEdgeExtent; }
            set { this.defaultBrokenViewClippedEdgeExtent = value; }
        }
        public double DefaultForeshortenedCenterSize
        {
            get { return this.defaultForeshortenedCenterSize; }
            set { this.defaultForeshortenedCenterSize = value; }
        }
        public double DefaultThinLineWeight
        {
            get { return this.defaultThinLineWeight; }
            set { this.defaultThinLineWeight = value; }
        }
        public string DefaultSectionNameNotePrefix
        {
            get { return this.defaultSectionNameNotePrefix; }
            set { this.defaultSectionNameNotePrefix = GetStandardString(value); }
        }
        public double CrossSectionArrowOutwardDistance
        {
            get { return this.crossSectionArrowOutwardDistance; }
            set { this.crossSectionArrowOutwardDistance = value; }
        }

        /// <summary>
        /// This follows the XmlSerializer Specified convention for the
        /// UseCrossSectionArrowPenetrationDistance member. Returning false keeps the element out of
        /// written XML. The empty setter discards the flag the reader would set.
        /// </summary>
        [XmlIgnore]
        public bool UseCrossSectionArrowPenetrationDistanceSpecified
        {
            get { return false; }
            set {  }
        }

        /// <summary>
        /// This is the only public way to read the stored flag, since the property getter below
        /// always returns null. OnDeserialization passes the backing field straight to the upgrade
        /// method.
        /// </summary>
        public bool? GetUseCrossSectionArrowPenetrationDistance()
        {
            return this.useCrossSectionArrowPenetrationDistance;
        }


        /// <summary>
        /// In effect this property only accepts values. The setter stores the flag for the upgrade
        /// step, and the getter always returns null. Because CopyFrom copies through this property,
        /// copying from a UserDetailSettings stores null.
        /// </summary>
        public bool? UseCrossSectionArrowPenetrationDistance
        {
            get { return null; }
            set { this.useCrossSectionArrowPenetrationDistance = value; }
        }

        /// <summary>
        /// Penetration distance divided by the thick line weight, or 0 when that weight is 0 or
        /// negative, which avoids a division by zero. Example: 0.0075 / 0.5 = 0.015. It is computed
        /// on every read and has no setter.
        /// </summary>
        [XmlIgnore]
        public double TrimBackRatio
        {
            get
            {
                double value = 0.0;
                if (this.defaultThickLineWeight > 0.0)
                    value = this.crossSectionArrowPenetrationDistance / this.defaultThickLineWeight;
                return value;
            }

        }
        /// <summary>
        /// When IsTrimBackProportional is set, the stored distance acts as a multiplier: weight 0.5
        /// and distance 0.02 give 0.01. Otherwise the distance, here 0.02, is used as it is. Equals
        /// compares this value as well as the two inputs it comes from.
        /// </summary>
        [XmlIgnore]
        public double EffectiveTrimBack
        {
            get
            {
                double value = 0.0;
                if( this.isTrimBackProportional )
                    value = this.defaultThickLineWeight * this.crossSectionArrowPenetrationDistance;
                else
                    value = this.crossSectionArrowPenetrationDistance;
                return value;
            }
        }

        /// <summary>
        /// This is the raw stored value. Whether it is a length or a multiplier depends on
        /// IsTrimBackProportional, as EffectiveTrimBack shows.
        /// </summary>
        public double CrossSectionArrowPenetrationDistance
        {
            get
            {
                return this.crossSectionArrowPenetrationDistance;
            }
            set { this.crossSectionArrowPenetrationDistance = value; }
        }
        public bool IsTrimBackProportional
        {
            get { return this.isTrimBackProportional; }
            set { this.isTrimBackProportional = value; }
        }
        /// <summary>
        /// Persisted through CrossSectionArrowDirectionDisplayStyleString further down; the presets
        /// choose To or From.
        /// </summary>
        [XmlIgnore]
        public ExtensibleEnum<OblaLio.CrossSectionArrowDisplayStyle> CrossSectionArrowDirectionDisplayStyle
        {
            get { return this.crossSectionArrowDirectionDisplayStyle; }
            set { this.crossSectionArrowDirectionDisplayStyle = value; }
        }
        /// <summary>
        /// DetailViewBoundaryRendering and CrossSectionArrowsRendering hold the line style of the
        /// DetailViewBoundary and CrossSectionCutLine keys. ChangeAssignment for either key
        /// overwrites the matching one of these values.
        /// </summary>
        [XmlIgnore]
        public ExtensibleEnum<DetailViewBoundaryRendering> DetailViewBoundaryRendering
        {
            get { return this.detailViewBoundaryRendering; }
            set { this.detailViewBoundaryRendering = value; }
        }

        [XmlIgnore]
        public ExtensibleEnum<CrossSectionArrowsRendering> CrossSectionArrowsRendering
        {
            get { return this.crossSectionArrowsRendering; }
            set { this.crossSectionArrowsRendering = value; }
        }

        #region UI caches

        /// <summary>
        /// The four default note words are registered in the shared string table by the static
        /// constructor.
        /// </summary>
        private const string DefaultDetailViewNoteScaleTextValue = "SCALE";
        private const string DefaultDetailViewNoteDetailTextValue = "DETAIL";
        private const string DefaultSectionNameNotePrefixValueValue = "SECTION";
        private const string DefaultProjectionViewNoteTextValue = "VIEW";

        /// <summary>
        /// Stored through the shared string table; the ISO and JIS presets set it and the scale
        /// text to an empty string.
        /// </summary>
        public string DetailViewNoteDetailText
        {
            get { return this.detailViewNoteDetailText; }
            set { this.detailViewNoteDetailText = GetStandardString(value); }
        }

        public string DetailViewNoteScaleText
        {
            get { return this.detailViewNoteScaleText; }
            set { this.detailViewNoteScaleText = GetStandardString(value); }
        }

        public double DefaultTextHeight
        {
            get { return this.defaultTextHeight; }
            set { this.defaultTextHeight = value; }
        }

        public double DetailViewNameTextHeightRatio
        {
            get { return this.detailViewNameTextHeightRatio; }
            set { this.detailViewNameTextHeightRatio = value; }
        }

        /// <summary>
        /// Note layout, persisted through DetailViewNoteLayoutString; the ISO and JIS presets
        /// choose OneLine.
        /// </summary>
        [XmlIgnore]
        public ExtensibleEnum<DetailViewNoteLayout> DetailViewNoteLayout
        {
            get { return this.detailViewNoteLayout; }
            set { this.detailViewNoteLayout = value; }
        }

        /// <summary>
        /// The property name and the backing field name differ (detailViewNotePlacement), and the
        /// XML element follows the property name through its string twin.
        /// </summary>
        [XmlIgnore]
        public ExtensibleEnum<DetailViewNoteBoundaryPlacement> DetailViewNotePlacementOnBoundary
        {
            get { return this.detailViewNotePlacement; }
            set { this.detailViewNotePlacement = value; }
        }

        #endregion UI caches

        #region Equals

        /// <summary>
        /// True if the absolute difference is below absoluteTolerance, or at most relativeTolerance
        /// times half the sum of the magnitudes, so the allowed gap grows with the values. Example:
        /// a = 1000 and b = 1000.00000000005 differ by 5e-11. That is above the absolute 1e-13 but
        /// within 0.5 × 1e-13 × 2000 = 1e-10, so they count as equal.
        /// </summary>
        static bool WithinTolerance(double a, double b, double relativeTolerance, double absoluteTolerance)
        {
            double absoluteDifference = Math.Abs(a - b);
            return ((absoluteDifference < absoluteTolerance) || (absoluteDifference <= (((relativeTolerance * 0.5) * Math.Abs(a + b)))));
        }

        /// <summary>
        /// This value is both the relative and the absolute tolerance in EqualDoubles. It is also
        /// the smallest scale Rescale accepts.
        /// </summary>
        const double DoubleAccuracy = 0.0000000000001;

        static bool EqualDoubles(double a, double b)
        {
            return WithinTolerance(a, b, DoubleAccuracy, DoubleAccuracy);
        }

        /// <summary>
        /// Reference comparison comes first; interfaces cannot overload ==, so this is identity. If
        /// exactly one side is null the result is false. After that each property is compared,
        /// returning at the first difference. Some doubles go through EqualDoubles, while others
        /// use != and must match exactly, for example DefaultTextHeight, the line weights and the
        /// cross-section distances. Strings compare by value. A setting that has no line here does
        /// not affect equality, so a new setting needs a line here and one in CopyFrom.
        /// </summary>
        public static bool Equals(IUserDetailSettings first, IUserDetailSettings second)
        {
            if (first == second)
                return true;
            if (first == null || second == null)
                return false;

            // Lifted == on Color?: two nulls are equal, and null differs from any color.
            if (first.AnnotationCreationColor != second.AnnotationCreationColor)
                return false;

            #region The rest of the properties... differing order
            if( first.DetailViewClippedEdgesColor != second.DetailViewClippedEdgesColor )
                return false;


            if (first.BrokenViewClippedEdgesColor != second.BrokenViewClippedEdgesColor)
                return false;


            if (first.DefaultDimensionTextLocation != second.DefaultDimensionTextLocation)
                return false;

            if (first.DefaultFillStyle != second.DefaultFillStyle)
                return false;

            if (first.DefaultGtolFontName != second.DefaultGtolFontName)
                return false;

            if (!EqualDoubles(first.DefaultLeaderShoulderLength, second.DefaultLeaderShoulderLength))
                return false;

            if (first.DefaultViewProjection != second.DefaultViewProjection)
                return false;

            if (first.DefaultViewLayout != second.DefaultViewLayout)
                return false;

            if (!EqualDoubles(first.DimensionLineExtend, second.DimensionLineExtend))
                return false;

            if (first.DimensionTextIsHorizontal != second.DimensionTextIsHorizontal)
                return false;

            if (first.TightDimensionTextDistance != second.TightDimensionTextDistance)
                return false;

            if (!EqualDoubles(first.DimensionTextOffset, second.DimensionTextOffset))
                return false;

            if (first.EnforceDimensionLine != second.EnforceDimensionLine)
                return false;

            if (!EqualDoubles(first.ExtensionLineExtend, second.ExtensionLineExtend))
                return false;

            if (!EqualDoubles(first.ExtensionLineGap, second.ExtensionLineGap))
                return false;

            if (!EqualDoubles(first.LeaderArrowLength, second.LeaderArrowLength))
                return false;

            if (!EqualDoubles(first.LeaderArrowWidth, second.LeaderArrowWidth))
                return false;

            if (!EqualDoubles(first.LeaderCircleSize, second.LeaderCircleSize))
                return false;

            if (!EqualDoubles(first.LeaderTextBoxGap, second.LeaderTextBoxGap))
                return false;

            if (!EqualDoubles(first.SectionLineArrowSize, second.SectionLineArrowSize))
                return false;

            if (!EqualDoubles(first.SectionLineLength, second.SectionLineLength))
                return false;

            if (first.DefaultToleranceVerticalPosition != second.DefaultToleranceVerticalPosition)
                return false;

            // This goes through the getter, so a divider left unset on one side and the default
            // divider on the other compare as equal.
            if (first.FractionalScaleDivider != second.FractionalScaleDivider)
                return false;

            if (first.MinimumDefaultHatchSpacing != second.MinimumDefaultHatchSpacing)
                return false;

            if (first.MaximumDefaultHatchSpacing != second.MaximumDefaultHatchSpacing)
                return false;

            if (first.DetailViewBoundaryRendering != second.DetailViewBoundaryRendering)
                return false;

            if( first.CrossSectionArrowsRendering != second.CrossSectionArrowsRendering )
                return false;

            if (first.DetailViewNoteDetailText != second.DetailViewNoteDetailText)
                return false;

            if (first.DetailViewNoteScaleText != second.DetailViewNoteScaleText)
                return false;

            // Text height, the height ratio and all the double comparisons from here on that do
            // not call EqualDoubles need bit-for-bit equal values.
            if (first.DefaultTextHeight != second.DefaultTextHeight)
                return false;

            if (first.DetailViewNameTextHeightRatio != second.DetailViewNameTextHeightRatio)
                return false;

            if (first.DetailViewNoteLayout != second.DetailViewNoteLayout)
                return false;

            if (first.DetailViewNotePlacementOnBoundary != second.DetailViewNotePlacementOnBoundary)
                return false;

            if (first.CrossSectionArrowDirectionDisplayStyle != second.CrossSectionArrowDirectionDisplayStyle )
                return false;

            if (first.CrossSectionArrowOutwardDistance != second.CrossSectionArrowOutwardDistance )
                return false;

            if( first.CrossSectionArrowPenetrationDistance != second.CrossSectionArrowPenetrationDistance )
                return false;

            if (first.EffectiveTrimBack != second.EffectiveTrimBack)
                return false;

            if (first.UseCrossSectionArrowPenetrationDistance != second.UseCrossSectionArrowPenetrationDistance)
                return false;

            if(first.IsTrimBackProportional != second.IsTrimBackProportional)
                return false;
            
            if (first.DefaultSectionNameNotePrefix != second.DefaultSectionNameNotePrefix )
                return false;

            if( first.DefaultThickLineWeight != second.DefaultThickLineWeight )
                return false;

            if (first.DefaultThinLineWeight != second.DefaultThinLineWeight)
                return false;

            if (first.DefaultMediumLineWeight != second.DefaultMediumLineWeight)
                return false;

            if (first.DefaultBrokenViewClippedEdgeExtent != second.DefaultBrokenViewClippedEdgeExtent )
                return false;

            if( first.DefaultDetailViewClippedEdgeExtent != second.DefaultDetailViewClippedEdgeExtent )
                return false;

            if( first.DefaultForeshortenedCenterSize != second.DefaultForeshortenedCenterSize )
                return false;

            if (first.UseThickLineWeightForAreaCrossSectionBorderLines != second.UseThickLineWeightForAreaCrossSectionBorderLines)
                return false;

            if (first.ThreadDisplayStandard != second.ThreadDisplayStandard)
                return false;

            if (!EqualDoubles(first.CenterLinesExtend, second.CenterLinesExtend))
                return false;

            if (first.VirtualSharpRendering != second.VirtualSharpRendering)
                return false;

            if (!EqualDoubles(first.CentermarkCrossRadius, second.CentermarkCrossRadius))
                return false;

            if( first.DefaultDimensionArrowShape != second.DefaultDimensionArrowShape )
                return false;

            if (first.OrdinateDimsShowZeroBaseline != second.OrdinateDimsShowZeroBaseline)
                return false;

            if (first.OrdinateDimsDimensionLineAndTextOrientation != second.OrdinateDimsDimensionLineAndTextOrientation)
                return false;

            if (first.DatumSymbolAttachment != second.DatumSymbolAttachment)
                return false;

            if( first.DatumSymbolFrame != second.DatumSymbolFrame )
                return false;

            if (first.ThreadDiameterDimensionDesignationTextOption != second.ThreadDiameterDimensionDesignationTextOption )
                return false;


            if( first.DatumCalloutDefaultLeaderArrowShape != second.DatumCalloutDefaultLeaderArrowShape)
                return false;

            if (first.DatumCalloutTextHeightRatio != second.DatumCalloutTextHeightRatio)
                return false;

            if (first.DatumTargetHatchAngle != second.DatumTargetHatchAngle)
                return false;

            if (first.DatumTargetHatchSpacing != second.DatumTargetHatchSpacing)
                return false;

            if (first.DatumTargetPointSize != second.DatumTargetPointSize)
                return false;

            if (first.DatumTargetShowLineEndPoints != second.DatumTargetShowLineEndPoints)
                return false;

            if (first.WeldingSymbolStandard != second.WeldingSymbolStandard)
                return false;

            if (first.GDTStandard != second.GDTStandard)
                return false;

            if (first.HideAnnotationsBehindModel!=second.HideAnnotationsBehindModel)
                return false;

            if( first.ProjectionArrowsStyle != second.ProjectionArrowsStyle )
                return false;

            if (first.ChamferDimensionStyle != second.ChamferDimensionStyle)
                return false;

            if (first.ChamferDimensionTextStyle != second.ChamferDimensionTextStyle)
                return false;

            if (first.ShowNotesForProjectedViews != second.ShowNotesForProjectedViews)
                return false;

            if (first.ShowNotesForAuxiliaryViews != second.ShowNotesForAuxiliaryViews)
                return false;

            if (first.ProjectedViewLabelPrefix != second.ProjectedViewLabelPrefix)
                return false;

            if (first.AuxiliaryViewLabelPrefix != second.AuxiliaryViewLabelPrefix)
                return false;

            if (first.ShowProjectedViewArrows != second.ShowProjectedViewArrows)
                return false;

            if (first.ShowAuxiliaryViewArrows != second.ShowAuxiliaryViewArrows)
                return false;

            if (first.ProjectionArrowLength != second.ProjectionArrowLength)
                return false;


            // For a UserDetailSettings both calls succeed, because these keys are built from the
            // renderings and weight strings. Comparing weight and style id is how the weight
            // strings enter the equality. If either side returns false, the objects count as
            // unequal.
            if (first.TryGetLineStyleAssignment(CrossSectionCutLineType, out LineStyleAssignmentPair firstPair)
                && second.TryGetLineStyleAssignment(CrossSectionCutLineType, out LineStyleAssignmentPair secondPair))
            {
                if( firstPair.LineWeight != secondPair.LineWeight)
                    return false;

                if (firstPair.LineStyleId != secondPair.LineStyleId)
                    return false;
            }
            else
            {
                return false;
            }


            // firstPair and secondPair are the out variables declared in the previous condition,
            // which C# scopes to the enclosing block.
            if (first.TryGetLineStyleAssignment(DetailViewBoundaryType, out firstPair)
                && second.TryGetLineStyleAssignment(DetailViewBoundaryType, out secondPair))
            {
                if (firstPair.LineWeight != secondPair.LineWeight)
                    return false;

                if (firstPair.LineStyleId != secondPair.LineStyleId)
                    return false;
            }
            else
            {
                return false;
            }

            // Both arrays are kept sorted, so equal sets of assignments line up in the same order.
            // TryGetLineStyleAssignment adds initial entries on their first read, so the array
            // content also depends on which keys have been read on each object.
            if (!ArrayHelper.Equals(first.AssignmentArray, second.AssignmentArray ))
                return false;

            #endregion The last big comparison

            return true;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Starts from the constructor defaults and overrides a few settings. The
        /// CrossSectionCutLine guard always succeeds, since that key is synthesized. Its
        /// ChangeAssignment then rewrites CrossSectionArrowsRendering from the inverse-mapped style
        /// name and sets the weight to THICK. So the PhantomThick set first is replaced by whatever
        /// that style name maps back to.
        /// </summary>
        public static UserDetailSettings CreateDefaultASMEDetailSettings()
        {
            UserDetailSettings userDetailSettings = new UserDetailSettings();
            userDetailSettings.CrossSectionArrowsRendering = OblaLio.CrossSectionArrowsRendering.PhantomThick;
            userDetailSettings.ThreadDisplayStandard = OblaLio.ThreadDisplayStandard.AsmeSimplified;

            if( userDetailSettings.TryGetLineStyleAssignment(CrossSectionCutLineType, out LineStyleAssignmentPair pair))
                userDetailSettings.ChangeAssignment(CrossSectionCutLineType, new LineStyleAssignmentPair(LineStyleAssignmentPair.GetLineStyleString(SystemLineStyleId.SystemLongDashDoubleDottedId), ThickValue));
            // The tips key is not one of the special keys, so the guard succeeds only if the
            // dictionary or the initial table knows it. The first read copies the initial pair in,
            // and ChangeAssignment then replaces it with a solid THICK pair.
            if(userDetailSettings.TryGetLineStyleAssignment(CrossSectionCutLineTipsType, out pair))
                userDetailSettings.ChangeAssignment(CrossSectionCutLineTipsType, new LineStyleAssignmentPair(LineStyleAssignmentPair.GetLineStyleString(SystemLineStyleId.SystemSolidId), ThickValue));

            userDetailSettings.ShowConstructionCurvesOffPlane = true;
            // The ISO, JIS and CB presets choose PerThreadTableIfUnitsMatch instead.
            userDetailSettings.ThreadDiameterDimensionDesignationTextOption = OblaLio.ThreadDiameterDimensionDesignationTextOption.Never;

            return userDetailSettings;
        }

        /// <summary>
        /// Starts from the constructor defaults and sets the ISO values. The JIS and CB presets
        /// call this method and override parts of the result, so a change here also reaches those
        /// two presets wherever they do not set the value themselves.
        /// </summary>
        public static UserDetailSettings CreateDefaultISODetailSettings()
        {
            UserDetailSettings userDetailSettings = new UserDetailSettings();
            userDetailSettings.DefaultDimensionTextLocation = TextSideConnectPointLocation.BelowBottomLine;
            // Setting the ISO font name also sets the G&T standard to ISO inside the setter. The
            // next line therefore returns early, because the standard already matches.
            userDetailSettings.DefaultGtolFontName = Fonts.FontHelper.IsoFontName;
            userDetailSettings.DefaultGtolFontGdtStandard = GdtStandard.ISO;
            userDetailSettings.DefaultViewProjection = MultiViewProjection.FirstAngle;
            userDetailSettings.DefaultViewLayout = OblaLio.DefaultViewLayout.ThreeViewsInSquareGridWithFrontAtTopLeft;
            userDetailSettings.DimensionTextIsHorizontal = false;
            userDetailSettings.EnforceDimensionLine = true;
            userDetailSettings.TightDimensionTextDistance = true;
            // Empty strings pass through GetStandardString like any other value, and String.Empty
            // is registered in the table.
            userDetailSettings.DetailViewNoteScaleText = String.Empty;
            userDetailSettings.DetailViewNoteDetailText = String.Empty;
            // The ChangeAssignment for DetailViewBoundaryType further down rewrites this value and
            // DetailViewBoundaryLineWeight. In the same way, the CrossSectionCutLine assignment
            // rewrites the CrossSectionArrowsRendering set a few lines below.
            userDetailSettings.DetailViewBoundaryRendering = OblaLio.DetailViewBoundaryRendering.ContinuousThin;
            userDetailSettings.DetailViewNoteLayout = OblaLio.DetailViewNoteLayout.OneLine;
            userDetailSettings.CrossSectionArrowDirectionDisplayStyle = CrossSectionArrowDisplayStyle.To;
            userDetailSettings.CrossSectionArrowsRendering = OblaLio.CrossSectionArrowsRendering.PhantomThick;
            userDetailSettings.DefaultSectionNameNotePrefix = String.Empty;
            userDetailSettings.CrossSectionArrowOutwardDistance = 0.0025;
            userDetailSettings.CrossSectionArrowPenetrationDistance = 0.0075;
            userDetailSettings.UseThickLineWeightForAreaCrossSectionBorderLines = false;
            userDetailSettings.ThreadDisplayStandard = OblaLio.ThreadDisplayStandard.IsoConventional;
            userDetailSettings.DetailViewNotePlacementOnBoundary = DetailViewNoteBoundaryPlacement.Outside;
            userDetailSettings.OrdinateDimsShowZeroBaseline = true;
            userDetailSettings.OrdinateDimsDimensionLineAndTextOrientation = OrdinateDimAlignTextStyle.ShowCommonDimensionLineTextVertical;
            userDetailSettings.DatumSymbolAttachment = OblaLio.DatumSymbolAttachment.Triangle;
            userDetailSettings.DatumSymbolFrame = OblaLio.DatumSymbolFrame.Rectangular;
            // Goes through the setter, where a negative ratio would be ignored; 4 passes.
            userDetailSettings.DatumCalloutTextHeightRatio = 4;
            userDetailSettings.DatumCalloutDefaultLeaderArrowShape = LeaderTerminatorShape.Arrow;
            
            // Written to the backing field directly; the property setter does the same thing.
            userDetailSettings.defaultBrokenViewClippedEdgeExtent = 0.00175;

            // Keeps the style id this key already has, whether from the dictionary or from the
            // initial table just copied in, and changes only the weight to THIN.
            if (userDetailSettings.TryGetLineStyleAssignment(UserDetailSettings.AreaCrossHatchingBorderLinesType, out LineStyleAssignmentPair pair)) {
                userDetailSettings.ChangeAssignment(AreaCrossHatchingBorderLinesType, new LineStyleAssignmentPair(pair.LineStyleId, UserDetailSettings.ThinValue));
            }

            if (userDetailSettings.TryGetLineStyleAssignment(DetailViewBoundaryType, out pair))
                userDetailSettings.ChangeAssignment(DetailViewBoundaryType, new LineStyleAssignmentPair(LineStyleAssignmentPair.GetLineStyleString(SystemLineStyleId.SystemSolidId), ThinValue));
            
            // ISO section cut lines get THICK_EMPTY_THICK as the weight string. ChangeAssignment
            // stores it in CrossSectionArrowLineWeight, because this is a special key.
            if (userDetailSettings.TryGetLineStyleAssignment(CrossSectionCutLineType, out pair))
                userDetailSettings.ChangeAssignment(CrossSectionCutLineType, new LineStyleAssignmentPair(LineStyleAssignmentPair.GetLineStyleString(SystemLineStyleId.SystemLongDashDottedId), ThickEmptyThickValue));
            if (userDetailSettings.TryGetLineStyleAssignment(CrossSectionCutLineTipsType, out pair))
                userDetailSettings.ChangeAssignment(CrossSectionCutLineTipsType, new LineStyleAssignmentPair(LineStyleAssignmentPair.GetLineStyleString(SystemLineStyleId.SystemSolidId), ThickValue));
            // Each remaining guarded block replaces a pair only for a key the dictionary or
            // initial table already knows. A key unknown to both stays without an assignment.
            if (userDetailSettings.TryGetLineStyleAssignment(DetailViewClippingEdges, out pair))
                userDetailSettings.ChangeAssignment(DetailViewClippingEdges, new LineStyleAssignmentPair(LineStyleAssignmentPair.GetLineStyleString(SystemLineStyleId.SystemSolidId), ThinValue));
            // Datum Target Lines
            if (userDetailSettings.TryGetLineStyleAssignment(UserDetailSettings.DatumTargetLineType, out pair))
                userDetailSettings.ChangeAssignment(UserDetailSettings.DatumTargetLineType, new LineStyleAssignmentPair(LineStyleAssignmentPair.GetLineStyleString(SystemLineStyleId.SystemSolidId), ThinValue));

            if (userDetailSettings.TryGetLineStyleAssignment(UserDetailSettings.BrokenViewClippingEdgesType, out pair))
                userDetailSettings.ChangeAssignment(UserDetailSettings.BrokenViewClippingEdgesType, new LineStyleAssignmentPair(LineStyleAssignmentPair.GetLineStyleString(SystemLineStyleId.SystemZigZagId), ThinValue));
            if (userDetailSettings.TryGetLineStyleAssignment(UserDetailSettings.CenterLinesType, out pair))
                userDetailSettings.ChangeAssignment(UserDetailSettings.CenterLinesType, new LineStyleAssignmentPair(LineStyleAssignmentPair.GetLineStyleString(SystemLineStyleId.SystemLongDashDottedId), ThinValue));

            userDetailSettings.ShowConstructionCurvesOffPlane = true;
            userDetailSettings.ThreadDiameterDimensionDesignationTextOption = OblaLio.ThreadDiameterDimensionDesignationTextOption.PerThreadTableIfUnitsMatch;
            userDetailSettings.WeldingSymbolStandard = OblaLio.WeldingSymbolStandard.ISO;
            userDetailSettings.GDTStandard = OblaLio.GDTStandard.ISO;
            // From here on, fields are assigned directly. The setters of these fields store the
            // value without extra steps, so the result matches assigning through the properties.
            userDetailSettings.projectionArrowsStyle = ProjectionArrowStyle.Single;
            userDetailSettings.chamferDimensionStyle = ChamferDimensionType.NormalToChamfer;
            userDetailSettings.chamferDimensionTextStyle = ChamferDimensionTextFormat.C;
            userDetailSettings.showNotesForProjectedViews =   false;
            userDetailSettings.showNotesForAuxiliaryViews = false;
            userDetailSettings.projectedViewLabelPrefix = String.Empty;
            userDetailSettings.auxiliaryViewLabelPrefix = String.Empty;
            userDetailSettings.showProjectedViewArrows = false;
            userDetailSettings.showAuxiliaryViewArrows = false;
            userDetailSettings.projectionArrowLength = 0.014;

            userDetailSettings.SystemOfFits = SystemOfFits.METRIC_HOLE;
            userDetailSettings.HoleFundamentalDeviation = FundamentalDeviation.H_H;
            userDetailSettings.ShaftFundamentalDeviation = FundamentalDeviation.S_h;
            userDetailSettings.HoleInternationalToleranceGrade = InternationalToleranceGrade.IT7;
            userDetailSettings.ShaftInternationalToleranceGrade = InternationalToleranceGrade.IT6;
            userDetailSettings.MethodOfDesignatingTolerances = MethodOfDesignating.ToleranceClass;

            return userDetailSettings;
        }

        /// <summary>
        /// Starts from the complete ISO preset, so any setting not touched here keeps the ISO
        /// value. Only the projection, view layout, thread display standard, zero baseline flag and
        /// cut line weight end up different from ISO. The other lines repeat ISO's values and keep
        /// JIS at them even if the ISO preset changes.
        /// </summary>
        public static UserDetailSettings CreateDefaultJISDetailSettings()
        {
            UserDetailSettings userDetailSettings = CreateDefaultISODetailSettings();
            userDetailSettings.DefaultViewProjection = MultiViewProjection.ThirdAngle;
            userDetailSettings.DefaultViewLayout = OblaLio.DefaultViewLayout.ThreeViewsInSquareGridWithWithFrontAtBottomLeft;
            userDetailSettings.DetailViewNoteScaleText = String.Empty;
            userDetailSettings.DetailViewNoteDetailText = String.Empty;
            userDetailSettings.DetailViewBoundaryRendering = OblaLio.DetailViewBoundaryRendering.ContinuousThin;
            userDetailSettings.DetailViewNoteLayout = OblaLio.DetailViewNoteLayout.OneLine;
            userDetailSettings.CrossSectionArrowDirectionDisplayStyle = CrossSectionArrowDisplayStyle.To;
            userDetailSettings.CrossSectionArrowsRendering = OblaLio.CrossSectionArrowsRendering.PhantomThick;
            userDetailSettings.DefaultSectionNameNotePrefix = String.Empty;
            userDetailSettings.CrossSectionArrowOutwardDistance = 0.0025;
            userDetailSettings.CrossSectionArrowPenetrationDistance = 0.0075;
            userDetailSettings.UseThickLineWeightForAreaCrossSectionBorderLines = false;
            userDetailSettings.ThreadDisplayStandard = OblaLio.ThreadDisplayStandard.JisConventional;
            userDetailSettings.DetailViewNotePlacementOnBoundary = DetailViewNoteBoundaryPlacement.Outside;
            userDetailSettings.OrdinateDimsShowZeroBaseline = false;
            userDetailSettings.OrdinateDimsDimensionLineAndTextOrientation = OrdinateDimAlignTextStyle.ShowCommonDimensionLineTextVertical ;

            // ISO already set this key to THIN with the same style, so this replaces it with an
            // equal pair.
            if (userDetailSettings.TryGetLineStyleAssignment(AreaCrossHatchingBorderLinesType, out LineStyleAssignmentPair pair))
            {
                userDetailSettings.ChangeAssignment(AreaCrossHatchingBorderLinesType, new LineStyleAssignmentPair(pair.LineStyleId, ThinValue));
            }

            if (userDetailSettings.TryGetLineStyleAssignment(DetailViewBoundaryType, out pair))
                userDetailSettings.ChangeAssignment(DetailViewBoundaryType, new LineStyleAssignmentPair(LineStyleAssignmentPair.GetLineStyleString(SystemLineStyleId.SystemSolidId), ThinValue));
            // JIS uses THICK_THIN_THICK where ISO used THICK_EMPTY_THICK; ChangeAssignment stores
            // it as CrossSectionArrowLineWeight.
            if (userDetailSettings.TryGetLineStyleAssignment(CrossSectionCutLineType, out pair))
                userDetailSettings.ChangeAssignment(CrossSectionCutLineType, new LineStyleAssignmentPair(LineStyleAssignmentPair.GetLineStyleString(SystemLineStyleId.SystemLongDashDottedId), ThickThinThickValue));
            if (userDetailSettings.TryGetLineStyleAssignment(CrossSectionCutLineTipsType, out pair))
                userDetailSettings.ChangeAssignment(CrossSectionCutLineTipsType, new LineStyleAssignmentPair(LineStyleAssignmentPair.GetLineStyleString(SystemLineStyleId.SystemSolidId), ThickValue));

            userDetailSettings.ShowConstructionCurvesOffPlane = true;
            userDetailSettings.ThreadDiameterDimensionDesignationTextOption = OblaLio.ThreadDiameterDimensionDesignationTextOption.PerThreadTableIfUnitsMatch;


            return userDetailSettings;
        }

        /// <summary>
        /// Starts from the ISO preset and writes several backing fields directly. Writing
        /// leaderArrowWidth this way skips the setter's negative check, which this positive
        /// constant would pass anyway.
        /// </summary>
        public static UserDetailSettings CreateDefaultCBDetailSettings()
        {
            UserDetailSettings userDetailSettings = CreateDefaultISODetailSettings();
            userDetailSettings.threadDisplayStandard = OblaLio.ThreadDisplayStandard.CbConventional;
            userDetailSettings.defaultFillStyle = LeaderTerminatorFillStyle.Filled;
            userDetailSettings.datumSymbolFrame = OblaLio.DatumSymbolFrame.Circular;
            userDetailSettings.datumSymbolAttachment = OblaLio.DatumSymbolAttachment.OffsetLine;


            userDetailSettings.leaderArrowWidth = 0.0003125;

            if (userDetailSettings.TryGetLineStyleAssignment(CrossSectionCutLineType, out LineStyleAssignmentPair pair))
                userDetailSettings.ChangeAssignment(CrossSectionCutLineType, new LineStyleAssignmentPair(LineStyleAssignmentPair.GetLineStyleString(SystemLineStyleId.SystemLongDashDottedId), ThickEmptyThickValue));
            // CB cut line tips get THIN, where ISO used THICK.
            if (userDetailSettings.TryGetLineStyleAssignment(CrossSectionCutLineTipsType, out pair))
                userDetailSettings.ChangeAssignment(CrossSectionCutLineTipsType, new LineStyleAssignmentPair(LineStyleAssignmentPair.GetLineStyleString(SystemLineStyleId.SystemSolidId), ThinValue));

            // IsTrimBackProportional is still false, its field default, so EffectiveTrimBack
            // reports this distance as it is.
            userDetailSettings.crossSectionArrowPenetrationDistance = 0.01;
            userDetailSettings.crossSectionArrowDirectionDisplayStyle = CrossSectionArrowDisplayStyle.From;
            userDetailSettings.ThreadDiameterDimensionDesignationTextOption = OblaLio.ThreadDiameterDimensionDesignationTextOption.PerThreadTableIfUnitsMatch;

            return userDetailSettings;
        }

        /// <summary>
        /// Settings with the field defaults and no line style assignment yet (each is stored with
        /// its initial style when first read); the presets and the copy constructor start from it.
        /// </summary>
        public UserDetailSettings()
        {
            // After construction the array is never null, and the lazy dictionary is built from it
            // on first use. The fields start at the language defaults, except for the one field
            // initializer.
            this.assignmentArray = EmptyArray<LineStyleAssignment>.Default;
        }

        /// <summary>
        /// this() runs first, so assignmentArray exists before CopyFrom calls ChangeAssignment. A
        /// null other leaves a default object. Settings that CopyFrom cannot carry over keep their
        /// defaults.
        /// </summary>
        public UserDetailSettings(IUserDetailSettings other) : this()
        {
            this.CopyFrom(other);
        }

        #endregion Constructors

        [XmlIgnore]
        public ExtensibleEnum<MultiViewProjection> DefaultViewProjection
        {
            get { return this.defaultViewProjection; }
            set { this.defaultViewProjection = value; }
        }
        [XmlIgnore]
        public ExtensibleEnum<DefaultViewLayout> DefaultViewLayout
        {
            get { return this.defaultViewLayout; }
            set { this.defaultViewLayout = value; }
        }

        /// <summary>
        /// The length setters in this class ignore negative values silently and keep the previous
        /// value. NaN is not less than zero, so it is accepted. Rescale writes the fields directly
        /// and never meets this check.
        /// </summary>
        public double SectionLineArrowSize
        {
            get { return this.sectionLineArrowSize; }
            set
            {
                if (value < 0.0)
                    return;

                this.sectionLineArrowSize = value;
            }
        }

        public double SectionLineLength
        {
            get { return this.sectionLineLength; }
            set
            {
                if (value < 0.0)
                    return;

                this.sectionLineLength = value;
            }
        }
        public double LeaderCircleSize
        {
            get { return this.leaderCircleSize; }
            set
            {
                if (value < 0.0)
                    return;

                this.leaderCircleSize = value;
            }
        }
        public double LeaderArrowLength
        {
            get { return this.leaderArrowLength; }
            set
            {
                if (value < 0.0)
                    return;

                this.leaderArrowLength = value;
            }
        }
        public double LeaderArrowWidth
        {
            get { return this.leaderArrowWidth; }
            set
            {
                if (value < 0.0)
                    return;

                this.leaderArrowWidth = value;
            }
        }
        public double DefaultLeaderShoulderLength
        {
            get { return this.defaultLeaderShoulderLength; }
            set
            {
                if (value < 0.0)
                    return;

                this.defaultLeaderShoulderLength = value;
            }
        }
        public double LeaderTextBoxGap
        {
            get { return this.leaderTextBoxGap; }
            set
            {
                if (value < 0.0)
                    return;

                this.leaderTextBoxGap = value;
            }
        }
        [XmlIgnore]
        public ExtensibleEnum<LeaderTerminatorFillStyle> DefaultFillStyle
        {
            get { return this.defaultFillStyle; }
            set { this.defaultFillStyle = value; }
        }
        /// <summary>
        /// ISO and the presets derived from it turn this on, together with
        /// TightDimensionTextDistance.
        /// </summary>
        public bool EnforceDimensionLine
        {
            get { return this.enforceDimensionLine; }
            set { this.enforceDimensionLine = value; }
        }
        public bool DimensionTextIsHorizontal
        {
            get { return this.dimensionTextIsHorizontal; }
            set { this.dimensionTextIsHorizontal = value; }
        }
        [XmlIgnore]
        public ExtensibleEnum<TextSideConnectPointLocation> DefaultDimensionTextLocation
        {
            get { return this.defaultDimensionTextLocation; }
            set { this.defaultDimensionTextLocation = value; }
        }
        public bool TightDimensionTextDistance
        {
            get { return this.tightDimensionTextDistance; }
            set { this.tightDimensionTextDistance = value; }
        }
        /// <summary>
        /// Unlike the lengths around it, the offset accepts any value, including negatives, and
        /// Rescale does not scale it.
        /// </summary>
        public double DimensionTextOffset
        {
            get { return this.dimensionTextOffset; }
            set { this.dimensionTextOffset = value; }
        }

        #region IDetailSettings

        /// <summary>
        /// As the object settings give them: the font follows the G&amp;T font, the other two are fixed.
        /// </summary>
        public string DefaultFontName => DetailSettingsHelper.DefaultFontFromDefaultGtolFont(DefaultGtolFontName);
        /// <summary>
        /// Fixed values required by IDetailSettings; they are neither stored nor persisted.
        /// </summary>
        public LeaderTerminatorPosition DefaultLeaderTerminatorPosition => LeaderTerminatorPosition.Automatic;
        public double ShoulderHandlesOffsetFactorHitRadius => 1;

        #endregion

        #region DefaultGtolFontName / GdtStandard

        /// <summary>
        /// A null or empty name is ignored, and an unchanged name returns before the standard is
        /// touched. Only the ISO or ASME font name is accepted, and each also sets the matching
        /// G&amp;T standard. Any other name is ignored and leaves both fields as they were. The
        /// backing field starts out null, and OnDeserialization turns a null or unknown name into
        /// the ASME font.
        /// </summary>
        public string DefaultGtolFontName
        {
            get { return this.defaultGtolFontName; }
            set
            {
                if (String.IsNullOrEmpty(value))
                    return;

                if (this.defaultGtolFontName == value)
                    return;

                if (value == FontHelper.IsoFontName)
                    this.defaultGtolFontGdtStandard = GdtStandard.ISO;
                else if (value == FontHelper.AsmeFontName)
                    this.defaultGtolFontGdtStandard = GdtStandard.ASME;
                else
                {
                    //Unsupported font name
                    return;
                }

                this.defaultGtolFontName = UserDetailSettings.GetStandardString(value);
            }
        }

        /// <summary>
        /// An unchanged value returns early. ISO and ASME replace the font name with the matching
        /// font. Any other standard value changes only the standard and leaves the font name as it
        /// was. Together with the font name setter, this keeps the font and the standard in step
        /// from either side.
        /// </summary>
        public GdtStandard DefaultGtolFontGdtStandard
        {
            get { return this.defaultGtolFontGdtStandard; }
            set
            {
                if (this.defaultGtolFontGdtStandard == value)
                    return;

                switch (value)
                {
                    case GdtStandard.ISO:
                        this.defaultGtolFontName = FontHelper.IsoFontName;
                        break;
                    case GdtStandard.ASME:
                        this.defaultGtolFontName = FontHelper.AsmeFontName;
                        break;
                }

                this.defaultGtolFontGdtStandard = value;
            }
        }

        #endregion

        /// <summary>
        /// The extension line gap and extend lengths follow the same negative-value rule and are
        /// among the lengths Rescale multiplies.
        /// </summary>
        public double ExtensionLineGap
        {
            get { return this.extensionLineGap; }
            set
            {
                if (value < 0.0)
                    return;

                this.extensionLineGap = value;
            }
        }
        public double ExtensionLineExtend
        {
            get { return this.extensionLineExtend; }
            set
            {
                if (value < 0.0)
                    return;

                this.extensionLineExtend = value;
            }
        }
        [XmlIgnore]
        public ExtensibleEnum<ToleranceVerticalPosition> DefaultToleranceVerticalPosition
        {
            get { return this.defaultToleranceVerticalPosition; }
            set { this.defaultToleranceVerticalPosition = value; }
        }
        public double DimensionLineExtend
        {
            get { return this.dimensionLineExtend; }
            set
            {
                if (value < 0.0)
                    return;

                this.dimensionLineExtend = value;
            }
        }
        /// <summary>
        /// The minimum and maximum hatch spacings are checked only for sign; nothing here keeps the
        /// minimum below the maximum.
        /// </summary>
        public double MinimumDefaultHatchSpacing
        {
            get { return this.minimumDefaultHatchSpacing; }
            set
            {
                if (value < 0.0)
                    return;
                this.minimumDefaultHatchSpacing = value;
            }
        }
        public double MaximumDefaultHatchSpacing
        {
            get { return this.maximumDefaultHatchSpacing; }
            set
            {
                if (value < 0.0)
                    return;
                this.maximumDefaultHatchSpacing = value;
            }
        }
        /// <summary>
        /// Color.Empty, detected with IsEmpty, is stored as Black. Null means no creation color and
        /// is kept as null.
        /// </summary>
        [XmlIgnore]
        public Color? AnnotationCreationColor
        {
            get { return this.annotationCreationColor; }
            set
            {
                if (value.HasValue)
                {
                    if (value.Value.IsEmpty)
                        value = Color.Black;
                }
                this.annotationCreationColor = value;
            }
        }

        /// <summary>
        /// The getter writes an empty string when there is no color. In the setter, a null string
        /// clears the color. A string the converter rejects leaves the previous color, because the
        /// exception is discarded. An empty string is not null, so it takes the converter path.
        /// </summary>
        [XmlElement("AnnotationCreationColor")]
        public string AnnotationCreationColorString
        {
            get
            {
                if (!this.annotationCreationColor.HasValue)
                    return "";
                return StringHelper.ConvertToInvariantString(annotationCreationColor);
            }
            set
            {
                if (value == null)
                {
                    this.annotationCreationColor = null;
                    return;
                }
                try
                {
                    this.annotationCreationColor = StringHelper.ConvertFromInvariantStringTo<Color?>(value);
                }
                catch (Exception)
                {
                }
            }
        }

        [XmlIgnore]
        public Color DetailViewClippedEdgesColor
        {
            get { return this.detailViewClippedEdgesColor; }
            set { this.detailViewClippedEdgesColor = value; }
        }

        /// <summary>
        /// Same conversion for a non-nullable color; a value the converter rejects leaves the
        /// current color unchanged.
        /// </summary>
        [XmlElement("DetailViewClippedEdgesColor")]
        public string DetailViewClippedEdgesColorString
        {
            get { return StringHelper.ConvertToInvariantString(detailViewClippedEdgesColor); }
            set
            {
                try {
                    this.detailViewClippedEdgesColor = StringHelper.ConvertFromInvariantStringTo<Color>(value);
                }
                catch (Exception) { }
               ;
            }
        }
        
        [XmlIgnore]
        public Color BrokenViewClippedEdgesColor
        {
            get { return this.brokenViewClippedEdgesColor; }
            set { this.brokenViewClippedEdgesColor = value; }
        }

        /// <summary>
        /// Same pattern as the detail view clipped edges color: a failed conversion keeps the
        /// current color.
        /// </summary>
        [XmlElement("BrokenViewClippedEdgesColor")]
        public string BrokenViewClippedEdgesColorString
        {
            get { return StringHelper.ConvertToInvariantString(brokenViewClippedEdgesColor); }
            set
            {
                try
                {
                    this.brokenViewClippedEdgesColor = StringHelper.ConvertFromInvariantStringTo<Color>(value);
                }
                catch (Exception)
                { }
                ;
            }
        }

        [XmlElement("DetailViewBoundaryRendering")]
        public string DetailViewBoundaryRenderingString
        {
            get { return this.DetailViewBoundaryRendering.Serialize(); }
            set { this.DetailViewBoundaryRendering = ExtensibleEnum<DetailViewBoundaryRendering>.Deserialize(value); }
        }

        /// <summary>
        /// TryGetLineStyleAssignment converts this serialized rendering name into the style id of
        /// the CrossSectionCutLine pair. DetailViewBoundaryRenderingString above plays the same
        /// role for the DetailViewBoundary key.
        /// </summary>
        [XmlElement("CrossSectionArrowsRendering")]
        public string CrossSectionArrowsRenderingString
        {
            get { return this.CrossSectionArrowsRendering.Serialize(); }
            set { this.CrossSectionArrowsRendering = ExtensibleEnum<CrossSectionArrowsRendering>.Deserialize(value); }
        }

        [XmlElement("DetailViewNoteLayout")]
        public string DetailViewNoteLayoutString
        {
            get { return this.DetailViewNoteLayout.Serialize(); }
            set { this.DetailViewNoteLayout = ExtensibleEnum<DetailViewNoteLayout>.Deserialize(value); }
        }

        [XmlElement("DetailViewNotePlacementOnBoundary")]
        public string DetailViewNotePlacementOnBoundaryString
        {
            get { return this.DetailViewNotePlacementOnBoundary.Serialize(); }
            set { this.DetailViewNotePlacementOnBoundary = ExtensibleEnum<DetailViewNoteBoundaryPlacement>.Deserialize(value); }
        }

        [XmlElement("DefaultViewProjection")]
        public string DefaultViewProjectionString
        {
            get { return this.DefaultViewProjection.Serialize(); }
            set { this.DefaultViewProjection = ExtensibleEnum<MultiViewProjection>.Deserialize(value); }
        }

        [XmlElement("DefaultViewLayout")]
        public string DefaultViewLayoutString
        {
            get { return this.DefaultViewLayout.Serialize(); }
            set { this.DefaultViewLayout = ExtensibleEnum<DefaultViewLayout>.Deserialize(value); }
        }

        [XmlElement("DefaultFillStyle")]
        public string DefaultFillStyleString
        {
            get { return this.DefaultFillStyle.Serialize(); }
            set { this.DefaultFillStyle = ExtensibleEnum<LeaderTerminatorFillStyle>.Deserialize(value); }
        }

        [XmlElement("DefaultDimensionTextLocation")]
        public string DefaultDimensionTextLocationString
        {
            get { return this.DefaultDimensionTextLocation.Serialize(); }
            set { this.DefaultDimensionTextLocation = ExtensibleEnum<TextSideConnectPointLocation>.Deserialize(value); }
        }

        [XmlElement("DefaultToleranceVerticalPosition")]
        public string DefaultToleranceVerticalPositionString
        {
            get { return this.DefaultToleranceVerticalPosition.Serialize(); }
            set { this.DefaultToleranceVerticalPosition = ExtensibleEnum<ToleranceVerticalPosition>.Deserialize(value); }
        }

        [XmlElement("CrossSectionArrowDirectionDisplayStyle")]
        public string CrossSectionArrowDirectionDisplayStyleString
        {
            get { return this.CrossSectionArrowDirectionDisplayStyle.Serialize(); }
            set { this.CrossSectionArrowDirectionDisplayStyle = ExtensibleEnum<CrossSectionArrowDisplayStyle>.Deserialize(value); }
        }

        /// <summary>
        /// A null or empty stored divider reads as
        /// FractionalScaleDividers.DefaultFractionalDivider. Because the setter ignores empty
        /// values, a divider cannot be cleared once set. CopyFrom therefore always passes the other
        /// object's effective divider.
        /// </summary>
        public string FractionalScaleDivider
        {
            get
            {
                if (String.IsNullOrEmpty(fractionalScaleDivider))
                    return FractionalScaleDividers.DefaultFractionalDivider;

                return fractionalScaleDivider;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                    return;
                fractionalScaleDivider = UserDetailSettings.GetStandardString(value);
            }
        }

        [XmlIgnore]
        public ExtensibleEnum<ThreadDisplayStandard> ThreadDisplayStandard
        {
            get { return this.threadDisplayStandard; }
            set { threadDisplayStandard = value; }
        }
        /// <summary>
        /// The getter reads the backing field and the setter goes through the property; both end up
        /// on threadDisplayStandard.
        /// </summary>
        [XmlElement("ThreadDisplayStandard")]
        public string ThreadDisplayStandardString
        {
            get { return this.threadDisplayStandard.Serialize(); }
            set { ThreadDisplayStandard = ExtensibleEnum<ThreadDisplayStandard>.Deserialize(value); }
        }
        
        [XmlIgnore]
        public ExtensibleEnum<ThreadDiameterDimensionDesignationTextOption> ThreadDiameterDimensionDesignationTextOption
        {
            get { return this.threadDiameterDimensionDesignationTextOption; }
            set { threadDiameterDimensionDesignationTextOption = value; }
        }
        [XmlElement("ThreadDiameterDimensionDesignationTextOption")]
        public string ThreadDiameterDimensionDesignationTextOptionString
        {
            get { return this.threadDiameterDimensionDesignationTextOption.Serialize(); }
            set { ThreadDiameterDimensionDesignationTextOption = ExtensibleEnum<ThreadDiameterDimensionDesignationTextOption>.Deserialize(value); }
        }


        public double DatumCalloutTextHeightRatio
        {
            get { return this.datumCalloutTextHeightRatio; }
            set
            {
                if (value < 0.0)
                    return;

                this.datumCalloutTextHeightRatio = value;
            }
        }

        public double DatumTargetPointSize
        {
            get { return this.datumTargetPointSize; }
            set
            {
                if (value < 0.0)
                    return;

                this.datumTargetPointSize = value;
            }
        }

        public double DatumTargetHatchSpacing
        {
            get { return this.datumTargetHatchSpacing; }
            set
            {
                if (value < 0.0)
                    return;

                this.datumTargetHatchSpacing = value;
            }
        }

        /// <summary>
        /// Negative angles are ignored the same way as negative lengths, so a value such as -45
        /// keeps the previous angle.
        /// </summary>
        public double DatumTargetHatchAngle
        {
            get { return this.datumTargetHatchAngle; }
            set
            {
                if (value < 0.0)
                    return;

                this.datumTargetHatchAngle = value;
            }
        }
        [XmlIgnore]
        public ExtensibleEnum<LeaderTerminatorShape> DatumCalloutDefaultLeaderArrowShape
        {
            get { return this.datumCalloutLeaderShape; }
            set { this.datumCalloutLeaderShape = value; }
        }
        /// <summary>
        /// Reads the backing field datumCalloutLeaderShape and writes through the typed property.
        /// The XML element name follows the property, not the field.
        /// </summary>
        [XmlElement("DatumCalloutDefaultLeaderArrowShape")]
        public string DatumCalloutDefaultLeaderArrowShapeString
        {
            get { return this.datumCalloutLeaderShape.Serialize(); }
            set { this.DatumCalloutDefaultLeaderArrowShape = ExtensibleEnum<LeaderTerminatorShape>.Deserialize(value); }
        }

        public bool DatumTargetShowLineEndPoints
        {
            get { return this.datumTargetLineShowEndPoints; }
            set { this.datumTargetLineShowEndPoints = value; }
        }
        [XmlIgnore]
        public ExtensibleEnum<WeldingSymbolStandard> WeldingSymbolStandard {
            get { return weldingSymbolStandard; }
            set { weldingSymbolStandard = value; }
        }

        [XmlIgnore]
        public ExtensibleEnum<OblaLio.GDTStandard> GDTStandard
        {
            get { return gdtStandard; }
            set { gdtStandard = value; }
        }

        public bool HideAnnotationsBehindModel
        {
            get { return this.hideAnnotationsBehindModel; }
            set { this.hideAnnotationsBehindModel = value; }
        }

        [XmlElement("WeldingSymbolStandard")]
        public string WeldingSymbolStandardString
        {
            get { return this.weldingSymbolStandard.Serialize(); }
            set { this.WeldingSymbolStandard = ExtensibleEnum<WeldingSymbolStandard>.Deserialize(value); }
        }

        [XmlElement("GDTStandard")]
        public string GDTStandardString
        {
            get { return this.gdtStandard.Serialize(); }
            set { this.GDTStandard = ExtensibleEnum<OblaLio.GDTStandard>.Deserialize(value); }
        }

        public double ProjectionArrowLength
        {
            get { return this.projectionArrowLength; }
            set { this.projectionArrowLength = value; }
        }

        public bool ShowAuxiliaryViewArrows
        {
            get { return this.showAuxiliaryViewArrows; }
            set { this.showAuxiliaryViewArrows = value; }
        }

        public bool ShowProjectedViewArrows
        {
            get { return this.showProjectedViewArrows; }
            set { this.showProjectedViewArrows = value; }
        }

        /// <summary>
        /// The two label prefixes are stored as given, without GetStandardString, unlike the other
        /// text settings. The ISO preset sets both to an empty string.
        /// </summary>
        public string AuxiliaryViewLabelPrefix
        {
            get { return this.auxiliaryViewLabelPrefix; }
            set { this.auxiliaryViewLabelPrefix = value; }
        }

        public string ProjectedViewLabelPrefix
        {
            get { return this.projectedViewLabelPrefix; }
            set { this.projectedViewLabelPrefix = value; }
        }

        public bool ShowNotesForAuxiliaryViews
        {
            get { return this.showNotesForAuxiliaryViews; }
            set { this.showNotesForAuxiliaryViews = value; }
        }

        public bool ShowNotesForProjectedViews
        {
            get { return this.showNotesForProjectedViews; }
            set { this.showNotesForProjectedViews = value; }
        }

        [XmlIgnore]
        public ExtensibleEnum<ChamferDimensionType> ChamferDimensionStyle
        {
            get { return this.chamferDimensionStyle; }
            set { this.chamferDimensionStyle = value; }
        }

        [XmlIgnore]
        public ExtensibleEnum<ChamferDimensionTextFormat> ChamferDimensionTextStyle
        {
            get { return this.chamferDimensionTextStyle; }
            set { this.chamferDimensionTextStyle = value; }
        }

        [XmlElement("ChamferDimensionTextStyle")]
        public string ChamferDimensionTextStyleString
        {
            get { return this.ChamferDimensionTextStyle.Serialize(); }
            set { this.ChamferDimensionTextStyle = ExtensibleEnum<ChamferDimensionTextFormat>.Deserialize(value); }
        }

        [XmlElement("ChamferDimensionStyle")]
        public string ChamferDimensionStyleString
        {
            get { return this.ChamferDimensionStyle.Serialize(); }
            set { this.ChamferDimensionStyle = ExtensibleEnum<ChamferDimensionType>.Deserialize(value); }
        }

        [XmlIgnore]
        public ExtensibleEnum<ProjectionArrowStyle> ProjectionArrowsStyle
        {
            get { return this.projectionArrowsStyle; }
            set { this.projectionArrowsStyle = value; }
        }

        [XmlElement("ProjectionArrowsStyle")]
        public string ProjectionArrowsStyleString
        {
            get { return this.ProjectionArrowsStyle.Serialize(); }
            set { this.ProjectionArrowsStyle = ExtensibleEnum<ProjectionArrowStyle>.Deserialize(value); }
        }

        #region Interface implementation

        public SystemOfFits SystemOfFits
        {
            get { return this.systemOfFits; }
            set { this.systemOfFits = value; }
        }
        public FundamentalDeviation HoleFundamentalDeviation
        {
            get { return this.holeFundamentalDeviation; }
            set { this.holeFundamentalDeviation = value; }
        }
        public FundamentalDeviation ShaftFundamentalDeviation
        {
            get { return this.shaftFundamentalDeviation; }
            set { this.shaftFundamentalDeviation = value; }
        }
        public InternationalToleranceGrade HoleInternationalToleranceGrade
        {
            get { return this.holeInternationalToleranceGrade; }
            set { this.holeInternationalToleranceGrade = value; }
        }
        public InternationalToleranceGrade ShaftInternationalToleranceGrade
        {
            get { return this.shaftInternationalToleranceGrade; }
            set { this.shaftInternationalToleranceGrade = value; }
        }
        public MethodOfDesignating MethodOfDesignatingTolerances
        {
            get { return this.methodOfDesignatingTolerances; }
            set { this.methodOfDesignatingTolerances = value; }
        }
        /// <summary>
        /// Stored as an ExtensibleEnum and cast back to CosmeticSpaceType on every read.
        /// </summary>
        public CosmeticSpaceType DefaultNoteSpace
        {
            get { return (CosmeticSpaceType)defaultNoteSpace; }
            set { this.defaultNoteSpace = value; }
        }

        /// <summary>
        /// A shallow copy, so the copy shares assignmentArray and the other reference-type fields
        /// with this object. The cached lineStyleAssignmentDictionary is not shared; the copy
        /// rebuilds its own from the array when first needed.
        /// </summary>
        public UserDetailSettings CreateLocalCopy()
        {
            var copy = (UserDetailSettings)MemberwiseClone();
            copy.lineStyleAssignmentDictionary = null;
            return copy;
        }

        /// <summary>
        /// A scale at or below DoubleAccuracy, which includes 0 and negatives, is ignored. Exactly
        /// eleven lengths are multiplied, and every other length, ratio and distance keeps its
        /// value. The fields are written directly, so the setters' negative checks play no part,
        /// and a positive scale cannot make a non-negative length negative. Example: scale 2.0
        /// turns an extensionLineGap of 0.0015 into 0.003.
        /// </summary>
        public void Rescale(double scale)
        {
            if (scale <= DoubleAccuracy)
                return;
            this.sectionLineArrowSize *= scale;
            this.sectionLineLength *= scale;
            this.leaderCircleSize *= scale;
            this.leaderArrowLength *= scale;
            this.leaderArrowWidth *= scale;
            this.defaultLeaderShoulderLength *= scale;
            this.leaderTextBoxGap *= scale;
            this.extensionLineGap *= scale;
            this.extensionLineExtend *= scale;
            this.dimensionLineExtend *= scale;
            this.defaultForeshortenedCenterSize *= scale;
        }

        /// <summary>
        /// Rescale changes only double fields, which the shallow copy holds by value, so this
        /// object keeps its sizes.
        /// </summary>
        public UserDetailSettings CreateScaledCopy(double scale)
        {
            var copy = this.CreateLocalCopy();
            copy.Rescale(scale);
            return copy;
        }

        /// <summary>
        /// A null other is ignored. Values are copied through the setters, so the setters' rules
        /// apply: negative lengths, unsupported font names and empty dividers do not arrive. Line
        /// style assignments are merged, so entries this object has and other lacks remain.
        /// </summary>
        public void CopyFrom(IUserDetailSettings other)
        {
            if (other == null)
                return;
            this.AnnotationCreationColor = other.AnnotationCreationColor;
            this.DetailViewClippedEdgesColor = other.DetailViewClippedEdgesColor;
            this.BrokenViewClippedEdgesColor = other.BrokenViewClippedEdgesColor;
            this.DefaultDimensionTextLocation = other.DefaultDimensionTextLocation;
            this.DefaultFillStyle = other.DefaultFillStyle;
            // The name comes before the standard. The name setter accepts only the two known
            // fonts, and the standard setter then sets the font for ISO or ASME. Example: if other
            // holds the ASME font and ASME standard, the first line sets ASME and the second
            // returns early.
            this.DefaultGtolFontName = other.DefaultGtolFontName;
            this.DefaultGtolFontGdtStandard = other.DefaultGtolFontGdtStandard;
            this.DefaultLeaderShoulderLength = other.DefaultLeaderShoulderLength;
            this.DefaultViewProjection = other.DefaultViewProjection;
            this.DefaultViewLayout = other.DefaultViewLayout;
            this.DimensionLineExtend = other.DimensionLineExtend;
            this.DimensionTextIsHorizontal = other.DimensionTextIsHorizontal;
            this.TightDimensionTextDistance = other.TightDimensionTextDistance;
            this.DimensionTextOffset = other.DimensionTextOffset;
            this.EnforceDimensionLine = other.EnforceDimensionLine;
            this.ExtensionLineExtend = other.ExtensionLineExtend;
            this.ExtensionLineGap = other.ExtensionLineGap;
            this.LeaderArrowLength = other.LeaderArrowLength;
            this.LeaderArrowWidth = other.LeaderArrowWidth;
            this.LeaderCircleSize = other.LeaderCircleSize;
            this.LeaderTextBoxGap = other.LeaderTextBoxGap;
            this.SectionLineArrowSize = other.SectionLineArrowSize;
            this.SectionLineLength = other.SectionLineLength;
            this.DefaultToleranceVerticalPosition = other.DefaultToleranceVerticalPosition;
            this.FractionalScaleDivider = other.FractionalScaleDivider;

            this.DetailViewBoundaryRendering = other.DetailViewBoundaryRendering;
            this.DetailViewNoteLayout = other.DetailViewNoteLayout;
            this.CrossSectionArrowsRendering = other.CrossSectionArrowsRendering;
            this.DetailViewNoteScaleText = other.DetailViewNoteScaleText;
            this.DetailViewNoteDetailText = other.DetailViewNoteDetailText;
            this.DefaultTextHeight = other.DefaultTextHeight;
            this.DetailViewNameTextHeightRatio = other.DetailViewNameTextHeightRatio;
            this.DetailViewNotePlacementOnBoundary = other.DetailViewNotePlacementOnBoundary;
            this.IsTrimBackProportional = other.IsTrimBackProportional;
            this.CrossSectionArrowDirectionDisplayStyle = other.CrossSectionArrowDirectionDisplayStyle;
            this.CrossSectionArrowOutwardDistance = other.CrossSectionArrowOutwardDistance;
            this.CrossSectionArrowPenetrationDistance = other.CrossSectionArrowPenetrationDistance;
            // When other is a UserDetailSettings, its getter returns null, so null is stored here.
            this.UseCrossSectionArrowPenetrationDistance = other.UseCrossSectionArrowPenetrationDistance;
            this.DefaultSectionNameNotePrefix = other.DefaultSectionNameNotePrefix;
            this.DefaultThickLineWeight = other.DefaultThickLineWeight;
            this.DefaultThinLineWeight = other.DefaultThinLineWeight;
            this.DefaultMediumLineWeight = other.DefaultMediumLineWeight;
            this.DefaultBrokenViewClippedEdgeExtent = other.DefaultBrokenViewClippedEdgeExtent;
            this.DefaultDetailViewClippedEdgeExtent = other.DefaultDetailViewClippedEdgeExtent;
            this.DefaultForeshortenedCenterSize = other.DefaultForeshortenedCenterSize;
            this.UseThickLineWeightForAreaCrossSectionBorderLines = other.UseThickLineWeightForAreaCrossSectionBorderLines;
            // Written to the backing field; the property setter would store the same value.
            this.threadDisplayStandard = other.ThreadDisplayStandard;

            this.CenterLinesExtend = other.CenterLinesExtend;
            this.VirtualSharpRendering = other.VirtualSharpRendering;
            this.CentermarkCrossRadius = other.CentermarkCrossRadius;
            this.DefaultDimensionArrowShape = other.DefaultDimensionArrowShape;
            this.OrdinateDimsShowZeroBaseline = other.OrdinateDimsShowZeroBaseline;

            this.OrdinateDimsDimensionLineAndTextOrientation = other.OrdinateDimsDimensionLineAndTextOrientation;
            this.DatumSymbolAttachment = other.DatumSymbolAttachment;
            this.DatumSymbolFrame = other.DatumSymbolFrame;
            this.ThreadDiameterDimensionDesignationTextOption = other.ThreadDiameterDimensionDesignationTextOption;

            this.DatumCalloutDefaultLeaderArrowShape = other.DatumCalloutDefaultLeaderArrowShape;
            this.DatumCalloutTextHeightRatio = other.DatumCalloutTextHeightRatio;
            this.DatumTargetHatchAngle = other.DatumTargetHatchAngle;
            this.DatumTargetHatchSpacing = other.DatumTargetHatchSpacing;
            this.DatumTargetPointSize = other.DatumTargetPointSize;
            this.DatumTargetShowLineEndPoints = other.DatumTargetShowLineEndPoints;

            this.WeldingSymbolStandard = other.WeldingSymbolStandard;
            this.GDTStandard = other.GDTStandard;
            this.HideAnnotationsBehindModel = other.HideAnnotationsBehindModel;
            this.ShowConstructionCurvesOffPlane = other.ShowConstructionCurvesOffPlane;

            this.ProjectionArrowsStyle = other.ProjectionArrowsStyle;
            this.ChamferDimensionStyle = other.ChamferDimensionStyle;
            this.ChamferDimensionTextStyle = other.ChamferDimensionTextStyle;
            this.ShowNotesForProjectedViews = other.ShowNotesForProjectedViews;
            this.ShowNotesForAuxiliaryViews = other.ShowNotesForAuxiliaryViews;
            this.ProjectedViewLabelPrefix = other.ProjectedViewLabelPrefix;
            this.AuxiliaryViewLabelPrefix = other.AuxiliaryViewLabelPrefix;
            this.ShowProjectedViewArrows = other.ShowProjectedViewArrows;
            this.ShowAuxiliaryViewArrows = other.ShowAuxiliaryViewArrows;
            this.ProjectionArrowLength = other.ProjectionArrowLength;
            this.SystemOfFits = other.SystemOfFits;
            this.HoleFundamentalDeviation = other.HoleFundamentalDeviation;
            this.ShaftFundamentalDeviation = other.ShaftFundamentalDeviation;
            this.HoleInternationalToleranceGrade = other.HoleInternationalToleranceGrade;
            this.ShaftInternationalToleranceGrade = other.ShaftInternationalToleranceGrade;
            this.MethodOfDesignatingTolerances = other.MethodOfDesignatingTolerances;
            this.DefaultNoteSpace = other.DefaultNoteSpace;

            // These two keys carry the boundary and cut line weights, which no assignment above
            // copies. ChangeAssignment also rewrites the two renderings copied above, using the
            // converted style names. For the mapped values the round trip yields the same
            // rendering again.
            if (other.TryGetLineStyleAssignment(DetailViewBoundaryType, out LineStyleAssignmentPair pair))
            {
                this.ChangeAssignment(DetailViewBoundaryType, pair);
            }
            if (other.TryGetLineStyleAssignment(CrossSectionCutLineType, out LineStyleAssignmentPair pair2))
            {
                this.ChangeAssignment(CrossSectionCutLineType, pair2);
            }
            
            // Each entry goes through ChangeAssignment, which standardizes the key and rebuilds
            // the sorted array on every call. The AssignmentArray of other must not be null,
            // because foreach over null throws.
            foreach (var assignment in other.AssignmentArray)
                this.ChangeAssignment(assignment.Key, assignment.Value);
        }

        /// <summary>
        /// IEquatable entry point; it delegates to the static comparison, which returns false for a
        /// null other.
        /// </summary>
        public bool Equals(IUserDetailSettings other)
        {
            return Equals(this, other);
        }

        #endregion Interface implementation

        /// <summary>
        /// A null value does nothing. True sets the cut line weight to THICK_EMPTY_THICK. False
        /// writes the pair back with its own weight, which round-trips the rendering through
        /// ChangeAssignment. In both cases isTrimBackProportional becomes false, so
        /// EffectiveTrimBack then equals the raw distance. The stored flag is not cleared, and
        /// calling again with it gives the same result. The cut line lookup always succeeds, since
        /// that key is synthesized.
        /// </summary>
        public void TryUpgrade_useCrossSectionArrowPenetrationDistance(bool? deserializedValue)
        {
            if (deserializedValue.HasValue)
            {
                if (this.TryGetLineStyleAssignment(UserDetailSettings.CrossSectionCutLineType, out LineStyleAssignmentPair pair))
                {
                    string lineWeightString = deserializedValue.Value ? UserDetailSettings.ThickEmptyThickValue : pair.LineWeight;
                    this.ChangeAssignment(CrossSectionCutLineType, new LineStyleAssignmentPair(pair.LineStyleId, lineWeightString));
                }
                this.isTrimBackProportional = false;

            }
        }

        /// <summary>
        /// For both clipping-edge keys, a Hidden style becomes Dash and the weight is kept. Other
        /// styles are left alone. Reading a key this object lacks copies its initial pair in, so
        /// this call can add entries even when no style changes.
        /// </summary>
        public void TryUpgradeDetailClippedEdgesSettings()
        {
            if (this.TryGetLineStyleAssignment(UserDetailSettings.DetailViewClippingEdges, out LineStyleAssignmentPair pair))
            {
                if (pair.GetLineStyleId() == SystemLineStyleId.SystemHiddenId)
                {
                    this.ChangeAssignment(UserDetailSettings.DetailViewClippingEdges, new LineStyleAssignmentPair(LineStyleAssignmentPair.GetLineStyleString(SystemLineStyleId.SystemDashId), pair.LineWeight));
                }
            }

            if (this.TryGetLineStyleAssignment(UserDetailSettings.BrokenViewClippingEdgesType, out pair))
            {
                if (pair.GetLineStyleId() == SystemLineStyleId.SystemHiddenId)
                {
                    this.ChangeAssignment(UserDetailSettings.BrokenViewClippingEdgesType, new LineStyleAssignmentPair(LineStyleAssignmentPair.GetLineStyleString(SystemLineStyleId.SystemDashId), pair.LineWeight));
                }
            }
        }

        #region IDeserializationCallback Members

        /// <summary>
        /// The G&amp;T standard is not serialized, so it is derived again from the restored font
        /// name. The upgrades then run, followed by string standardization.
        /// </summary>
        public virtual void OnDeserialization(object sender)
        {
            if (this.defaultGtolFontName == FontHelper.IsoFontName)
                this.defaultGtolFontGdtStandard = GdtStandard.ISO;
            else if (this.defaultGtolFontName == FontHelper.AsmeFontName)
                this.defaultGtolFontGdtStandard = GdtStandard.ASME;
            else
            {
                // A null, empty or unrecognized font name falls back to the ASME font and
                // standard.
                this.defaultGtolFontName = FontHelper.AsmeFontName;
                this.defaultGtolFontGdtStandard = GdtStandard.ASME;
            }

            // Passes the raw restored flag, because the property getter always returns null.
            this.TryUpgrade_useCrossSectionArrowPenetrationDistance(this.useCrossSectionArrowPenetrationDistance);
            this.TryUpgradeDetailClippedEdgesSettings();
            
            // Runs after the upgrades. The weight string the cut line upgrade writes has already
            // passed through the property setter's GetStandardString.
            ConvertToStandardStrings();
        }

        #endregion
        /// <summary>
        /// Backing fields; the ExtensibleEnum fields among them persist through the string twin
        /// properties, and the numeric fields without an initializer start at 0.
        /// </summary>
        private ExtensibleEnum<MultiViewProjection> defaultViewProjection;
        private ExtensibleEnum<DefaultViewLayout> defaultViewLayout;
        private double sectionLineArrowSize;
        private double sectionLineLength;

        private double leaderCircleSize;
        private double leaderArrowLength;
        private double leaderArrowWidth;
        private double defaultLeaderShoulderLength;
        private double leaderTextBoxGap;

        private ExtensibleEnum<LeaderTerminatorFillStyle> defaultFillStyle;
        
        private bool enforceDimensionLine;
        private bool dimensionTextIsHorizontal;
        private ExtensibleEnum<TextSideConnectPointLocation> defaultDimensionTextLocation;

        private bool tightDimensionTextDistance;
        private double dimensionTextOffset;

        private string defaultGtolFontName;

        /// <summary>
        /// Derived from the font name rather than persisted; the DefaultGtolFontName setter and
        /// OnDeserialization keep it in step.
        /// </summary>
        [NonSerialized]
        private GdtStandard defaultGtolFontGdtStandard;

        /// <summary>
        /// This is the only backing field here with an initializer, so a new object starts with
        /// this gap.
        /// </summary>
        private double extensionLineGap = 0.0015; // 1.5 mm between what a dimension measures and its extension line (a new dimension's extension stubs are a tenth of it)
        private double extensionLineExtend;

        private double dimensionLineExtend;

        /// <summary>
        /// Null means no creation color; the property setter turns Color.Empty into Black.
        /// </summary>
        [XmlElement(IsNullable = true)]
        private Color? annotationCreationColor;

        private Color detailViewClippedEdgesColor;

        private Color brokenViewClippedEdgesColor;
        
        private ExtensibleEnum<ToleranceVerticalPosition> defaultToleranceVerticalPosition;


        /// <summary>
        /// May stay null; the getter substitutes the default divider.
        /// </summary>
        private string fractionalScaleDivider;

        private double minimumDefaultHatchSpacing;
        private double maximumDefaultHatchSpacing;

        [XmlAlwaysAllowUnknownDataInField]
        private ExtensibleEnum<DetailViewBoundaryRendering> detailViewBoundaryRendering;
        private ExtensibleEnum<DetailViewNoteLayout> detailViewNoteLayout;
        [XmlAlwaysAllowUnknownDataInField]
        private ExtensibleEnum<CrossSectionArrowsRendering>  crossSectionArrowsRendering;

        #region UI caches
        private string detailViewNoteScaleText;
        private string detailViewNoteDetailText;
        private double defaultTextHeight;
        private double detailViewNameTextHeightRatio;
        private ExtensibleEnum<DetailViewNoteBoundaryPlacement> detailViewNotePlacement;
        #endregion UI caches

        private double crossSectionArrowOutwardDistance;
        private double crossSectionArrowPenetrationDistance;
        /// <summary>
        /// Nullable so that an absent value can be told apart from false. Only the upgrade step
        /// acts on it, through OnDeserialization.
        /// </summary>
        private bool? useCrossSectionArrowPenetrationDistance;
        private ExtensibleEnum<CrossSectionArrowDisplayStyle> crossSectionArrowDirectionDisplayStyle;

        private string defaultSectionNameNotePrefix;
        private double defaultThickLineWeight;
        private double defaultThinLineWeight;
        private double defaultMediumLineWeight;
        private double defaultDetailViewClippedEdgeExtent;
        private double defaultBrokenViewClippedEdgeExtent;
        private double defaultForeshortenedCenterSize;
        private bool useThickLineWeightForAreaCrossSectionBorderLines;
        private ExtensibleEnum<ThreadDisplayStandard> threadDisplayStandard;

        private double centerLinesExtend;
        /// <summary>
        /// These hold the LineWeight of the CrossSectionCutLine and DetailViewBoundary keys;
        /// ChangeAssignment writes them for those keys.
        /// </summary>
        private string crossSectionArrowLineWeight;
        private string detailViewBoundaryLineWeight;

        private ExtensibleEnum<VirtualSharpRenderingType> virtualSharpRendering;
        private double centermarkCrossRadius;
        private ExtensibleEnum<LeaderTerminatorShape> defaultDimensionArrowShape;
        private bool ordinateDimsShowZeroBaseline;
        private ExtensibleEnum<OrdinateDimAlignTextStyle> ordinateDimsDimensionLineAndTextOrientation;

        private ExtensibleEnum<DatumSymbolAttachment> datumSymbolAttachment;
        private ExtensibleEnum<DatumSymbolFrame> datumSymbolFrame;

        /// <summary>
        /// Starts false and is set false again by the upgrade. When true, the penetration distance
        /// multiplies the thick line weight.
        /// </summary>
        private bool isTrimBackProportional;

        private bool showConstructionCurvesOffPlane;

        private ExtensibleEnum<ThreadDiameterDimensionDesignationTextOption > threadDiameterDimensionDesignationTextOption;

        private double datumCalloutTextHeightRatio;

        private double datumTargetPointSize;

        private double datumTargetHatchSpacing;
        private double datumTargetHatchAngle;

        private ExtensibleEnum<LeaderTerminatorShape > datumCalloutLeaderShape;

        private bool datumTargetLineShowEndPoints;

        private ExtensibleEnum<WeldingSymbolStandard > weldingSymbolStandard;
        private ExtensibleEnum<GDTStandard > gdtStandard;
        private bool hideAnnotationsBehindModel;

        private ExtensibleEnum<ProjectionArrowStyle> projectionArrowsStyle;
        private ExtensibleEnum<ChamferDimensionType> chamferDimensionStyle;
        private ExtensibleEnum<ChamferDimensionTextFormat> chamferDimensionTextStyle;
        private bool showNotesForProjectedViews;
        private bool showNotesForAuxiliaryViews;
        private String projectedViewLabelPrefix;
        private String auxiliaryViewLabelPrefix;
        private bool showProjectedViewArrows;
        private bool showAuxiliaryViewArrows;
        private double projectionArrowLength;

        private SystemOfFits systemOfFits;
        private FundamentalDeviation holeFundamentalDeviation;
        private FundamentalDeviation shaftFundamentalDeviation;
        private InternationalToleranceGrade holeInternationalToleranceGrade;
        private InternationalToleranceGrade shaftInternationalToleranceGrade;
        private MethodOfDesignating methodOfDesignatingTolerances;

        private ExtensibleEnum<CosmeticSpaceType > defaultNoteSpace;

        #region LineStyleAssignments
        /// <summary>
        /// Cache that is not serialized; null means it will be rebuilt from assignmentArray on the
        /// next access.
        /// </summary>
        [NonSerialized]
        private Dictionary<string, LineStyleAssignmentPair> lineStyleAssignmentDictionary;

        /// <summary>
        /// Persisted source of the assignments. It is kept sorted, is never null after
        /// construction, and is replaced as a whole on every ChangeAssignment.
        /// </summary>
        private LineStyleAssignment[] assignmentArray;

        #endregion LineStyleAssignments


        #region string standardization

        /// <summary>
        /// Shared by all instances. The static constructor fills it once, and
        /// ConvertToStandardStrings locks on it.
        /// </summary>
        static readonly Dictionary<string, string> standardStringDictionary = new Dictionary<string, string>();

        /// <summary>
        /// Assignment key names. Static readonly fields with initializers get their values before
        /// the static constructor body runs, so that body can list them.
        /// </summary>
        [NonSerialized]
        public static readonly string DatumTargetAreaBorderType = "DatumTargetAreaBorder";

        [NonSerialized]
        public static readonly string DatumTargetLineType = "DatumTargetLine";

        [NonSerialized]
        public static readonly string DrawingHiddenEdgesType = "DrawingHiddenEdges";

        [NonSerialized]
        public static readonly string DrawingVisibleEdgesType = "DrawingVisibleEdges";

        [NonSerialized]
        public static readonly string BrokenViewClippingEdgesType = "BrokenViewClippingEdges";
        [NonSerialized]
        public static readonly string BrokenOutSectionClippingEdgesType = "BrokenOutSectionClippingEdges";
        [NonSerialized]
        public static readonly string ProjectionArrowType = "ProjectionArrowType";
        [NonSerialized]
        public static readonly string ProjectionArrowTipsType = "ProjectionArrowTipsType";
        [NonSerialized]
        public static readonly string AnnotationType = "Annotation";
        [NonSerialized]
        public static readonly string CrossSectionCutLineType = "CrossSectionCutLine";
        [NonSerialized]
        public static readonly string CrossHatchingType = "CrossHatching";
        [NonSerialized]
        public static readonly string CrossHatchingBorderLinesType = "CrossHatchingBorderLines";
        [NonSerialized]
        public static readonly string DetailViewBoundaryType = "DetailViewBoundary";
        [NonSerialized]
        public static readonly string CenterLinesType = "CenterLines";
        [NonSerialized]
        public static readonly string AreaCrossHatchingBorderLinesType = "AreaCrossHatchingBorderLines";
        [NonSerialized]
        public static readonly string DetailViewClippingEdges = "DetailViewClippingEdges";
        [NonSerialized]
        public static readonly string CrossSectionCutLineTipsType = "CrossSectionCutLineTips";

        /// <summary>
        /// Weight names used as the LineWeight strings of pairs.
        /// </summary>
        [NonSerialized]
        public static readonly string NoneValue = "NONE";
        [NonSerialized]
        public static readonly string ThinValue = "THIN";
        [NonSerialized]
        public static readonly string MediumValue = "MEDIUM";
        [NonSerialized]
        public static readonly string ThickValue = "THICK";
        [NonSerialized]
        public static readonly string ThickEmptyThickValue = "THICK_EMPTY_THICK";
        [NonSerialized]
        public static readonly string ThickThinThickValue = "THICK_THIN_THICK";

        /// <summary>
        /// Serialized names of the older rendering values and of the system line style types, used
        /// by the four conversion methods. They are assigned only in the static constructor and
        /// remain null if its body throws before reaching them.
        /// </summary>
        static readonly string oldContinuousThickString;
        
        static readonly string oldPhantomThickString;

        static readonly string newSectionArrowThickString;
        
        static readonly string newSectionArrowLongDashDoubleDottedString;

        static readonly string oldContinuousThinString;

        static readonly string oldPhantomThinString;

        static readonly string newDetailRenderingThinString;

        static readonly string newDetailLongDashDoubleDottedString;
        #endregion string standardization

        #region Constructors

        /// <summary>
        /// The order matters. The initial assignment names, the fixed list and the fractional
        /// dividers go into the table first. Only then are the conversion strings computed through
        /// GetStandardString, which looks values up in that table. Any exception is discarded, and
        /// the steps after the failing one are not performed.
        /// </summary>
        static UserDetailSettings()
        {
            try
            {
                // String.Empty is in the list so that empty values, such as those the ISO preset
                // sets, also meet a table entry.
                string[] standardStrings = new string[]
                {
                    FontHelper.IsoFontName,
                    FontHelper.AsmeFontName,
                    ProjectionArrowType,
                    ProjectionArrowTipsType,
                    AnnotationType,
                    CrossSectionCutLineType,
                    CrossHatchingType,
                    CrossHatchingBorderLinesType,
                    DetailViewBoundaryType,
                    CenterLinesType,
                    AreaCrossHatchingBorderLinesType,
                    DetailViewClippingEdges,
                    CrossSectionCutLineTipsType,
                    ThinValue,
                    ThickValue,
                    ThickEmptyThickValue,
                    ThickThinThickValue,
                    DefaultDetailViewNoteScaleTextValue,
                    DefaultDetailViewNoteDetailTextValue,
                    DefaultSectionNameNotePrefixValueValue,
                    DefaultProjectionViewNoteTextValue,
                    UserDetailSettings.DatumTargetAreaBorderType,
                    UserDetailSettings.DatumTargetLineType,
                    UserDetailSettings.DrawingHiddenEdgesType,
                    UserDetailSettings.DrawingVisibleEdgesType,
                    UserDetailSettings.BrokenViewClippingEdgesType,
                    UserDetailSettings.BrokenOutSectionClippingEdgesType,
                    String.Empty
                };

                IEnumerable<string> initialAssignmentNames = InitialUserDetailSettings.GetInitialAssignmentNames();
                StringHelper.AddStandardStrings(standardStringDictionary, initialAssignmentNames);

                StringHelper.AddStandardStrings(standardStringDictionary, standardStrings);

                IEnumerable<string> fractionalDividers = FractionalScaleDividers.StandardFractionalDividers;
                StringHelper.AddStandardStrings(standardStringDictionary, fractionalDividers);

                // Casting to ExtensibleEnum selects its Serialize method. Solid and
                // LongDashDoubleDotted are serialized for both the section arrow and detail view
                // strings, so each new pair holds the same two values.
                oldContinuousThickString = GetStandardString(((ExtensibleEnum<CrossSectionArrowsRendering>)OblaLio.CrossSectionArrowsRendering.ContinuousThick).Serialize());
                oldPhantomThickString = GetStandardString(((ExtensibleEnum<CrossSectionArrowsRendering>)OblaLio.CrossSectionArrowsRendering.PhantomThick).Serialize());
                newSectionArrowThickString = GetStandardString(((ExtensibleEnum<SystemLineStyleId.SystemLineStyleType>)SystemLineStyleId.SystemLineStyleType.Solid).Serialize());
                newSectionArrowLongDashDoubleDottedString = GetStandardString(((ExtensibleEnum<SystemLineStyleId.SystemLineStyleType>)SystemLineStyleId.SystemLineStyleType.LongDashDoubleDotted).Serialize());
                oldContinuousThinString = GetStandardString(((ExtensibleEnum<DetailViewBoundaryRendering>)OblaLio.DetailViewBoundaryRendering.ContinuousThin).Serialize());
                oldPhantomThinString = GetStandardString(((ExtensibleEnum<DetailViewBoundaryRendering>)OblaLio.DetailViewBoundaryRendering.PhantomThin).Serialize());
                newDetailRenderingThinString = GetStandardString(((ExtensibleEnum<SystemLineStyleId.SystemLineStyleType>)SystemLineStyleId.SystemLineStyleType.Solid).Serialize());
                newDetailLongDashDoubleDottedString = GetStandardString(((ExtensibleEnum<SystemLineStyleId.SystemLineStyleType>)SystemLineStyleId.SystemLineStyleType.LongDashDoubleDotted).Serialize());
            }
            catch (Exception)
            {

            }
        }

        #endregion Constructors
    }
}
