/*
 * Stores a composite face relationship as face monikers, an origin and a direction, and creates
 * CompositeFaceRelationship evaluations from it. Update prunes monikers that no longer resolve. It
 * then resolves each face to its definition or its explicit survivors and groups them by owning
 * body in a MultiValueDictionary. If any face has several survivors or more than one body appears,
 * it creates one new definition per body and returns false. Every change to faces, origin or
 * direction calls Backup first, and serialization round-trips the fields through the _v1 type.
 */
using System;
using System.Collections.Generic;
using OblaLio.Serialization;
using OblaLio.Modeler;
using OblaLio.Collections;
using System.Runtime.Serialization;
using OblaLio.Geometry;

namespace OblaLio
{
    [Serializable]
    public class CompositeFaceRelationshipDef : DefinitionWithUpdate, IDefinitionWithUpdate, IDefinition, ICloneable, ILinkedListNode<IDefinitionWithUpdate>, ISerializable, ICompositeFaceRelationshipDef
    {
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
        /// <summary>
        /// Every edit assigns a new array instead of changing this one in place.
        /// </summary>
        private IMoniker<INominalFace>[] faces;
        /// <summary>
        /// These defaults hold after the deserialization constructor until SetObjectData runs; the
        /// other constructors overwrite them.
        /// </summary>
        private Point3D origin = Point3D.Origin;
        private Direction direction = Direction.DirZ;
        public CompositeFaceRelationshipDef(IPartDef parent, ICollection<IMoniker<INominalFace>> faces, Point3D origin, Direction direction)
          : base(parent)
        {
            this.faces = CollectionHelper.ToArray(faces);
            this.origin = origin;
            this.direction = direction;
        }

        protected CompositeFaceRelationshipDef(CompositeFaceRelationshipDef other)
          : base(other)
        {
            // The clone gets its own array, while the monikers inside it are shared references.
            this.faces = new IMoniker<INominalFace>[other.faces.Length];
            other.faces.CopyTo(this.faces, 0);
            this.origin = other.origin;
            this.direction = other.direction;
        }

        public ICompositeFaceRelationship GetEvaluation(IEvalContext context)
        {
            return (ICompositeFaceRelationship)base.GetEvaluation(context);
        }

        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return (IEvaluation)new CompositeFaceRelationship(context, (ICompositeFaceRelationshipDef)this);
        }

        public override IDefinition Clone()
        {
            return (IDefinition)new CompositeFaceRelationshipDef(this);
        }
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get
            {
                return CompositeFaceRelationshipDef.definitionUpdateWorkerKey;
            }
        }

        /// <summary>
        /// Returns false if the base update fails, if no face still resolves, or if the faces were
        /// split into per-body definitions; otherwise it returns true.
        /// </summary>
        public override bool Update()
        {
            if (!base.Update())
                return false;
            IDocument document = this.Document;
            // Monikers that no longer resolve are dropped, and Backup runs only when at least one
            // was removed.
            List<IMoniker<INominalFace>> monikerList = new List<IMoniker<INominalFace>>(this.faces.Length);
            for (int index = 0; index < this.faces.Length; ++index)
            {
                if (this.faces[index].IsResolvable(document, this))
                    monikerList.Add(this.faces[index]);
            }
            if (monikerList.Count < this.faces.Length)
            {
                this.Backup();
                this.faces = CollectionHelper.ToArray<IMoniker<INominalFace>>((ICollection<IMoniker<INominalFace>>)monikerList);
            }
            if (this.faces.Length == 0)
                return false;
          
            // call survivor update code to split off any deeper updates
            MultiValueDictionary<INominalBodyDef, IDefinition> dictionary = new MultiValueDictionary<INominalBodyDef, IDefinition>();
            bool rebuild = false;
            foreach (IMoniker<INominalFace> face in this.Faces)
            {
                ICollection<IDefinition> originalOrSurvivors = CompositeFaceRelationshipDef.GetOriginalOrSurvivors(document, face as BasicMoniker<INominalFace>);
                if (originalOrSurvivors.Count > 1)
                    rebuild = true;
                INominalBodyDef key = null;
                foreach (IDefinition definition in (IEnumerable<IDefinition>)originalOrSurvivors)
                {
                    INominalBodyDef parent = definition.Parent as INominalBodyDef;
                    // key holds the body of the last definition added for this face. With a single
                    // survivor every definition is added. With several, a survivor is skipped when
                    // its body equals that of the one added just before it. Example: survivors A
                    // and B on body 1, then C on body 2, add A under body 1 and C under body 2,
                    // while B is left out.
                    if (key == null || originalOrSurvivors.Count <= 1 || parent != key)
                    {
                        dictionary.Add(parent, definition);
                        key = parent;
                    }
                }
            }
            // Faces spread over two or more bodies force a split even when each face resolved to
            // exactly one definition.
            if (dictionary.KeyCount > 1)
                rebuild = true;
            if (rebuild)
            {
                // Each body's group becomes a new definition under the part owning that body, and
                // it keeps this definition's origin and direction.
                foreach (KeyValuePair<INominalBodyDef, ICollection<IDefinition>> keyValuePair in dictionary)
                {
                    List<IMoniker<INominalFace>> bodyMonikerList = new List<IMoniker<INominalFace>>();
                    foreach (IDefinition definition in (IEnumerable<IDefinition>)keyValuePair.Value)
                        bodyMonikerList.Add((IMoniker<INominalFace>)new BasicMoniker<INominalFace>(definition));
                    new CompositeFaceRelationshipDef(keyValuePair.Key.Parent as IPartDef, (ICollection<IMoniker<INominalFace>>)bodyMonikerList, this.origin, this.direction);
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Gives the face's own definition when it still exists; otherwise it gives the explicit
        /// survivors that resolve to definitions, possibly none.
        /// </summary>
        private static ICollection<IDefinition> GetOriginalOrSurvivors(IDocument doc, BasicMoniker<INominalFace> evalMoniker)
        {
            ObjectId objectId = doc.GetObjectId(evalMoniker.Id);
            List<IDefinition> definitionList = new List<IDefinition>();
            IDefinition definition1 = doc.GetDefinition(objectId);
            if (definition1 != (IDefinition)null)
            {
                definitionList.Add(definition1);
            }
            else
            {
                foreach (ObjectId explicitSurvivorsOnly in doc.GetExplicitSurvivorsOnly(objectId))
                {
                    IDefinition definition2 = doc.GetDefinition(explicitSurvivorsOnly);
                    if (definition2 != (IDefinition)null)
                        definitionList.Add(definition2);
                }
            }
            return (ICollection<IDefinition>)definitionList;
        }
        /// <summary>
        /// Fields other than the defaults stay unset until SetObjectData copies them from the _v1
        /// data.
        /// </summary>
        protected internal CompositeFaceRelationshipDef(IDeserializationProxy proxy)
          : base(proxy)
        {
        }

        /// <summary>
        /// Writes faces, origin and direction under their field names and names the _v1 type, so
        /// reading the data back goes through that type into SetObjectData.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(nameof(faces), (object)this.faces);
            info.AddValue(nameof(origin), (object)this.origin);
            info.AddValue(nameof(direction), (object)this.direction);
            DeserializationProxy.SetType(info, typeof(CompositeFaceRelationshipDef_v1));
        }

        internal void SetObjectData(CompositeFaceRelationshipDef_v1 data)
        {
            this.faces = data.faces;
            this.origin = data.origin;
            this.direction = data.direction;
        }

        /// <summary>
        /// Read-only view of the array current at call time; later edits assign a new array and do
        /// not show up in it.
        /// </summary>
        public ICollection<IMoniker<INominalFace>> Faces
        {
            get
            {
                return CollectionHelper.AsReadOnly<IMoniker<INominalFace>>((ICollection<IMoniker<INominalFace>>)this.faces);
            }
        }

        public virtual void AddFace(IMoniker<INominalFace> nomFaceMoniker)
        {
            this.Backup();
            ICollection<IMoniker<INominalFace>> collection = new List<IMoniker<INominalFace>>((IEnumerable<IMoniker<INominalFace>>)this.faces);
            collection.Add(nomFaceMoniker);
            this.faces = CollectionHelper.ToArray<IMoniker<INominalFace>>(collection);
        }

        /// <summary>
        /// Removes only the first equal moniker; if none matches, Backup still runs and the list
        /// stays the same.
        /// </summary>
        public virtual void RemoveFace(IMoniker<INominalFace> nomFaceMoniker)
        {
            this.Backup();
            ICollection<IMoniker<INominalFace>> collection = new List<IMoniker<INominalFace>>((IEnumerable<IMoniker<INominalFace>>)this.faces);
            collection.Remove(nomFaceMoniker);
            this.faces = CollectionHelper.ToArray<IMoniker<INominalFace>>(collection);
        }

        public Point3D Origin
        {
            get
            {
                return this.origin;
            }
            set
            {
                // An equal value returns early with no Backup; only a real change is backed up.
                if (!(this.origin != value))
                    return;
                this.Backup();
                this.origin = value;
            }
        }

        public Direction Direction
        {
            get
            {
                return this.direction;
            }
            set
            {
                // Same rule as Origin: Backup runs only when the new direction differs.
                if (!(this.direction != value))
                    return;
                this.Backup();
                this.direction = value;
            }
        }

        /// <summary>
        /// Null or identity matrices change nothing. The origin is moved by the translation alone
        /// when it sits at the world origin, and multiplied by the full matrix otherwise.
        /// </summary>
        public virtual void Transform(Matrix trans)
        {
            if (trans == (Matrix)null || trans.IsIdentity)
                return;
            this.Backup();
            if (this.origin == Point3D.Origin)
                this.origin += trans.Translation;
            else
                this.origin = trans * this.origin;
            // The direction is transformed in every non-trivial case, whichever way the origin was
            // moved.
            this.direction = trans * this.direction;
        }
    }
}
