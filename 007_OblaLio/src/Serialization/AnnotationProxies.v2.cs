/*
 * Defines proxies that take named values from a SerializationInfo and hand them to annotation,
 * dimension, block, grid and table definitions. Each proxy's Deserialize copies stored entries
 * into its internal fields through DeserializationProxy.GetValue. SetObjectData casts the target
 * to the matching definition type and passes the proxy to that definition's own SetObjectData,
 * which reads the fields. GetRealObject throws for the three proxies whose targets are treated as
 * abstract. For the others it builds the definition from the proxy on the first call and returns
 * that same instance afterwards. SetObjectData and GetRealObject only see what Deserialize left in
 * the fields, so Deserialize has to run first for stored values to reach a definition.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Pmi;
using AnchorPosition = OblaLio.Annotations.AnchorPosition;
using OblaLio.Sketch;
using OblaLio.Xml;
using OblaLio.Xml.Serialization;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
    // v2.0 proxies

    #region Serialized Classes

    #region AbstractJogLeaderPointDef_v1
    internal class AbstractJogLeaderPointDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        /// <summary>
        /// Reads no entries because this proxy declares no fields. It is still forwarded by
        /// SetObjectData, so the definition's overload that takes this proxy type runs.
        /// </summary>
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }

        /// <summary>
        /// A target of another type makes the cast throw InvalidCastException before the definition
        /// is called. A null target passes the cast and fails at the call.
        /// </summary>
        public void SetObjectData(Object obj)
        {
            ((AbstractJogLeaderPointDef)obj).SetObjectData(this);
        }

        public Object GetRealObject()
        {
            // Always throws the exception built by Error.AbstractMemberException for this proxy,
            // so no standalone object is produced here. Stored data reaches an existing instance
            // only through SetObjectData.
            throw Error.AbstractMemberException(this);
        }
    }
    #endregion

    #region AnnotationDef_v1
    /// <summary>
    /// Carries the shared annotation values read from a stored annotation to AnnotationDef, and
    /// reconciles the two ways a frame can be stored before handing them over.
    /// </summary>
    internal class AnnotationDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        /// <summary>
        /// Marked NonSerialized and not read in Deserialize, so its value comes from the
        /// constructor unless other code assigns it.
        /// </summary>
        [NonSerialized]
        internal AnnotationType type;
        /// <summary>
        /// A plain Frame as stored. SetObjectData moves it into derivedFrame as a FreeFrame when no
        /// derived frame was stored.
        /// </summary>
        internal Frame frame;
        internal IEvaluatedAnnotationFrame derivedFrame;
        internal Double width;
        internal Double height;
        /// <summary>
        /// Nullable, so the definition has to handle null as well as true and false; the same
        /// applies to color.
        /// </summary>
        internal System.Nullable<Boolean> visible;
        internal System.Nullable<Color> color;
        internal ExtensibleEnum<CosmeticSpaceType> cosmeticSpace;
        internal ExtensibleEnum<AnchorPosition> anchorPosition;
        internal IMoniker<IAnnotation> masterMoniker;
        /// <summary>
        /// The array is passed on exactly as read, with no copy or null check in this proxy.
        /// </summary>
        internal IMoniker<IAnnotation>[] slavesMonikers_Values;

        public AnnotationDef_v1()
        {
            // Note is the only member of the nested AnnotationType enum, so it is the only value
            // this field can hold by name.
            this.type = AnnotationType.Note;
        }
        

        /// <summary>
        /// Reads ten named entries into the matching fields; type is not one of them.
        /// </summary>
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {

            DeserializationProxy.GetValue(info, "frame", out this.frame);
            DeserializationProxy.GetValue(info, "derivedFrame", out this.derivedFrame);
            DeserializationProxy.GetValue(info, "width", out this.width);
            DeserializationProxy.GetValue(info, "height", out this.height);
            DeserializationProxy.GetValue(info, "visible", out this.visible);
            DeserializationProxy.GetValue(info, "color", out this.color);
            DeserializationProxy.GetValue(info, "cosmeticSpace", out this.cosmeticSpace);
            DeserializationProxy.GetValue(info, "anchorPosition", out this.anchorPosition);
            DeserializationProxy.GetValue(info, "masterMoniker", out this.masterMoniker);
            DeserializationProxy.GetValue(info, "slavesMonikers_Values", out this.slavesMonikers_Values);
 
        }

        public void SetObjectData(Object obj)
        {
            // When a plain frame was stored without a derived frame, the frame is wrapped in a
            // FreeFrame and frame is cleared, so AnnotationDef finds the placement only in
            // derivedFrame. Example: frame F and derivedFrame null give derivedFrame =
            // FreeFrame(F) and frame = null. If both were stored, nothing is changed and both go
            // to the definition.
            if (this.frame != null && this.derivedFrame == null)
            {
                this.derivedFrame = new FreeFrame(this.frame);
                // Clearing frame leaves only one of the two fields set for AnnotationDef in the
                // converted case.
                this.frame = null;
            }
            ((AnnotationDef)obj).SetObjectData(this);
        }

        public Object GetRealObject()
        {
            // Always throws; AnnotationDef receives the stored values only through SetObjectData.
            throw Error.AbstractMemberException(this);
        }

        /// <summary>
        /// Nested enum with the single member Note, used for the type field declared above.
        /// </summary>
        internal enum AnnotationType
        {
            Note,
        }
    }
    #endregion

    #region AnnotationLeaderPointDef_v1
    internal class AnnotationLeaderPointDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        /// <summary>
        /// Reads no entries because the proxy declares no fields; SetObjectData still forwards the
        /// proxy to its matching overload.
        /// </summary>
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }

        /// <summary>
        /// Casts to AnnotationLeaderPointDef; a target of another type throws InvalidCastException
        /// before the call.
        /// </summary>
        public void SetObjectData(Object obj)
        {
            ((AnnotationLeaderPointDef)obj).SetObjectData(this);
        }

        public Object GetRealObject()
        {
            // Always throws the exception from Error.AbstractMemberException, so this proxy never
            // yields an object of its own.
            throw Error.AbstractMemberException(this);
        }
    }
    #endregion

    #region AngularDimensionDef_v1
    internal class AngularDimensionDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        /// <summary>
        /// Caches the definition built by GetRealObject so that repeated calls return one instance.
        /// </summary>
        AngularDimensionDef realObject;

        /// <summary>
        /// Two derived geometry items and two flags, passed to AngularDimensionDef under the names
        /// they were stored with.
        /// </summary>
        internal IDerivedGeometry itemA;
        internal IDerivedGeometry itemB;
        internal bool bitA;
        internal bool bitB;

        /// <summary>
        /// Reads itemA, itemB, bitA and bitB, one entry per field.
        /// </summary>
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            DeserializationProxy.GetValue(info, "itemA", out this.itemA);
            DeserializationProxy.GetValue(info, "itemB", out this.itemB);
            DeserializationProxy.GetValue(info, "bitA", out this.bitA);
            DeserializationProxy.GetValue(info, "bitB", out this.bitB);
        }

        /// <summary>
        /// Forwards this proxy to an AngularDimensionDef that already exists; a target of another
        /// type fails at the cast.
        /// </summary>
        public void SetObjectData(Object obj)
        {
            ((AngularDimensionDef)obj).SetObjectData(this);
        }

        public Object GetRealObject()
        {
            // The first call constructs the definition from the fields. Later calls return the
            // cached object, so field changes made after that first call do not reach it through
            // this method.
            if (this.realObject == null)
            {
                this.realObject = new AngularDimensionDef(this);
            }
            return this.realObject;
        }
    }
    #endregion

    #region BarcodeLabelDef_v1
    internal class BarcodeLabelDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        /// <summary>
        /// Cache for the definition returned by GetRealObject.
        /// </summary>
        BarcodeLabelDef def;

        internal IBarcode barcode;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            // The barcode is the only value this proxy carries.
            DeserializationProxy.GetValue(info, "barcode", out this.barcode);
        }

        public void SetObjectData(Object obj)
        {
            ((BarcodeLabelDef)obj).SetObjectData(this);
        }

        public Object GetRealObject()
        {
            // Builds BarcodeLabelDef from this proxy once and returns that same instance on every
            // later call.
            if (this.def == null)
            {
                this.def = new BarcodeLabelDef(this);
            }
            return this.def;
        }
    }
    #endregion

    #region BaseOrdinateDimensionDef_v1
    internal class BaseOrdinateDimensionDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        BaseOrdinateDimensionDef realObject;

        internal IDerivedGeometry itemA;
        /// <summary>
        /// Alignment direction kept as an ExtensibleEnum, together with the single geometry item it
        /// is read with.
        /// </summary>
        internal ExtensibleEnum<AlignmentDirection> alignmentDirection;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            DeserializationProxy.GetValue(info, "itemA", out this.itemA);
            DeserializationProxy.GetValue(info, "alignmentDirection", out this.alignmentDirection);
        }

        public void SetObjectData(Object obj)
        {
            ((BaseOrdinateDimensionDef)obj).SetObjectData(this);
        }

        public Object GetRealObject()
        {
            // The constructor gets this proxy with both fields as Deserialize left them; later
            // calls reuse the object.
            if (this.realObject == null)
            {
                this.realObject = new BaseOrdinateDimensionDef(this);
            }
            return this.realObject;
        }
    }
    #endregion

    #region BlockInstanceDef_v1
    internal class BlockInstanceDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        /// <summary>
        /// Cache for the definition built by GetRealObject.
        /// </summary>
        BlockInstanceDef realObject;

        internal int createdInVersion;
        /// <summary>
        /// The fields marked XmlObsoleteField are still read in Deserialize and forwarded with the
        /// rest; the attribute does not stop them being filled here.
        /// </summary>
        [XmlObsoleteField(BuildVersion.MajorReleaseVersions.V20)]
        internal Double fontSize;
        internal Matrix trans;
        internal Matrix lastEvaluatedTrans;
        [XmlObsoleteField(BuildVersion.MajorReleaseVersions.V20)]
        internal ExtensibleEnum<CosmeticSpaceType> cosmeticSpace;
        [XmlObsoleteField(BuildVersion.MajorReleaseVersions.V20)]
        internal ExtensibleEnum<AnchorPosition> anchorPosition;
        /// <summary>
        /// Pairs each note moniker with a text value; the array is forwarded as read.
        /// </summary>
        internal KeyValuePair<IMoniker<INote>, IText>[] variableTextFields;
        internal IEvaluatedAnnotationFrame derivedFrame;
        internal Double width;
        internal Double height;
        internal ObjectId layerId;
        internal System.Nullable<Color> color;
        internal System.Nullable<Boolean> visible;
        internal Double scale;
        internal Boolean flipped;
        internal System.Nullable<Double> textHeight;
        internal Boolean useOriginalColor;
        internal ExtensibleEnum<AttachmentMethod> attachmentMethod;
        /// <summary>
        /// A nullable ExtensibleEnum, so an override may be absent (null) as well as set to a
        /// cosmetic space.
        /// </summary>
        internal System.Nullable<ExtensibleEnum<CosmeticSpaceType>> overrideCosmeticSpace;
        internal LineWeight lineWeight;
        internal LineStyleId lineStyleId;
        
        /// <summary>
        /// Reads twenty entries. The only derived value is lastEvaluatedTrans, which depends on
        /// trans being read before it.
        /// </summary>
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            DeserializationProxy.GetValue(info, "createdInVersion", out this.createdInVersion);
            DeserializationProxy.GetValue(info, "variableTextFields", out this.variableTextFields);
            DeserializationProxy.GetValue(info, "fontSize", out this.fontSize);
            // Must be read before the fallback below, which copies it.
            DeserializationProxy.GetValue(info, "trans", out this.trans);
            DeserializationProxy.GetValue(info, "lastEvaluatedTrans", out this.lastEvaluatedTrans);
            // When the read leaves lastEvaluatedTrans null, it takes the value of trans. Example:
            // a stored trans T with no stored lastEvaluatedTrans gives both fields T, so the
            // definition has a last evaluated transform whenever a transform was stored.
            if (this.lastEvaluatedTrans == null)
            {
                this.lastEvaluatedTrans = this.trans;
            }
            DeserializationProxy.GetValue(info, "cosmeticSpace", out this.cosmeticSpace);
            DeserializationProxy.GetValue(info, "anchorPosition", out this.anchorPosition);
            DeserializationProxy.GetValue(info, "derivedFrame", out this.derivedFrame);
            DeserializationProxy.GetValue(info, "width", out this.width);
            DeserializationProxy.GetValue(info, "height", out this.height);
            DeserializationProxy.GetValue(info, "layerId", out this.layerId);
            DeserializationProxy.GetValue(info, "color", out this.color);
            DeserializationProxy.GetValue(info, "visible", out this.visible);
            DeserializationProxy.GetValue(info, "scale", out this.scale);
            DeserializationProxy.GetValue(info, "flipped", out this.flipped);
            DeserializationProxy.GetValue(info, "textHeight", out this.textHeight);
            DeserializationProxy.GetValue(info, "useOriginalColor", out this.useOriginalColor);
            DeserializationProxy.GetValue(info, "attachmentMethod", out this.attachmentMethod);
            DeserializationProxy.GetValue(info, "overrideCosmeticSpace", out this.overrideCosmeticSpace);
            DeserializationProxy.GetValue(info, "lineWeight", out this.lineWeight);
            DeserializationProxy.GetValue(info, "lineStyleId", out this.lineStyleId);
        }

        /// <summary>
        /// Hands the filled fields to an existing BlockInstanceDef; a target of another type fails
        /// at the cast.
        /// </summary>
        public void SetObjectData(Object obj) 
        {
            ((BlockInstanceDef)obj).SetObjectData(this);
        }

        public Object GetRealObject() 
        {
            // Constructs BlockInstanceDef once from the proxy and returns that instance on every
            // later call.
            if (this.realObject == null)
            {
                this.realObject = new BlockInstanceDef(this);
            }
            return this.realObject;
        }
    }
    #endregion

    #region BlockDef_v1    
    internal class BlockDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        /// <summary>
        /// Cache for the definition built by GetRealObject.
        /// </summary>
        BlockDef realObject;
        /// <summary>
        /// Connect point locations and variable note monikers are arrays passed on as read.
        /// </summary>
        internal ITrimmedCurve[] connectPointLocations;
        internal IMoniker<INote>[] variableNoteMonikerList;
        internal System.Nullable<Double> rulerTextHeight;
        internal ExtensibleEnum<CosmeticSpaceType> cosmeticSpace;
        /// <summary>
        /// Two persistent ids, both read from the stream and forwarded unchanged.
        /// </summary>
        internal PersistentId originalId;
        internal PersistentId versionId;
        internal Boolean useOriginalColor;
        internal ExtensibleEnum<AttachmentMethod> attachmentMethod;
        
        /// <summary>
        /// Reads all eight data fields, one named entry each, with no derived values.
        /// </summary>
        public void Deserialize(SerializationInfo info, StreamingContext context) 
        {
            DeserializationProxy.GetValue(info, "connectPointLocations", out this.connectPointLocations);
            DeserializationProxy.GetValue(info, "variableNoteMonikerList", out this.variableNoteMonikerList);
            DeserializationProxy.GetValue(info, "rulerTextHeight", out this.rulerTextHeight);
            DeserializationProxy.GetValue(info, "cosmeticSpace", out this.cosmeticSpace);
            DeserializationProxy.GetValue(info, "originalId", out this.originalId);
            DeserializationProxy.GetValue(info, "versionId", out this.versionId);
            DeserializationProxy.GetValue(info, "useOriginalColor", out this.useOriginalColor);
            DeserializationProxy.GetValue(info, "attachmentMethod", out this.attachmentMethod);
        }

        public void SetObjectData(Object obj) 
        {
            ((BlockDef)obj).SetObjectData(this);
        }

        public Object GetRealObject() 
        {
            if (this.realObject == null)
            {
                // The first call builds BlockDef from the fields; later calls reuse it.
                this.realObject = new BlockDef(this);
            }
            return this.realObject;
        }
    }
    #endregion

    #region BoltCircleDef_v1
    internal class BoltCircleDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        /// <summary>
        /// Cache for the definition returned by GetRealObject.
        /// </summary>
        BoltCircleDef def;

        /// <summary>
        /// Moniker of the pattern; it is the only value this proxy carries.
        /// </summary>
        internal IMoniker<IPattern> pattern;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            DeserializationProxy.GetValue(info, "pattern", out this.pattern);
        }

        public void SetObjectData(Object obj)
        {
            ((BoltCircleDef)obj).SetObjectData(this);
        }

        public Object GetRealObject()
        {
            // Constructs BoltCircleDef on the first call and returns the same object afterwards.
            if (this.def == null)
            {
                this.def = new BoltCircleDef(this);
            }
            return this.def;
        }
    }
    #endregion

    #region CarGridDef_v1
    internal class CarGridDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        /// <summary>
        /// Cache for the definition built by GetRealObject.
        /// </summary>
        CarGridDef realObject;

        /// <summary>
        /// Declared as IFrame, unlike the Frame field of AnnotationDef_v1, and passed on without
        /// conversion.
        /// </summary>
        internal IFrame frame;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            DeserializationProxy.GetValue(info, "frame", out this.frame);
        }

        public void SetObjectData(Object obj)
        {
            ((CarGridDef)obj).SetObjectData(this);
        }

        public Object GetRealObject()
        {
            if (this.realObject == null)
            {
                // Builds CarGridDef from this proxy once and then reuses it.
                this.realObject = new CarGridDef(this);
            }
            return this.realObject;
        }
    }
    #endregion

    #region CarGridPresentationDef_v1
    internal class CarGridPresentationDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        /// <summary>
        /// Cache for the definition built by GetRealObject.
        /// </summary>
        CarGridPresentationDef realObject;

        internal BoxUV extents;
        internal IMoniker<ICarGrid> carGridMoniker;
        internal IMoniker<IAnnotationView> viewMoniker;
        internal Double interval;
        /// <summary>
        /// Read near the end of Deserialize rather than in declaration order.
        /// </summary>
        internal int intervalsPerGridLine;
        internal ExtensibleEnum<CarGridDescriptionSide> horizontalAxisDescriptionLocation; 
        internal ExtensibleEnum<CarGridDescriptionSide> verticalAxisDescriptionLocation;
        /// <summary>
        /// Both XmlObsoleteField fields are still read and forwarded to CarGridPresentationDef.
        /// </summary>
        [XmlObsoleteField(BuildVersion.MajorReleaseVersions.V20)]
        internal Double descriptionFontSize;
        [XmlObsoleteField(BuildVersion.MajorReleaseVersions.V20)]
        internal String fontName;
        /// <summary>
        /// Nine suffix strings (negative, zero and positive for each of x, y and z) followed by six
        /// axis prefixes and three axis names, all forwarded as read.
        /// </summary>
        internal String xNegativeSuffix;
        internal String xZeroSuffix;
        internal String xPositiveSuffix;
        internal String yNegativeSuffix;
        internal String yZeroSuffix;
        internal String yPositiveSuffix;
        internal String zNegativeSuffix;
        internal String zZeroSuffix;
        internal String zPositiveSuffix;
        internal String xNegativeAxisPrefix;
        internal String xPositiveAxisPrefix;
        internal String yNegativeAxisPrefix;
        internal String yPositiveAxisPrefix;
        internal String zNegativeAxisPrefix;
        internal String zPositiveAxisPrefix;
        internal String xAxisName;
        internal String yAxisName;
        internal String zAxisName;
        internal System.Nullable<Color> color;
        internal LineWeight lineWeight;
        internal System.Nullable<Boolean> visible;
        internal LineStyleId lineStyleId;
        internal Boolean drawBalloon;
        internal ITextRunProperties textProperties;
        internal int createdInVersion;
        internal System.Nullable<Boolean> showOrigin;
        internal Boolean allowLinearGrid;
        /// <summary>
        /// Nullable, so the definition may receive no minimum as well as a number.
        /// </summary>
        internal System.Nullable<Double> minimumNumberOfIntervals;
        internal Boolean showBaselinesOnly;

        /// <summary>
        /// Reads each of the 38 data fields from one named entry; nothing is derived or defaulted
        /// in this method.
        /// </summary>
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            DeserializationProxy.GetValue(info, "extents", out this.extents);
            DeserializationProxy.GetValue(info, "carGridMoniker", out this.carGridMoniker);
            DeserializationProxy.GetValue(info, "viewMoniker", out this.viewMoniker);
            DeserializationProxy.GetValue(info, "interval", out this.interval);
            DeserializationProxy.GetValue(info, "horizontalAxisDescriptionLocation", out this.horizontalAxisDescriptionLocation);
            DeserializationProxy.GetValue(info, "verticalAxisDescriptionLocation", out this.verticalAxisDescriptionLocation);
            DeserializationProxy.GetValue(info, "descriptionFontSize", out this.descriptionFontSize);
            DeserializationProxy.GetValue(info, "fontName", out this.fontName);
            DeserializationProxy.GetValue(info, "xNegativeSuffix", out this.xNegativeSuffix);
            DeserializationProxy.GetValue(info, "xZeroSuffix", out this.xZeroSuffix);
            DeserializationProxy.GetValue(info, "xPositiveSuffix", out this.xPositiveSuffix);
            DeserializationProxy.GetValue(info, "yNegativeSuffix", out this.yNegativeSuffix);
            DeserializationProxy.GetValue(info, "yZeroSuffix", out this.yZeroSuffix);
            DeserializationProxy.GetValue(info, "yPositiveSuffix", out this.yPositiveSuffix);
            DeserializationProxy.GetValue(info, "zNegativeSuffix", out this.zNegativeSuffix);
            DeserializationProxy.GetValue(info, "zZeroSuffix", out this.zZeroSuffix);
            DeserializationProxy.GetValue(info, "zPositiveSuffix", out this.zPositiveSuffix);
            DeserializationProxy.GetValue(info, "xNegativeAxisPrefix", out this.xNegativeAxisPrefix);
            DeserializationProxy.GetValue(info, "xPositiveAxisPrefix", out this.xPositiveAxisPrefix);
            DeserializationProxy.GetValue(info, "yNegativeAxisPrefix", out this.yNegativeAxisPrefix);
            DeserializationProxy.GetValue(info, "yPositiveAxisPrefix", out this.yPositiveAxisPrefix);
            DeserializationProxy.GetValue(info, "zNegativeAxisPrefix", out this.zNegativeAxisPrefix);
            DeserializationProxy.GetValue(info, "zPositiveAxisPrefix", out this.zPositiveAxisPrefix);
            DeserializationProxy.GetValue(info, "xAxisName", out this.xAxisName);
            DeserializationProxy.GetValue(info, "yAxisName", out this.yAxisName);
            DeserializationProxy.GetValue(info, "zAxisName", out this.zAxisName);
            DeserializationProxy.GetValue(info, "color", out this.color);
            DeserializationProxy.GetValue(info, "lineWeight", out this.lineWeight);
            DeserializationProxy.GetValue(info, "visible", out this.visible);
            DeserializationProxy.GetValue(info, "lineStyleId", out this.lineStyleId);
            DeserializationProxy.GetValue(info, "intervalsPerGridLine", out this.intervalsPerGridLine);
            DeserializationProxy.GetValue(info, "drawBalloon", out this.drawBalloon);
            DeserializationProxy.GetValue(info, "textProperties", out this.textProperties);
            DeserializationProxy.GetValue(info, "createdInVersion", out this.createdInVersion);
            DeserializationProxy.GetValue(info, "showOrigin", out this.showOrigin);
            DeserializationProxy.GetValue(info, "allowLinearGrid", out this.allowLinearGrid);
            DeserializationProxy.GetValue(info, "minimumNumberOfIntervals", out this.minimumNumberOfIntervals);
            DeserializationProxy.GetValue(info, "showBaselinesOnly", out this.showBaselinesOnly);
            
        }

        /// <summary>
        /// Forwards the proxy to an existing CarGridPresentationDef; a target of another type fails
        /// at the cast.
        /// </summary>
        public void SetObjectData(Object obj)
        {
            ((CarGridPresentationDef)obj).SetObjectData(this);
        }

        public Object GetRealObject()
        {
            // The first call constructs the definition and later calls return it, so edits to
            // fields after that call are not seen through this method.
            if (this.realObject == null)
            {
                this.realObject = new CarGridPresentationDef(this);
            }
            return this.realObject;
        }
    }
    #endregion

    #region ArcLengthDimensionDef_v1
    internal class ArcLengthDimensionDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        /// <summary>
        /// Cache for the definition built by GetRealObject.
        /// </summary>
        ArcLengthDimensionDef realObject;

        /// <summary>
        /// One derived geometry item and one flag, forwarded under their stored names.
        /// </summary>
        internal IDerivedGeometry itemA;
        internal bool bitA;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            DeserializationProxy.GetValue(info, "itemA", out this.itemA);
            DeserializationProxy.GetValue(info, "bitA", out this.bitA);
        }

        public void SetObjectData(Object obj)
        {
            ((ArcLengthDimensionDef)obj).SetObjectData(this);
        }

        public Object GetRealObject()
        {
            if (this.realObject == null)
            {
                // Builds ArcLengthDimensionDef once from the proxy and reuses it.
                this.realObject = new ArcLengthDimensionDef(this);
            }
            return this.realObject;
        }
    }
    #endregion

    #region ChamferDimensionDef_v1
    internal class ChamferDimensionDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        /// <summary>
        /// Cache for the definition built by GetRealObject.
        /// </summary>
        ChamferDimensionDef realObject;

        /// <summary>
        /// Stored under the name itemOne, not itemA as in the other dimension proxies, so the entry
        /// name must stay exactly this for the value to be found.
        /// </summary>
        internal IDerivedGeometry itemOne;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            DeserializationProxy.GetValue(info, "itemOne", out this.itemOne);
        }

        public void SetObjectData(Object obj)
        {
            ((ChamferDimensionDef)obj).SetObjectData(this);
        }

        public Object GetRealObject()
        {
            if (this.realObject == null)
            {
                // Constructs ChamferDimensionDef on the first call and returns the same object
                // afterwards.
                this.realObject = new ChamferDimensionDef(this);
            }
            return this.realObject;
        }
    }
    #endregion

    #region MfgCurveTableDef_v1
    internal class MfgCurveTableDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        /// <summary>
        /// Cache for the definition returned by GetRealObject.
        /// </summary>
        private MfgCurveTableDef def;

        /// <summary>
        /// Nullable, so the definition receives null when no release number was set.
        /// </summary>
        internal System.Nullable<int> createdInRelease;
        /// <summary>
        /// The curves are held both as a list and as an array; each is read from its own entry and
        /// both are forwarded.
        /// </summary>
        internal List<IMoniker<ISketchCurve>> mfgCurveTableCurves;
        internal IMoniker<ISketchCurve>[] mfgCurveTableCurves_Values;
        internal IMoniker<ICoordinateSystem> mfgCurveTableCoordinateSystem;
        internal Boolean userSelectedOrder;
        /// <summary>
        /// Column values as a UInt64 array, passed on as read.
        /// </summary>
        internal UInt64[] columns_Values;
        internal Boolean createTableForMfg;
        internal Boolean useDiamAboutAxis;
        internal Boolean useIJKForArcCenter;
        internal Boolean useAbsIJKForArcCenter;
        internal ExtensibleEnum<MfgCurveTableTurningAxis> turningAxis;
        
        /// <summary>
        /// Reads all eleven data fields, one named entry each, with no defaults or conversions.
        /// </summary>
        public void Deserialize(SerializationInfo info, StreamingContext context) 
        {
            DeserializationProxy.GetValue(info, "createdInRelease", out this.createdInRelease);
            DeserializationProxy.GetValue(info, "mfgCurveTableCurves", out this.mfgCurveTableCurves);
            DeserializationProxy.GetValue(info, "mfgCurveTableCurves_Values", out this.mfgCurveTableCurves_Values);
            DeserializationProxy.GetValue(info, "mfgCurveTableCoordinateSystem", out this.mfgCurveTableCoordinateSystem);
            DeserializationProxy.GetValue(info, "userSelectedOrder", out this.userSelectedOrder);
            DeserializationProxy.GetValue(info, "columns_Values", out this.columns_Values);
            DeserializationProxy.GetValue(info, "createTableForMfg", out this.createTableForMfg);
            DeserializationProxy.GetValue(info, "useDiamAboutAxis", out this.useDiamAboutAxis);
            DeserializationProxy.GetValue(info, "useIJKForArcCenter", out this.useIJKForArcCenter);
            DeserializationProxy.GetValue(info, "useAbsIJKForArcCenter", out this.useAbsIJKForArcCenter);
            DeserializationProxy.GetValue(info, "turningAxis", out this.turningAxis);
        }

        /// <summary>
        /// Hands the fields to an existing MfgCurveTableDef; a target of another type fails at the
        /// cast.
        /// </summary>
        public void SetObjectData(Object obj) 
        {
            ((MfgCurveTableDef)obj).SetObjectData(this);
        }

        public Object GetRealObject() 
        {
            // Builds MfgCurveTableDef from this proxy on the first call and returns that same
            // instance on every later call.
            if (this.def == null)
            {
                this.def = new MfgCurveTableDef(this);
            }
            return this.def;
        }
    }
    #endregion

    #endregion
}

//EOF
