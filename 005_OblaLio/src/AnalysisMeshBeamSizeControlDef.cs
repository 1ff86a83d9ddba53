using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
using BriveVik.MeshModeler;
using OblaLio.Collections;
using OblaLio.Serialization;
using EdgeMoniker = OblaLio.BasicMoniker<OblaLio.IBeam>;

namespace OblaLio
{
    /// <summary>
    /// The AnalysisMeshBeamSizeControlDef is the master definition set up to construct AnalysisMeshBeamSizeControl objects.
    /// </summary>
    [Serializable]
    public class AnalysisMeshBeamSizeControlDef :
        ObjectWithFlexibleParametersDef<AnalysisMeshEdgeControlParameterType>,
        IAnalysisMeshBeamSizeControlDef,
        ISerializable
    {
        /// <summary>
        /// A set, so a beam can be referenced only once by this control.
        /// </summary>
        private Set<IMoniker<IBeam>> beams;

        /// <summary>
        /// Constructs a beam size control definition for the given beams.
        /// </summary>
        internal AnalysisMeshBeamSizeControlDef(
            IPartDef parent,
            ICollection<IMoniker<IBeam>> beams,
            IDictionary<AnalysisMeshEdgeControlParameterType, IFlexibleParameterValue> parameterMap) :
            base(parent, parameterMap)
        {
            // The control is an evaluation object, so we need a reference to our corresponding design geometry.
            this.beams = new Set<IMoniker<IBeam>>(beams);
        }

        /// <summary>
        /// We provide a copy constructor so that ObjectWithFlexibleParametersDef can create copies.
        /// </summary>
        protected AnalysisMeshBeamSizeControlDef(AnalysisMeshBeamSizeControlDef other)
            : base(other)
        {
            // The beam set is copied so that a clone and its source never share it. Editing one
            // must not change the other.
            this.beams = new Set<IMoniker<IBeam>>(other.beams);
        }

        /// <summary>
        /// Here is where we can return a strongly typed evaluation - using the extra clarity we added to the
        /// IAnalysisMeshBeamSizeControl interface.
        /// </summary>
        public new IAnalysisMeshBeamSizeControl GetEvaluation(IEvalContext context)
        {
            return (IAnalysisMeshBeamSizeControl)base.GetEvaluation(context);
        }

        /// <summary>
        /// CreateEvaluation has to be implemented, it is part of the pattern that these definition/evaluation objects have.
        /// This pattern is around so that the engine can operate across its cached representations (they are different between
        /// design time, cached and exchanged, and computation representations).
        /// </summary>
        /// <param name="context">The context to create the evaluation inside of.</param>
        /// <returns>The evaluation object.</returns>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new AnalysisMeshBeamSizeControl(context, this);
        }

        /// <summary>
        /// Creates a deep copy of this definition object. The object will be the same type as this object.
        /// For example, if this is a ExtrudeFaceDef, then the returned value will also be an ExtrudeFaceDef.
        /// </summary>
        /// <returns>A deep copy.</returns>
        public sealed override IDefinition Clone()
        {
            return new AnalysisMeshBeamSizeControlDef(this);
        }

        /// <remarks>
        /// The key of the update worker used for these definitions.
        /// </remarks>
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        /// <summary>
        /// The key used to join similar definitions into workers.
        /// </summary>
        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return definitionUpdateWorkerKey; }
        }

        /// <summary>
        /// Update the beam control's beam references. This mainly involves replacing deleted beams by their survivors
        /// </summary>
        /// <returns>Returns <c>true</c> if this definition still has beams. <c>false</c> if not.</returns>
        public override bool Update()
        {
            // A control with no beams reports itself obsolete straight away, without looking for
            // survivors.
            if (this.Beams == null || !this.Beams.Any())
            {
                return false;
            }

            // apply any changes to the beams list
            IDocument doc = Document;
            IEvalContext evalContext = DocManager.Instance.GetContext(doc);

            Collection<IMoniker<IBeam>> newBeams = new Collection<IMoniker<IBeam>>();

            foreach (IMoniker<IBeam> beamMoniker in this.Beams)
            {
                EdgeMoniker moniker = beamMoniker as EdgeMoniker;

                // A beam that still exists maps to itself. A deleted beam is replaced by the beams
                // that survive it, for example one split into two gives two monikers.
                foreach (IBeamDef beam in GetOriginalOrSurvivors(doc, moniker))
                {
                    CollectionHelper.AddUnique(newBeams, new EdgeMoniker(beam));
                }
            }

            // If some new beams were added, add them to the collection.
            if (newBeams.Any())
            {
                // Survivors are added without removing the deleted originals, so the set only
                // grows here. Stale monikers stay until removed explicitly.
                CollectionHelper.AddUnique(this.beams, newBeams);
            }

            // Let the base class do some common updating. It's likely the first thing
            // you want to do in your Update function.
            if (!base.Update())
            {
                // The base update runs after the beam list is refreshed. If it fails, the control
                // is obsolete whatever beams it holds.
                return false;
            }

            // the definition is obsolete if none of the beams resolves any more
            if (this.beams.Select(beamMoniker => beamMoniker.Resolve(evalContext)).All(nomFace => nomFace == null))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the beam definition the moniker refers to or, if that beam is gone, the definitions of its survivors.
        /// </summary>
        /// <param name="doc">The document holding the beams.</param>
        /// <param name="beamMoniker">The moniker of the beam.</param>
        /// <returns>The beam definitions found; empty if none.</returns>
        private static IEnumerable<IBeamDef> GetOriginalOrSurvivors(IDocument doc, IMoniker<IBeam> beamMoniker)
        {
            List<IBeamDef> beamDefs = new List<IBeamDef>();
            BasicMoniker basicMoniker = beamMoniker as EdgeMoniker;
            if (basicMoniker == null)
            {
                return beamDefs;
            }

            ObjectId objectId = doc.GetObjectId(basicMoniker.Id);
            IBeamDef original = doc.GetDefinition(objectId) as IBeamDef;
            // An existing, undeleted beam takes priority. Survivors are looked up only when the
            // original is gone.
            if (original != null && !original.IsDeleted)
            {
                beamDefs.Add(original);
            }
            else if (doc.HasSurvivors(beamMoniker))
            {
                foreach (IMoniker survivor in doc.GetSurvivors(beamMoniker))
                {
                    BasicMoniker survivorMoniker = survivor as BasicMoniker;
                    if (survivorMoniker == null)
                    {
                        continue;
                    }

                    PersistentId survivorId = survivorMoniker.Id;
                    // Survivors with an empty persistent id or object id cannot be resolved to a
                    // definition, so they are skipped rather than failing.
                    if (survivorId == PersistentId.Empty)
                    {
                        continue;
                    }

                    ObjectId survivorObjectId = doc.GetObjectId(survivorId);
                    if (survivorObjectId == ObjectId.Empty)
                    {
                        continue;
                    }

                    IBeamDef survivorDef = doc.GetDefinition(survivorObjectId) as IBeamDef;
                    if (survivorDef != null)
                    {
                        beamDefs.Add(survivorDef);
                    }
                }
            }

            return beamDefs;
        }

        #region Serialization

        /// <summary>
        /// Constructor used when deserializing.
        /// </summary>
        /// <param name="proxy">The deserialization proxy.</param>
        protected internal AnalysisMeshBeamSizeControlDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        /// <summary>
        /// We use the serializable interface for creating the main AnalysisMeshBeamSizeControlDef file format.
        /// </summary>
        /// <param name="info">The serialization info object.</param>
        /// <param name="context">The streaming context.</param>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The beams are written as an array under the "beams" key. Deserialization reads them
            // back through the _v1 data type set on the next line.
            info.AddValue("beams", CollectionHelper.ToArray(this.beams));
            DeserializationProxy.SetType(info, typeof(AnalysisMeshBeamSizeControlDef_v1));
        }

        internal void SetObjectData(AnalysisMeshBeamSizeControlDef_v1 data)
        {
            // Loading replaces the beam set entirely rather than merging into it.
            this.beams = new Set<IMoniker<IBeam>>();
            for (int i = 0; i < data.beams.Length; ++i)
            {
                this.beams.Add(data.beams[i]);
            }
        }

        #endregion Serialization

        /// <summary>
        /// Gets the beam collection.
        /// </summary>
        public ICollection<IMoniker<IBeam>> Beams
        {
            get { return this.beams; }
        }

        /// <summary>
        /// Removes the given collection of beam monikers from the beam control.
        /// </summary>
        /// <param name="beamEdges">the collection of beam monikers to remove</param>
        public void RemoveBeams(ICollection<IMoniker<IBeam>> beamEdges)
        {
            // Backup runs before the change so the removal can be undone together with the
            // document.
            this.Backup();

            this.beams.RemoveRange(beamEdges);
        }
    }
}
