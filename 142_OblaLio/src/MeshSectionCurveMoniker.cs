using System.Collections.Generic;
using OblaLio.UserInterface;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio
{
    /// <summary>
    /// Moniker identifying a mesh section curve. A mesh section curve is a curve produced from the cross
    /// section of a mesh and a plane. 
    /// </summary>
    [System.Serializable]
    [AllowInStoredSelection(false)]
    public class MeshSectionCurveMoniker<TEvaluation> : IMoniker<TEvaluation> where TEvaluation : class, IEvaluation
    {

        /// <summary>
        /// The moniker is serializable, so these three fields are the whole identity that is stored
        /// and compared.
        /// </summary>
        readonly IMoniker<IMeshSectionSketch> sketchMoniker;
        readonly IMoniker<IMesh> meshMoniker;
        /// <summary>
        /// Kept as geometry rather than a moniker, so Equals compares it by shape and not by
        /// reference.
        /// </summary>
        readonly ITrimmedCurve trimmedCurve;

        /// <summary>
        /// Constructor required by serialization and debugging.
        /// Do not call directly or remove this constructor.
        /// </summary>
        protected MeshSectionCurveMoniker() { }

        /// <summary>
        /// Creates a mesh section curve moniker.
        /// </summary>
        /// <param name="sketchMoniker">Moniker for the mesh cross section sketch</param>
        /// <param name="meshMoniker">Moniker for the mesh that was sectioned</param>
        /// <param name="trimmedCurve">A curve that matches geometry of the resolved section</param>
        public MeshSectionCurveMoniker(IMoniker<IMeshSectionSketch> sketchMoniker, IMoniker<IMesh> meshMoniker, ITrimmedCurve trimmedCurve)
        {
            this.sketchMoniker = sketchMoniker;
            this.meshMoniker = meshMoniker;
            this.trimmedCurve = trimmedCurve;
        }

        /// <inheritdoc />
        public TEvaluation Resolve(IEvalContext context)
        {
            // Both monikers are resolved again on every call, so the result reflects the current
            // context and is not cached.
            IMeshSectionSketch eval1 = sketchMoniker.Resolve(context);
            IMesh eval2 = meshMoniker.Resolve(context);

            MeshSectionCurve sectionCurve = new MeshSectionCurve(eval1, eval2, trimmedCurve);

            // Returns null when TEvaluation is a type that MeshSectionCurve cannot be cast to.
            return sectionCurve as TEvaluation;
        }


        /// <summary>
        /// The untyped path skips the cast, so it yields the curve even when the typed Resolve
        /// would give null.
        /// </summary>
        IEvaluation IMoniker.Resolve(IEvalContext context)
        {
            IMeshSectionSketch eval1 = sketchMoniker.Resolve(context);
            IMesh eval2 = meshMoniker.Resolve(context);
            return new MeshSectionCurve(eval1, eval2, trimmedCurve);
        }

        /// <summary>
        /// The curve is built again from the sketch, the mesh and the stored geometry, so its only
        /// survivor is the curve itself (none when the typed Resolve gives null).
        /// </summary>
        public ICollection<TEvaluation> ResolveSurvivors(IEvalContext context)
        {
            TEvaluation eval = Resolve(context);
            return eval == null ? new List<TEvaluation>() : new List<TEvaluation> { eval };
        }

        ICollection<IEvaluation> IMoniker.ResolveSurvivors(IEvalContext context)
        {
            return new List<IEvaluation> { ((IMoniker)this).Resolve(context) };
        }

        /// <summary>
        /// As IsResolvable, the mesh decides: the curve lies in the mesh's document.
        /// </summary>
        public InterDocRelationship InterDocRelationship => this.meshMoniker.InterDocRelationship;

        public bool HasInterDocRelationship => this.meshMoniker.HasInterDocRelationship;

        /// <summary>
        /// No survivors are tracked: the curve is found again by its geometry.
        /// </summary>
        public bool SupportsMonikerSurvivors => false;

        /// <inheritdoc />
        public bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            // Only the mesh decides resolvability here; the sketch moniker is not consulted.
            return this.meshMoniker.IsDirectlyResolvable(doc, def);
        }

        /// <inheritdoc />
        public bool ResolvesTo(IEvaluation eval)
        {
            // A different evaluation with an equal moniker also counts as a match, because Equals
            // compares by value.
            return this.Equals(eval.Moniker);
        }

        /// <inheritdoc />
        public bool IsResolvable(IDocument doc, IDefinition def)
        {
            return this.meshMoniker.IsResolvable(doc, def);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            MeshSectionCurveMoniker<TEvaluation> m = obj as MeshSectionCurveMoniker<TEvaluation>;
            if (m == null)
            {
                return false;
            }
            else
            {
                // The curves must match by geometry comparison; the two monikers must match by
                // their own Equals.
                return m.sketchMoniker.Equals(this.sketchMoniker) && m.meshMoniker.Equals(this.meshMoniker)
                    && m.trimmedCurve.CompareGeometry(this.trimmedCurve) == GeometryComparison.Same;
            }
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // The hash is built only from the interval ends and the parameterization form and
            // type. Curves that Equals treats as the same geometry need matching values for these,
            // or hashed lookups will miss.
            return sketchMoniker.GetHashCode() ^ meshMoniker.GetHashCode() ^ trimmedCurve.Interval.Start.GetHashCode()
                ^ trimmedCurve.Interval.End.GetHashCode() ^ trimmedCurve.Parameterization.Form.GetHashCode()
                ^ trimmedCurve.Parameterization.Type.GetHashCode();
        }

        /// <inheritdoc />
        public IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>() where TOtherEvaluation : class, IEvaluation
            => new MeshSectionCurveMoniker<TOtherEvaluation>(this.sketchMoniker, this.meshMoniker, this.trimmedCurve);

        /// <inheritdoc />
        public bool IsCanonical => true;
    }
}
