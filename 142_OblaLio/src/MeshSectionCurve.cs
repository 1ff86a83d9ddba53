/*
 * Wraps a mesh and a fixed trimmed curve as a generated, read-only curve under a mesh-section
 * sketch. Its equality and hash code both depend only on the trimmed curve reference. Its monikers
 * combine the parent's and mesh's monikers with that curve, and its update state comes from the
 * mesh.
 */
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio
{
    public class MeshSectionCurve : ImplicitSketchCurveBase, IMeshSectionCurve
    {
        private readonly IMesh mesh;
        private readonly ITrimmedCurve trimmedCurve;

        public MeshSectionCurve(
            IMeshSectionSketch parent, IMesh mesh, ITrimmedCurve trimmedCurve) : base(parent)
        {
            this.mesh = mesh;
            this.trimmedCurve = trimmedCurve;
        }

        /// <summary>
        /// The cast succeeds as long as base.Parent returns the IMeshSectionSketch given to the
        /// constructor.
        /// </summary>
        public new IMeshSectionSketch Parent => (IMeshSectionSketch) base.Parent;

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
          => new MeshSectionCurveMoniker<TEvaluation>(this.Parent.Moniker, mesh.Moniker, trimmedCurve);

        public override IOccurrence CreateOccurrence(IInstance instance) => new MeshSectionCurveOcc(
            (ITransformInstance) instance, this);

        public bool IsDeleted => false;

        public override ITrimmedCurve ProxyTrimmedCurve
        {
            get => this.trimmedCurve;
            // Both setters throw, so changing the curve means building a new instance.
            set => throw Error.ReadOnly;
        }

        public override ITrimmedCurve TrimmedCurve
        {
            get => this.trimmedCurve;
            set => throw Error.ReadOnly;
        }

        public IUpdateState UpdateState => mesh.UpdateState;

        public override bool IsGeneratedCurve => true;

        public override bool Equals(object obj) => Equals(obj as MeshSectionCurve);

        public bool Equals(MeshSectionCurve other)
        {
            if (other == null)
            {
                return false;
            }

            // Equality is reference identity of the trimmed curve, so instances sharing one curve
            // object compare equal even with different meshes or parents.
            return ReferenceEquals(other.trimmedCurve, this.trimmedCurve);
        }

        /// <summary>
        /// Hashes the same field that Equals compares, so equal instances get equal hashes.
        /// </summary>
        public override int GetHashCode() => trimmedCurve.GetHashCode();

        /// <summary>
        /// Passes the curve's own Context, while GetTargetMoniker passes the caller's; GetMoniker
        /// ignores that argument either way.
        /// </summary>
        public IMoniker<IMeshSectionCurve> Moniker
          => this.GetMoniker<IMeshSectionCurve>(this.Context);

        public IMoniker<IMeshSectionCurve> GetTargetMoniker(IEvalContext sourceContext)
          => this.GetMoniker<IMeshSectionCurve>(sourceContext);
    }
}
