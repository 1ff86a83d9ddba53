/*
 * Names a mesh section sketch by its mesh moniker and plane so it can be found again in an
 * evaluation context. Resolving first resolves the mesh moniker in that context, then asks
 * MeshSectionSketch.DemandMasterSketch for the shared sketch. A moniker resolved again for the
 * same mesh and a coincident plane therefore leads to the same instance. Converting to another
 * evaluation type keeps the same two values.
 */
using OblaLio.Geometry;
using System;
using System.Collections.Generic;

namespace OblaLio.Sketch
{
    [Serializable]
    public class MeshSectionSketchMoniker<TEvaluation> : IMoniker<TEvaluation>, IMoniker where TEvaluation : class, IEvaluation
    {
        public MeshSectionSketchMoniker()
        {
        }

        public MeshSectionSketchMoniker(IMoniker<IMesh> meshMoniker, IPlane plane)
        {
            this.meshMoniker = meshMoniker;
            this.plane = plane;
        }

        public TEvaluation Resolve(IEvalContext context)
        {
            // Yields null when the shared sketch is not a TEvaluation, because the result is
            // converted with as.
            return MeshSectionSketch.DemandMasterSketch(this.meshMoniker.Resolve(context), this.plane) as TEvaluation;
        }

        public ICollection<TEvaluation> ResolveSurvivors(IEvalContext context)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The untyped path returns the sketch without the TEvaluation conversion.
        /// </summary>
        IEvaluation IMoniker.Resolve(IEvalContext context)
        {
            return MeshSectionSketch.DemandMasterSketch(this.meshMoniker.Resolve(context), this.plane);
        }

        ICollection<IEvaluation> IMoniker.ResolveSurvivors(IEvalContext context)
        {
            throw new NotImplementedException();
        }

        public bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            throw new NotImplementedException();
        }

        public bool ResolvesTo(IEvaluation eval)
        {
            throw new NotImplementedException();
        }

        public bool HasInterDocRelationship
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public InterDocRelationship InterDocRelationship
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public bool SupportsMonikerSurvivors
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public bool IsResolvable(IDocument doc, IDefinition def)
        {
            // Reports false for every document and definition.
            return false;
        }

        public IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>() where TOtherEvaluation : class, IEvaluation
        {
            // The new moniker shares the same mesh moniker and plane objects.
            return new MeshSectionSketchMoniker<TOtherEvaluation>(this.meshMoniker, this.plane);
        }

        public bool IsCanonical
        {
            get
            {
                return true;
            }
        }

        public override bool Equals(object obj)
        {
            // A moniker with a different TEvaluation fails this cast and compares unequal, even
            // with the same mesh and plane.
            MeshSectionSketchMoniker<TEvaluation> meshSketchMoniker = obj as MeshSectionSketchMoniker<TEvaluation>;
            if (meshSketchMoniker == null)
            {
                return false;
            }
            // Equality uses Plane.Equivalent, which can be looser than exact coordinates, so
            // GetHashCode does not use the plane.
            return meshSketchMoniker.meshMoniker.Equals(this.meshMoniker) && Plane.Equivalent(this.plane, meshSketchMoniker.plane);
        }

        public override int GetHashCode()
        {
            // Uses only the mesh moniker hash, since equivalent planes may differ in raw
            // coordinates.
            return this.meshMoniker.GetHashCode();
        }

        private readonly IMoniker<IMesh> meshMoniker;

        private readonly IPlane plane;
    }
}
