/*
 * Holds the stored state of a corner relief: its type, reference, face monikers and optional 2D
 * flag, beside the sizes and scaling kept by the base relief definition. Each setter, ReplaceFaces
 * and CopyContents call Backup before changing a field. Update drops faces that no longer resolve
 * and swaps faces whose definitions are gone for their explicit survivors, returning false when no
 * face remains. Serialization writes the fields under their own names and records
 * SheetMetalCornerReliefDef_v1 as the type to rebuild from, whose data SetObjectData copies back.
 */
namespace OblaLio.SheetMetal {
    using OblaLio.Collections;
    using OblaLio.Serialization;
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
using System.Linq;

    [Serializable]
    public class SheetMetalCornerReliefDef
      : SheetMetalReliefDef<SheetMetalCornerReliefParameterType>, ISheetMetalCornerReliefDef
    {
        ExtensibleEnum<SheetMetalCornerReliefType> type;
        ExtensibleEnum<SheetMetalReliefReferenceType> reference;
        IList<IMoniker<INominalFace>> faces;

        bool? is2DCorner;

        /// <summary>
        /// The faces are copied into a new list, so later changes to the caller's collection do not
        /// reach the definition; the 2D flag starts out null.
        /// </summary>
        public SheetMetalCornerReliefDef(IPartDef parent, SheetMetalCornerReliefType type,
          IDictionary<SheetMetalCornerReliefParameterType, ISheetMetalObjectParameterValue> parameterMap, SheetMetalScalingOptions scaling, SheetMetalReliefReferenceType reference,
          ICollection<IMoniker<INominalFace>> faces) : base(parent, parameterMap, scaling)
        {
            this.type = type;
            this.reference = reference;
            this.faces = new List<IMoniker<INominalFace>>(faces);
        }
        /// <summary>
        /// Clone uses this constructor; the face list is copied, so a clone does not share it with
        /// its source.
        /// </summary>
        protected SheetMetalCornerReliefDef(SheetMetalCornerReliefDef other) : base(other)
        {
            this.type = other.type;
            this.reference = other.reference;
            this.faces = new List<IMoniker<INominalFace>>(other.faces);
            this.is2DCorner = other.is2DCorner;
        }

        /// <summary>
        /// A definition of any other type is ignored. Backup runs before any field is overwritten,
        /// and the base contents are copied last.
        /// </summary>
        public override void CopyContents(IDefinitionWithCopyContents other)
        {
            SheetMetalCornerReliefDef def = other as SheetMetalCornerReliefDef;
            if (def == null) return;
            this.Backup();
            this.type = def.type;
            this.reference = def.reference;
            this.faces = def.faces;
            this.is2DCorner = def.is2DCorner;
            base.CopyContents(other);
        }

        public new ISheetMetalCornerRelief GetEvaluation(IEvalContext context)
        {
            return (SheetMetalCornerRelief)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new SheetMetalCornerRelief(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new SheetMetalCornerReliefDef(this);
        }

        static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }
        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get
            {
                return SheetMetalCornerReliefDef.definitionUpdateWorkerKey;
            }
        }

        /// <summary>
        /// Example: faces A, B, C where B no longer resolves become A, C; if A's definition is then
        /// gone and its explicit survivors are A1 and A2, the list becomes A1, A2, C. Backup runs
        /// only when a pass changes the list, and false means the relief cannot survive.
        /// </summary>
        public override bool Update()
        {
            IDocument document = this.Document;
            // Only keep resolvable faces
            // - Create new list
            List<IMoniker<INominalFace>> resolvableFaces = new List<IMoniker<INominalFace>>(faces.Count);
            for (int i = 0; i < faces.Count; i++)
            {
                if (faces[i].IsResolvable(document, this))
                {
                    resolvableFaces.Add(faces[i]);
                }
            }

            // - If there is no faces left, the corner relief cannot survive
            if (resolvableFaces.Count == 0)
            {
                return false;
            }

            // - If one or more faces can't be resolved any more, replace list by new list
            if (resolvableFaces.Count < faces.Count)
            {
                this.Backup();
                this.faces = resolvableFaces.ToArray();
            }


            // Only keep partial monikers
            // that pointed on objects without follow on
            List<IMoniker<INominalFace>> filteredReferences = new List<IMoniker<INominalFace>>();
            bool partialMonikersFound = false;

            // The second pass reads the list that the first pass may already have replaced.
            foreach (IMoniker<INominalFace> reference in faces)
            {
                // Each face moniker is dereferenced as a BasicMoniker, whose Id gives the object
                // id to look up.
                BasicMoniker<INominalFace> BMReference = reference as BasicMoniker<INominalFace>;
                ObjectId id = document.GetObjectId(BMReference.Id);
                // Reference can still be followed
                if (document.GetDefinition(id) != null)
                {
                    filteredReferences.Add(reference);
                }
                else // Break down to partial monikers
                {
                    partialMonikersFound = true;
                    // One gone face may split into several survivors, so the list can grow; a face
                    // with no survivors is dropped, and if no face is left the relief cannot survive.
                    foreach (ObjectId newId in document.GetExplicitSurvivorsOnly(id))
                    {
                        IDefinition newDef = document.GetDefinition(newId);
                        if (newDef != null)
                            filteredReferences.Add(new BasicMoniker<INominalFace>(newDef));
                    }
                }
            }
            // Overwrite reference with new (filtered) references
            if (partialMonikersFound)
            {
                if (filteredReferences.Count == 0)
                {
                    return false;
                }
                this.Backup();
                this.faces = filteredReferences;
            }
            return true;
        }

        /// <summary>
        /// Sets no fields itself; SetObjectData fills them from a SheetMetalCornerReliefDef_v1.
        /// </summary>
        protected internal SheetMetalCornerReliefDef(IDeserializationProxy proxy) : base(proxy)
        {
        }

        /// <summary>
        /// Faces are written as an array. The proxy type recorded last sends deserialization
        /// through SheetMetalCornerReliefDef_v1, and SetObjectData then copies that object's fields
        /// back.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(nameof(this.type), this.type);
            info.AddValue(nameof(this.reference), this.reference);
            info.AddValue(nameof(this.faces), this.faces.ToArray());
            info.AddValue(nameof(this.is2DCorner), this.is2DCorner);
            DeserializationProxy.SetType(info, typeof(SheetMetalCornerReliefDef_v1));
        }

        internal void SetObjectData(SheetMetalCornerReliefDef_v1 data)
        {
            this.type = data.type;
            this.reference = data.reference;
            this.faces = new List<IMoniker<INominalFace>>(data.faces);
            this.is2DCorner = data.is2DCorner;
        }

        /// <summary>
        /// Setting an equal value does nothing, so Backup runs only on a real change; Type and
        /// Is2DCorner follow the same rule.
        /// </summary>
        public SheetMetalReliefReferenceType Reference
        {
            get => this.reference;
            set
            {
                if (this.reference == value)
                    return;
                this.Backup();
                this.reference = value;
            }
        }

        public SheetMetalCornerReliefType Type
        {
            get => this.type;
            set
            {
                if (this.type == value)
                    return;
                this.Backup();
                this.type = value;
            }
        }
        /// <summary>
        /// Exposes the stored list itself, not a copy.
        /// </summary>
        public override ICollection<IMoniker<INominalFace>> Faces => this.faces;
        /// <summary>
        /// Unlike the property setters, this calls Backup even when the faces are unchanged, and it
        /// copies the given collection.
        /// </summary>
        public override void ReplaceFaces(ICollection<IMoniker<INominalFace>> faces)
        {
            this.Backup();
            this.faces = new List<IMoniker<INominalFace>>(faces);
        }

        public bool? Is2DCorner
        {
            get => this.is2DCorner;
            set
            {
                if (this.is2DCorner == value)
                    return;
                this.Backup();
                this.is2DCorner = value;
            }
        }
    }
}
