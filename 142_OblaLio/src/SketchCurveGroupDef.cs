/*
 * Definition for a named, typed group of sketch curves, each referenced by a moniker. The
 * constructors copy the incoming curves into a private array. Later edits replace that array
 * rather than modify it, and they call Backup() first. Update resolves each moniker in the
 * document's context, fails when none resolves, and drops those that fail. Serialization writes
 * name, type and curves and tags the data as SketchCurveGroupDef_v1, which SetObjectData reads
 * back.
 */
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using Collections;
    using Serialization;
    using Geometry;
    using Sketch;

    [Serializable]
    public class SketchCurveGroupDef : DefinitionWithUpdate, ISketchCurveGroupDef
    {
        #region ISketchCurveGroupDef members

        string name;
        ExtensibleEnum<SketchCurveGroupType> type;
        IMoniker<ISketchCurve>[] sketchCurves;

        /// <summary>
        /// Only parent.Definition is used, as the base. ToArray copies the curves, so later changes
        /// to the caller's collection do not reach this group.
        /// </summary>
        internal SketchCurveGroupDef(ISketchCurveContainer parent, string name, SketchCurveGroupType type, ICollection<IMoniker<ISketchCurve>> sketchCurves)
            : base(parent.Definition)
        {
            this.name = name;
            this.type = type;
            this.sketchCurves = sketchCurves.ToArray();
        }

        /// <summary>
        /// Copies into a new array so a clone never shares the array with its source. The monikers
        /// themselves are shared references.
        /// </summary>
        protected SketchCurveGroupDef(SketchCurveGroupDef other) : base(other)
        {
            this.name = other.name;
            this.type = other.type;
            this.sketchCurves = new IMoniker<ISketchCurve>[other.sketchCurves.Length];
            other.sketchCurves.CopyTo(this.sketchCurves, 0);
        }

        public ISketchCurveGroup GetEvaluation(IEvalContext context)
        {
            return (ISketchCurveGroup)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new SketchCurveGroup(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new SketchCurveGroupDef(this);
        }

        #endregion

        static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey { get { return definitionUpdateWorkerKey; } }

        /// <summary>
        /// Example: with three monikers where one fails to resolve, Backup runs and the array
        /// shrinks to two. If all three resolve, nothing changes and no backup is taken. If none
        /// resolve, it returns false and leaves the array as it was.
        /// </summary>
        public override bool Update()
        {
            if (!base.Update())
                return false;
            var document = this.Document;
            var context = DocManager.Instance.GetContext(document);
            var goodMonikers = new List<IMoniker<ISketchCurve>>(this.sketchCurves.Length);
            for (var i = 0; i < this.sketchCurves.Length; i++)
            {
                if (this.sketchCurves[i].Resolve(context) != null)
                {
                    goodMonikers.Add(this.sketchCurves[i]);
                }
            }
            if (goodMonikers.Count == 0)
                return false;
            if (goodMonikers.Count < this.sketchCurves.Length)
            {
                Backup();
                this.sketchCurves = goodMonikers.ToArray();
            }
            return true;
        }

        #region serialization

        protected internal SketchCurveGroupDef(IDeserializationProxy proxy) : base(proxy) { }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("name", this.name);
            info.AddValue("type", this.type);
            info.AddValue("sketchCurves", this.sketchCurves);
            // Tags the stored data with the SketchCurveGroupDef_v1 type for deserialization, which
            // is then applied through SetObjectData.
            DeserializationProxy.SetType(info, typeof(SketchCurveGroupDef_v1));
        }

        /// <summary>
        /// Takes the deserialized array directly rather than copying it.
        /// </summary>
        internal void SetObjectData(SketchCurveGroupDef_v1 data)
        {
            this.name = data.name;
            this.type = data.type;
            this.sketchCurves = data.sketchCurves;
        }
        #endregion

        #region IDefinition members
        public string Name
        {
            get { return this.name; }
            set
            {
                // Backup runs only when the value actually changes, so setting the same name
                // records nothing.
                if (this.name != value)
                {
                    Backup();
                    this.name = value;
                }
            }
        }

        public SketchCurveGroupType Type
        {
            get { return this.type; }
            set
            {
                if (this.type != value)
                {
                    Backup();
                    this.type = value;
                }
            }
        }

        public ICollection<IMoniker<ISketchCurve>> SketchCurves
        {
            // Read-only view over the current array. It does not follow later edits, because those
            // assign a new array.
            get { return this.sketchCurves.AsReadOnly(); }
        }

        /// <summary>
        /// Builds a new array with the moniker appended. Duplicates are not checked, so adding the
        /// same moniker twice stores it twice.
        /// </summary>
        public void AddSketchCurve(IMoniker<ISketchCurve> sketchCurveMoniker)
        {
            Backup();
            var list = new List<IMoniker<ISketchCurve>>(this.sketchCurves);
            list.Add(sketchCurveMoniker);
            this.sketchCurves = list.ToArray();
        }

        public void ReplaceSketchCurves(ICollection<IMoniker<ISketchCurve>> sketchCurveMonikers)
        {
            Backup();
            this.sketchCurves = sketchCurveMonikers.ToArray();
        }

        #endregion IDefinition members
    }
}
