/*
 * Defines one design parameter of a parameter study: a reference to another evaluation, a sweep
 * from a start value to an end value over a number of steps, a value type, a value id, and a map
 * of the generated sweep values. PopulateValues fills that map from the range, either rounding
 * each value (Count type) or clamping it through IsValidValue. The property setters call Backup
 * before any real change so that edits can be undone. Update succeeds only while the reference can
 * still be resolved to a live evaluation. GetObjectData stores the state as
 * SrDesignParameterDef_v1 data, and SetObjectData copies that data back in.
 */
#region Using directives

using System;
using System.Collections.Generic;

using OblaLio.Serialization;

using OblaLio.Geometry;
using UnitsNet;
using OblaLio.Collections;

#endregion

namespace OblaLio
{
    [Serializable]
    public class SrDesignParameterDef : DefinitionWithUpdate, ISrDesignParameterDef
    {
        /// <summary>
        /// Set once in the static constructor; UpdateWorkerKey returns it, and it pairs with the
        /// worker that CreateDefinitionUpdateWorker builds.
        /// </summary>
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey;

        /// <summary>
        /// Only the moniker is kept, not the evaluation; Update resolves it again each time to
        /// check that the reference still exists.
        /// </summary>
        private IMoniker<IEvaluation> referenceMoniker;

        private double startValue;
        private double endValue;
        private int steps;
        private ExtensibleEnum<DimensionValueType>? valueType;
        private ExtensibleEnum<SrDesignParameterValueId>? valueId;
        /// <summary>
        /// Keys are 1-based step numbers (1 to steps) after PopulateValues; the map is empty until
        /// then.
        /// </summary>
        private IDictionary<int, double> values = new Dictionary<int, double>();

        /// <summary>
        /// The map starts empty here; call PopulateValues to fill it. A null reference throws
        /// NullReferenceException when its Moniker is read.
        /// </summary>
        public SrDesignParameterDef(ISrParameterStudyDef parent, IEvaluation reference, int steps, double startValue, double endValue, DimensionValueType? valueType, SrDesignParameterValueId valueId)
            : base(parent)
        {
            referenceMoniker = reference.Moniker;
            this.steps = steps;
            this.startValue = startValue;
            this.endValue = endValue;
            this.valueId = valueId;
            this.valueType = valueType;
        }

        protected internal override bool ShouldMerge(IDocument newDoc)
        {
            // Merging into a new document is declined for every document.
            return false;
        }

        static SrDesignParameterDef()
        {
            definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
        }

        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get
            {
                return SrDesignParameterDef.definitionUpdateWorkerKey;
            }
        }

        /// <summary>
        /// The checks run in order: the base update, then a non-null moniker, then the resolved
        /// reference. When the document has no context, the reference check is skipped and the
        /// result is true.
        /// </summary>
        public override bool Update()
        {
            if (!base.Update())
            {
                return false;
            }

            if (this.referenceMoniker == null)
            {
                return false;
            }

            var context = DocManager.Instance.GetContext(Document);
            if (context != null)
            {
                var reference = this.referenceMoniker.Resolve(context);
                if (reference == null || !reference.IsAlive())
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The cast depends on CreateEvaluation's SrDesignParameter being an ISrDesignParameter;
        /// any other evaluation type would throw InvalidCastException.
        /// </summary>
        public new ISrDesignParameter GetEvaluation(IEvalContext context)
        {
            return (ISrDesignParameter)(base.GetEvaluation(context));
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new SrDesignParameter(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new SrDesignParameterDef(this);
        }

        /// <summary>
        /// Copy constructor used by Clone. The values map and valueType are copied, and the clone
        /// gets its own instance of the map.
        /// </summary>
        protected SrDesignParameterDef(SrDesignParameterDef other)
            : base(other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            this.referenceMoniker = other.referenceMoniker;

            this.steps = other.steps;
            this.startValue = other.startValue;
            this.endValue = other.endValue;
            this.valueId = other.valueId;
            this.valueType = other.valueType;
            this.values = new Dictionary<int, double>(other.values);
        }

        /// <summary>
        /// Only the base is set up here; values is an empty map from its field initialiser, and the
        /// other fields keep their defaults unless SetObjectData copies them in.
        /// </summary>
        protected internal SrDesignParameterDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("referenceMoniker", this.referenceMoniker);
            info.AddValue("startValue", this.startValue);
            info.AddValue("endValue", this.endValue);
            info.AddValue("steps", this.steps);
            info.AddValue("valueType", this.valueType);
            // The map is written through ArrayHelper.Create rather than as a dictionary;
            // SetObjectData reads it back as key/value pairs.
            info.AddValue("values", ArrayHelper.Create(values));

            info.AddValue("valueId", this.valueId);

            // Marks the stored data as SrDesignParameterDef_v1, the same type SetObjectData takes.
            DeserializationProxy.SetType(info, typeof(SrDesignParameterDef_v1));
        }

        internal void SetObjectData(SrDesignParameterDef_v1 data)
        {
            this.referenceMoniker = data.referenceMoniker;
            this.startValue = data.startValue;
            this.endValue = data.endValue;
            this.steps = data.steps;
            this.valueType = data.valueType;
            // Data without a value id falls back to Value.
            this.valueId = data.valueId ?? SrDesignParameterValueId.Value;

            this.values = new Dictionary<int, double>();
            // When keys repeat, the first pair wins and later ones are skipped, so Add never
            // throws on duplicates.
            foreach(var kvp in data.values)
            {
                double value;
                if(this.values.TryGetValue(kvp.Key, out value) == false)
                {
                    this.values.Add(kvp.Key, kvp.Value);
                }
            }
        }

        public IMoniker<IEvaluation> ReferenceMoniker
        {
            get { return this.referenceMoniker; }
        }

        /// <summary>
        /// This returns the live map, not a copy. PopulateValues replaces the instance, so a
        /// reference taken earlier no longer sees later values.
        /// </summary>
        public IDictionary<int, double> Values
        {
            get { return this.values; }
        }

        public double StartValue
        {
            get
            {
                return startValue;
            }
            set
            {
                // An unchanged value returns before Backup, so setting the same value records no
                // undo step; the other setters follow the same pattern.
                if (this.startValue == value)
                {
                    return;
                }

                this.Backup();
                this.startValue = value;
            }
        }

        public double EndValue
        {
            get
            {
                return endValue;
            }
            set
            {
                if (this.endValue == value)
                {
                    return;
                }

                this.Backup();
                this.endValue = value;
            }
        }

        public int Steps
        {
            get
            {
                return steps;
            }
            set
            {
                if (this.steps == value)
                {
                    return;
                }

                this.Backup();
                this.steps = value;
            }
        }

        public DimensionValueType? ValueType
        {
            get
            {
                return (DimensionValueType?)this.valueType;
            }
            set
            {
                if(this.valueType == value)
                {
                    return;
                }

                this.Backup();
                this.valueType = value;
            }
        }

        public SrDesignParameterValueId? ValueId
        {
            get
            {
                return (SrDesignParameterValueId?)this.valueId;
            }
            set
            {
                if (this.valueId == value)
                {
                    return;
                }

                this.Backup();
                this.valueId = value;
            }
        }

        /// <summary>
        /// Only Emissivity and TopoOptPercentReduction are limited to 0 to 1: out-of-range input
        /// returns false with the nearest bound, for example 1.4 gives 1. Every other value id,
        /// including null, returns true with the value unchanged.
        /// </summary>
        public bool IsValidValue(double value, out double validValue) 
        {
            validValue = value;
            if (this.ValueId == SrDesignParameterValueId.Emissivity ||
                this.ValueId == SrDesignParameterValueId.TopoOptPercentReduction)
            {
                // ensure input is 0-1
                if (value < 0.0)
                {
                    validValue = 0;
                    return false;
                }
                else if (value > 1.0)
                {
                    validValue = 1;
                    return false;
                }
            }
            return true;
        }

        public void PopulateValues()
        {
            // ensure this property has backup for undo/redo
            this.Backup();

            this.values = new Dictionary<int, double>();

            // Evenly spaces values so that the first is startValue and the last is endValue, for
            // example start 0, end 10, steps 3 gives step 5 and values 0, 5, 10. A single step
            // gives step 0 and just startValue. With zero or negative steps, neither loop runs and
            // the map stays empty.
            double step = (steps == 1) ? 0 : (this.endValue - this.startValue) / (this.steps - 1);

            // If we have a # dim variable valueType, then we want to round
            // the input value of step
            if (this.valueType == DimensionValueType.Count)
            {
                for (int i = 0; i < this.steps; i++)
                {
                    // Example: start 1, end 2, steps 4 gives 1, 1.333, 1.667, 2, which Math.Round
                    // turns into 1, 1, 2, 2. Its default rounding sends halves to the even number,
                    // so 2.5 becomes 2.
                    this.values.Add(i + 1, Math.Round(this.startValue + step * i));
                }
            }
            else
            {
                for (int i = 0; i < this.steps; i++)
                {
                    double value;
                    // The return value is ignored; only the clamped value is stored. For example,
                    // Emissivity with start 0.5, end 1.5, steps 3 stores 0.5, 1, 1.
                    this.IsValidValue(this.startValue + (step * i), out value);
                    this.values.Add(i + 1, value);
                }
            }
        }
    }
}
