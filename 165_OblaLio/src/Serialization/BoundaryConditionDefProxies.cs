/*
 * Defines one deserialization proxy per boundary condition definition type. Each proxy's
 * Deserialize copies named entries from the SerializationInfo into its internal fields.
 * GetRealObject builds the matching definition by passing the proxy itself to that type's
 * constructor. SetObjectData hands the proxy to the target definition's own SetObjectData so the
 * definition can pull the fields across. Proxies with an empty Deserialize read no values of their
 * own, and every proxy caches the definition it creates, so repeated GetRealObject calls on one
 * proxy yield the same instance.
 */
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
    /// <summary>
    /// Reads no named values; the only state it adds is the cached GravityConditionDef it creates.
    /// </summary>
    class GravityConditionDef_v1: DeserializationProxy, IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// Null until the first GetRealObject call; after that it holds the one definition this
        /// proxy returns.
        /// </summary>
        private GravityConditionDef realObject;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }

        /// <summary>
        /// The cast throws InvalidCastException if obj is not a GravityConditionDef, and a null obj
        /// fails on the method call because nothing checks for it.
        /// </summary>
        public void SetObjectData(object obj)
        {
            ((GravityConditionDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            // Lazy creation: the constructor receives this proxy, so a second call does not build
            // a second definition from the same data.
            if (this.realObject == null)
                this.realObject = new GravityConditionDef(this);
            return this.realObject;
        }
    }

    /// <summary>
    /// The only boundary condition proxy here besides the support and nominal proxies that reads
    /// values: an origin moniker and a flag.
    /// </summary>
    class RemoteConditionDef_v1: DeserializationProxy, IXmlUnknownDataEventProvider
    {
        private RemoteConditionDef realObject;
        /// <summary>
        /// Moniker for the evaluation the remote condition takes its origin from, read under the
        /// key originReferenceMoniker.
        /// </summary>
        internal IMoniker<IEvaluation> originReferenceMoniker;
        internal bool keepOriginUpdated;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            // Both keys are string literals that must match the names under which the values were
            // added to the SerializationInfo.
            DeserializationProxy.GetValue<IMoniker<IEvaluation>>(info, "originReferenceMoniker", out this.originReferenceMoniker);
            DeserializationProxy.GetValue<bool>(info, "keepOriginUpdated", out this.keepOriginUpdated);
        }

        public void SetObjectData(object obj)
        {
            ((RemoteConditionDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (this.realObject == null)
                this.realObject = new RemoteConditionDef(this);
            return this.realObject;
        }
    }

    class MassConditionDef_v1: DeserializationProxy, IXmlUnknownDataEventProvider
    {
        private MassConditionDef realObject;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }

        public void SetObjectData(object obj)
        {
            ((MassConditionDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (this.realObject == null)
                this.realObject = new MassConditionDef(this);
            return this.realObject;
        }
    }

    /// <summary>
    /// Reads a single value, the frame, under the key frame.
    /// </summary>
    class SupportConditionDef_v1: DeserializationProxy, IXmlUnknownDataEventProvider
    {
        private SupportConditionDef realObject;
        internal IFrame frame;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            // Generic argument IFrame fixes the type the stored frame entry is read as.
            DeserializationProxy.GetValue<IFrame>(info, "frame", out this.frame);
        }

        public void SetObjectData(object obj)
        {
            ((SupportConditionDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (this.realObject == null)
                this.realObject = new SupportConditionDef(this);
            return this.realObject;
        }
    }

    class FullConvectionConditionDef_v1: DeserializationProxy, IXmlUnknownDataEventProvider
    {
        private FullConvectionConditionDef realObject;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }

        public void SetObjectData(object obj)
        {
            ((FullConvectionConditionDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (this.realObject == null)
                this.realObject = new FullConvectionConditionDef(this);
            return this.realObject;
        }
    }

    class FullConvectionRadiationConditionDef_v1: DeserializationProxy, IXmlUnknownDataEventProvider
    {
        private FullConvectionRadiationConditionDef realObject;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }

        public void SetObjectData(object obj)
        {
            ((FullConvectionRadiationConditionDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (this.realObject == null)
                this.realObject = new FullConvectionRadiationConditionDef(this);
            return this.realObject;
        }
    }

    /// <summary>
    /// Carries the most state of these proxies: ids, locations, face ids, reference monikers, flags
    /// and the owning solution, plus a set of obsolete fields.
    /// </summary>
    class NominalBoundaryConditionDef_v1: DeserializationProxy, IXmlUnknownDataEventProvider
    {
        private NominalBoundaryConditionDef realObject;
        internal uint solutionItemId;
        /// <summary>
        /// Fields marked XmlObsoleteField are still read in Deserialize below, alongside the
        /// current fields.
        /// </summary>
        [XmlObsoleteField(BuildVersion.MajorReleaseVersions.Release222Dev)]
        internal bool isGravity;
        [XmlObsoleteField(BuildVersion.MajorReleaseVersions.Release221Dev)]
        internal double? lastKnownValue;
        [XmlObsoleteField(BuildVersion.MajorReleaseVersions.Release221Dev)]
        internal Vector? lastKnownVectorValue;
        [XmlObsoleteField(BuildVersion.MajorReleaseVersions.Release221Dev)]
        internal double? lastKnownFullConvectionAmbientTemp;
        [XmlObsoleteField(BuildVersion.MajorReleaseVersions.Release221Dev)]
        internal Point3D? lastKnownRotationalVelocityOriginValue;
        [XmlObsoleteField(BuildVersion.MajorReleaseVersions.Release221Dev)]
        internal ExtensibleEnum<BoundaryConditionType>? lastKnownType;
        [XmlObsoleteField(BuildVersion.MajorReleaseVersions.Release221Dev)]
        internal bool lastKnownIsVector;

        /// <summary>
        /// Nullable fields such as vectorDirection can be null, so an unset value stays distinct
        /// from a default struct or zero.
        /// </summary>
        internal Direction? vectorDirection;
        internal Pair<uint, uint>[] locations;
        internal ObjectId[] faceIds;
        internal IMoniker[] refMonikers;
        internal uint bodyId;
        internal bool isDefaultBc;
        internal bool isInsulatedFace;
        internal IMoniker<ISpecialResultsSolution> parentSolution;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            DeserializationProxy.GetValue<uint>(info, "solutionItemId", out this.solutionItemId);
            DeserializationProxy.GetValue<Direction?>(info, "vectorDirection", out this.vectorDirection);
            DeserializationProxy.GetValue<Pair<uint, uint>[]>(info, "locations", out this.locations);
            DeserializationProxy.GetValue<uint>(info, "bodyId", out this.bodyId);
            // Keys built with nameof take the field name as the key, so renaming faceIds,
            // isDefaultBc, isInsulatedFace, isGravity or any lastKnown field also changes the key
            // looked up in stored data; the other keys are fixed literals.
            DeserializationProxy.GetValue<ObjectId[]>(info, nameof(this.faceIds), out this.faceIds);
            DeserializationProxy.GetValue<IMoniker[]>(info, "refMonikers", out this.refMonikers);
            DeserializationProxy.GetValue<bool>(info, nameof(this.isDefaultBc), out this.isDefaultBc);
            DeserializationProxy.GetValue<bool>(info, nameof(this.isInsulatedFace), out this.isInsulatedFace);
            DeserializationProxy.GetValue<IMoniker<ISpecialResultsSolution>>(info, "parentSolution", out this.parentSolution);
            // The obsolete isGravity and lastKnown values are read last, after every current
            // field.
            DeserializationProxy.GetValue<bool>(info, nameof(this.isGravity), out this.isGravity);
            DeserializationProxy.GetValue<double?>(info, nameof(this.lastKnownValue), out this.lastKnownValue);
            DeserializationProxy.GetValue<Vector?>(info, nameof(this.lastKnownVectorValue), out this.lastKnownVectorValue);
            DeserializationProxy.GetValue<double?>(info, nameof(this.lastKnownFullConvectionAmbientTemp), out this.lastKnownFullConvectionAmbientTemp);
            DeserializationProxy.GetValue<Point3D?>(info, nameof(this.lastKnownRotationalVelocityOriginValue), out this.lastKnownRotationalVelocityOriginValue);
            DeserializationProxy.GetValue<ExtensibleEnum<BoundaryConditionType>?>(info, nameof(this.lastKnownType), out this.lastKnownType);
            DeserializationProxy.GetValue<bool>(info, nameof(this.lastKnownIsVector), out this.lastKnownIsVector);
        }

        public void SetObjectData(object obj)
        {
            ((NominalBoundaryConditionDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            // The definition built here is the one GetRealObject returns on every later call for
            // this proxy.
            if (this.realObject == null)
                this.realObject = new NominalBoundaryConditionDef(this);
            return this.realObject;
        }
    }

    /// <summary>
    /// Like the gravity and mass proxies, it reads nothing in Deserialize; its definition is built
    /// from the proxy alone.
    /// </summary>
    class RemoteForceConditionDef_v1: DeserializationProxy, IXmlUnknownDataEventProvider
    {
        private RemoteForceConditionDef realObject;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }

        public void SetObjectData(object obj)
        {
            ((RemoteForceConditionDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (this.realObject == null)
                this.realObject = new RemoteForceConditionDef(this);
            return this.realObject;
        }
    }

    class RotationalVelocityConditionDef_v1: DeserializationProxy, IXmlUnknownDataEventProvider
    {
        private RotationalVelocityConditionDef realObject;

        /// <summary>
        /// Empty: no entries are read for rotational velocity conditions.
        /// </summary>
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }

        public void SetObjectData(object obj)
        {
            ((RotationalVelocityConditionDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (this.realObject == null)
                this.realObject = new RotationalVelocityConditionDef(this);
            return this.realObject;
        }
    }

    class RotatingWallConditionDef_v1: DeserializationProxy, IXmlUnknownDataEventProvider
    {
        private RotatingWallConditionDef realObject;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }

        public void SetObjectData(object obj)
        {
            ((RotatingWallConditionDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (this.realObject == null)
                this.realObject = new RotatingWallConditionDef(this);
            return this.realObject;
        }
    }

    /// <summary>
    /// Same empty pattern as the other proxies without fields; the swirl inlet definition receives
    /// only this proxy from GetRealObject.
    /// </summary>
    class SwirlInletConditionDef_v1: DeserializationProxy, IXmlUnknownDataEventProvider
    {
        private SwirlInletConditionDef realObject;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }

        public void SetObjectData(object obj)
        {
            ((SwirlInletConditionDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (this.realObject == null)
                this.realObject = new SwirlInletConditionDef(this);
            return this.realObject;
        }
    }
}
