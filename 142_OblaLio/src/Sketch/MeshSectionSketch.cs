/*
 * Represents the section of a mesh cut by a plane as a sketch, shared so that each mesh has one
 * sketch per coincident plane. The constructor is private, so instances come only from
 * DemandMasterSketch. That method looks up a weakly held registry by mesh and either reuses a
 * sketch whose plane coincides or creates one. The moniker stores only the mesh moniker and the
 * plane, so resolving it goes back through DemandMasterSketch to the same shared instance. Section
 * curves live in a child list that GetChildren and HasAnySketchCurves read.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using System;
using System.Collections;
using System.Collections.Generic;

namespace OblaLio.Sketch
{
    public class MeshSectionSketch : ImplicitSketchBase, IMeshSectionSketch, ISketch, IHasMoniker<ISketch>, ISketchCurveContainer, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISketchCurveContainer>, IBounded, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, ITransformable, IScalable, IHasMoniker<IMeshSectionSketch>
    {
        /// <summary>
        /// Registry keyed by mesh that holds any number of sketches per mesh and compares them with
        /// EqualSketches. It is static, so every lookup shares it.
        /// </summary>
        private static readonly WeakMultiValueDictionary<IMesh, MeshSectionSketch> masterMeshSketches = new WeakMultiValueDictionary<IMesh, MeshSectionSketch>(new EqualityComparison<MeshSectionSketch>(MeshSectionSketch.EqualSketches), new WeakMultiValueDictionary<IMesh, MeshSectionSketch>.CompactionCheck(() => { return false; }));

        private readonly IMesh mesh;

        private readonly IPlane plane;

        private readonly List<IMeshSectionCurve> children = new List<IMeshSectionCurve>();

        private MeshSectionSketch(IMesh mesh, IPlane plane) : base(mesh)
        {
            this.mesh = mesh;
            this.plane = plane;
        }

        private void AddChild(IMeshSectionCurve curve)
        {
            this.children.Add(curve);
        }

        public override IList<TChild> GetChildren<TChild>()
        {
            // Answers from the section curves whenever IMeshSectionCurve converts to TChild. For
            // example, GetChildren<object>() returns only the section curves and never falls
            // through to the base children.
            if (typeof(TChild).IsAssignableFrom(typeof(IMeshSectionCurve)))
            {
                return new List<TChild>(Walk.Filter<TChild>(this.children));
            }
            return base.GetChildren<TChild>();
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The cast throws if the instance is not an ITransformInstance.
            return new MeshSectionSketchOcc((ITransformInstance)instance, this);
        }

        public IMesh Parent
        {
            get
            {
                return (IMesh)base.Parent;
            }
            set
            {
            }
        }

        public bool IsDeleted
        {
            get
            {
                // Deletion state follows the parent mesh, which must implement
                // IDeleteStateProvider or the cast throws.
                return ((IDeleteStateProvider)this.Parent).IsDeleted;
            }
        }

        public override IPlane Plane
        {
            get
            {
                return this.plane;
            }
        }

        public override void Transform(Matrix trans)
        {
            throw new NotImplementedException();

        }

        protected override StringFormat StringFormat
        {
            get
            {
                StringFormat stringFormat = base.StringFormat;
                // A failure while adding either property is ignored, and the base format is
                // returned with whatever was added before the failure.
                try
                {
                    stringFormat.AddProperty<IMesh>("Parent", this.Parent);
                    stringFormat.AddProperty<IPlane>("Plane", this.Plane);
                }
                catch (Exception)
                {
                }
                return stringFormat;
            }
        }

        public override bool HasAnySketchCurves
        {
            get
            {
                return this.children.Count > 0;
            }
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // Built from the mesh's moniker and this plane only.
            return new MeshSectionSketchMoniker<TEvaluation>(this.mesh.Moniker, this.plane);
        }

        public IMoniker<IMeshSectionSketch> Moniker
        {
            get
            {
                return this.GetMoniker<IMeshSectionSketch>(base.Context);
            }
        }

        public IMoniker<IMeshSectionSketch> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IMeshSectionSketch>(sourceContext);
        }

        private static bool EqualSketches(MeshSectionSketch a, MeshSectionSketch b)
        {
            // Meshes compare by reference, but planes only need to coincide. Two sketches on the
            // same mesh with differently stated but coincident planes therefore count as equal.
            return a.mesh == b.mesh && OblaLio.Geometry.Plane.Coincident(a.plane, b.plane);
        }

        public static IMeshSectionSketch DemandMasterSketch(IMesh mesh, IPlane plane)
        {
            // Matching uses Plane.Coincident, the same test as EqualSketches, so a second request
            // for a coincident plane gets the existing sketch rather than a new one.
            return MeshSectionSketch.masterMeshSketches.DemandValue(mesh, (MeshSectionSketch p) => OblaLio.Geometry.Plane.Coincident(p.plane, plane), (IMesh b) => new MeshSectionSketch(mesh, plane));
        }

        public static void CompactMasterSketches()
        {
            MeshSectionSketch.masterMeshSketches.Compact();
        }

    }
}
