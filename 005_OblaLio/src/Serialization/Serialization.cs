/*
 * Deserialization proxies, one per analysis mesh definition type, each restoring that type's saved
 * fields by name. Deserialize copies named entries from the SerializationInfo into internal
 * fields. GetRealObject constructs the real definition from the proxy on its first call and
 * returns the cached instance afterwards. SetObjectData hands the proxy to a definition's own
 * SetObjectData. Deserialize has to run first, because until then every array field is null and
 * every number or flag is zero or false. Lookup tables are held as arrays of key-value pairs keyed
 * by ExtensibleEnum, not as dictionaries.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
    /// <summary>
    /// Restores a beam size control, whose only saved data is its list of beam monikers.
    /// </summary>
    internal class AnalysisMeshBeamSizeControlDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {

        /// <summary>
        /// Stays null until the first GetRealObject call, so each proxy yields a single definition
        /// instance.
        /// </summary>
        private OblaLio.AnalysisMeshBeamSizeControlDef def;

        internal IMoniker<IBeam>[] beams;

        public void Deserialize(
            SerializationInfo info,
            StreamingContext context)
        {
            DeserializationProxy.GetValue<IMoniker<IBeam>[]>(info, "beams", out beams);
        }

        /// <summary>
        /// obj is cast directly, so it must be a non-null AnalysisMeshBeamSizeControlDef; any other
        /// type throws InvalidCastException.
        /// </summary>
        public void SetObjectData(object obj)
        {
            ((AnalysisMeshBeamSizeControlDef)obj).SetObjectData(this);
        }

        /// <summary>
        /// Builds the definition from this proxy once; the null test makes later calls return that
        /// same object.
        /// </summary>
        public object GetRealObject()
        {
            if (this.def == null)
            {
                this.def = new OblaLio.AnalysisMeshBeamSizeControlDef(this);
            }
            return this.def;
        }
    }

    /// <summary>
    /// Restores beam body mesh settings: beam monikers, body diagonal, default value table and
    /// per-parameter user-modified flags, plus isUnlinked under legacy behavior.
    /// </summary>
    internal class AnalysisMeshBeamBodySettingsDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        private OblaLio.AnalysisMeshBeamBodySettingsDef def;

        internal IMoniker<IBeam>[] beams;

        /// <summary>
        /// Remains false unless the legacy branch in Deserialize reads it.
        /// </summary>
        internal bool isUnlinked;

        internal double bodyDiagonal;

        /// <summary>
        /// Each pair maps one settings parameter to its default value; three parameters give three
        /// pairs.
        /// </summary>
        internal KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>[] defaultsMap;

        /// <summary>
        /// Pairs each settings parameter with its user-modified flag.
        /// </summary>
        internal KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool>[] propertyModifiedMap;

        public void Deserialize(
            SerializationInfo info,
            StreamingContext context)
        {
            DeserializationProxy.GetValue<IMoniker<IBeam>[]>(info, "beams", out beams);
            // isUnlinked is read only when LegacyBehavior.IsLegacy(1.315) returns true; otherwise
            // the entry is not read and the field keeps false.
            if (LegacyBehavior.IsLegacy(1.315))
                DeserializationProxy.GetValue(info, "isUnlinked", out this.isUnlinked);
            DeserializationProxy.GetValue(info, "bodyDiagonal", out bodyDiagonal);
            DeserializationProxy.GetValue<KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>[]>(info, "defaultsMap", out defaultsMap);
            DeserializationProxy.GetValue<KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool>[]>(info, "propertyModifiedMap", out propertyModifiedMap);
        }

        /// <summary>
        /// A null obj returns with no effect, because casting null succeeds and the check below
        /// catches it; an object of another type throws InvalidCastException at the cast.
        /// </summary>
        public void SetObjectData(object obj)
        {
            AnalysisMeshBeamBodySettingsDef def = (OblaLio.AnalysisMeshBeamBodySettingsDef)obj;
            if (def == null)
            {
                return;
            }
            def.SetObjectData(this);
        }

        public object GetRealObject()
        {
            // The null-coalescing assignment gives the same build-once caching as the if-form used
            // by other proxies.
            return this.def ?? (this.def = new OblaLio.AnalysisMeshBeamBodySettingsDef(this));
        }
    }
    /// <summary>
    /// Restores an edge mesh control from its saved edge monikers.
    /// </summary>
    internal class AnalysisMeshEdgeControlDef_v1 : DeserializationProxy , IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {

        private OblaLio.AnalysisMeshEdgeControlDef def;

        internal IMoniker<INominalEdge>[] edges;

        public void Deserialize(
            SerializationInfo info,
            StreamingContext context)
        {
            DeserializationProxy.GetValue<IMoniker<INominalEdge>[]>(info, "edges", out edges);
        }

        /// <summary>
        /// Direct cast: obj must be a non-null AnalysisMeshEdgeControlDef.
        /// </summary>
        public void SetObjectData(object obj)
        {
            ((AnalysisMeshEdgeControlDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (this.def == null)
            {
                this.def = new OblaLio.AnalysisMeshEdgeControlDef(this);
            }
            return this.def;
        }
    }

    /// <summary>
    /// Restores a face mesh control; same layout as the edge control proxy, with face monikers in
    /// place of edges.
    /// </summary>
    internal class AnalysisMeshFaceControlDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {

        private OblaLio.AnalysisMeshFaceControlDef def;

        internal IMoniker<INominalFace>[] faces;

        public void Deserialize(
            SerializationInfo info,
            StreamingContext context)
        {
            DeserializationProxy.GetValue<IMoniker<INominalFace>[]>(info, "faces", out faces);
        }

        /// <summary>
        /// Direct cast: obj must be a non-null AnalysisMeshFaceControlDef.
        /// </summary>
        public void SetObjectData(object obj)
        {
            ((AnalysisMeshFaceControlDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (this.def == null)
            {
                this.def = new OblaLio.AnalysisMeshFaceControlDef(this);
            }
            return this.def;
        }
    }
    /// <summary>
    /// Restores a boundary layers control, which refers to faces, edges and secondary selections.
    /// </summary>
    internal class AnalysisMeshBoundaryLayersControlDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        private OblaLio.AnalysisMeshBoundaryLayersControlDef def;

        internal IMoniker<INominalFace>[] faces;

        internal IMoniker<INominalEdge>[] edges;

        /// <summary>
        /// Typed as IEvaluation monikers, so the entries are not limited to one entity kind.
        /// </summary>
        internal IMoniker<IEvaluation>[] secondarySelections;

        public void Deserialize(
            SerializationInfo info,
            StreamingContext context)
        {
            DeserializationProxy.GetValue<IMoniker<INominalFace>[]>(info, "faces", out faces);
            DeserializationProxy.GetValue<IMoniker<INominalEdge>[]>(info, "edges", out edges);
            DeserializationProxy.GetValue<IMoniker<IEvaluation>[]>(info, "secondarySelections", out secondarySelections);
        }

        public void SetObjectData(object obj)
        {
            ((OblaLio.AnalysisMeshBoundaryLayersControlDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            return this.def ?? (this.def = new OblaLio.AnalysisMeshBoundaryLayersControlDef(this));
        }
    }
    /// <summary>
    /// Restores a face style control: its faces and three separate vertex lists for side, corner
    /// and end vertices, each read from its own entry.
    /// </summary>
    internal class AnalysisMeshFaceStyleControlDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {

        private OblaLio.AnalysisMeshFaceStyleControlDef def;

        internal IMoniker<INominalFace>[] faces;

        internal IMoniker<IEdgePoint>[] sideVertices;

        internal IMoniker<IEdgePoint>[] cornerVertices;

        internal IMoniker<IEdgePoint>[] endVertices;

        public void Deserialize(
            SerializationInfo info,
            StreamingContext context)
        {
            DeserializationProxy.GetValue<IMoniker<INominalFace>[]>(info, "faces", out faces);
            DeserializationProxy.GetValue<IMoniker<IEdgePoint>[]>(info, "sideVertices", out sideVertices);
            DeserializationProxy.GetValue<IMoniker<IEdgePoint>[]>(info, "cornerVertices", out cornerVertices);
            DeserializationProxy.GetValue<IMoniker<IEdgePoint>[]>(info, "endVertices", out endVertices);
        }

        /// <summary>
        /// Direct cast: obj must be a non-null AnalysisMeshFaceStyleControlDef.
        /// </summary>
        public void SetObjectData(object obj)
        {
            ((AnalysisMeshFaceStyleControlDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (this.def == null)
            {
                this.def = new OblaLio.AnalysisMeshFaceStyleControlDef(this);
            }
            return this.def;
        }
    }
    /// <summary>
    /// Restores a match control, which keeps two face lists under the keys highfaces and lowfaces,
    /// along with axis and vertex selections typed as IEvaluation monikers.
    /// </summary>
    internal class AnalysisMeshMatchControlDef_v1 : DeserializationProxy , IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {

        private OblaLio.AnalysisMeshMatchControlDef def;

        internal IMoniker<INominalFace>[] highfaces;

        internal IMoniker<INominalFace>[] lowfaces;

        internal IMoniker<IEvaluation>[] axisCollection;

        internal IMoniker<IEvaluation>[] vertexCollection;

        public void Deserialize(
            SerializationInfo info,
            StreamingContext context)
        {
            DeserializationProxy.GetValue<IMoniker<INominalFace>[]>(info, "highfaces", out highfaces);
            DeserializationProxy.GetValue<IMoniker<INominalFace>[]>(info, "lowfaces", out lowfaces);
            DeserializationProxy.GetValue<IMoniker<IEvaluation>[]>(info, "axisCollection", out axisCollection);
            DeserializationProxy.GetValue<IMoniker<IEvaluation>[]>(info, "vertexCollection", out vertexCollection);
        }

        public void SetObjectData(object obj)
        {
            ((AnalysisMeshMatchControlDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            // Uses def without the this qualifier, but it is the same field returned below.
            if (def == null)
            {
                def = new OblaLio.AnalysisMeshMatchControlDef(this);
            }
            return this.def;
        }
    }
    /// <summary>
    /// Restores an analysis mesh aspect definition, whose only saved value is its part id.
    /// </summary>
    internal class AnalysisMeshAspectDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        private OblaLio.AnalysisMeshAspectDef def;

        internal uint partid;

        public void Deserialize(
            SerializationInfo info,
            StreamingContext context)
        {
            // Read as uint, matching the uint PartId on IAnalysisMeshAspectDef.
            DeserializationProxy.GetValue<uint>(info, "partid", out partid);
        }

        public void SetObjectData(object obj)
        {
            ((AnalysisMeshAspectDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (this.def == null)
            {
                this.def = new OblaLio.AnalysisMeshAspectDef(this);
            }
            return this.def;
        }
    }

    /// <summary>
    /// Proxy for saved body settings; besides the shared tables it restores sweep source faces,
    /// suppressed edges and protected edges.
    /// </summary>
    internal class AnalysisMeshBodySettingsDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        private OblaLio.AnalysisMeshBodySettingsDef def;

        /// <summary>
        /// Body monikers take the place of the beam monikers in the beam body proxy; the next four
        /// fields share that proxy's layout.
        /// </summary>
        internal IMoniker<INominalBody>[] bodies;

        internal bool isUnlinked;

        internal double bodyDiagonal;

        internal KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>[] defaultsMap;

        internal KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool>[] propertyModifiedMap;

        internal IMoniker<INominalFace>[] sweepSourceFaces;

        internal IMoniker<INominalEdge>[] suppressedEdges;

        internal IMoniker<INominalEdge>[] protectedEdges;

        public void Deserialize(
            SerializationInfo info,
            StreamingContext context)
        {
            DeserializationProxy.GetValue<IMoniker<INominalBody>[]>(info, "bodies", out bodies);
            // Same legacy-only read of isUnlinked as the beam body proxy.
            if (LegacyBehavior.IsLegacy(1.315))
                DeserializationProxy.GetValue(info, "isUnlinked", out this.isUnlinked);
            DeserializationProxy.GetValue(info, "bodyDiagonal", out bodyDiagonal);
            DeserializationProxy.GetValue<KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>[]>(info, "defaultsMap", out defaultsMap);
            DeserializationProxy.GetValue<KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool>[]>(info, "propertyModifiedMap", out propertyModifiedMap);
            DeserializationProxy.GetValue<IMoniker<INominalFace>[]>(info, "sweepSourceFaces", out sweepSourceFaces);
            DeserializationProxy.GetValue<IMoniker<INominalEdge>[]>(info, "suppressedEdges", out suppressedEdges);
            // TryGetValue so that files saved before protected edges were written still load.
            SerializationInfoHelper.TryGetValue<IMoniker<INominalEdge>[]>(info, "protectedEdges", out protectedEdges);
        }

        public void SetObjectData(object obj)
        {
            AnalysisMeshBodySettingsDef def = (OblaLio.AnalysisMeshBodySettingsDef)obj;
            // Same null-tolerant handoff as the other settings proxies.
            if (def == null)
            {
                return;
            }
            def.SetObjectData(this);
        }

        /// <summary>
        /// Build-once caching of the body settings definition.
        /// </summary>
        public object GetRealObject()
        {
            return this.def ?? (this.def = new OblaLio.AnalysisMeshBodySettingsDef(this));
        }
    }

    /// <summary>
    /// Restores face mesh settings, which carry only face monikers and the legacy isUnlinked flag,
    /// with no diagonal or parameter tables.
    /// </summary>
    internal class AnalysisMeshFaceSettingsDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {

        private OblaLio.AnalysisMeshFaceSettingsDef def;

        internal IMoniker<INominalFace>[] faces;

        internal bool isUnlinked;

        public void Deserialize(
            SerializationInfo info,
            StreamingContext context)
        {
            DeserializationProxy.GetValue<IMoniker<INominalFace>[]>(info, "faces", out faces);
            if (LegacyBehavior.IsLegacy(1.315))
                DeserializationProxy.GetValue(info, "isUnlinked", out this.isUnlinked);
        }

        public void SetObjectData(object obj)
        {
            // A null obj returns quietly; another type throws at the cast.
            AnalysisMeshFaceSettingsDef def = (OblaLio.AnalysisMeshFaceSettingsDef)obj;
            if (def == null)
            {
                return;
            }
            def.SetObjectData(this);
        }

        public object GetRealObject()
        {
            return this.def ?? (this.def = new OblaLio.AnalysisMeshFaceSettingsDef(this));
        }
    }
    /// <summary>
    /// Restores edge mesh settings: edge and vertex monikers, suppression and vertex flags, the
    /// body diagonal, parameter tables and a per-edge flag table.
    /// </summary>
    internal class AnalysisMeshEdgeSettingsDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        private OblaLio.AnalysisMeshEdgeSettingsDef def;

        internal IMoniker<INominalEdge>[] edges;

        internal IMoniker<IEdgePoint>[] vertices;

        /// <summary>
        /// isSuppressed and isVertex are read unconditionally, without the legacy gate used for
        /// isUnlinked elsewhere.
        /// </summary>
        internal bool isSuppressed;

        internal bool isVertex;

        internal double bodyDiagonal;

        internal KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>[] defaultsMap;

        internal KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool>[] propertyModifiedMap;

        /// <summary>
        /// Pairs each edge moniker with a flag and is held, like the parameter tables, as an array
        /// of pairs.
        /// </summary>
        internal KeyValuePair<IMoniker<INominalEdge>, bool>[] edgeDictionary;

        public void Deserialize(
            SerializationInfo info,
            StreamingContext context)
        {
            DeserializationProxy.GetValue<IMoniker<INominalEdge>[]>(info, "edges", out edges);
            DeserializationProxy.GetValue<IMoniker<IEdgePoint>[]>(info, "vertices", out vertices);
            DeserializationProxy.GetValue(info, "isSuppressed", out isSuppressed);
            DeserializationProxy.GetValue(info, "isVertex", out isVertex);
            DeserializationProxy.GetValue(info, "bodyDiagonal", out bodyDiagonal);
            DeserializationProxy.GetValue<KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>[]>(info, "defaultsMap", out defaultsMap);
            DeserializationProxy.GetValue<KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool>[]>(info, "propertyModifiedMap", out propertyModifiedMap);
            DeserializationProxy.GetValue<KeyValuePair<IMoniker<INominalEdge>, bool>[]>(info, "edgeDictionary", out edgeDictionary);
        }

        public void SetObjectData(object obj)
        {
            // Same null-tolerant handoff as the other settings proxies.
            AnalysisMeshEdgeSettingsDef def = (OblaLio.AnalysisMeshEdgeSettingsDef)obj;
            if (def == null)
            {
                return;
            }
            def.SetObjectData(this);
        }

        public object GetRealObject()
        {
            return this.def ?? (this.def = new OblaLio.AnalysisMeshEdgeSettingsDef(this));
        }
    }
    /// <summary>
    /// Restores part mesh settings, the only proxy here that keeps a mesh context and value and
    /// flag tables cached per context.
    /// </summary>
    internal class AnalysisMeshPartSettingsDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        private OblaLio.AnalysisMeshPartSettingsDef def;

        internal IMoniker<IPart>[] parts;

        /// <summary>
        /// Part-level counterpart of the bodyDiagonal stored by the body and beam proxies.
        /// </summary>
        internal double partDiagonal;

        internal KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>[] defaultsMap;

        internal KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool>[] propertyModifiedMap;

        /// <summary>
        /// Saved current MeshContext, wrapped in ExtensibleEnum like the parameter keys.
        /// </summary>
        internal ExtensibleEnum<MeshContext> currentContext;

        /// <summary>
        /// Two-level table with one outer pair per MeshContext, each holding that context's
        /// parameter/value pairs; two cached contexts of five parameters each give 2 outer pairs
        /// and 10 inner ones.
        /// </summary>
        internal KeyValuePair<ExtensibleEnum<MeshContext>, KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>[]>[] cachedContextPropertyValuesMap;

        /// <summary>
        /// Same layout as cachedContextPropertyValuesMap, with user-modified flags in place of
        /// values.
        /// </summary>
        internal KeyValuePair<ExtensibleEnum<MeshContext>, KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool>[]>[] cachedContextPropertyModifiedMap;

        public void Deserialize(
            SerializationInfo info,
            StreamingContext context)
        {
            DeserializationProxy.GetValue<IMoniker<IPart>[]>(info, "parts", out parts);
            DeserializationProxy.GetValue(info, "partDiagonal", out partDiagonal);
            DeserializationProxy.GetValue<KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>[]>(info, "defaultsMap", out defaultsMap);
            DeserializationProxy.GetValue<KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool>[]>(info, "propertyModifiedMap", out propertyModifiedMap);
            DeserializationProxy.GetValue<ExtensibleEnum<MeshContext>>(info, "currentContext", out currentContext);
            DeserializationProxy.GetValue<KeyValuePair<ExtensibleEnum<MeshContext>, KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>[]>[]>(info, "cachedContextPropertyValuesMap", out cachedContextPropertyValuesMap);
            DeserializationProxy.GetValue<KeyValuePair<ExtensibleEnum<MeshContext>, KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool>[]>[]>(info, "cachedContextPropertyModifiedMap", out cachedContextPropertyModifiedMap);
        }

        public void SetObjectData(object obj)
        {
            // A null obj returns quietly; another type throws at the cast.
            AnalysisMeshPartSettingsDef def = (OblaLio.AnalysisMeshPartSettingsDef)obj;
            if (def == null)
            {
                return;
            }
            def.SetObjectData(this);
        }

        public object GetRealObject()
        {
            // Build-once caching of the part settings definition.
            return this.def ?? (this.def = new OblaLio.AnalysisMeshPartSettingsDef(this));
        }
    }
}
