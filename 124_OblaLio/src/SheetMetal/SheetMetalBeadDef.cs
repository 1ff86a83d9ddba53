/*
 * Holds the stored state of a bead: its type, its path curves and a set of monikers for the faces
 * it lies on, with the parameters handled by the base class. The constructors and Clone copy the
 * path and faces into new collections. CopyContents, the Path setter and ReplaceFaces call Backup
 * before they change any state. Evaluating the definition creates SheetMetalBead objects, and
 * serialization writes arrays that a version-1 proxy type reads back through SetObjectData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.SheetMetal
{
    // The values of a bead, used by ISheetMetalBead
    [Serializable]
    public class SheetMetalBeadDef : SheetMetalObjectWithParametersDef<SheetMetalBeadParameterType>, ISheetMetalBeadDef
    {
        private ExtensibleEnum<SheetMetalBeadType> type;
        private ICollection<ITrimmedCurve> path;
        /// <summary>
        /// Stored as a set, so a face moniker passed more than once is kept only once.
        /// </summary>
        private Set<IMoniker<INominalFace>> faces;

        #region Constructors / CopyContents / Convert to ISheetMetalBead / Clone

        public SheetMetalBeadDef(IPartDef parent, SheetMetalBeadType type, ICollection<ITrimmedCurve> path, ICollection<IMoniker<INominalFace>> faceMonikers, IDictionary<SheetMetalBeadParameterType, ISheetMetalObjectParameterValue> parameterMap)
            : base(parent, parameterMap)
        {
            // The type is kept as an ExtensibleEnum and cast back in the Type property.
            this.type = (ExtensibleEnum<SheetMetalBeadType>)type;
            this.path = new List<ITrimmedCurve>(path);
            this.faces = new Set<IMoniker<INominalFace>>();
            foreach (IMoniker<INominalFace> f in faceMonikers)
                this.faces.Add(f);
        }
        protected SheetMetalBeadDef(SheetMetalBeadDef other)
            : base(other)
        {
            this.type = other.type;
            this.path = new List<ITrimmedCurve>(other.path);
            this.faces = new Set<IMoniker<INominalFace>>();
            foreach (IMoniker<INominalFace> f in other.Faces)
                this.faces.Add(f);
        }
        public override void CopyContents(IDefinitionWithCopyContents other)
        {
            SheetMetalBeadDef beadDef = other as SheetMetalBeadDef;

            if (beadDef == null)
                return;
            // Backup is taken before any field changes. The assigned fields then refer directly to
            // the other definition's collections.
            Backup();
            this.type = beadDef.type;
            this.path = beadDef.path;
            this.faces = beadDef.faces;

            // Base-class contents are copied after this class's own fields.
            base.CopyContents(other);
        }

        public new ISheetMetalBead GetEvaluation(IEvalContext context)
        {
            // The cast relies on CreateEvaluation below, which builds a SheetMetalBead.
            return (SheetMetalBead)base.GetEvaluation(context);
        }
        public sealed override IEvaluation CreateEvaluation(IEvalContext context) { return new SheetMetalBead(context, this); }
        public sealed override IDefinition Clone() { return new SheetMetalBeadDef(this); }

        protected internal SheetMetalBeadDef(OblaLio.Serialization.IDeserializationProxy proxy) : base(proxy) { }
        #endregion

        #region Serialization
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("type", type);
            // Collections are written as arrays, and the recorded proxy type routes
            // deserialization through SheetMetalBeadDef_v1, whose data SetObjectData copies back.
            info.AddValue("path", path.ToArray());
            info.AddValue("faces", faces.ToArray());
            OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.SheetMetalBeadDef_v1));
        }
        /// <summary>
        /// Builds new collections from the proxy's arrays, so duplicate face monikers collapse into
        /// the set.
        /// </summary>
        internal void SetObjectData(OblaLio.Serialization.SheetMetalBeadDef_v1 data)
        {
            this.type = data.type;
            this.path = new List<ITrimmedCurve>(data.path);
            this.faces = new Set<IMoniker<INominalFace>>();
            for (int i = 0; i < data.faces.Length; ++i)
                faces.Add(data.faces[i]);
        }

        #endregion

        #region Accessors
        public SheetMetalBeadType Type { get { return (SheetMetalBeadType)type; } }
      
        public ICollection<ITrimmedCurve> Path
        {
            get { return path; }
            set
            {
                // Backup runs before the new list replaces the old one; the list is stored as
                // given, not copied.
                Backup();
                path = value;
            }
        }

        public override ICollection<IMoniker<INominalFace>> Faces { get { return faces; } }

        public override void ReplaceFaces(ICollection<IMoniker<INominalFace>> faces)
        {
            Backup();
            // Backup is taken first, and then the given faces are copied into a new set.
            this.faces = new Set<IMoniker<INominalFace>>(faces);
        }
        #endregion
    }
}
