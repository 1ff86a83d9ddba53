/*
 * Deserialization proxies for mesh primitives and texture styles. Each proxy's Deserialize copies
 * named entries from SerializationInfo into its internal fields. SetObjectData then hands the
 * proxy to the target type's own SetObjectData overload, so the fields must be filled first or the
 * target sees nulls and zeros. Concrete proxies create their target lazily in GetRealObject and
 * return that same instance on every later call. Proxies for base types carry only base-class
 * fields and throw from GetRealObject.
 */
using System.Runtime.Serialization;
using OblaLio.Display;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
    internal class PositionNormalTexturedMeshPrimitive_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// Caches the object GetRealObject creates; it stays null until the first call.
        /// </summary>
        private PositionNormalTexturedMeshPrimitive realObject;
        internal PositionNormalTexturedFacetVertex[] vertices;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            // Each key string must match the name under which the value was stored; renaming a key
            // breaks reading of existing data.
            GetValue<PositionNormalTexturedFacetVertex[]>(info, "vertices", out vertices);
        }

        /// <summary>
        /// Casts obj to the target type, so passing any other type throws InvalidCastException.
        /// </summary>
        public void SetObjectData(object obj)
        {
            ((PositionNormalTexturedMeshPrimitive)obj).SetObjectData(this);
        }

        /// <summary>
        /// Creates the target on the first call only; later calls return the cached instance, so
        /// one proxy never yields two objects.
        /// </summary>
        public object GetRealObject()
        {
            if (realObject == null)
            {
                realObject = new PositionNormalTexturedMeshPrimitive();
            }
            return realObject;
        }
    }

    /// <summary>
    /// Holds only the facets field for FacetPrimitiveBase and never produces an object of its own.
    /// </summary>
    internal class FacetPrimitiveBase_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        internal Facet[] facets;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue<Facet[]>(info, "facets", out facets);
        }

        public void SetObjectData(object obj)
        {
            ((FacetPrimitiveBase)obj).SetObjectData(this);
        }

        /// <summary>
        /// Always throws the exception returned by Error.AbstractMemberException; this proxy never
        /// creates an object.
        /// </summary>
        public object GetRealObject()
        {
            throw Error.AbstractMemberException(this);
        }
    }

    internal class GeneralMeshPrimitive_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        private GeneralMeshPrimitive realObject;
        internal PositionNormalFacetVertex[] vertices;

        /// <summary>
        /// These vertices are PositionNormalFacetVertex, unlike the textured and planar proxies.
        /// </summary>
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue<PositionNormalFacetVertex[]>(info, "vertices", out vertices);
        }

        public void SetObjectData(object obj)
        {
            ((GeneralMeshPrimitive)obj).SetObjectData(this);
        }

        /// <summary>
        /// Lazily creates one GeneralMeshPrimitive, the same way
        /// PositionNormalTexturedMeshPrimitive_v1 does.
        /// </summary>
        public object GetRealObject()
        {
            if (realObject == null)
            {
                realObject = new GeneralMeshPrimitive();
            }
            return realObject;
        }
    }

    internal class PlanarMeshPrimitive_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        private PlanarMeshPrimitive realObject;
        internal PositionFacetVertex[] vertices;
        internal float nx;
        internal float ny;
        internal float nz;

        /// <summary>
        /// Adds three float entries, nx, ny and nz, to the vertex array; all four keys are read on
        /// each call.
        /// </summary>
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue<PositionFacetVertex[]>(info, "vertices", out vertices);
            GetValue<float>(info, "nx", out nx);
            GetValue<float>(info, "ny", out ny);
            GetValue<float>(info, "nz", out nz);
        }

        public void SetObjectData(object obj)
        {
            ((PlanarMeshPrimitive)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (realObject == null)
            {
                realObject = new PlanarMeshPrimitive();
            }
            return realObject;
        }
    }

    internal class PolygonColoredPrimitive_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        private PolygonColoredPrimitive realObject;
        internal PositionColoredFacetVertex[] vertices;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue<PositionColoredFacetVertex[]>(info, "vertices", out vertices);
        }

        public void SetObjectData(object obj)
        {
            ((PolygonColoredPrimitive)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (realObject == null)
            {
                realObject = new PolygonColoredPrimitive();
            }
            return realObject;
        }
    }

    internal class PolygonPrimitive_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        private PolygonPrimitive realObject;
        internal PositionFacetVertex[] vertices;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue<PositionFacetVertex[]>(info, "vertices", out vertices);
        }

        public void SetObjectData(object obj)
        {
            ((PolygonPrimitive)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (realObject == null)
            {
                realObject = new PolygonPrimitive();
            }
            return realObject;
        }
    }

    /// <summary>
    /// Second layout of the polygon base data: the same polygons key as PolygonPrimitiveBase_v1
    /// plus an isTessellated flag. Both layouts pass themselves to
    /// PolygonPrimitiveBase.SetObjectData, and C# picks the overload from the proxy's static type.
    /// </summary>
    internal class PolygonPrimitiveBase_v2 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        internal MeshPolygon[] polygons;
        internal bool isTessellated;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue<MeshPolygon[]>(info, "polygons", out polygons);
            GetValue(info, "isTessellated", out isTessellated);
        }

        public void SetObjectData(object obj)
        {
            ((PolygonPrimitiveBase)obj).SetObjectData(this);
        }

        /// <summary>
        /// Throws like every base proxy here; only the concrete proxies create objects.
        /// </summary>
        public object GetRealObject()
        {
            throw Error.AbstractMemberException(this);
        }
    }

    /// <summary>
    /// First layout, carrying polygons without the isTessellated flag that v2 adds.
    /// </summary>
    internal class PolygonPrimitiveBase_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        internal MeshPolygon[] polygons;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue<MeshPolygon[]>(info, "polygons", out polygons);
        }

        public void SetObjectData(object obj)
        {
            ((PolygonPrimitiveBase)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            throw Error.AbstractMemberException(this);
        }
    }

    internal class TextureStyle_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        private TextureStyle textureStyle;
        internal float scaleU;
        internal float scaleV;
        internal float offsetU;
        internal float offsetV;
        internal bool wrapU;
        internal bool wrapV;
        internal float angle;
        internal float alpha;

        /// <summary>
        /// Reads eight texture-mapping entries: scale, offset and wrap for U and V, plus angle and
        /// alpha.
        /// </summary>
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue<float>(info, "scaleU", out scaleU);
            GetValue<float>(info, "scaleV", out scaleV);
            GetValue<float>(info, "offsetU", out offsetU);
            GetValue<float>(info, "offsetV", out offsetV);
            GetValue(info, "wrapU", out wrapU);
            GetValue(info, "wrapV", out wrapV);
            GetValue<float>(info, "angle", out angle);
            GetValue<float>(info, "alpha", out alpha);
        }

        public void SetObjectData(object obj)
        {
            ((TextureStyle)obj).SetObjectData(this);
        }

        /// <summary>
        /// Uses the same lazy single-instance creation as the mesh proxies, with the instance held
        /// in textureStyle.
        /// </summary>
        public object GetRealObject()
        {
            if (textureStyle == null)
            {
                textureStyle = new TextureStyle();
            }
            return textureStyle;
        }
    }

    internal class MeshPrimitive_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// Holds only the box of the mesh base type; GetRealObject always throws, as in the other
        /// base proxies.
        /// </summary>
        internal Box box;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue<Box>(info, "box", out box);
        }

        public void SetObjectData(object obj)
        {
            ((MeshPrimitive)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            throw Error.AbstractMemberException(this);
        }
    }
}
