/*
 * Defines a datum line: a stored line, an axis kind and an optional set of references the line can
 * be pinned to. While pinned, Update resolves those references through the document's evaluation
 * context and re-derives the line from them. It drops the pin when a reference no longer resolves
 * or no line can be derived. Setters, transforms, scaling and Update call Backup before changing a
 * field, and skip it when the change is a no-op. Serialization writes the four persistent fields
 * and hands reading over to DatumLineDef_v1, whose data SetObjectData copies back.
 */
namespace OblaLio
{
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.Serialization;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    [Serializable]
    public class DatumLineDef : LayeredDefinitionWithUpdate, IDatumLineDef, IDefinition, ICloneable, ITransformable, IScalable, IHasLayerDef, IHasVisibilityDef, ISerializable, IHasDefinitionId
    {
        private ILine line;
        /// <summary>
        /// Holds a shared empty array rather than null when there are no references, so the loop in
        /// Update needs no null check.
        /// </summary>
        private IMoniker<IEvaluation>[] pinReferenceMonikers;
        private bool pinned;
        private ExtensibleEnum<AxisType> axis;
        /// <summary>
        /// Update states of the resolved references as of the last recomputation. The field is not
        /// serialized and the copy constructor clears it, so the first pinned Update afterwards
        /// always recomputes the line.
        /// </summary>
        [NonSerialized]
        private IList<IUpdateState> pinReferenceUpdateStates;

        public DatumLineDef(IDefinition parent, ILine line, AxisType axis) : base(parent)
        {
            Argument.IsNotNull("line", line);
            this.line = line.Clone();
            this.axis = axis;
            pinReferenceMonikers = EmptyArray<IMoniker<IEvaluation>>.Default;
        }

        public DatumLineDef(IDefinition parent, ILine line, ICollection<IMoniker<IEvaluation>> pinReferences, AxisType axis) : base(parent)
        {
            Argument.IsNotNull("line", line);
            Argument.IsNotNull("pinReferences", pinReferences);
            this.line = line.Clone();
            this.axis = axis;
            // ToArray takes a snapshot, so later changes to the caller's collection are not seen
            // here.
            pinReferenceMonikers = pinReferences.ToArray();
        }

        protected DatumLineDef(DatumLineDef other) : base(other)
        {
            Argument.IsNotNull("other", other);
            line = other.line.Clone();
            pinReferenceMonikers = ArrayHelper.Copy(other.pinReferenceMonikers);
            pinned = other.pinned;
            axis = other.axis;
            pinReferenceUpdateStates = null;
        }

        public sealed override IDefinition Clone()
        {
            return new DatumLineDef(this);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new DatumLine(context, this);
        }

        IDatumLine IDatumLineDef.GetEvaluation(IEvalContext context)
        {
            // The cast relies on CreateEvaluation producing a DatumLine for this definition.
            return (IDatumLine)base.IDefinition.GetEvaluation(context);
        }

        ILine IDatumLineDef.Line
        {
            get
            {
                return line;
            }
        }

        ICollection<IMoniker<IEvaluation>> IDatumLineDef.PinReferences
        {
            get
            {
                // The wrapper stops callers from replacing elements, but it still reads the live
                // array, so a later Update that empties the references swaps in a new array the
                // wrapper does not see.
                return Array.AsReadOnly(pinReferenceMonikers);
            }
        }

        bool IDatumLineDef.Pinned
        {
            get
            {
                return pinned;
            }
            set
            {
                // Returning early on an unchanged value avoids recording a Backup for a no-op.
                if (value == pinned)
                {
                    return;
                }
                Backup();
                pinned = value;
            }
        }

        AxisType IDatumLineDef.AxisType
        {
            get
            {
                return axis;
            }
            set
            {
                if (value == axis)
                {
                    return;
                }
                Backup();
                axis = value;
            }
        }

        void ITransformable.Transform(Matrix trans)
        {
            // An identity matrix leaves the line unchanged, so no Backup is recorded.
            if (trans.IsIdentity)
            {
                return;
            }
            Backup();
            line = line.CreateTransformedCopy(trans);
        }

        public void Scale(NonUniformScale scale)
        {
            if (scale.IsIdentity)
            {
                return;
            }
            Backup();
            line = line.CreateScaledCopy(scale);
        }

        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get
            {
                return definitionUpdateWorkerKey;
            }
        }

        public override bool Update()
        {
            // An unpinned definition keeps its stored line and reports success without touching
            // its references.
            if (pinned)
            {
                IDocument document = Document;
                IEvalContext context = DocManager.Instance.GetContext(document);
                bool missingReference = false;
                List<IEvaluation> list = new List<IEvaluation>();
                // Resolution stops at the first reference that fails. For example, with three
                // references where the second returns null, the list holds only the first.
                foreach (IMoniker<IEvaluation> monikerEvaluation in pinReferenceMonikers)
                {
                    IEvaluation eval = monikerEvaluation.Resolve(context);
                    if (eval == null)
                    {
                        missingReference = true;
                        break;
                    }
                    list.Add(eval);
                }
                // A single missing reference discards every reference and unpins, so later Updates
                // take the cheap unpinned path.
                if (missingReference)
                {
                    Backup();
                    pinReferenceMonikers = EmptyArray<IMoniker<IEvaluation>>.Default;
                    pinned = false;
                    return true;
                }
                List<IUpdateState> updateStates = GetPinReferenceUpdateStates(list);
                // The line is recomputed only when no states are cached yet, or when any
                // reference's update state differs from the cached one. Two references with
                // unchanged states skip the work entirely.
                if (pinReferenceUpdateStates == null || !ListHelper.Equals(updateStates, pinReferenceUpdateStates, null))
                {
                    // The cache is refreshed before derivation. A failed derivation therefore is
                    // not retried until a reference's state changes, although the unpinning below
                    // already stops retries.
                    pinReferenceUpdateStates = updateStates;
                    ILine dLine = DatumLine.GetLineFromReferences(list);
                    if (dLine != null)
                    {
                        // Comparing forms rather than instances avoids a Backup and a replacement
                        // when the derived line describes the same geometry.
                        if (!GeometryComparisonHelper.CoincidentForms(dLine, line))
                        {
                            Backup();
                            line = dLine;
                        }
                    }
                    else
                    {
                        // When no line can be derived, the definition is unpinned but keeps its
                        // references and its last line.
                        Backup();
                        pinned = false;
                    }
                }
            }
            // The result is true on every path, including the ones that unpin.
            return true;
        }

        private static List<IUpdateState> GetPinReferenceUpdateStates(ICollection<IEvaluation> evals)
        {
            return evals.Select(delegate (IEvaluation eval)
            {
                return eval.UpdateState;
            }).ToList<IUpdateState>();
        }

        /// <summary>
        /// This definition carries no lock, line style or line weight of its own. The getters
        /// return empty values, and the setters discard what they are given.
        /// </summary>
        bool? IHasLayerDef.IsLocked
        {
            get
            {
                return new bool?();
            }
            set
            {
            }
        }

        LineStyleId IHasLayerDef.LineStyleId
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        LineWeight IHasLayerDef.LineWeight
        {
            get
            {
                return LineWeight.None;
            }
            set
            {
            }
        }

        protected internal DatumLineDef(IDeserializationProxy proxy) : base(proxy)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("line", line);
            info.AddValue("pinReferenceMonikers", pinReferenceMonikers);
            info.AddValue("pinned", pinned);
            info.AddValue("axis", axis);
            // The cached update states are not written. Deserialization is routed to
            // DatumLineDef_v1, which passes its fields to SetObjectData.
            DeserializationProxy.SetType(info, typeof(DatumLineDef_v1));
        }

        internal void SetObjectData(DatumLineDef_v1 data)
        {
            line = data.line;
            pinReferenceMonikers = data.pinReferenceMonikers;
            pinned = data.pinned;
            axis = data.axis;
        }

        public Action RemapContents(DefinitionIdMapping mapping)
        {
            return base.RemapContents(mapping);
        }

        ObjectId IHasLayerDef.LayerId
        {
            get
            {
                return base.LayerId;
            }
            set
            {
                base.LayerId = value;
            }
        }

        /// <summary>
        /// Returns this instance typed as the interface, giving derived code access to the
        /// explicitly implemented members.
        /// </summary>
        protected IDatumLineDef IDatumLineDef
        {
            get
            {
                return this;
            }
        }
    }
}
