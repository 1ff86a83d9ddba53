/*
 * Computes the MassProperties of one solid nominal body or one mesh, optionally expressed relative
 * to a frame. The source is held by moniker and resolved in each context. Determinants lists the
 * source, every IEvaluationPattern child of the source's parent, its material when that is not the
 * default, and the frame's determinants. GetValue caches its result in non-serialized fields keyed
 * on the source's update state, the patterns' update states and the density, and recomputes only
 * when one of them changes. The frame transform is applied to the cached value on every call.
 * Freezing swaps in a FreeMassPropertiesDerivedValue when the predicate accepts the source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio
{
    [Serializable]
    public class MassPropertiesDerivedValue : DerivedValueBase<MassProperties>
    {
        /// <summary>
        /// The public constructor sets each moniker that the evaluation implements; the copy
        /// constructors set only one. Where both are set, GetValue prefers the mesh and IsValid
        /// checks only the body.
        /// </summary>
        private readonly IMoniker<INominalBody> nominalBodyMoniker;
        private readonly IMoniker<IMesh> meshMoniker;

        /// <summary>
        /// Optional. When null, GetValue returns the computed value without any frame transform.
        /// </summary>
        private readonly IDerivedGeometry<IFrame> frameGeometry;

        /// <summary>
        /// These four cache fields are not serialized and not copied by the copy constructors, so a
        /// deserialized or copied instance recomputes on its first GetValue.
        /// </summary>
        [NonSerialized] private double? lastDensity;
        [NonSerialized] private IUpdateState lastUpdateState;
        [NonSerialized] private IUpdateState[] lastPatternUpdateStates;
        [NonSerialized] private MassProperties? lastValue;

        private MassPropertiesDerivedValue()
        {
        }

        public MassPropertiesDerivedValue(IEvaluation eval, IDerivedGeometry<IFrame> frameGeometry)
        {
	        this.nominalBodyMoniker = (eval as INominalBody)?.Moniker;
            this.meshMoniker = (eval as IMesh)?.Moniker;

            // The frame is kept only when the evaluation is a body or a mesh. Otherwise all three
            // fields stay null and IsValid returns false.
            if (nominalBodyMoniker != null || meshMoniker != null)
            {
                this.frameGeometry = frameGeometry;
            }
        }

        public static MassPropertiesDerivedValue Create(IEvaluation evaluation, IGeometric frame = null)
        {
            var body = evaluation as INominalBody;
            var mesh = evaluation as IMesh;

            // A null frame stays null, so the value is produced without a frame.
            GeometryOfGeometric<IFrame> frameGeo = frame == null ? null
                                                       : GeometryOfGeometric<IFrame>.Create(frame);

            if (body != null)
            {
                // Only solid bodies are accepted. Any other body type, and any evaluation that is
                // neither a body nor a mesh, makes Create return null.
                if (body.Type != DesignBodyType.Solid)
                {
                    return null;
                }

                return new MassPropertiesDerivedValue(body, frameGeo);
            }

            if (mesh != null)
            {
                return new MassPropertiesDerivedValue(mesh, frameGeo);
            }
            return null;
        }

        /// <summary>
        /// Copy constructor for a body source. It carries base state from other and sets only the
        /// body moniker.
        /// </summary>
        private MassPropertiesDerivedValue(MassPropertiesDerivedValue other, IMoniker<INominalBody> nominalBodyMoniker, IDerivedGeometry<IFrame> frameGeometry) : base(other)
        {
            this.nominalBodyMoniker = nominalBodyMoniker;
            this.frameGeometry = frameGeometry;
        }

        /// <summary>
        /// Copy constructor for a mesh source. It carries base state from other and sets only the
        /// mesh moniker.
        /// </summary>
        private MassPropertiesDerivedValue(MassPropertiesDerivedValue other, IMoniker<IMesh> meshMoniker, IDerivedGeometry<IFrame> frameGeometry) : base(other)
        {
            this.meshMoniker = meshMoniker;
            this.frameGeometry = frameGeometry;
        }

        protected override bool EqualData(IDerivedValue<MassProperties> other)
        {
            var o = other as MassPropertiesDerivedValue;
            if (o == null)
                return false;

            // Both monikers must be Equals pairwise, so a body-based value never matches a
            // mesh-based one.
            if (!Equals(nominalBodyMoniker, o.nominalBodyMoniker) || !Equals(meshMoniker, o.meshMoniker))
                return false;

            // A frame on either side must match the other, so a frameless value never matches a
            // framed value on the same body.
            if (frameGeometry != null || o.frameGeometry != null)
            {
                if (frameGeometry == null || !frameGeometry.Equivalent(o.frameGeometry))
                    return false;
            }

            return true;
        }

        public override bool IsValid(IDocument doc)
        {
            // With no body moniker, validity depends on the mesh moniker existing and resolving in
            // the document.
            if (nominalBodyMoniker == null)
                return meshMoniker != null && meshMoniker.IsResolvable(doc);
            return nominalBodyMoniker.IsResolvable(doc);
        }

        public override ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            var determinants = new List<IEvaluation>();
            INominalBody nominalBody = null;
            IMesh mesh = null;
            if (nominalBodyMoniker != null)
            {
                nominalBody = nominalBodyMoniker.Resolve(context);
                // A source that does not resolve gives an empty collection, not a partial list.
                if (nominalBody == null)
                    return EmptyCollection<IEvaluation>.Default;
                // The parent's pattern children are listed because GetValue keys its cache on
                // their update states too.
                var patterns = nominalBody.Parent.GetChildren<IEvaluationPattern>();
                determinants.Add(nominalBody);
                determinants.AddRange(patterns);
            }

            if (meshMoniker != null)
            {
                mesh = meshMoniker.Resolve(context);
                if (mesh == null)
                    return EmptyCollection<IEvaluation>.Default;
                var patterns = mesh.Parent.GetChildren<IEvaluationPattern>();
                determinants.Add(mesh);
                determinants.AddRange(patterns);
            }

            // Mirrors GetValue: the mesh's material wins over the body's. The default material is
            // not a determinant.
            IMaterial material = null;
            if (nominalBody != null)
            {
                material = nominalBody.EffectiveMaterial;
            }

            if (mesh != null)
            {
                material = mesh.EffectiveMaterial;
            }

            if (material != null && !material.IsDefaultMaterial)
            {
                determinants.Add(material);
            }

            if (frameGeometry != null)
            {
                determinants.AddRange(frameGeometry.Determinants(context));
            }
            return determinants;
        }

        public override bool IsDependentOn(IEvaluation eval)
        {
            // Rebuilds the full determinant list in the evaluation's own context on every call,
            // then searches it linearly.
            return Determinants(eval.Context).Contains(eval);
        }

        public override MassProperties? GetValue(IEvalContext context)
        {
            // An unset moniker counts as an unresolved source. If neither resolves, there is no
            // value.
            var nominalBody = nominalBodyMoniker != null ? nominalBodyMoniker.Resolve(context) : null;
            var mesh = meshMoniker != null ? meshMoniker.Resolve(context) : null;
            if (nominalBody == null && mesh == null)
                return null;

            // The cache key is the source's update state, with the mesh's taking the place of the
            // body's if both resolve.
            IUpdateState cachedUpdateState = null;
            if (nominalBody != null)
            {
                cachedUpdateState = nominalBody.UpdateState;
            }

            if(mesh != null)
            {
                cachedUpdateState = mesh.UpdateState;
            }

            IEnumerable<IEvaluationPattern> patterns = null;
            IUpdateState[] cachedPatternStates = null;

            if (nominalBody != null)
            {
                patterns = nominalBody.Parent.GetChildren<IEvaluationPattern>();
            }

            if (mesh != null)
            {
                patterns = mesh.Parent.GetChildren<IEvaluationPattern>();
            }

            if (patterns != null)
            {
                // ToArray captures the pattern states as they are now, so the comparison on the
                // next call uses these values.
                cachedPatternStates = patterns.Select(p => p.UpdateState).ToArray();
            }

            IMaterial material = null;
            if (nominalBody != null)
            {
                material = nominalBody.EffectiveMaterial;
            }

            if (mesh != null)
            {
                material = mesh.EffectiveMaterial;
            }

            // A non-default material supplies its Density. Otherwise only a body can get a
            // density, from NominalBody.DiscoGetter when that getter exists and returns a value. A
            // mesh with the default material keeps a null density.
            double? density = null;

            if (material != null && !material.IsDefaultMaterial)
            {
                density = material.Density;
            }
            else
            {
                if (nominalBody != null)
                {
                    var discoDensity = NominalBody.DiscoGetter?.GetDiscoDensity(nominalBody);
                    if (discoDensity.HasValue)
                    {
                        density = discoDensity.Value;
                    }
                }
            }

            bool densitiesAreEqual;
            // Densities count as equal when both are null, or when both are set and
            // Accuracy.EqualDoubles accepts them. For example, a new density of 7.85 after a null
            // lastDensity is unequal and forces a recompute.
            densitiesAreEqual = density == null && lastDensity == null;
            densitiesAreEqual |= density != null && lastDensity != null &&
                                 Accuracy.EqualDoubles(density.Value, lastDensity.Value);

            // If the update state or the pattern states are missing, the cache is neither checked
            // nor refreshed, and the earlier lastValue is used.
            if (cachedUpdateState != null && cachedPatternStates != null)
            {
                // Recomputes on the first call, and on any change in source state, pattern states
                // or density. Because a failed TryCreate leaves lastValue null, the next call
                // tries again.
                if (lastValue == null ||
                    !cachedUpdateState.Equals(lastUpdateState) ||
                    !ListHelper.Equals(cachedPatternStates, lastPatternUpdateStates) ||
                    !densitiesAreEqual)
                {
                    if (nominalBody != null)
                    {
                        lastValue = NominalMassProperties.TryCreate(nominalBody, true, density);
                    }

                    if (mesh != null)
                    {
                        lastValue = NominalMassProperties.TryCreate(mesh, true, density);
                    }
                    // The keys are stored only after the value is computed, so they always
                    // describe the current lastValue.
                    lastDensity = density;
                    lastUpdateState = cachedUpdateState;
                    lastPatternUpdateStates = cachedPatternStates;
                }
            }

            if (lastValue == null)
            {
                return null;
            }

            if (frameGeometry != null)
            {
                var frame = frameGeometry.GetDerivedGeometry(context, false);
                // A frame that does not resolve in this context gives null, although the cached
                // value is kept.
                if (frame == null)
                    return null;
                // The inverse of the transform to the frame is applied to a copy on each call, so
                // frame changes never need to clear the cache.
                return Matrix.CreateTransformToFrame(frame).Inverse * lastValue.Value;
            }
            return lastValue;
        }

        public override ValueInfo<MassProperties> GetValueInfo(IEvalContext context)
        {
            return null;
        }

        public override Func<MassProperties, MassProperties, MassProperties> Aggregator
        {
            // Mass properties combine with the MassProperties + operator.
            get { return (a, b) => a + b; }
        }

        public override bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedValue<MassProperties> copy)
        {
            IDerivedGeometry newFrameGeometry = null;
            // The frame is remapped first, and failure there fails the whole copy. With no frame,
            // newFrameGeometry stays null and the copy has no frame.
            if (frameGeometry != null && !frameGeometry.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out newFrameGeometry))
                return TryGetHelper.Failed(out copy);

            // The mesh branch runs only when there is no body moniker. Otherwise the body is
            // resolved in the old context and passed to the delegate, and the result's moniker is
            // converted back to a typed body moniker.
            if (nominalBodyMoniker == null && meshMoniker != null)
            {
                var newMeshMoniker = remapDelegate(meshMoniker.Resolve(myOldContext)).Moniker.ConvertToTypedMoniker<IMesh>();
                copy = new MassPropertiesDerivedValue(this, newMeshMoniker, (IDerivedGeometry<IFrame>)newFrameGeometry);
                return true;
            }
            var newMoniker = remapDelegate(nominalBodyMoniker.Resolve(myOldContext)).Moniker.ConvertToTypedMoniker<INominalBody>();
            copy = new MassPropertiesDerivedValue(this, newMoniker, (IDerivedGeometry<IFrame>)newFrameGeometry);
            return true;
        }

        public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedValue<MassProperties> copy)
        {
            IDerivedGeometry newFrameGeometry = null;
            // Same order as the context-based overload, but the delegate maps monikers directly
            // and nothing is resolved.
            if (frameGeometry != null && !frameGeometry.TryCreateRemappedCopy(remapDelegate, out newFrameGeometry))
                return TryGetHelper.Failed(out copy);
            if (nominalBodyMoniker == null && meshMoniker != null)
            {
                copy = new MassPropertiesDerivedValue(this,
                        remapDelegate(meshMoniker).ConvertToTypedMoniker<IMesh>(), (IDerivedGeometry<IFrame>)newFrameGeometry);
                return true;
            }
            copy = new MassPropertiesDerivedValue(this,
                    remapDelegate(nominalBodyMoniker).ConvertToTypedMoniker<INominalBody>(), (IDerivedGeometry<IFrame>)newFrameGeometry);
            return true;
        }

        public override IDerivedValue<MassProperties> GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            // The frame is frozen before the predicate is checked. Its result is used only when
            // the source is not frozen.
            var newFrameGeometry = frameGeometry == null ? null : frameGeometry.GetFrozenCopy(context, freezePredicate);
            IEvaluation source = nominalBodyMoniker != null ? (IEvaluation)nominalBodyMoniker.Resolve(context) : meshMoniker?.Resolve(context);
            // When the source is frozen, the current value is computed in this context and held as
            // a constant. The monikers and frame are dropped, and a null value makes the frozen
            // copy null.
            if (freezePredicate(source))
            {
                MassProperties? mass = GetValue(context);
                if (mass == null)
                    return null;
                return new FreeMassPropertiesDerivedValue(mass.Value);
            }
            // Otherwise the copy keeps the same moniker with the frozen frame and starts with an
            // empty cache.
            if (nominalBodyMoniker == null && meshMoniker != null)
                return new MassPropertiesDerivedValue(this, meshMoniker, (IDerivedGeometry<IFrame>)newFrameGeometry);
            return new MassPropertiesDerivedValue(this, nominalBodyMoniker, (IDerivedGeometry<IFrame>)newFrameGeometry);
        }
    }
}
