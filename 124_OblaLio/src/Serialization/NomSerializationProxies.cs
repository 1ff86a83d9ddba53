using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
    /// <summary>
    /// Proxy for a datum line definition: holds the curve, pin references, pinned flag and axis
    /// read from the stream until a DatumLineDef is built from it.
    /// </summary>
    internal class DatumLineDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// Reads the curve holder into a local first, because only the ILine taken from it is kept,
        /// not the holder itself.
        /// </summary>
        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        {
            IHasCurve hasCurve;
            GetValue<IHasCurve>(info, "line", out hasCurve);
            GetValue<IMoniker<IEvaluation>[]>(info, "pinReferenceMonikers", out this.pinReferenceMonikers);
            GetValue<bool>(info, "pinned", out this.pinned);
            object obj;
            // The axis entry is read with TryGetValue into a plain object rather than with
            // GetValue, so a missing entry or one of another type can still be handled below.
            SerializationInfoHelper.TryGetValue<object>(info, "axis", out obj, false);
            // Only a boxed ExtensibleEnum<AxisType> keeps its value; null or any other type falls
            // back to AxisType.Z. For example, data that has no axis entry leaves obj not holding
            // that enum type, so the proxy loads with the Z axis.
            this.axis = (ExtensibleEnum<AxisType>)((obj is ExtensibleEnum<AxisType>) ? ((ExtensibleEnum<AxisType>)obj).Value : AxisType.Z);
            // GetCurve<ILine> runs on the holder read at the start of the method, so that holder
            // must be non-null or this line throws.
            this.line = hasCurve.GetCurve<ILine>();
        }

        /// <summary>
        /// A null obj passes the cast and then throws on the call, and an object of another type
        /// throws InvalidCastException, so callers must pass a DatumLineDef.
        /// </summary>
        public void SetObjectData(object obj)
        {
            ((DatumLineDef)obj).SetObjectData(this);
        }

        /// <summary>
        /// Builds the definition once and caches it in def, so every later call returns the same
        /// instance for this proxy.
        /// </summary>
        public object GetRealObject()
        {
            if (this.def == null)
            {
                this.def = new DatumLineDef(this);
            }
            return this.def;
        }

        private DatumLineDef def;

        internal ILine line;

        internal IMoniker<IEvaluation>[] pinReferenceMonikers;

        internal bool pinned;

        internal ExtensibleEnum<AxisType> axis;

        [XmlObsoleteField(BuildVersion.MajorReleaseVersions.R16_1)]
        internal bool? visible;
    }

    /// <summary>
    /// Proxy for a redline design definition; it reads no keys of its own, so the only thing it
    /// passes on is the proxy itself.
    /// </summary>
    internal class RedlineDesignDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// Left empty on purpose in effect: no named entries are read, so missing or extra keys for
        /// this type change nothing here.
        /// </summary>
        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        {
        }

        public void SetObjectData(object obj)
        {
            ((RedlineDesignDef)obj).SetObjectData(this);
        }

        /// <summary>
        /// Builds a RedlineDesignDef from this proxy on the first call and returns that same cached
        /// object on later calls.
        /// </summary>
        public object GetRealObject()
        {
            if (this.def == null)
            {
                this.def = new RedlineDesignDef(this);
            }
            return this.def;
        }

        private DesignDef def;
    }

    /// <summary>
    /// Proxy for a redline part definition that, like the design proxy above, reads no entries and
    /// only passes itself to the real object.
    /// </summary>
    internal class RedlinePartDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        {
        }

        public void SetObjectData(object obj)
        {
            ((RedlinePartDef)obj).SetObjectData(this);
        }

        /// <summary>
        /// Creates the RedlinePartDef lazily, once, and caches it in def.
        /// </summary>
        public object GetRealObject()
        {
            if (this.def == null)
            {
                this.def = new RedlinePartDef(this);
            }
            return this.def;
        }

        private RedlinePartDef def;
    }

    /// <summary>
    /// Proxy for a composite edge relationship: a list of edge monikers plus an origin point.
    /// </summary>
    internal class CompositeEdgeRelationshipDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        {
            // The edge monikers and the origin are stored as read; the proxy does not check or
            // change them.
            GetValue<IMoniker<INominalEdge>[]>(info, "edges", out this.edges);
            GetValue<Point3D>(info, "origin", out this.origin);
        }

        public void SetObjectData(object obj)
        {
            ((CompositeEdgeRelationshipDef)obj).SetObjectData(this);
        }

        /// <summary>
        /// Cached in realObject, so every call after the first returns the same
        /// CompositeEdgeRelationshipDef.
        /// </summary>
        public object GetRealObject()
        {
            if (this.realObject == null)
            {
                this.realObject = new CompositeEdgeRelationshipDef(this);
            }
            return this.realObject;
        }

        private CompositeEdgeRelationshipDef realObject;

        internal IMoniker<INominalEdge>[] edges;

        internal Point3D origin;
    }

    /// <summary>
    /// Proxy for a composite face relationship: face monikers, an origin point and a direction.
    /// </summary>
    internal class CompositeFaceRelationshipDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        {
            GetValue<IMoniker<INominalFace>[]>(info, "faces", out this.faces);
            GetValue<Point3D>(info, "origin", out this.origin);
            // The direction is read after the faces and origin, but each key is looked up by name,
            // so the order of these reads does not depend on the order in the stream.
            GetValue<Direction>(info, "direction", out this.direction);
        }

        public void SetObjectData(object obj)
        {
            ((CompositeFaceRelationshipDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (this.realObject == null)
            {
                this.realObject = new CompositeFaceRelationshipDef(this);
            }
            return this.realObject;
        }

        private CompositeFaceRelationshipDef realObject;

        internal IMoniker<INominalFace>[] faces;

        internal Point3D origin;

        internal Direction direction;
    }

    /// <summary>
    /// Proxy for a face relationship that only carries two face monikers into an existing
    /// FaceRelationshipDef.
    /// </summary>
    internal class FaceRelationshipDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        {
            GetValue<IMoniker<INominalFace>>(info, "firstFace", out this.firstFace);
            GetValue<IMoniker<INominalFace>>(info, "secondFace", out this.secondFace);
        }

        public void SetObjectData(object obj)
        {
            ((FaceRelationshipDef)obj).SetObjectData(this);
        }

        /// <summary>
        /// Throws on every call, so this proxy never yields an object of its own; its data can only
        /// reach a FaceRelationshipDef through SetObjectData.
        /// </summary>
        public object GetRealObject()
        {
            throw new InvalidOperationException();
        }

        internal IMoniker<INominalFace> firstFace;

        internal IMoniker<INominalFace> secondFace;
    }

    /// <summary>
    /// Proxy for a mirror relationship: a datum moniker and the plane.
    /// </summary>
    internal class MirrorRelationshipDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        {
            GetValue<IMoniker<IDatum>>(info, "datum", out this.datum);
            // Both the datum moniker and the plane are kept, so the real object receives them
            // together through the proxy.
            GetValue<IPlane>(info, "plane", out this.plane);
        }

        public void SetObjectData(object obj)
        {
            ((MirrorRelationshipDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (this.realObject == null)
            {
                this.realObject = new MirrorRelationshipDef(this);
            }
            return this.realObject;
        }

        private MirrorRelationshipDef realObject;

        internal IPlane plane;

        internal IMoniker<IDatum> datum;
    }

    /// <summary>
    /// Current offset relationship proxy; it is filled either directly from the stream or from an
    /// older OffsetRelationshipDef_v1.
    /// </summary>
    internal class OffsetRelationshipDef_v2 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// The parameterless constructor is the one used when this proxy reads its own data through
        /// Deserialize.
        /// </summary>
        public OffsetRelationshipDef_v2()
        {
        }

        /// <summary>
        /// Upgrades older data: offset and isReversed are copied, and the two fields the old format
        /// lacks get fixed defaults.
        /// </summary>
        public OffsetRelationshipDef_v2(OffsetRelationshipDef_v1 old)
        {
            this.offset = old.offset;
            this.isReversed = old.isReversed;
            // For example, an old record with offset 2.5 and isReversed true becomes offset 2.5,
            // isReversed true, baseline None and type Unspecified.
            this.baseline = OffsetRelationshipBaseline.None;
            this.type = (ExtensibleEnum<OffsetRelationshipType>)OffsetRelationshipType.Unspecified;
        }

        /// <summary>
        /// Reads all four fields by key, so this path expects data that already has baseline and
        /// type entries.
        /// </summary>
        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        {
            GetValue<double>(info, "offset", out this.offset);
            GetValue<bool>(info, "isReversed", out this.isReversed);
            GetValue<OffsetRelationshipBaseline>(info, "baseline", out this.baseline);
            GetValue<ExtensibleEnum<OffsetRelationshipType>>(info, "type", out this.type);
        }

        public void SetObjectData(object obj)
        {
            ((OffsetRelationshipDef)obj).SetObjectData(this);
        }

        /// <summary>
        /// Builds the OffsetRelationshipDef from this proxy once and returns the cached instance on
        /// later calls.
        /// </summary>
        public object GetRealObject()
        {
            if (this.realObject == null)
            {
                this.realObject = new OffsetRelationshipDef(this);
            }
            return this.realObject;
        }

        private OffsetRelationshipDef realObject;

        internal double offset;

        internal bool isReversed;

        internal OffsetRelationshipBaseline baseline;

        internal ExtensibleEnum<OffsetRelationshipType> type;
    }

    /// <summary>
    /// Older offset relationship proxy that stores two values and forwards every other step to an
    /// OffsetRelationshipDef_v2 built from them.
    /// </summary>
    internal class OffsetRelationshipDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        {
            GetValue<double>(info, "offset", out this.offset);
            GetValue<bool>(info, "isReversed", out this.isReversed);
            // The upgraded proxy is created here and nowhere else, so Deserialize must run before
            // SetObjectData or GetRealObject, both of which dereference newVersion.
            this.newVersion = new OffsetRelationshipDef_v2(this);
        }

        public void SetObjectData(object obj)
        {
            // Forwarding means the real object receives the upgraded v2 proxy, with its default
            // baseline and type, instead of this one.
            this.newVersion.SetObjectData(obj);
        }

        public object GetRealObject()
        {
            // The v2 proxy caches its real object, so repeated calls here also return one shared
            // OffsetRelationshipDef.
            return this.newVersion.GetRealObject();
        }

        private OffsetRelationshipDef_v2 newVersion;

        internal double offset;

        internal bool isReversed;
    }

    /// <summary>
    /// Proxy for a pattern definition that carries only the pattern base.
    /// </summary>
    internal class PatternDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        {
            GetValue<PatternBase>(info, "patternBase", out this.patternBase);
        }

        public void SetObjectData(object obj)
        {
            ((PatternDef)obj).SetObjectData(this);
        }

        /// <summary>
        /// Creates the PatternDef lazily and keeps it in def for later calls.
        /// </summary>
        public object GetRealObject()
        {
            if (this.def == null)
            {
                this.def = new PatternDef(this);
            }
            return this.def;
        }

        private PatternDef def;

        internal PatternBase patternBase;
    }

    /// <summary>
    /// Proxy for one member of a pattern: a transform matrix and the face monikers it applies to.
    /// </summary>
    internal class PatternMemberDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        {
            // The matrix and the face list are read under separate keys and stored side by side;
            // no link between them is checked here.
            GetValue<Matrix>(info, "trans", out this.trans);
            GetValue<IMoniker<INominalFace>[]>(info, "faceMonikers", out this.faceMonikers);
        }

        public void SetObjectData(object obj)
        {
            ((PatternMemberDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (this.def == null)
            {
                this.def = new PatternMemberDef(this);
            }
            return this.def;
        }

        private PatternMemberDef def;

        internal Matrix trans;

        internal IMoniker<INominalFace>[] faceMonikers;
    }

    /// <summary>
    /// Proxy for a sheet metal junction holding edge references, junction type, scaling and
    /// optional bend settings.
    /// </summary>
    internal class SheetMetalJunctionDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// Reads both the old single-edge keys and the newer moniker-array keys, so the one proxy
        /// can carry data in either layout to SheetMetalJunctionDef.
        /// </summary>
        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        {
            GetValue<IMoniker<INominalEdge>>(info, "firstEdge", out this.firstEdge);
            GetValue<IMoniker<INominalEdge>>(info, "secondEdge", out this.secondEdge);
            GetValue<ExtensibleEnum<SheetMetal.SheetMetalJunctionType>>(info, "type", out this.type);
            // Nullable reads such as this one let the proxy keep a null, which differs from any
            // stored number, including zero.
            GetValue<double?>(info, "junctionGap", out this.junctionGap);
            GetValue<double?>(info, "overrideBendAllowance", out this.overrideBendAllowance);
            GetValue<ExtensibleEnum<SheetMetal.SheetMetalScalingOptions>>(info, "scaling", out this.scaling);
            GetValue<double?>(info, "veeDieWidth", out this.veeDieWidth);
            GetValue<int?>(info, "bendSteps", out this.bendSteps);
            GetValue<double?>(info, "overlapProportion", out this.overlapProportion);
            GetValue<IMoniker<INominalEdge>[]>(info, "firstEdgeMonikers", out this.firstEdgeMonikers);
            GetValue<IMoniker<INominalEdge>[]>(info, "secondEdgeMonikers", out this.secondEdgeMonikers);
            GetValue<IMoniker<INominalFace>[]>(info, "faceMonikers", out this.faceMonikers);
            GetValue<SheetMetal.SheetMetalBendStep[]>(info, "bendStepArray", out this.bendStepArray);
        }

        public void SetObjectData(object obj)
        {
            ((SheetMetal.SheetMetalJunctionDef)obj).SetObjectData(this);
        }

        /// <summary>
        /// The junction definition is created once from this proxy and cached in def.
        /// </summary>
        public object GetRealObject()
        {
            if (this.def == null)
            {
                this.def = new SheetMetal.SheetMetalJunctionDef(this);
            }
            return this.def;
        }

        private SheetMetal.SheetMetalJunctionDef def;

        /// <summary>
        /// Tagged obsolete at the same release marker under which firstEdgeMonikers and
        /// secondEdgeMonikers are tagged as introduced.
        /// </summary>
        [XmlObsoleteField(BuildVersion.MajorReleaseVersions.R4)]
        internal IMoniker<INominalEdge> firstEdge;

        [XmlObsoleteField(BuildVersion.MajorReleaseVersions.R4)]
        internal IMoniker<INominalEdge> secondEdge;

        internal ExtensibleEnum<SheetMetal.SheetMetalJunctionType> type;

        internal double? overrideBendAllowance;

        internal ExtensibleEnum<SheetMetal.SheetMetalScalingOptions> scaling;

        /// <summary>
        /// The fields with an introduced-in tag are all nullable or arrays, so each can be null.
        /// </summary>
        [XmlIntroducedInAttribute(BuildVersion.MajorReleaseVersions.R2)]
        internal double? veeDieWidth;

        [XmlIntroducedInAttribute(BuildVersion.MajorReleaseVersions.R16_5)]
        internal int? bendSteps;

        [XmlIntroducedInAttribute(BuildVersion.MajorReleaseVersions.R30)]
        internal double? overlapProportion;

        /// <summary>
        /// The edge sides are kept as moniker arrays, so each side can list more than one edge.
        /// </summary>
        [XmlIntroducedInAttribute(BuildVersion.MajorReleaseVersions.R4)]
        internal IMoniker<INominalEdge>[] firstEdgeMonikers;

        [XmlIntroducedInAttribute(BuildVersion.MajorReleaseVersions.R4)]
        internal IMoniker<INominalEdge>[] secondEdgeMonikers;

        [XmlIntroducedInAttribute(BuildVersion.MajorReleaseVersions.R19)]
        internal IMoniker<INominalFace>[] faceMonikers;

        [XmlIntroducedInAttribute(BuildVersion.MajorReleaseVersions.R19)]
        internal SheetMetal.SheetMetalBendStep[] bendStepArray;

        [XmlIntroducedInAttribute(BuildVersion.MajorReleaseVersions.R30)]
        internal double? junctionGap;
    }

    /// <summary>
    /// Proxy for a sheet metal tab holding two face groups, a frame for each and optional type and
    /// overlap settings.
    /// </summary>
    internal class SheetMetalTabDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        {
            // Type and overlap are read as nullable enums, so an unset value stays null instead of
            // becoming a default member.
            GetValue<ExtensibleEnum<SheetMetal.SheetMetalTabType>?>(info, "type", out this.type);
            GetValue<ExtensibleEnum<SheetMetal.SheetMetalTabOverlap>?>(info, "overlap", out this.overlap);
            GetValue<IMoniker<INominalFace>[]>(info, "faceGroup1", out this.faceGroup1);
            GetValue<IMoniker<INominalFace>[]>(info, "faceGroup2", out this.faceGroup2);
            GetValue<IFrame>(info, "frame1", out this.frame1);
            GetValue<IFrame>(info, "frame2", out this.frame2);
        }

        public void SetObjectData(object obj)
        {
            ((SheetMetal.SheetMetalTabDef)obj).SetObjectData(this);
        }

        /// <summary>
        /// Builds the SheetMetalTabDef once and caches it in def.
        /// </summary>
        public object GetRealObject()
        {
            if (this.def == null)
            {
                this.def = new SheetMetal.SheetMetalTabDef(this);
            }
            return this.def;
        }

        private SheetMetal.SheetMetalTabDef def;

        internal ExtensibleEnum<SheetMetal.SheetMetalTabType>? type;

        internal ExtensibleEnum<SheetMetal.SheetMetalTabOverlap>? overlap;

        internal IMoniker<INominalFace>[] faceGroup1;

        internal IMoniker<INominalFace>[] faceGroup2;

        internal IFrame frame1;

        internal IFrame frame2;
    }

    /// <summary>
    /// Shared base for weld proxies: it reads the common weld fields and leaves type-specific
    /// reading, filling and construction to subclasses.
    /// </summary>
    internal abstract class AWeldObjectDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// Subclasses read their own keys here; it runs before the shared fields are read.
        /// </summary>
        protected abstract void DeserializeImpl(System.Runtime.Serialization.SerializationInfo info, StreamingContext context);

        protected abstract void SetObjectDataImpl(object weldobject);

        /// <summary>
        /// Receives this proxy and returns the concrete weld definition; the result is cached by
        /// GetRealObject.
        /// </summary>
        protected abstract WeldObjectDef GetRealObjectImpl(AWeldObjectDef_v1 aWeldObjectDefV1);

        /// <summary>
        /// Runs the subclass read first, then the four shared entries, so a subclass cannot see the
        /// shared fields while its DeserializeImpl runs.
        /// </summary>
        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        {
            this.DeserializeImpl(info, context);
            GetValue<Modeler.AWeldData>(info, "data", out this.data);
            GetValue<int>(info, "createdInVersion", out this.createdInVersion);
            GetValue<IWeldGeometry>(info, "lastValidWeldGeometry", out this.lastValidWeldGeometry);
            GetValue<WeldObject.WeldGeometryUpdateState>(info, "lastValidUpdateState", out this.lastValidUpdateState);
        }

        public void SetObjectData(object obj)
        {
            this.SetObjectDataImpl(obj);
        }

        /// <summary>
        /// If GetRealObjectImpl returns null, realObject stays null and the next call runs
        /// GetRealObjectImpl again; a non-null result is built once and reused.
        /// </summary>
        public object GetRealObject()
        {
            if (this.realObject == null)
            {
                this.realObject = this.GetRealObjectImpl(this);
            }
            return this.realObject;
        }

        private WeldObjectDef realObject;

        internal Modeler.AWeldData data;

        /// <summary>
        /// Stored as a plain int read from the createdInVersion key; the proxy does not interpret
        /// it.
        /// </summary>
        internal int createdInVersion;

        internal IWeldGeometry lastValidWeldGeometry;

        internal WeldObject.WeldGeometryUpdateState lastValidUpdateState;
    }

    /// <summary>
    /// Proxy for an equation surface: an expression bundle plus named numeric parameters.
    /// </summary>
    internal class EquationSurfaceInfoDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// The parameters are saved as name and value records and turned back into tuples here.
        /// </summary>
        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        {
            GetValue<IExpressionBundle>(info, "bundle", out this.bundle);
            GetValue<IList<EquationSurfaceInfoDef.ParameterNameValue>>(info, "parametersSaveProxy", out this.parametersSaveProxy);
            // A fresh list is built on every Deserialize call, so entries are never added twice
            // across calls.
            this.parameters = new List<Tuple<string, double>>();
            // Keeps the saved order: records ("a", 1.0) and ("b", 2.5) become two tuples in that
            // order. An empty saved list gives an empty list, and a null one throws here.
            foreach (EquationSurfaceInfoDef.ParameterNameValue parameterNameValue in this.parametersSaveProxy)
            {
                this.parameters.Add(new Tuple<string, double>(parameterNameValue._name, parameterNameValue._value));
            }
        }

        public void SetObjectData(object obj)
        {
            ((EquationSurfaceInfoDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (this.realObject == null)
            {
                this.realObject = new EquationSurfaceInfoDef(this);
            }
            return this.realObject;
        }

        private EquationSurfaceInfoDef realObject;

        internal IExpressionBundle bundle;

        internal IList<Tuple<string, double>> parameters;

        internal IList<EquationSurfaceInfoDef.ParameterNameValue> parametersSaveProxy;
    }

    /// <summary>
    /// Proxy for a surface chamfer holding the left and right setback distances.
    /// </summary>
    internal class SurfaceChamferInfoDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        {
            GetValue<double>(info, "leftSetback", out this.leftSetback);
            GetValue<double>(info, "rightSetback", out this.rightSetback);
        }

        public void SetObjectData(object obj)
        {
            ((SurfaceChamferInfoDef)obj).SetObjectData(this);
        }

        /// <summary>
        /// Creates the SurfaceChamferInfoDef on the first call and returns it from realObject
        /// afterwards.
        /// </summary>
        public object GetRealObject()
        {
            if (this.realObject == null)
            {
                this.realObject = new SurfaceChamferInfoDef(this);
            }
            return this.realObject;
        }

        private SurfaceChamferInfoDef realObject;

        internal double leftSetback;

        internal double rightSetback;
    }

    /// <summary>
    /// Proxy for a surface color that carries only its color material.
    /// </summary>
    internal class SurfaceColorDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        {
            GetValue<IColorMaterial>(info, "material", out this.material);
        }

        public void SetObjectData(object obj)
        {
            ((SurfaceColorDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (this.realObject == null)
            {
                this.realObject = new SurfaceColorDef(this);
            }
            return this.realObject;
        }

        private SurfaceColorDef realObject;

        internal IColorMaterial material;
    }

    /// <summary>
    /// Proxy for a constant fillet holding a single radius value.
    /// </summary>
    internal class ConstantFilletInfoDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        {
            GetValue<double>(info, "radius", out this.radius);
        }

        public void SetObjectData(object obj)
        {
            ((ConstantFilletInfoDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (this.realObject == null)
            {
                this.realObject = new ConstantFilletInfoDef(this);
            }
            return this.realObject;
        }

        private ConstantFilletInfoDef realObject;

        internal double radius;
    }

    /// <summary>
    /// Proxy for a default edge treatment holding a single blend radius.
    /// </summary>
    internal class DefaultEdgeTreatmentDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        {
            GetValue<double>(info, "blendRadius", out this.blendRadius);
        }

        public void SetObjectData(object obj)
        {
            ((DefaultEdgeTreatmentDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (this.realObject == null)
            {
                this.realObject = new DefaultEdgeTreatmentDef(this);
            }
            return this.realObject;
        }

        private DefaultEdgeTreatmentDef realObject;

        internal double blendRadius;
    }

    /// <summary>
    /// Reads the same blendRadius key as the default edge treatment proxy but builds an
    /// EdgeTreatmentDef.
    /// </summary>
    internal class EdgeTreatmentDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        {
            GetValue<double>(info, "blendRadius", out this.blendRadius);
        }

        public void SetObjectData(object obj)
        {
            ((EdgeTreatmentDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (this.realObject == null)
            {
                this.realObject = new EdgeTreatmentDef(this);
            }
            return this.realObject;
        }

        private EdgeTreatmentDef realObject;

        internal double blendRadius;
    }

    /// <summary>
    /// Proxy for a chamfer holding a distance and a separate right-side distance.
    /// </summary>
    internal class ChamferInfoDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        {
            // Both distances are read as doubles under their own keys and stored without checks.
            GetValue<double>(info, "distance", out this.distance);
            GetValue<double>(info, "rightDistance", out this.rightDistance);
        }

        public void SetObjectData(object obj)
        {
            ((ChamferInfoDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (this.realObject == null)
            {
                this.realObject = new ChamferInfoDef(this);
            }
            return this.realObject;
        }

        private ChamferInfoDef realObject;

        internal double distance;

        internal double rightDistance;
    }

    /// <summary>
    /// Proxy for a face color holding one System.Drawing.Color.
    /// </summary>
    internal class FaceColorDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        {
            // The color is read as a System.Drawing.Color value under the "color" key.
            GetValue<Color>(info, "color", out this.color);
        }

        public void SetObjectData(object obj)
        {
            ((FaceColorDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (this.realObject == null)
            {
                this.realObject = new FaceColorDef(this);
            }
            return this.realObject;
        }

        private FaceColorDef realObject;

        internal Color color;
    }
}
