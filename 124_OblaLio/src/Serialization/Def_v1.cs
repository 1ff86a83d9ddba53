/*
 * Each class below is an intermediate object for one stored definition type. Deserialize copies
 * named entries out of a SerializationInfo into the proxy's fields. GetRealObject builds the real
 * definition from the proxy the first time it is called and caches it. SetObjectData hands the
 * proxy to an existing definition so that it can copy the fields. SpecialResultsBodyTableDef_v1
 * converts itself into a SpecialResultsBodyTableDef_v2 during Deserialize and sends its other two
 * calls to that newer proxy, so Deserialize must run before either of them.
 */
using System;
using OblaLio;
using Xml = OblaLio.Xml.Serialization;
using OblaLio.Xml.Serialization;
using Runtime = System.Runtime.Serialization;
using System.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System.Collections.Generic;
using OblaLio.SheetMetal;
using OblaLio.Collections;

namespace OblaLio.Serialization
{
	// Deserialization proxy for AllAroundFeatureDef.
	class AllAroundFeatureDef_v1 : DeserializationProxy, IDeserializationProxy, Xml::IHasXmlUnknownData // Used by: AllAroundFeatureDef
	{
	
		/// <summary>
		/// Cached result of GetRealObject, so repeated calls return one AllAroundFeatureDef
		/// instance rather than building a new one each time.
		/// </summary>
		private AllAroundFeatureDef def;
		/// <summary>
		/// Filled only by Deserialize; the real AllAroundFeatureDef reads it from this proxy
		/// through its constructor or SetObjectData.
		/// </summary>
		internal IMoniker<INominalEdge>[] nominalEdgesMonikers;
		/// <summary>
		/// The key strings must match the entry names in the stored data exactly; renaming a field
		/// does not change the key it is read from.
		/// </summary>
		public void Deserialize(Runtime::SerializationInfo info, Runtime::StreamingContext context)
		{
			GetValue(info, "nominalEdgesMonikers", out nominalEdgesMonikers);
		}
	

		/// <summary>
		/// The cast throws InvalidCastException if obj is not an AllAroundFeatureDef; the target
		/// then pulls its values out of this proxy.
		/// </summary>
		public void SetObjectData(object obj)
		{
			((AllAroundFeatureDef)obj).SetObjectData(this);
		}


		public object GetRealObject()
		{
			// Lazy creation: the first call constructs from this proxy's current fields, so
			// Deserialize should have run first or the definition sees default values.
			if (def is null)
				def = new AllAroundFeatureDef(this);
			return def;
		}
	}

	// Deserialization proxy for BetweenFeatureDef.
	class BetweenFeatureDef_v1 : DeserializationProxy, IDeserializationProxy, Xml::IHasXmlUnknownData // Used by: BetweenFeatureDef
	{
	
		/// <summary>
		/// Same caching rule as the other proxies: built once in GetRealObject, then reused.
		/// </summary>
		private BetweenFeatureDef def;
		internal IMoniker<INominalEdge> fromEdgeMoniker;
		internal IMoniker<INominalEdge> toEdgeMoniker;
		/// <summary>
		/// The two labels are stored apart from the two edge monikers and are read in the same
		/// from/to order.
		/// </summary>
		internal string fromLabel;
		internal string toLabel;
		public void Deserialize(Runtime::SerializationInfo info, Runtime::StreamingContext context)
		{
			// Each GetValue call fills one out field from the entry with the matching key; the
			// four reads do not depend on each other's results.
			GetValue(info, "fromEdgeMoniker", out fromEdgeMoniker);
			GetValue(info, "toEdgeMoniker", out toEdgeMoniker);
			GetValue(info, "fromLabel", out fromLabel);
			GetValue(info, "toLabel", out toLabel);
		}
	

		public void SetObjectData(object obj)
		{
			((BetweenFeatureDef)obj).SetObjectData(this);
		}


		public object GetRealObject()
		{
			if (def is null)
				def = new BetweenFeatureDef(this);
			return def;
		}
	}

	// Deserialization proxy for DatumTargetSetFeatureDef.
	class DatumTargetSetFeatureDef_v1 : DeserializationProxy, IDeserializationProxy, Xml::IHasXmlUnknownData // Used by: DatumTargetSetFeatureDef
	{
	
		private DatumTargetSetFeatureDef def;
		/// <summary>
		/// Array of datum target monikers, read as a whole from the single "datumTargetsMonikers"
		/// entry.
		/// </summary>
		internal IMoniker<IDatumTarget>[] datumTargetsMonikers;
		public void Deserialize(Runtime::SerializationInfo info, Runtime::StreamingContext context)
		{
			GetValue(info, "datumTargetsMonikers", out datumTargetsMonikers);
		}
	

		public void SetObjectData(object obj)
		{
			((DatumTargetSetFeatureDef)obj).SetObjectData(this);
		}


		public object GetRealObject()
		{
			if (def is null)
				def = new DatumTargetSetFeatureDef(this);
			return def;
		}
	}

	// Deserialization proxy for MeshDef.
	class MeshDef_v1 : DeserializationProxy, IDeserializationProxy, Xml::IHasXmlUnknownData // Used by: MeshDef
	{
	
		private MeshDef def;
		/// <summary>
		/// A nullable color, so the mesh can tell an unset color from any real Color value;
		/// edgecolor follows the same pattern.
		/// </summary>
		internal Color? color;
		internal Color? edgecolor;
		internal Matrix transform;

		/// <summary>
		/// Nullable, unlike renderingStyle and finishStyle, so an absent fill style remains
		/// distinct from every enum value.
		/// </summary>
		internal ExtensibleEnum<FillStyle>? fillStyle;

		internal ExtensibleEnum<RenderingStyle> renderingStyle;
	
		internal ExtensibleEnum<FinishStyle> finishStyle;

		internal ObjectId materialId;
	
		[Obsolete]
		internal bool connected;

		[Obsolete]
		internal bool? solid;

		internal Pair<int, ColorValue>[] colors;
	
		/// <summary>
		/// Reads all mesh settings, then adjusts finishStyle before MeshDef ever sees this proxy.
		/// </summary>
		public void Deserialize(Runtime::SerializationInfo info, Runtime::StreamingContext context)
		{
			GetValue(info, "color", out color);
			GetValue(info, "edgecolor", out edgecolor);
			GetValue(info, "transform", out transform);
			GetValue(info, "renderingStyle", out renderingStyle);
			GetValue(info, "fillStyle", out fillStyle);
			GetValue(info, "finishStyle", out finishStyle);
			GetValue(info, "materialId", out materialId);
			// The comparison converts FinishStyle.NotSet to the extensible enum; a stored NotSet
			// becomes Medium, so MeshDef never receives NotSet. For example, data holding NotSet
			// ends up with finishStyle equal to Medium.
			if (finishStyle == FinishStyle.NotSet)
				finishStyle = FinishStyle.Medium;
			// Read after the finish-style adjustment; the order does not matter here because
			// colors and finishStyle are independent fields.
			GetValue(info, "colors", out colors);
		}
	

		public void SetObjectData(object obj)
		{
			((MeshDef)obj).SetObjectData(this);
		}


		public object GetRealObject()
		{
			if (def is null)
				def = new MeshDef(this);
			return def;
		}
	}

	// Deserialization proxy for SheetMetalPanelBendDef.
	class SheetMetalPanelBendDef_v1 : DeserializationProxy, IDeserializationProxy, Xml::IHasXmlUnknownData // Used by: SheetMetalPanelBendDef
	{
	
		private SheetMetalPanelBendDef def;
		/// <summary>
		/// Face and edge monikers arrive as two separate arrays; nothing here checks that their
		/// lengths match.
		/// </summary>
		internal IMoniker<INominalFace>[] faces;
		internal IMoniker<INominalEdge>[] edges;
		/// <summary>
		/// Plain bool read from the "reversed" entry.
		/// </summary>
		internal bool reversed;
		public void Deserialize(Runtime::SerializationInfo info, Runtime::StreamingContext context)
		{
			GetValue(info, "faces", out faces);
			GetValue(info, "edges", out edges);
			GetValue(info, "reversed", out reversed);
		}
	

		public void SetObjectData(object obj)
		{
			((SheetMetalPanelBendDef)obj).SetObjectData(this);
		}


		public object GetRealObject()
		{
			if (def is null)
				def = new SheetMetalPanelBendDef(this);
			return def;
		}
	}

	// Deserialization proxy for SpecialResultsBodyTableDef.
	class SpecialResultsBodyTableDef_v2 : DeserializationProxy, IDeserializationProxy, Xml::IHasXmlUnknownData // Used by: SpecialResultsBodyTableDef
	{
		/// <summary>
		/// Named realObject rather than def, but it follows the same build-once caching used by the
		/// other proxies.
		/// </summary>
		private SpecialResultsBodyTableDef realObject;
		/// <summary>
		/// Each entry pairs an evaluation moniker with a uint value; the entries stay in the order
		/// read from storage.
		/// </summary>
		internal KeyValuePair<IMoniker<IEvaluation>, uint>[] bodyTable;


	

		/// <summary>
		/// The attribute tags this field with a release constant from BuildVersion; Deserialize
		/// still reads it from the "materialCache" entry.
		/// </summary>
		[XmlObsoleteField(BuildVersion.MajorReleaseVersions.Release8Dev3)]
		internal KeyValuePair<Pair<string, int>, Pair<string, Pair<double, string>>>[] materialCache;

		/// <summary>
		/// Used when stored data is already in the v2 shape: an empty proxy that Deserialize then
		/// fills.
		/// </summary>
		public SpecialResultsBodyTableDef_v2()
		{
		}

		/// <summary>
		/// Builds a v2 proxy from a v1 proxy that has already been deserialized. Only bodyTable is
		/// copied, because the two versions give materialCache different key types.
		/// </summary>
		public SpecialResultsBodyTableDef_v2(SpecialResultsBodyTableDef_v1 old)
		{
			// Requires old.bodyTable to be non-null; a null array throws here. A new array is
			// allocated, so the v2 proxy does not share storage with the v1 proxy.
			bodyTable = new KeyValuePair<IMoniker<IEvaluation>, uint>[old.bodyTable.Length];
			// Copies entry by entry in the same order. For example, three v1 entries become three
			// v2 entries at indexes 0 to 2 with the same keys and values.
			for (int i = 0; i < old.bodyTable.Length; i++)
				bodyTable[i] = new KeyValuePair<IMoniker<IEvaluation>, uint>(old.bodyTable[i].Key, old.bodyTable[i].Value);
		}

		public void Deserialize(Runtime::SerializationInfo info, Runtime::StreamingContext context)
		{
			// The direct v2 path reads both entries itself instead of taking them from an older
			// proxy.
			GetValue(info, "bodyTable", out bodyTable);
			GetValue(info, "materialCache", out materialCache);
		}
	

		public void SetObjectData(object obj)
		{
			((SpecialResultsBodyTableDef)obj).SetObjectData(this);
		}


		public object GetRealObject()
		{
			if (realObject is null)
				realObject = new SpecialResultsBodyTableDef(this);
			return realObject;
		}
	}

	// Deserialization proxy for SpecialResultsBodyTableDef.
	class SpecialResultsBodyTableDef_v1 : DeserializationProxy, IDeserializationProxy, Xml::IHasXmlUnknownData // Used by: SpecialResultsBodyTableDef
	{
	
		/// <summary>
		/// Set only at the end of Deserialize; SetObjectData and GetRealObject fail with a null
		/// reference if either runs before Deserialize.
		/// </summary>
		private SpecialResultsBodyTableDef_v2 newVersion;
		internal KeyValuePair<IMoniker<IEvaluation>, uint>[] bodyTable;


	

		[XmlObsoleteField(BuildVersion.MajorReleaseVersions.Release8Dev3)]
		internal KeyValuePair<string, Pair<string, Pair<double, string>>>[] materialCache;

		public void Deserialize(Runtime::SerializationInfo info, Runtime::StreamingContext context)
		{
			GetValue(info, "bodyTable", out bodyTable);
			GetValue(info, "materialCache", out materialCache);
			// Must follow both reads, because the v2 constructor reads this proxy's bodyTable. Any
			// later change to this proxy's fields does not reach newVersion.
			newVersion = new SpecialResultsBodyTableDef_v2(this);
		}
	

		public void SetObjectData(object obj)
		{
			// Forwards to the v2 proxy, so SpecialResultsBodyTableDef only ever receives a v2
			// proxy.
			newVersion.SetObjectData(obj);
		}


		public object GetRealObject()
		{
			// Returns the v2 proxy's cached object, so every call after Deserialize yields the
			// same SpecialResultsBodyTableDef.
			return newVersion.GetRealObject();
		}
	}

	// Deserialization proxy for SpecialResultsFaceTableDef.
	class SpecialResultsFaceTableDef_v1 : DeserializationProxy, IDeserializationProxy, Xml::IHasXmlUnknownData // Used by: SpecialResultsFaceTableDef
	{
		private SpecialResultsFaceTableDef realObject;
		/// <summary>
		/// Same pair shape as the body table, but read from the "faceTable" entry.
		/// </summary>
		internal KeyValuePair<IMoniker<IEvaluation>, uint>[] faceTable;
		public void Deserialize(Runtime::SerializationInfo info, Runtime::StreamingContext context)
		{
			GetValue(info, "faceTable", out faceTable);
		}
	

		public void SetObjectData(object obj)
		{
			((SpecialResultsFaceTableDef)obj).SetObjectData(this);
		}


		public object GetRealObject()
		{
			if (realObject is null)
				realObject = new SpecialResultsFaceTableDef(this);
			return realObject;
		}
	}

	// Deserialization proxy for TracelineDef.
	class TracelineDef_v1 : DeserializationProxy, IDeserializationProxy, Xml::IHasXmlUnknownData // Used by: TracelineDef
	{
	
		private TracelineDef def;
		internal Color? color;
		/// <summary>
		/// Stored segments read as one array entry.
		/// </summary>
		internal LineSegment[] overrideSegments;
		internal IMoniker<INominalFace> firstReferenceMoniker;
		internal IMoniker<INominalFace> secondReferenceMoniker;
		/// <summary>
		/// Each segment length is nullable, so an absent length stays distinct from 0.0. The
		/// first/second and second-to-last/last fields cover both ends of the line separately.
		/// </summary>
		internal double? firstSegmentLength;
		internal double? secondSegmentLength;
		internal double? secondToLastSegmentLength;
		internal double? lastSegmentLength;
		/// <summary>
		/// Nullable ints, so the real TracelineDef can tell an absent extreme-point value from
		/// index 0.
		/// </summary>
		internal int? firstSegmentExtremePoint;
		internal int? lastSegmentExtremePoint;
		/// <summary>
		/// Guids read as one array from the "notAffiliatedWith" entry.
		/// </summary>
		internal Guid[] notAffiliatedWith;
		public void Deserialize(Runtime::SerializationInfo info, Runtime::StreamingContext context)
		{
			GetValue(info, "color", out color);
			GetValue(info, "overrideSegments", out overrideSegments);
			GetValue(info, "firstReferenceMoniker", out firstReferenceMoniker);
			GetValue(info, "secondReferenceMoniker", out secondReferenceMoniker);
			GetValue(info, "firstSegmentLength", out firstSegmentLength);
			GetValue(info, "secondSegmentLength", out secondSegmentLength);
			GetValue(info, "secondToLastSegmentLength", out secondToLastSegmentLength);
			GetValue(info, "lastSegmentLength", out lastSegmentLength);
			GetValue(info, "firstSegmentExtremePoint", out firstSegmentExtremePoint);
			GetValue(info, "lastSegmentExtremePoint", out lastSegmentExtremePoint);
			GetValue(info, "notAffiliatedWith", out notAffiliatedWith);
		}
	

		public void SetObjectData(object obj)
		{
			((TracelineDef)obj).SetObjectData(this);
		}


		public object GetRealObject()
		{
			if (def is null)
				def = new TracelineDef(this);
			return def;
		}
	}

	// Deserialization proxy for NominalHoleDef.
	class NominalHoleDef_v1 : DeserializationProxy, IDeserializationProxy, Xml::IHasXmlUnknownData // Used by: NominalHoleDef
	{
	
		private NominalHoleDef def;
		/// <summary>
		/// The alternate frame is read as a whole object rather than through a moniker, unlike
		/// referenceFace and faces.
		/// </summary>
		internal IFrame alternateReferenceFrame;
		internal IMoniker<INominalFace> referenceFace;
		internal ParamUV uv;
		internal Point3D point;
		internal IMoniker<INominalFace>[] faces;
		internal string seriesName;
		internal string fastenerName;
		internal ExtensibleEnum<HoleFit>? holeFit;
		/// <summary>
		/// Unlike the other hole dimensions, the diameter is not nullable, so it always carries a
		/// number, with 0.0 when the stored value is zero.
		/// </summary>
		internal double holeDiameter;
		internal string drillSize;
		internal double? holeDepth;
		internal double? counterboreDepth;
		internal double? counterboreDiameter;
		internal double? countersinkAngle;
		internal double? countersinkDiameter;
		internal double? drillPointAngle;
		internal ExtensibleEnum<HoleDepthMeasurementType>? depthMeasurement;
		internal double? tapDepth;
		internal bool cosmeticThread;
		/// <summary>
		/// Nineteen independent reads, one per field; the order has no effect because no read
		/// depends on another.
		/// </summary>
		public void Deserialize(Runtime::SerializationInfo info, Runtime::StreamingContext context)
		{
			GetValue(info, "alternateReferenceFrame", out alternateReferenceFrame);
			GetValue(info, "referenceFace", out referenceFace);
			GetValue(info, "uv", out uv);
			GetValue(info, "point", out point);
			GetValue(info, "faces", out faces);
			GetValue(info, "seriesName", out seriesName);
			GetValue(info, "fastenerName", out fastenerName);
			GetValue(info, "holeFit", out holeFit);
			GetValue(info, "holeDiameter", out holeDiameter);
			GetValue(info, "drillSize", out drillSize);
			GetValue(info, "holeDepth", out holeDepth);
			GetValue(info, "counterboreDepth", out counterboreDepth);
			GetValue(info, "counterboreDiameter", out counterboreDiameter);
			GetValue(info, "countersinkAngle", out countersinkAngle);
			GetValue(info, "countersinkDiameter", out countersinkDiameter);
			GetValue(info, "drillPointAngle", out drillPointAngle);
			// Nullable extensible enum, so a hole with no depth-measurement mode stays
			// distinguishable from every defined mode.
			GetValue(info, "depthMeasurement", out depthMeasurement);
			GetValue(info, "tapDepth", out tapDepth);
			GetValue(info, "cosmeticThread", out cosmeticThread);
		}
	

		public void SetObjectData(object obj)
		{
			((NominalHoleDef)obj).SetObjectData(this);
		}


		public object GetRealObject()
		{
			if (def is null)
				def = new NominalHoleDef(this);
			return def;
		}
	}

	// Deserialization proxy for NominalCompositeCurveDef.
	class NominalCompositeCurveDef_v1 : DeserializationProxy, IDeserializationProxy, Xml::IHasXmlUnknownData // Used by: NominalCompositeCurveDef
	{
	
		private NominalCompositeCurveDef def;
		/// <summary>
		/// Monikers of the curves that make up the composite, followed by two plain doubles read
		/// from the "start" and "end" keys.
		/// </summary>
		internal IMoniker<IEvaluation>[] trimmedCurveMonikers;
		internal  double start;
		internal  double end;
		public void Deserialize(Runtime::SerializationInfo info, Runtime::StreamingContext context)
		{
			GetValue(info, "trimmedCurveMonikers", out trimmedCurveMonikers);
			GetValue(info, "start", out start);
			GetValue(info, "end", out end);
		}

		public void SetObjectData(object obj)
		{
			((NominalCompositeCurveDef)obj).SetObjectData(this);
		}


		public object GetRealObject()
		{
			if (def is null)
				def = new NominalCompositeCurveDef(this);
			return def;
		}
	}

	// Deserialization proxy for NominalThreadDef.
	class NominalThreadDef_v1 : DeserializationProxy, IDeserializationProxy, Xml::IHasXmlUnknownData // Used by: NominalThreadDef
	{
		/// <summary>
		/// The attribute tags the field with a release constant. It starts at 0 and is then
		/// assigned by the first read in Deserialize.
		/// </summary>
		[XmlIntroducedIn(BuildVersion.MajorReleaseVersions.RV150)]
		internal int createdInVersion = 0;



		/// <summary>
		/// Assigning NominalThreadType.Custom relies on the enum converting implicitly to
		/// ExtensibleEnum&lt;NominalThreadType&gt;.
		/// </summary>
		internal ExtensibleEnum<NominalThreadType> effectiveThreadType = NominalThreadType.Custom;
	
	
		/// <summary>
		/// Both update-state ids start as ObjectId.Empty and are read from their own keys near the
		/// end of Deserialize.
		/// </summary>
		internal ObjectId lastThreadedBodyUpdateState = ObjectId.Empty;
		internal ObjectId lastUpdateState = ObjectId.Empty;
		private NominalThreadDef def;
		internal double? depth;
		internal INominalThreadSizeChoice sizeChoice;
		internal bool isSatisfied;
	
		internal double effectiveOffset;
		internal Point3D? startPointForDepth;
		/// <summary>
		/// Read together with sizeChoice, as separate entries under separate keys.
		/// </summary>
		internal INominalThreadSizeChoiceFallbackData sizeChoiceFallbackData;

		internal ISolidBody outerShellBody;
	
		internal ThreadReferenceGeometry[] threadGeometryCandidates;
		internal IMoniker<INominalEdge> lastThreadedEdge;
		internal IMoniker<INominalFace> lastThreadedFace;


		/// <summary>
		/// Three lookup tables stored as key/value arrays; each array keeps its stored order and
		/// nothing here checks keys for duplicates.
		/// </summary>
		internal KeyValuePair<IMoniker<IEvaluation>, NominalThreadFaceIndex>[] faceIndices;
		internal KeyValuePair<IMoniker<IEvaluation>, NominalThreadEdgeIndex>[] edgeIndices;
		internal KeyValuePair<IMoniker<INominalFace>, BoxUV>[] threadedFaces;
		/// <summary>
		/// Reads every thread field from its own key, except outerShellBody.
		/// </summary>
		public void Deserialize(Runtime::SerializationInfo info, Runtime::StreamingContext context)
		{
			// Read first, though nothing later in this method depends on its value.
			GetValue(info, "createdInVersion", out createdInVersion);
			GetValue(info, "depth", out depth);
			GetValue(info, "sizeChoice", out sizeChoice);
			GetValue(info, "isSatisfied", out isSatisfied);
			GetValue(info, "effectiveThreadType", out effectiveThreadType);
			GetValue(info, "effectiveOffset", out effectiveOffset);
			GetValue(info, "sizeChoiceFallbackData", out sizeChoiceFallbackData);
			GetValue(info, "threadGeometryCandidates", out threadGeometryCandidates);
			GetValue(info, "lastThreadedEdge", out lastThreadedEdge);
			GetValue(info, "lastThreadedFace", out lastThreadedFace);
			GetValue(info, "faceIndices", out faceIndices);
			GetValue(info, "edgeIndices", out edgeIndices);
			GetValue(info, "threadedFaces", out threadedFaces);
			GetValue(info, "lastThreadedBodyUpdateState", out lastThreadedBodyUpdateState);
			GetValue(info, "lastUpdateState", out lastUpdateState);
			// A nullable point, read last; absent data and an actual origin point remain
			// distinguishable.
			GetValue(info, "startPointForDepth", out startPointForDepth);
		}
	

		public void SetObjectData(object obj)
		{
			((NominalThreadDef)obj).SetObjectData(this);
		}


		public object GetRealObject()
		{
			if (def is null)
				def = new NominalThreadDef(this);
			return def;
		}
	}

	// Deserialization proxy for ComponentPatternMemberDef.
	class ComponentPatternMemberDef_v1 : DeserializationProxy, IDeserializationProxy, Xml::IHasXmlUnknownData // Used by: ComponentPatternMemberDef
	{
		/// <summary>
		/// Cached like the other proxies, under the name realObject.
		/// </summary>
		private ComponentPatternMemberDef realObject;
	

		/// <summary>
		/// Reads no entries, so ComponentPatternMemberDef gets no field values from this proxy.
		/// </summary>
		public void Deserialize(Runtime::SerializationInfo info, Runtime::StreamingContext context)
		{
		}
	

		public void SetObjectData(object obj)
		{
			((ComponentPatternMemberDef)obj).SetObjectData(this);
		}


		public object GetRealObject()
		{
			// Builds from a proxy with no fields; the definition's constructor gets only the proxy
			// itself.
			if (realObject is null)
				realObject = new ComponentPatternMemberDef(this);
			return realObject;
		}
	}

	// Deserialization proxy for CurveTransformGeneratorDef.
	class CurveTransformGeneratorDef_v1 : DeserializationProxy, IDeserializationProxy, Xml::IHasXmlUnknownData // Used by: CurveTransformGeneratorDef
	{
	
		private CurveTransformGeneratorDef def;
		/// <summary>
		/// A bool read from its own key, next to the moniker array of guide faces.
		/// </summary>
		internal bool maintainOrientation;
		internal IMoniker<INominalFace>[] guideFaceMonikers;
		public void Deserialize(Runtime::SerializationInfo info, Runtime::StreamingContext context)
		{
			GetValue(info, "maintainOrientation", out maintainOrientation);
			GetValue(info, "guideFaceMonikers", out guideFaceMonikers);
		}
	

		public void SetObjectData(object obj)
		{
			((CurveTransformGeneratorDef)obj).SetObjectData(this);
		}


		public object GetRealObject()
		{
			if (def is null)
				def = new CurveTransformGeneratorDef(this);
			return def;
		}
	}

	// Deserialization proxy for EvaluationPatternDef.
	class EvaluationPatternDef_v1 : DeserializationProxy, IDeserializationProxy, Xml::IHasXmlUnknownData // Used by: EvaluationPatternDef
	{
		private EvaluationPatternDef def;
		/// <summary>
		/// The lightweight flag and the PatternBase object are read under their own keys and passed
		/// on together to EvaluationPatternDef.
		/// </summary>
		internal bool isLightweight;
		internal PatternBase patternBase;
		public void Deserialize(Runtime::SerializationInfo info, Runtime::StreamingContext context)
		{
			GetValue(info, "isLightweight", out isLightweight);
			GetValue(info, "patternBase", out patternBase);
		}
	

		public void SetObjectData(object obj)
		{
			((EvaluationPatternDef)obj).SetObjectData(this);
		}


		public object GetRealObject()
		{
			if (def is null)
				def = new EvaluationPatternDef(this);
			return def;
		}
	}

	// Deserialization proxy for EvaluationPatternMemberDef.
	class EvaluationPatternMemberDef_v1 : DeserializationProxy, IDeserializationProxy, Xml::IHasXmlUnknownData // Used by: EvaluationPatternMemberDef
	{
		/// <summary>
		/// The target type is referred to through Commands everywhere in this class, including the
		/// cast and the constructor call below.
		/// </summary>
		private Commands.EvaluationPatternMemberDef def;
		internal Matrix transform;
		internal IMoniker<IEvaluation>[] evaluationMonikers;
		public void Deserialize(Runtime::SerializationInfo info, Runtime::StreamingContext context)
		{
			// The member's transform matrix is read before its moniker array; the two reads do not
			// depend on each other.
			GetValue(info, "transform", out transform);
			GetValue(info, "evaluationMonikers", out evaluationMonikers);
		}
	

		public void SetObjectData(object obj)
		{
			((Commands.EvaluationPatternMemberDef)obj).SetObjectData(this);
		}


		public object GetRealObject()
		{
			// Builds the Commands.EvaluationPatternMemberDef once from this proxy; later calls
			// return that same instance.
			if (def is null)
				def = new Commands.EvaluationPatternMemberDef(this);
			return def;
		}
	}

}
